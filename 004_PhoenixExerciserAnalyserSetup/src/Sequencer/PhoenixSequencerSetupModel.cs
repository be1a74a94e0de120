/*
 * Builds the sequencer setup node, which owns a single sub-setup child model and hands work to it.
 * The constructor registers that child through the base class's Add, so the base class's child
 * serialization and reinitialization reach it. GetRepresentationGui gets the child's view first,
 * then builds the outer view. Serialize writes a PhoenixSequencerSettings element with a Class
 * attribute and, optionally, the children. Restoring is left entirely to
 * ReInitializeChildrenModels.
 */
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.Sequencer.SequencerSubModels;
using System;
using System.Xml.Linq;
using PhoenixCommonModule.RelayCommand;


namespace PhoenixExerciserAnalyserSetup.Sequencer
{
    /// <summary>Setup model for allowing user to configure sequencer functionality.</summary>
    public class PhoenixSequencerSetupModel : PhoenixExerciserModelBase
    {
        PhoenixSequencerSubSetupModel m_objSeqSubModel;
        PhoenixSequencerSubSetupUI m_objSequencerSubSetupUI;

        public PhoenixSequencerSetupModel()
        {
            Add(m_objSeqSubModel = new PhoenixSequencerSubSetupModel());
        }

        public override object GetRepresentationGui()
        {
            // The child view is stored before UpdateDisplay receives this model, so the property
            // is already set then. The "as" cast leaves it null if the child returns any other
            // type.
            SequencerSubSetupUI = m_objSeqSubModel.GetRepresentationGui() as PhoenixSequencerSubSetupUI;
            PhoenixSequencerSetupUI objSequencerSetup = new PhoenixSequencerSetupUI();
            objSequencerSetup.UpdateDisplay(this);

            return objSequencerSetup;
        }

        public PhoenixSequencerSubSetupUI SequencerSubSetupUI
        {
            get { return m_objSequencerSubSetupUI; }
            set { m_objSequencerSubSetupUI = value; OnPropertyChanged("SequencerSubSetupUI"); }
        }

        public override XElement Serialize(Boolean p_bSerializeChildren)
        {
            // When p_bSerializeChildren is false, XElement ignores the null content, so only the
            // element and its Class attribute are written.
            return new XElement("PhoenixSequencerSettings",
                                new XAttribute("Class", this.GetType().Name),
                                p_bSerializeChildren ? SerializeChildren() : null);
        }
        public override void ReInitializeModel(XElement p_xe)
        {
            ReInitializeChildrenModels(this, p_xe);
        }
    }
}   

//End namespace PhoenixExerciserAnalyserSetup.Sequencer
