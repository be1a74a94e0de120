using System.Xml.Linq;

namespace PhoenixExerciserAnalyserSetup.ExerciserGUI
{
    public class PhoenixExerciserSetupModel : PhoenixExerciserAnalyserSetup.Base.PhoenixExerciserModelBase
    {
        public PhoenixExerciserSetupModel()
        {
        }

        #region Variables

        private object m_objActiveModel;
        private object m_objActiveExerciserModule;

        #endregion
        #region overidden Methods

        public override object GetRepresentationGui()
        {
            var gui = new PhoenixExerciserSetupUI();
            gui.UpdateDisplay(this);
            return gui;
        } 

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("PhoenixExerciserCollectionSettings", new XAttribute("Class", GetType().Name), p_bSerializeChildren ? SerializeChildren() : null);
        }

        public override void ReInitializeModel(XElement p_xe)
        {
            this.ReInitializeChildrenModels(this, p_xe);
        }

        #endregion

        public object ActiveModel
        {
            get { return m_objActiveModel; }
            set { m_objActiveModel = value; OnPropertyChanged("ActiveModel"); }
        }
        public object ActiveExerciserModule
        {
            get { return m_objActiveExerciserModule; }
            set { m_objActiveExerciserModule = value; OnPropertyChanged("ActiveExerciserModule"); }
        }

    }
}
