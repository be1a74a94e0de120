/*
 * Builds the setup model for two IQ data channels, each backed by its own
 * PhoenixTrafficFlowSetupModel, and composes their views into one data channel view.
 * GetRepresentationGui first asks each channel model for its view and stores it in a property that
 * raises a change notification. Only then does it hand this model to the new view. Serialization
 * writes a PhoenixDataChannelSetup element, and reloading looks for that same element and passes
 * it to every child model. The CmdAddIQData command programs the IQ data files on both channels,
 * then the IQ instructions, using channel indices 0 and 1.
 */
using System;
using PhoenixExerciserAnalyserSetup.Base;
using System.Windows.Input;
using CW_WPF_Controls;
using PhoenixCommonModule.RelayCommand;
using System.Windows;
using PhoenixCommonModule.PhoenixUtilityFunctions;
using System.Xml.Linq;
using System.Windows.Controls;
using M9252A.GUI_Modules;
using PhoenixCommonModule.PhoenixModel;
using CDA = PhoenixCommonModule.PhoenixModel.CommonDataAccess;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    public class PhoenixDataChannelSetupModel : PhoenixExerciserModelBase
    {
        #region Members

        /// <summary>
        /// One traffic flow model per data channel; AddIQData programs channel 1 as index 0 and
        /// channel 2 as index 1.
        /// </summary>
        private PhoenixTrafficFlowSetupModel m_objTrafficFlowModel_Channel_1;
        private PhoenixTrafficFlowSetupModel m_objTrafficFlowModel_Channel_2;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoenixDataChannelSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            // Assigning inside the Add call keeps a typed reference in the field while registering
            // the same instance with the base; both channels share the exerciser module and differ
            // only by their label.
            Add(m_objTrafficFlowModel_Channel_1 = new PhoenixTrafficFlowSetupModel(p_objExerciserModel, "Data Channel 1"));
            Add(m_objTrafficFlowModel_Channel_2 = new PhoenixTrafficFlowSetupModel(p_objExerciserModel, "Data Channel 2"));
        }     

        #endregion

        #region Private Properties

        /// <summary>
        /// Views returned by the channel models, cached here so the composed data channel view can
        /// reach them through the public properties.
        /// </summary>
        private PhoenixTrafficFlowSetupUI m_objTrafficFlowSetupUI_DataChannel_1;
        private PhoenixTrafficFlowSetupUI m_objTrafficFlowSetupUI_DataChannel_2;

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the data channel setup view.
        /// </summary>
        /// <returns></returns>
        public override object GetRepresentationGui()
        {
            // Both child views are built and stored before UpdateDisplay runs, and each assignment
            // raises a change notification, so the view receives a model whose channel views are
            // already set.
            TrafficFlowSetupUI_DataChannel_1 = (m_objTrafficFlowModel_Channel_1.GetReperesentationGui());
            TrafficFlowSetupUI_DataChannel_2 = (m_objTrafficFlowModel_Channel_2.GetReperesentationGui());

            PhoenixIQDataChannelSetupUI objDataChannelSetupUI = new PhoenixIQDataChannelSetupUI();
            objDataChannelSetupUI.UpdateDisplay(this);

            return objDataChannelSetupUI;
        }

        #endregion

        #region Public Operational Properties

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
        /// Both accessors only forward to the base property, so behaviour is the same as in the
        /// base class.
        /// </summary>
        public override bool IsTxStoped
        {
            get
            {
                return base.IsTxStoped;
            }
            set
            {
                // Set the BackingProp ..
                base.IsTxStoped = value;
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serializes the Model to XML.
        /// </summary>
        /// <param name="p_bSerializeChildren"></param>
        /// <returns></returns>
        public override XElement Serialize (bool p_bSerializeChildren)
        {
            // LINQ to XML ignores null content, so when p_bSerializeChildren is false the element
            // carries only the Class attribute, which holds the runtime type name.
            XElement xmlDataChannelSetupModel = new XElement("PhoenixDataChannelSetup", new XAttribute("Class", GetType().Name), (p_bSerializeChildren) ? SerializeChildren() : null);

            // If the IQ Data Files are added in Configuration Setup then popup a Message Box saying All the files added needed to be imported along with Configuration File..!!!
            if (m_objTrafficFlowModel_Channel_1.lstSelectedIQFiles.Count > 0 || m_objTrafficFlowModel_Channel_2.lstSelectedIQFiles.Count > 0)
            {
                // This runs on every call, whatever the flag, whenever either channel has at least
                // one selected IQ file; for example, 0 files on channel 1 and 2 on channel 2 still
                // shows the message.
                MessageBox.Show(@"All your IQ Data Files moved to C:\ProgramData\Agilent\M9252A\IQ Data Files\. Please Import these files along with Saved Configuration file.");
            }
            return xmlDataChannelSetupModel;
        }

        /// <summary>
        /// Re Initializes Model 
        /// </summary>
        /// <param name="p_xe"></param>
        public override void ReInitializeModel(XElement p_xe)
        {
            // Searches the direct children for the name Serialize writes, so p_xe must be the
            // parent element and not this model's own element.
            XElement xdDataChannelSetupModel = p_xe.Element("PhoenixDataChannelSetup");
            if (xdDataChannelSetupModel!= null)
            {
                try
                {
                    // An exception from reloading the children is shown to the user instead of
                    // propagating to the caller.
                    ReInitializeChildrenModels(this, xdDataChannelSetupModel);
                }
                catch (Exception poException)
                {
                    MessageBox.Show(poException.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixDataChannelSetup Element in XML file.");
            }
        }

        /// <summary>
        /// Every child receives the same element. A failing child is reported and the loop moves
        /// on, so one bad channel does not stop the other from reloading. The outer catch covers
        /// failures raised while enumerating ChildrenModels.
        /// </summary>
        public override void ReInitializeChildrenModels(PhoenixExerciserModelBase p_Model, XElement p_xe)
        {
            try
            {
                // Loop Through all The Children Models and Re Initialize Them...
                foreach (PhoenixExerciserModelBase objChildModel in p_Model.ChildrenModels)
                {
                    try
                    {
                        objChildModel.ReInitializeModel(p_xe);
                    }
                    catch (Exception poChildException)
                    {
                        MessageBox.Show(poChildException.Message);
                    }
                }
            }
            catch (Exception poException)
            {
                MessageBox.Show(poException.Message);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Created lazily on the first read of CmdAddIQData and reused on later reads.
        /// </summary>
        private ICommand m_cmdAddFrames;

        /// <summary>
        /// Command to program the IQ data files and instructions
        /// </summary>
        public ICommand CmdAddIQData
        {
            get
            {
                if (m_cmdAddFrames == null)
                {
                    // The command parameter is ignored, and the can-execute delegate always
                    // returns true, so this check never disables the command.
                    m_cmdAddFrames = new RelayCommand((param) => this.AddIQData(), (param) => this.CanAddIQData());
                }
                return m_cmdAddFrames;
            }

        }

        /// <summary>
        /// Programs the IQ data files and instructions on both data channels.
        /// </summary>
        private void AddIQData()
        {
            if (m_objTrafficFlowModel_Channel_1 != null || m_objTrafficFlowModel_Channel_2 != null)
            {
                // Data files are programmed on both channels before any instructions are
                // programmed on either, matching the order the comment below requires.
                m_objTrafficFlowModel_Channel_1.ProgramIQDataFile(0);               
                m_objTrafficFlowModel_Channel_2.ProgramIQDataFile(1);
                //After Programming the Data File .. Program the IQ Instructions
                m_objTrafficFlowModel_Channel_1.ProgramIQInstructions(0);
                m_objTrafficFlowModel_Channel_2.ProgramIQInstructions(1);

            }
            else
            {
                MessageBox.Show("IQ File tab or either DataChannel tab is not initailized properly.");
            }
            
        } 

        /// <summary>
        /// Checks whether the IQ data can be added
        /// </summary>
        /// <returns></returns>
        private bool CanAddIQData()
        {            
            return true;
        }
       
        #endregion
    }
}
