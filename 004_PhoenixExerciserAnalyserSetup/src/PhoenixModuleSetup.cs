using System;
using System.Xml.Linq;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ConnectionSetup;
using PhoenixExerciserAnalyserSetup.ExerciserGUI;
using Agilent.M9252A.ExerciserAnalyserSetup.ConnectionSetup;
using Agilent.M9252A.CommunicationMgr;
using System.Windows.Input;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup
{
    /// <summary>
    /// This class is used to contain the model for whole module, 
    /// and also provide the functions for exerciser analyser module level set up.
    /// </summary>
    public class PhoenixModuleSetup : PhoenixExerciserModelBase
    {
        #region Members

        /// <summary>
        /// Used to store the model object for connection setup
        /// </summary>
        private PhoenixConnectionSetupModel objConnectionModel;

        /// <summary>
        /// Used to store the visibility status of the commands connection setup
        /// </summary>
        private bool m_bIsConnectionSetupVisible = true;

        /// <summary>
        /// Command to add new exercisers to the exerciser collection
        /// </summary>
        private ICommand m_cmdAddInstruction;

        /// <summary>
        /// used to provide visibility status to the command start
        /// </summary>
        private bool m_bIsStartButtonVisible = true;

        /// <summary>
        /// This member variable is used for module level setup after collecting Pheonix exerciser modules.
        /// </summary>
        private PhoenixExerciserCollectionSetupModel objExerciserCollectionModel;

        /// <summary>
        /// member variable used to store the connection setup
        /// </summary>
        private PhoenixConnectionSetupUI m_objConnectionSetupUI;

        /// <summary>
        /// member variable to store the exerciser collection setup
        /// </summary>
        private PhoenixExerciserCollectionSetupUI m_objExerciserCollectionUI;
        /// <summary>
        /// member variable used to store the module setup visibility status
        /// </summary>
        private bool m_bIsModuleSetupVisible;

        /// <summary>
        /// Used to show the progress message
        /// </summary>
        private bool m_bIsProgressMsgVisible;

        /// <summary>
        /// Command to Save Or Apply Exerciser configuration
        /// </summary>
        private ICommand m_cmdSaveApplyExerciserConfig;

        #endregion

        #region Ctor

        /// <summary>
        /// parameterless constructor
        /// </summary>
        public PhoenixModuleSetup()
        {
            objConnectionModel = new PhoenixConnectionSetupModel();
            this.Add(objExerciserCollectionModel=new PhoenixExerciserCollectionSetupModel());
            objExerciserCollectionModel.ModuleSetup = this;
        }
        #endregion

        #region Methods

        /// <summary>
        /// abstract method of the base class, used to get the GUI representation of this class
        /// </summary>
        /// <returns></returns>
        public override object GetRepresentationGui()
        {
            ConnectionSetupUI=objConnectionModel.GetRepresentationUI();
            PhoenixModuleSetupUI ExerciserAnalyserSetupUI = new PhoenixModuleSetupUI();
            ExerciserAnalyserSetupUI.UpdateDisplay(this);
            return ExerciserAnalyserSetupUI;
        }

        /// <summary>
        /// abstract method of the base class , used to serialize this instrument class
        /// </summary>
        /// <returns></returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {

            return new XElement("PhoenixModuleSetup",
                                new XAttribute("Class", this.GetType().Name),
                                                p_bSerializeChildren ? SerializeChildren() : null);
        }

        /// <summary>
        /// reinitializes the model class
        /// </summary>
        /// <param name="p_xe">Serialized model</param>
        public override void ReInitializeModel(System.Xml.Linq.XElement p_xe)
        {
            ReInitializeChildrenModels(this, p_xe);  
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// provides the connection setup gui
        /// </summary>
        public PhoenixConnectionSetupUI ConnectionSetupUI
        {
            get { return m_objConnectionSetupUI; }
            set
            {
                m_objConnectionSetupUI = value;
                OnPropertyChanged("ConnectionSetupUI");
            } 
        }

        /// <summary>
        /// member variable to store the exerciser collection setup
        /// </summary>
        public PhoenixExerciserCollectionSetupUI ExerciserCollectionUI
        {
            get { return m_objExerciserCollectionUI; }
            set
            {
                m_objExerciserCollectionUI = value;
                OnPropertyChanged("ExerciserCollectionUI");
            }
        }

        /// <summary>
        /// Property used to provide visibility status to the command connection setup
        /// </summary>
        public bool IsConnectionSetupVisible
        {
            get { return m_bIsConnectionSetupVisible; }
            set
            {
                m_bIsConnectionSetupVisible = value;
                OnPropertyChanged("IsConnectionSetupVisible");
            }
        }

        /// <summary>
        /// Property used to store the module setup visibility status
        /// </summary>
        public bool IsModuleSetupVisible
        {
            get { return m_bIsModuleSetupVisible; }
            set
            {
                m_bIsModuleSetupVisible = value;
                OnPropertyChanged("IsModuleSetupVisible");
            }
        }

        /// <summary>
        /// provides the command to add new exercisers
        /// </summary>
        public ICommand CommandAddNewExerciser
        {
            get
            {
                if (m_cmdAddInstruction == null)
                {
                    m_cmdAddInstruction = new RelayCommand(param => this.AddNewExerciser(), param => this.CanAddExercisers());
                }
                return m_cmdAddInstruction; 
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// method used to Add new Exercisers
        /// </summary>
        private void AddNewExerciser()
        {
            int iChassisNum = 0, iSlotNum = 0,iInstrumentId = 0;
            string strSWVersion = string.Empty,strSerialNumber= string.Empty;


            foreach (PhoenixExerciserModuleInformation objModuleInfo in objConnectionModel.LstSelectedModules)
            {
                try
                {
                    PhoenixCommunicationMgr.GetInstance().InitModule(objModuleInfo.ModuleId, objModuleInfo.SelectedModuleType, out iInstrumentId, out strSWVersion, out strSerialNumber, out iChassisNum, out iSlotNum);
                }
                catch (Exception ec)
                {
                    PhoenixCommonSupport.ShowError(ec.Message);
                    return;
                }

                objModuleInfo.SerialNumber = strSerialNumber;
                objModuleInfo.SlotNumber = iSlotNum.ToString();
                objModuleInfo.BusNumber = iChassisNum.ToString();
                objModuleInfo.InstrumentId = iInstrumentId;
                PhoenixExerciserModule objExerciserModel = new PhoenixExerciserModule(objModuleInfo.ModuleName, objModuleInfo.SelectedModuleType, iChassisNum.ToString(), objModuleInfo.SlotNumber, objModuleInfo.SerialNumber, objModuleInfo.Status, objModuleInfo.LinkNumber,objModuleInfo.InstrumentId);

                for (int i = 0; i < objModuleInfo.LinkNumber; i++)
                {
                    PhoenixExerciserLinkInfo objLinkInfo = new PhoenixExerciserLinkInfo(i,objModuleInfo.ModuleId);
                    int iLinkHandle = 0;
                    try
                    {
                        iLinkHandle = PhoenixCommunicationMgr.GetInstance().GetLinkHandle(i, objExerciserModel.PortHandle, objExerciserModel.ModuleType);
                    }
                    catch (Exception ex)
                    {
                        PhoenixCommonSupport.ShowError(ex.Message);
                        return;
                    }

                    objLinkInfo.LinkHandle = iLinkHandle;
                    PhoenixExerciserModuleLinks objModuleLink = new PhoenixExerciserModuleLinks(objLinkInfo, objExerciserModel);
                    objExerciserModel.ReloadHWConfiguration(objModuleLink.LinkHandle, objModuleLink.ExerciserModels);
                    objExerciserModel.ModuleLinks.Add(objModuleLink);
                    objExerciserModel.ModuleLinksName.Add(objModuleLink.Name);
                }
                objExerciserCollectionModel.ExercisersAvailable.Add(objExerciserModel);
                objExerciserCollectionModel.NameExerciserAvailable.Add(objModuleInfo.ModuleName);
            }
            objExerciserCollectionModel.ActiveExerciserModuleName = objExerciserCollectionModel.NameExerciserAvailable[0];
            ExerciserCollectionUI = objExerciserCollectionModel.GetRepresentationGui() as PhoenixExerciserCollectionSetupUI;
            IsConnectionSetupVisible = false;
            IsModuleSetupVisible = true;
            IsStartButtonVisible = false;
        }

        /// <summary>
        ///  Property used to provide the visibility status to the command start
        /// </summary>
        public bool IsStartButtonVisible
        {
            get { return m_bIsStartButtonVisible; }
            set
            {
                m_bIsStartButtonVisible = value;
                OnPropertyChanged("IsStartButtonVisible");
            }
        }

        /// <summary>
        /// Property used to provide the visibility status of progress message
        /// </summary>
        public bool IsProgressMsgVisible
        {
            get { return m_bIsProgressMsgVisible; }
            set { m_bIsProgressMsgVisible = value;
            OnPropertyChanged("IsProgressMsgVisible");
            }
        }

        /// <summary>
        /// to check whether can add exerciser or not
        /// </summary>
        private bool CanAddExercisers()
        {
            if (objConnectionModel.LstSelectedModules.Count >= 1)
            {
                IsProgressMsgVisible = true;
                return true;
            }
            IsProgressMsgVisible=false;
            return false;
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Command to Save Or Apply Exerciser configuration
        /// </summary>
        public ICommand CommandSaveApplyExerciserConfig
        {
            get
            {
                if (m_cmdSaveApplyExerciserConfig == null)
                {
                    m_cmdSaveApplyExerciserConfig = new RelayCommand(SaveConfiguration);
                }
                return m_cmdSaveApplyExerciserConfig;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// method used to save or apply configuration
        /// </summary>
        private void SaveConfiguration(object p_obj)
        {
            string objButton = p_obj.ToString();
            switch (objButton)
            {
                case "Save Configuration":
                    try
                    {
                        XElement xExerciserConfigFile = SaveExercisersConfigurtion(true);
                        PhoenixCommunicationMgr.GetInstance().SaveXmlFile(xExerciserConfigFile);
                    }
                    catch (Exception ec)
                    {
                        PhoenixCommonSupport.ShowError(ec.Message);
                    }
                    break;
                  
                case "Apply Configuration":
                    try
                    {
                        XElement xConfig = objExerciserCollectionModel.ActiveExerciser.ActiveModuleLink.Serialize(true);

                        PhoenixCommunicationMgr.GetInstance().ApplySettingsToHardware(objExerciserCollectionModel.ActiveExerciser.PortHandle, objExerciserCollectionModel.ActiveExerciser.ActiveModuleLink.LinkHandle, xConfig);
                    }
                    catch (Exception ec)
                    {
                        PhoenixCommonSupport.ShowError(ec.Message);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// method used to Save Exercisers Configurtion
        /// </summary>
        /// <param name="p_bSerializeChildren">Save states of Children models</param>
        /// <returns>Xml structure</returns>
        private XElement SaveExercisersConfigurtion(bool p_bSerializeChildren)
        {
            return new XElement(typeof(PhoenixModuleSetup).Name,
                                new XAttribute("Class", this.GetType().Name),
                                                p_bSerializeChildren ? this.SerializeChildren() : null);
        }

        #endregion
    }
}
