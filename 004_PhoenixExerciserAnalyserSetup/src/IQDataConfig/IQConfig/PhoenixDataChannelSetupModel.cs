/*
 * Holds two traffic-flow setup models, one per data channel, and registers them as children so
 * that serialization and reloading walk both of them. GetRepresentationGui builds each channel's
 * view first and then a combined view that displays this model. Serialize writes a
 * PhoenixDataChannelSetup element, optionally with its children, and shows a notice when either
 * channel has selected IQ files. ReInitializeModel finds that element and hands it to every child.
 * The AddIQData command programs both channels in stages: data files, then instructions, then
 * loops.
 */
using System;
using PhoenixExerciserAnalyserSetup;
using PhoenixExerciserAnalyserSetup.Base;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Input;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    public class PhoenixDataChannelSetupModel : Base.PhoenixExerciserModelBase
    {
        /// <summary>
        /// Created once in the constructor and added as children; channel 1 is programmed with
        /// index 0 and channel 2 with index 1.
        /// </summary>
        private PhoenixTrafficFlowSetupModel m_objTrafficFlowModel_Channel_1;
        private PhoenixTrafficFlowSetupModel m_objTrafficFlowModel_Channel_2;
        /// <summary>
        /// Views taken from the channel models and exposed through the notifying properties below.
        /// </summary>
        private PhoenixTrafficFlowSetupUI m_objTrafficFlowSetupUI_DataChannel_1;
        private PhoenixTrafficFlowSetupUI m_objTrafficFlowSetupUI_DataChannel_2;
        /// <summary>
        /// Created lazily by CmdAddIQData and reused afterwards.
        /// </summary>
        private ICommand m_cmdAddFrames;

        public PhoenixDataChannelSetupModel(Base.PhoenixExerciserModule p_objExerciserModel)
        {
            // Add registers each model as a child, so SerializeChildren and
            // ReInitializeChildrenModels reach it; the label passed tells the two channels apart.
            this.Add(m_objTrafficFlowModel_Channel_1 = new PhoenixTrafficFlowSetupModel(p_objExerciserModel, "Data Channel 1"));
            this.Add(m_objTrafficFlowModel_Channel_2 = new PhoenixTrafficFlowSetupModel(p_objExerciserModel, "Data Channel 2"));
        }

        public override object GetRepresentationGui()
        {

            // These properties raise change notifications and are set before the combined view
            // exists, so UpdateDisplay finds both channel views already assigned.
            TrafficFlowSetupUI_DataChannel_1 = m_objTrafficFlowModel_Channel_1.GetReperesentationGui();
            TrafficFlowSetupUI_DataChannel_2 = m_objTrafficFlowModel_Channel_2.GetReperesentationGui();

            PhoenixIQDataChannelSetupUI objPhoenixIQDataChannelSetupUI = new PhoenixIQDataChannelSetupUI();
            // A new combined view is built and returned on every call.
            objPhoenixIQDataChannelSetupUI.UpdateDisplay(this);
            return objPhoenixIQDataChannelSetupUI;

        }

        public PhoenixTrafficFlowSetupUI TrafficFlowSetupUI_DataChannel_1
        {
            get { return m_objTrafficFlowSetupUI_DataChannel_1; }
            set
            {
                m_objTrafficFlowSetupUI_DataChannel_1 = value;
                OnPropertyChanged("TrafficFlowSetupUI_DataChannel_1");
            }
        }

        public PhoenixTrafficFlowSetupUI TrafficFlowSetupUI_DataChannel_2
        {
            get { return m_objTrafficFlowSetupUI_DataChannel_2; }
            set
            {
                m_objTrafficFlowSetupUI_DataChannel_2 = value;
                OnPropertyChanged("TrafficFlowSetupUI_DataChannel_2");
            }
        }

        /// <summary>
        /// Both accessors pass straight through to the base implementation.
        /// </summary>
        public override bool IsTxStoped
        {
            get
            {
                return base.IsTxStoped;
            }
            set
            {
                base.IsTxStoped = value;
            }
        }


        public override System.Xml.Linq.XElement Serialize(bool p_bSerializeChildren)
        {

            // Passing null as content adds nothing, so when p_bSerializeChildren is false the
            // element carries only the Class attribute.
            XElement objXe = new XElement("PhoenixDataChannelSetup",
                      new XAttribute("Class", this.GetType().Name),
                      p_bSerializeChildren ? this.SerializeChildren() : null);


            // The notice appears when at least one channel has selected IQ files, and the element
            // is returned either way.
            if (m_objTrafficFlowModel_Channel_1.lstSelectedIQFiles.Count > 0 || m_objTrafficFlowModel_Channel_2.lstSelectedIQFiles.Count > 0)
            {
                MessageBox.Show("All your IQ Data Files moved to C:\\ProgramData\\Agilent\\M9252A\\IQ Data Files\\. Please Import these files along with Saved Configuration file.");
            }
            return objXe;

        }

        public override void ReInitializeModel(XElement p_xe)
        {
            // Expects the enclosing element and looks one level down for PhoenixDataChannelSetup.
            XElement xe = p_xe.Element("PhoenixDataChannelSetup");
            if (xe != null)
            {
                try
                {
                    // Each child receives this same element and locates its own part inside it.
                    ReInitializeChildrenModels(this, xe);
                }
                catch (Exception e)
                {
                    System.Windows.MessageBox.Show(e.Message);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixDataChannelSetup Element in XML file.");
            }
        }

        public override void ReInitializeChildrenModels(PhoenixExerciserModelBase p_Model, XElement p_xe)
        {
            try
            {
                // An exception from one child ends the loop, so later children are not
                // reinitialized. The exception's message is shown instead of being rethrown.
                foreach (PhoenixExerciserModelBase objModelBase in p_Model.ChildrenModels)
                {
                        objModelBase.ReInitializeModel(p_xe);
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message); 
            }
        }

        #region  Methods And Functions

        public ICommand CmdAddIQData
        {
            get
            {
                if (m_cmdAddFrames == null)
                {
                    // CanAddIQData always returns true, so the command is always enabled.
                    m_cmdAddFrames = new RelayCommand(param => this.AddIQData(), param => CanAddIQData());
                }
                return m_cmdAddFrames;
            }


        }

        private void AddIQData()
        {
            if (m_objTrafficFlowModel_Channel_1 != null || m_objTrafficFlowModel_Channel_2 != null)
            {
                // Every data file is programmed before any instructions, and all instructions
                // before any loops, across both channels.
                m_objTrafficFlowModel_Channel_1.ProgramIQDataFile(0);
                m_objTrafficFlowModel_Channel_2.ProgramIQDataFile(1);

                m_objTrafficFlowModel_Channel_1.ProgramIQInstructions(0);
                m_objTrafficFlowModel_Channel_2.ProgramIQInstructions(1);

                m_objTrafficFlowModel_Channel_1.ProgramIQLoop(0);
                m_objTrafficFlowModel_Channel_2.ProgramIQLoop(1);
            }
            else
            {
                System.Windows.MessageBox.Show("IQ File tab or either DataChannel tab is not initailized properly.");
            }
        }

        private bool CanAddIQData()
        {
            return true;
        }

        #endregion
    }
}
