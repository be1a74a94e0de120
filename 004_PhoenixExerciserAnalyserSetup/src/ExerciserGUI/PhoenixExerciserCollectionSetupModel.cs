/*
 * Holds the started exercisers, tracks which exerciser, link and page the window shows, and turns
 * menu commands into driver calls for the active link. Choosing an exerciser by name sets
 * ActiveExerciser, which picks the first link when none is active. Choosing a link stores its name
 * on the exerciser and shows the last chosen page again, so the same page stays in view across
 * switches. The page, run and help commands are RelayCommands built once, on first read. Run
 * starts and stops Tx, capture, send-immediate and GPIO through PhoenixCommunicationMgr or the
 * page models, then sets the run flags on each page model and the status strings; saving and
 * loading go through ModuleSetup.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using Agilent.M9252A.ExerciserAnalyserSetup.AboutHelp;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration;
using PhoenixExerciserAnalyserSetup.FrameUpload;
using PhoenixExerciserAnalyserSetup.LicenseInstallerUI;
using PhoenixExerciserAnalyserSetup.VSASetup;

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

        /// <summary>
        /// ShowPage fills this with the GUI object that a page model's GetRepresentationGui
        /// returns, not with the model itself.
        /// </summary>
        private object m_objActiveModel;
        /// <summary>
        /// Refers to the same exerciser as m_objActiveExerciser, typed as object; the
        /// ActiveExerciser setter writes both.
        /// </summary>
        private object m_objActiveExerciserModule;
        private readonly ObservableCollection<PhoenixExerciserModule> m_lstExercisersAvailable = new ObservableCollection<PhoenixExerciserModule>();
        private readonly ObservableCollection<string> m_lstNameExerciserAvailable = new ObservableCollection<string>();
        private string m_strActiveExerciserModuleName = string.Empty;
        private PhoenixExerciserModule m_objActiveExerciser;
        /// <summary>
        /// All four statuses start as stopped; Run changes one only after its hardware or page call
        /// returns without throwing.
        /// </summary>
        private string m_strTxStatus = PhoenixCommonSupport.STR_STATUS_STOPPED;
        private string m_strRxStatus = PhoenixCommonSupport.STR_STATUS_STOPPED;
        private string m_strSIStatus = PhoenixCommonSupport.STR_STATUS_STOPPED;
        private string m_strGpioStatus = PhoenixCommonSupport.STR_STATUS_STOPPED;
        /// <summary>
        /// The name of the last page chosen through CmdShowPage. It stays null until the first
        /// choice, and while it is null ShowActivePage shows nothing after a switch.
        /// </summary>
        private string m_strActivePageName;
        private ICommand m_cmdShowPage;
        private ICommand m_cmdRun;
        private ICommand m_cmdHelp;

        /// <summary>
        /// The help file shipped beside the program
        /// </summary>
        public const string STR_HELP_FILE = "PhoenixHelp.html";

        /// <summary>
        /// Page names of the eight page buttons, in the order of the link's page models; Control Frames and SI Frames
        /// are two views of the same model
        /// </summary>
        public static readonly string[] PAGE_NAMES = { "General Settings", "IQ Data", "Control Frames", "SI Frames", "GPIO", "Statistics", "VSA", "Frame Configuration" };

        #endregion
        #region overidden Methods

        /// <summary>
        /// Each call builds a new collection UI bound to this model.
        /// </summary>
        public override object GetRepresentationGui()
        {
            var gui = new PhoenixExerciserCollectionSetupUI();
            gui.UpdateDisplay(this);
            return gui;
        } 

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The children are the exercisers in ExercisersAvailable order, and ReInitializeModel
            // relies on that order. With p_bSerializeChildren false the null content is ignored,
            // so the element holds only the Class attribute.
            return new XElement("PhoenixExerciserCollectionSettings", new XAttribute("Class", GetType().Name), p_bSerializeChildren ? SerializeChildren(ExercisersAvailable) : null);
        }

        /// <summary>
        /// Reloads each started exerciser from its PhoenixExerciserSettings element, in order
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            // DescendantsAndSelf accepts either the collection element itself or any element that
            // contains it, such as a whole saved configuration.
            XElement xeCollection = p_xe.DescendantsAndSelf("PhoenixExerciserCollectionSettings").FirstOrDefault();
            XElement[] arrExercisers = xeCollection == null ? new XElement[0] : xeCollection.Elements("PhoenixExerciserSettings").ToArray();
            // A missing collection element or one with no exerciser elements shows the load error
            // and reloads nothing.
            if (arrExercisers.Length == 0)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_EXERCISER_SETTING_LOAD_FAIL);
                return;
            }
            // Saved exercisers are matched to started ones by position alone, so the counts must
            // agree. With two saved and three started, for example, the mismatch error is shown
            // and no exerciser changes.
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
            // Each setter here stores the value and then raises the change for its own property
            // name.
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
                // A name that matches no started exerciser gives null, which clears the active
                // exerciser.
                ActiveExerciser = ExercisersAvailable.FirstOrDefault(m => m.ModuleName == value);
            }
        }

        /// <summary>
        /// The active exerciser, as selected in the exerciser list; an exerciser without an active link gets its first
        /// link, and the page last shown is shown for its active link
        /// </summary>
        public PhoenixExerciserModule ActiveExerciser
        {
            get { return m_objActiveExerciser; }
            set
            {
                m_objActiveExerciser = value;
                ActiveExerciserModule = value;
                OnPropertyChanged("ActiveExerciser");
                // An exerciser with no active link but at least one link name goes through the
                // ActiveLinkName setter, which raises the link-name change and shows the page
                // itself. Otherwise both steps are done here. A null exerciser also takes the else
                // branch, where ShowActivePage does nothing.
                if (ActiveExerciser != null && ActiveExerciser.ActiveModuleLink == null && ActiveExerciser.ModuleLinksName.Count > 0)
                {
                    ActiveLinkName = ActiveExerciser.ModuleLinksName[0];
                }
                else
                {
                    OnPropertyChanged("ActiveLinkName");
                    ShowActivePage();
                }
            }
        }

        /// <summary>
        /// The module setup this collection belongs to; it saves and reloads the whole configuration
        /// </summary>
        public PhoenixModuleSetup ModuleSetup { get; set; }

        public string TxStatus
        {
            get { return m_strTxStatus; }
            set { m_strTxStatus = value; OnPropertyChanged("TxStatus"); }
        }

        public string RxStatus
        {
            get { return m_strRxStatus; }
            set { m_strRxStatus = value; OnPropertyChanged("RxStatus"); }
        }

        public string SIStatus
        {
            get { return m_strSIStatus; }
            set { m_strSIStatus = value; OnPropertyChanged("SIStatus"); }
        }

        public string GpioStatus
        {
            get { return m_strGpioStatus; }
            set { m_strGpioStatus = value; OnPropertyChanged("GpioStatus"); }
        }

        /// <summary>
        /// Shows a page of the active link by its name (PAGE_NAMES) in ActiveModel
        /// </summary>
        public ICommand CmdShowPage
        {
            get
            {
                if (m_cmdShowPage == null)
                {
                    // ShowPage and Run both read ActiveModuleLink without a check, so these
                    // commands are enabled only while the active exerciser has an active link.
                    m_cmdShowPage = new RelayCommand(param => ShowPage((string)param), param => ActiveExerciser != null && ActiveExerciser.ActiveModuleLink != null);
                }
                return m_cmdShowPage;
            }
        }

        /// <summary>
        /// Runs a menu command of the active link: StartTx, StopTx, StartSI, StopSI, StartCapture, StopCapture,
        /// StartGPIO, StopGPIO, TriggerIn, TriggerOut, ResetCRITx, ResetCRIRx, ReloadFPGA
        /// </summary>
        public ICommand CmdRun
        {
            get
            {
                if (m_cmdRun == null)
                {
                    m_cmdRun = new RelayCommand(param => Run((string)param), param => ActiveExerciser != null && ActiveExerciser.ActiveModuleLink != null);
                }
                return m_cmdRun;
            }
        }

        /// <summary>
        /// Help menu: OnlineHelp, About, Licence, RegisterTest
        /// </summary>
        public ICommand CmdHelp
        {
            get
            {
                if (m_cmdHelp == null)
                {
                    // Online help needs no exerciser. About, Licence and RegisterTest hand
                    // ActiveExerciser to their models, so they stay disabled until one is chosen.
                    m_cmdHelp = new RelayCommand(param => ShowHelp((string)param), param => (string)param == "OnlineHelp" || ActiveExerciser != null);
                }
                return m_cmdHelp;
            }
        }

        /// <summary>
        /// Register Test is offered only when its debug feature is on
        /// </summary>
        public bool IsRegisterTestEnabled
        {
            get { return PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.DEBUG_FEATURE_REGISTER_TEST); }
        }

        /// <summary>
        /// Selects the active link of the active exerciser by name
        /// </summary>
        public string ActiveLinkName
        {
            // With no active exerciser the link name reads as empty.
            get { return ActiveExerciser == null ? string.Empty : ActiveExerciser.ActiveLinkName; }
            set
            {
                // A null name or a missing exerciser leaves the link, the notifications and the
                // page unchanged.
                if (ActiveExerciser == null || value == null)
                {
                    return;
                }
                ActiveExerciser.ActiveLinkName = value;
                // This call runs after the new name is stored and before ShowActivePage reads
                // ActiveModuleLink; keep that order.
                ActiveExerciser.GetActiveExerciserModuleLink(ActiveExerciser);
                OnPropertyChanged("ActiveLinkName");
                ShowActivePage();
            }
        }

        #region Menu jobs

        /// <summary>
        /// Loads a saved configuration and applies it
        /// </summary>
        public void OpenConfiguration(string p_strFileName)
        {
            // A null result from ReadXmlFile leaves the current settings untouched. ModuleSetup
            // must be set before this or any other menu job runs.
            XElement xeConfiguration = PhoenixCommunicationMgr.GetInstance().ReadXmlFile(p_strFileName);
            if (xeConfiguration != null)
            {
                ModuleSetup.ReInitializeModel(xeConfiguration);
            }
        }

        /// <summary>
        /// Saves the configuration beside the program
        /// </summary>
        public void SaveConfiguration()
        {
            // The text "Save Configuration" is only the command parameter; ModuleSetup's command
            // decides what is written and where.
            ModuleSetup.CommandSaveApplyExerciserConfig.Execute("Save Configuration");
        }

        /// <summary>
        /// Saves the configuration to a file
        /// </summary>
        public void SaveConfigurationAs(string p_strFileName)
        {
            // The whole module setup is serialized with its children included.
            PhoenixCommunicationMgr.GetInstance().SaveXmlFile(ModuleSetup.Serialize(true), p_strFileName);
        }

        /// <summary>
        /// Closes the driver session
        /// </summary>
        public void CloseSession()
        {
            PhoenixCommunicationMgr.GetInstance().CloseSession();
        }

        private void ShowPage(string p_strPageName)
        {
            // The name is stored first, so ShowActivePage can show it again after the next
            // exerciser or link switch.
            m_strActivePageName = p_strPageName;
            PhoenixExerciserModuleLinks objLink = ActiveExerciser.ActiveModuleLink;
            // Indexes 2 (Control Frames) and 3 (SI Frames) both use model 2, which is given the
            // page name so it can pick the view. Later pages shift down by one: Statistics at 5
            // uses model 4 and Frame Configuration at 7 uses model 6, while General Settings and
            // IQ Data use models 0 and 1.
            int nPage = Array.IndexOf(PAGE_NAMES, p_strPageName);
            if (nPage == 2 || nPage == 3)
            {
                ActiveModel = objLink.ExerciserModels[2].GetRepresentationGui(p_strPageName);
            }
            else
            {
                ActiveModel = objLink.ExerciserModels[nPage > 3 ? nPage - 1 : nPage].GetRepresentationGui();
            }
        }

        /// <summary>
        /// After a switch of exerciser or link, shows the page last chosen for the newly active link
        /// </summary>
        private void ShowActivePage()
        {
            // Nothing is shown until a page has been chosen once and the active exerciser has an
            // active link.
            if (m_strActivePageName != null && ActiveExerciser != null && ActiveExerciser.ActiveModuleLink != null)
            {
                ShowPage(m_strActivePageName);
            }
        }

        private void Run(string p_strCommand)
        {
            PhoenixExerciserModuleLinks objLink = ActiveExerciser.ActiveModuleLink;
            PhoenixCommunicationMgr objCommMgr = PhoenixCommunicationMgr.GetInstance();
            // Any exception from the driver or a page model is shown as an error. In each case the
            // flag and status updates come after the call, so a failed call leaves them as they
            // were.
            try
            {
                // A command that matches no case does nothing.
                switch (p_strCommand)
                {
                    case "StartTx":
                    case "StopTx":
                        bool bIsStart = p_strCommand == "StartTx";
                        objCommMgr.TxControl(objLink.LinkHandle, bIsStart ? PhoenixCommonSupport.eTxControl.TX_CONTROL_START : PhoenixCommonSupport.eTxControl.TX_CONTROL_STOP);
                        // IsTxStoped on each page model of the link follows the new Tx state.
                        objLink.ExerciserModels.ForEach(m => m.IsTxStoped = !bIsStart);
                        TxStatus = bIsStart ? PhoenixCommonSupport.STR_STATUS_RUNNING : PhoenixCommonSupport.STR_STATUS_STOPPED;
                        break;
                    case "StartSI":
                    case "StopSI":
                        // FindPage throws when neither the link's pages nor their child models
                        // include a send-immediate model; the catch below then shows that error.
                        PhoenixExerciserModelBase objSIModel = FindPage<PhoenixSendImmediateMemoryFrameConfigSetupModel>(objLink);
                        if (p_strCommand == "StartSI") objSIModel.StartTraffic(); else objSIModel.StopTraffic();
                        objLink.ExerciserModels.ForEach(m => m.IsSIStoped = p_strCommand == "StopSI");
                        SIStatus = p_strCommand == "StartSI" ? PhoenixCommonSupport.STR_STATUS_RUNNING : PhoenixCommonSupport.STR_STATUS_STOPPED;
                        break;
                    case "StartCapture":
                    case "StopCapture":
                        bool bIsCapture = p_strCommand == "StartCapture";
                        objCommMgr.RxControl(objLink.LinkHandle, bIsCapture ? PhoenixCommonSupport.eRxControl.RX_CONTROL_START : PhoenixCommonSupport.eRxControl.RX_CONTROL_STOP);
                        // Starting or stopping capture also starts or stops traffic on each
                        // frame-upload and VSA page model of the link.
                        foreach (PhoenixExerciserModelBase objModel in objLink.ExerciserModels.Where(m => m is FrameUploadModel || m is PhoenixVsaSetupModel))
                        {
                            if (bIsCapture) objModel.StartTraffic(); else objModel.StopTraffic();
                        }
                        objLink.ExerciserModels.ForEach(m => m.IsRxStoped = !bIsCapture);
                        RxStatus = bIsCapture ? PhoenixCommonSupport.STR_STATUS_RUNNING : PhoenixCommonSupport.STR_STATUS_STOPPED;
                        break;
                    case "StartGPIO":
                    case "StopGPIO":
                        bool bIsGpio = p_strCommand == "StartGPIO";
                        PhoenixExerciserModelBase objGpioModel = FindPage<GPIOConfiguration.DataPinConfiguration.PhoenixGpioPinConfigurationSetupModel>(objLink);
                        if (bIsGpio) objGpioModel.StartTraffic(); else objGpioModel.StopTraffic();
                        // GPIO sets both IsGPOIStart and IsGPOIStoped on each model, always to
                        // opposite values.
                        objLink.ExerciserModels.ForEach(m => { m.IsGPOIStart = bIsGpio; m.IsGPOIStoped = !bIsGpio; });
                        GpioStatus = bIsGpio ? PhoenixCommonSupport.STR_STATUS_RUNNING : PhoenixCommonSupport.STR_STATUS_STOPPED;
                        break;
                    case "TriggerIn":
                    case "TriggerOut":
                        // The flag is true for TriggerIn and false for TriggerOut.
                        objCommMgr.SetManualTrigger(objLink.LinkHandle, p_strCommand == "TriggerIn");
                        break;
                    case "ResetCRITx":
                    case "ResetCRIRx":
                        // The flag is true for ResetCRITx and false for ResetCRIRx.
                        objCommMgr.ReSetCRI(objLink.LinkHandle, p_strCommand == "ResetCRITx");
                        break;
                    case "ReloadFPGA":
                        objCommMgr.ResetFPGA(objLink.LinkHandle);
                        break;
                }
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// A page model of the link, or a child model of one of its pages
        /// </summary>
        private static PhoenixExerciserModelBase FindPage<T>(PhoenixExerciserModuleLinks p_objLink) where T : PhoenixExerciserModelBase
        {
            // Direct page models come before child models because of the Concat order, so a page
            // of type T wins over a child of the same type. First throws InvalidOperationException
            // when neither holds one.
            return p_objLink.ExerciserModels.OfType<T>().Cast<PhoenixExerciserModelBase>()
                .Concat(p_objLink.ExerciserModels.SelectMany(m => m.ChildrenModels.OfType<T>())).First();
        }

        private void ShowHelp(string p_strItem)
        {
            switch (p_strItem)
            {
                case "OnlineHelp":
                    // The path is built from the application base directory, not the current
                    // directory. UseShellExecute opens the HTML file with whatever program the
                    // system associates with it.
                    Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, STR_HELP_FILE)) { UseShellExecute = true });
                    break;
                case "About":
                    // About, Licence and RegisterTest each build a new model per request and pass
                    // the active exerciser to its GetRepresentationGui; the return value is not
                    // kept.
                    new PhoenixAboutModel().GetRepresentationGui(ActiveExerciser);
                    break;
                case "Licence":
                    new PhoenixLicenseInstallerSetupModel().GetRepresentationGui(ActiveExerciser);
                    break;
                case "RegisterTest":
                    new PhoenixRegisterTestModel().GetRepresentationGui(ActiveExerciser);
                    break;
            }
        }

        #endregion

    }
}
