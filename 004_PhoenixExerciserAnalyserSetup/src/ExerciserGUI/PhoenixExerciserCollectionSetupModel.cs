using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.ExerciserGUI
{
    /// <summary>
    /// The started exercisers, the active exerciser and its active link, and the page shown for it
    /// </summary>
    public class PhoenixExerciserCollectionSetupModel : PhoenixExerciserAnalyserSetup.Base.PhoenixExerciserModelBase
    {
        public PhoenixExerciserCollectionSetupModel()
        {
        }

        #region Variables

        private object m_objActiveModel;
        private object m_objActiveExerciserModule;
        private readonly ObservableCollection<PhoenixExerciserModule> m_lstExercisersAvailable = new ObservableCollection<PhoenixExerciserModule>();
        private readonly ObservableCollection<string> m_lstNameExerciserAvailable = new ObservableCollection<string>();
        private string m_strActiveExerciserModuleName = string.Empty;
        private PhoenixExerciserModule m_objActiveExerciser;

        #endregion
        #region overidden Methods

        public override object GetRepresentationGui()
        {
            var gui = new PhoenixExerciserCollectionSetupUI();
            gui.UpdateDisplay(this);
            return gui;
        } 

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("PhoenixExerciserCollectionSettings", new XAttribute("Class", GetType().Name), p_bSerializeChildren ? SerializeChildren(ExercisersAvailable) : null);
        }

        /// <summary>
        /// Reloads each started exerciser from its PhoenixExerciserSettings element, in order
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            XElement xeCollection = p_xe.DescendantsAndSelf("PhoenixExerciserCollectionSettings").FirstOrDefault();
            XElement[] arrExercisers = xeCollection == null ? new XElement[0] : xeCollection.Elements("PhoenixExerciserSettings").ToArray();
            if (arrExercisers.Length == 0)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_EXERCISER_SETTING_LOAD_FAIL);
                return;
            }
            if (arrExercisers.Length != ExercisersAvailable.Count)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_EXERCISER_MISMATCH_LOAD_FAIL);
                return;
            }
            for (int nIndex = 0; nIndex < arrExercisers.Length; nIndex++)
            {
                ExercisersAvailable[nIndex].ReInitializeModel(arrExercisers[nIndex]);
            }
        }

        #endregion

        /// <summary>
        /// The page shown for the active link
        /// </summary>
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

        /// <summary>
        /// The started exercisers
        /// </summary>
        public ObservableCollection<PhoenixExerciserModule> ExercisersAvailable
        {
            get { return m_lstExercisersAvailable; }
        }

        /// <summary>
        /// Names of the started exercisers, as the exerciser list shows them
        /// </summary>
        public ObservableCollection<string> NameExerciserAvailable
        {
            get { return m_lstNameExerciserAvailable; }
        }

        /// <summary>
        /// Selects the active exerciser by name; an exerciser without an active link gets its first link
        /// </summary>
        public string ActiveExerciserModuleName
        {
            get { return m_strActiveExerciserModuleName; }
            set
            {
                m_strActiveExerciserModuleName = value;
                OnPropertyChanged("ActiveExerciserModuleName");
                ActiveExerciser = ExercisersAvailable.FirstOrDefault(m => m.ModuleName == value);
                if (ActiveExerciser != null && ActiveExerciser.ActiveModuleLink == null && ActiveExerciser.ModuleLinksName.Count > 0)
                {
                    ActiveLinkName = ActiveExerciser.ModuleLinksName[0];
                }
            }
        }

        /// <summary>
        /// The active exerciser
        /// </summary>
        public PhoenixExerciserModule ActiveExerciser
        {
            get { return m_objActiveExerciser; }
            private set
            {
                m_objActiveExerciser = value;
                ActiveExerciserModule = value;
                OnPropertyChanged("ActiveExerciser");
                OnPropertyChanged("ActiveLinkName");
            }
        }

        /// <summary>
        /// Selects the active link of the active exerciser by name
        /// </summary>
        public string ActiveLinkName
        {
            get { return ActiveExerciser == null ? string.Empty : ActiveExerciser.ActiveLinkName; }
            set
            {
                if (ActiveExerciser == null || value == null)
                {
                    return;
                }
                ActiveExerciser.ActiveLinkName = value;
                ActiveExerciser.GetActiveExerciserModuleLink(ActiveExerciser);
                OnPropertyChanged("ActiveLinkName");
            }
        }

    }
}
