/*
 * Drives a VSA settings panel for one exerciser module: data source, air format template and
 * direction, IQ geometry, sample and center frequency, DLC channel, payload and frame ranges, and
 * export file names, each a property that raises change notifications. Changing the template or
 * direction runs UpdateOverAirFormatSubFamily, which pulls word length, IQ pairs, masks and a
 * default frequency from PhoenixCommonSupport. Changes to payload count or IQ pairs recompute the
 * derived sample count. Commands and traffic overrides call the PhoenixCommunicationMgr singleton
 * with the module's active link handle or ID, and exceptions from those calls are shown through
 * PhoenixCommonSupport.ShowError instead of propagating. StopTraffic reads the payload and control
 * frame counts back and marks data as captured, after which DLC changes re-query the payload
 * count.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using Agilent.M9252A.CommunicationMgr;

namespace PhoenixExerciserAnalyserSetup.VSASetup
{
    /// <summary>
    /// This class defines the functionality for PhoenixVsaSetupModel 
    /// </summary>
    public class PhoenixVsaSetupModel : PhoenixExerciserModelBase
    {
        /// <summary>
        /// Data Source
        /// </summary>
        public enum eVsaDataSource
        {
            /// <summary>
            /// Get/Show data from Hardware
            /// </summary>
            [EnumDescription("Hardware")]
            Hardware = 1,

            /// <summary>
            /// Get/Show data from File
            /// </summary>
            [EnumDescription("VSA File")]
            File
        }

        /// <summary>
        /// Vsa Visibility Modes
        /// </summary>
        public enum eVsaVisibilityMode
        {
            /// <summary>
            /// VSA Visible
            /// </summary>
            [EnumDescription("Yes")]
            True = 0,

            /// <summary>
            /// VSA Invisible
            /// </summary>
            [EnumDescription("No")]
            False,
        }


        /// <summary>
        /// Holds associated Exerciser Module
        /// </summary>
        PhoenixExerciserModule m_nAssociatedExeciser;

        /// <summary>
        /// Is Data Captured
        /// </summary>
        private bool bIsDataCaptured;

        /// <summary>
        /// m_bIsFileBrowsingEnable
        /// </summary>
        private bool m_bIsFileBrowsingEnable;

        /// <summary>
        /// IQ Sample Count
        /// </summary>
        private int m_nIQSampleCount;

        /// <summary>
        /// Control Frame Count
        /// </summary>
        private int m_nControlFrameCount;

        /// <summary>
        /// IQPayload Count
        /// </summary>
        private int m_nIQPayloadCount;

        /// <summary>
        /// SelectedIQPairs
        /// </summary>
        private int m_nSelectedIQPairs;

        /// <summary>
        /// SelectedIQWorldLength
        /// </summary>
        private int m_nSelectedIQWorldLength;

        /// <summary>
        /// SampleFreqDisabledMask
        /// </summary>
        protected PhoenixCommonSupport.eSampleFrequency m_eSampleFreqDisabledMaskForLSR;

        /// <summary>
        /// SampleCustomDisabled
        /// </summary>
        protected PhoenixCommonSupport.eAirFormatFamily m_eSampleCustomDisabled;

        /// <summary>
        /// DataSourceDisabledMaskForLSR
        /// </summary>
        protected eVsaDataSource m_eDataSourceDisabledMaskForLSR;

        /// <summary>
        /// Shows VSA
        /// </summary>
        private eVsaVisibilityMode m_eVsaVisibilityMode;
        
        /// <summary>
        /// Selected DLC Number
        /// </summary>
        private PhoenixCommonSupport.eDLCChannels m_eSelectedDLCNumber;
        
        /// <summary>
        /// To indicate whether VSA is connected or not
        /// </summary>
        private bool m_bIsVSAConnected = false;
        
        /// <summary>
        /// IsVSAFormatChanged
        /// </summary>
        private bool m_bIsVSAFormatChanged = true;

        /// <summary>
        /// IsExportEnabled
        /// </summary>
        private bool m_bIsExportEnabled = false;

        /// <summary>
        /// IsExportFrameEnabled
        /// </summary>
        private bool m_bIsExportFrameEnabled = false;

        /// <summary>
        /// m_cmdVsaLaunch
        /// </summary>
        private ICommand m_cmdVsaLaunch;
        
        /// <summary>
        /// m_cmdVsaInitData
        /// </summary>
        private ICommand m_cmdVsaInitData;
        
        /// <summary>
        /// m_cmdExportData
        /// </summary>
        private ICommand m_cmdExportData;
        
        /// <summary>
        /// m_cmdStopVsaPush
        /// </summary>
        private ICommand m_cmdStopVsaPush;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_nAssociatedExerciser">Associated Exerciser (EDGE)</param>
        public PhoenixVsaSetupModel(PhoenixExerciserModule p_nAssociatedExerciser)
        {
            // Kept so each hardware call reads ActiveModuleLink for the current LinkHandle or
            // LinkID when the call is made, not at construction.
            m_nAssociatedExeciser = p_nAssociatedExerciser;

            // Hooks the communication manager singleton's VSA event to the handler below, which
            // feeds ErrorSummary.
            PhoenixCommunicationMgr.GetInstance().CommMgrVsa_operationEvent += new PhoenixCommunicationMgr.RefreshVsaStatsEventsDelegate(PhoenixVsaSetupModel_CommMgrVsa_operationEvent);
        }

        /// <summary>
        /// Refresh Vsa stats when an event is raised from communications
        /// </summary>
        /// <param name="p">Event Args from Communications</param>
        private void PhoenixVsaSetupModel_CommMgrVsa_operationEvent(Agilent.M9252A.CommunicationMgr.EventsArgrs.PhoenixVsaEventArgs p)
        {
            // Each event's strings are appended in order. This class never clears the list, so it
            // grows across events.
            foreach (string ErrorString in p.ErrorSummary)
            {
                ErrorSummary.Add(ErrorString);
            }
        }

        /// <summary>
        /// Get UI representation
        /// </summary>
        /// <returns>UI object</returns>
        public override object GetRepresentationGui()
        {
            PhoenixVsaSetupUI lObjUi = new PhoenixVsaSetupUI();
            // Refreshes IQ geometry and masks before the view binds to them. On the first call, or
            // after a template change, it also refreshes the default sample frequency.
            UpdateOverAirFormatSubFamily();
            lObjUi.UpdateDisplay(this);
            return lObjUi;
        }

        /// <summary>
        /// List of messages from Phoenix Server
        /// </summary>
        ObservableCollection<string> m_lstErrorSummary = new ObservableCollection<string>();
        /// <summary>
        /// Read-only reference, so bindings keep one collection; the collection itself notifies as
        /// strings are added.
        /// </summary>
        public ObservableCollection<string> ErrorSummary
        {
            get { return m_lstErrorSummary; }
        }

        #region Variables
        /// <summary>
        /// VsaDataSource
        /// </summary>
        private eVsaDataSource m_eVsaDataSource = eVsaDataSource.Hardware;
        /// <summary>
        /// Defaults to Hardware. Each assignment refreshes IsFileBrowsingEnable, so browsing is on
        /// only while File is selected.
        /// </summary>
        public eVsaDataSource VsaDataSource
        {
            get { return m_eVsaDataSource; }
            set
            {
                m_eVsaDataSource = value;
                OnPropertyChanged("VsaDataSource");
                UpdateFileBrowsingVisibility();
            }
        }

        /// <summary>
        /// IsFileBrowsingEnable
        /// </summary>
        public bool IsFileBrowsingEnable
        {
            get { return m_bIsFileBrowsingEnable; }
            set { m_bIsFileBrowsingEnable = value; OnPropertyChanged("IsFileBrowsingEnable"); }
        }

        /// <summary>
        /// Update File Browsing Visibilty
        /// </summary>
        private void UpdateFileBrowsingVisibility()
        {
            // Enable file browsing only if VSA file type is selected
            if (VsaDataSource == eVsaDataSource.File)
            {
                IsFileBrowsingEnable = true;
            }
            else
            {
                IsFileBrowsingEnable = false;
            }
        }

        /// <summary>
        /// VsaFileName
        /// </summary>
        private string m_strVsaFileName = string.Empty;
        public string VsaFileName
        {
            get { return m_strVsaFileName; }
            set { m_strVsaFileName = value; OnPropertyChanged("VsaFileName"); }
        }

        /// <summary>
        /// ExportFileName
        /// </summary>
        private string m_strExportFileName = string.Empty;
        public string ExportFileName
        {
            get { return m_strExportFileName; }
            set
            {
                m_strExportFileName = value;
                // An empty name disables the IQ export and any non-empty text enables it, with no
                // check that the path exists.
                IsExportEnabled = ExportFileName.Length > 0;
                OnPropertyChanged("ExportFileName");
            }
        }

        /// <summary>
        /// ContolFrameExportFileName
        /// </summary>
        private string m_strContolFrameExportFileName = string.Empty;
        public string ContolFrameExportFileName
        {
            get { return m_strContolFrameExportFileName; }
            set
            {
                m_strContolFrameExportFileName = value;
                // Same rule for control frames: IsExportFrameEnabled follows whether the name is
                // non-empty.
                IsExportFrameEnabled = ContolFrameExportFileName.Length > 0;
                OnPropertyChanged("ContolFrameExportFileName");
            }
        }

        /// <summary>
        /// IQSampleCount
        /// </summary>
        public int IQSampleCount
        {
            get { return m_nIQSampleCount; }
            set { m_nIQSampleCount = value; OnPropertyChanged("IQSampleCount"); }
        }

        /// <summary>
        /// ControlFrameCount
        /// </summary>
        public int ControlFrameCount
        {
            get { return m_nControlFrameCount; }
            set { m_nControlFrameCount = value; OnPropertyChanged("ControlFrameCount"); }
        }

        /// <summary>
        /// IQPayloadCount
        /// </summary>
        public int IQPayloadCount
        {
            get { return m_nIQPayloadCount; }
            set 
            { 
                m_nIQPayloadCount = value; 
                OnPropertyChanged("IQPayloadCount"); 
                
                // Update the SampleCount also
                UpdateSampleCount();
            }
        }

        /// <summary>
        /// VsaStatus
        /// </summary>
        private string m_strVsaStatus = "Not Connected..";
        /// <summary>
        /// Holds the initial text until LaunchVsa or VsaInitiateData overwrite it; StopVsaDataPush
        /// leaves it unchanged.
        /// </summary>
        public string VsaStatus
        {
            get { return m_strVsaStatus; }
            set { m_strVsaStatus = value; OnPropertyChanged("VsaStatus"); }
        }

        /// <summary>
        /// VsaTrafficTemplateType
        /// </summary>
        private PhoenixCommonSupport.eAirFormatFamily m_eVsaTrafficTemplateType = PhoenixCommonSupport.eAirFormatFamily.LTE_FDD;
        /// <summary>
        /// Defaults to LTE_FDD. Together with Direction it drives the IQ geometry lookup and the
        /// payload count query.
        /// </summary>
        public PhoenixCommonSupport.eAirFormatFamily VsaTrafficTemplateType
        {
            get { return m_eVsaTrafficTemplateType; }
            set 
            { 
                m_eVsaTrafficTemplateType = value;
                OnPropertyChanged("VsaTrafficTemplateType");
                
                // Raising this flag before the refresh lets UpdateOverAirFormatSubFamily replace
                // SelectedSampleFrequency with the template's default. A Direction change alone
                // does not raise it, so a user-picked frequency survives that change.
                m_bIsVSAFormatChanged = true;
                
                UpdateOverAirFormatSubFamily();
                // Queries the hardware for the payload count under the new template on every
                // change, whether or not traffic has been captured, unlike SelectedDLCNumber.
                UpdatePayloadCount();
            }
        }

        /// <summary>
        /// Direction
        /// </summary>
        private PhoenixCommonSupport.eAirFormatDirection m_eAirFormatDirection = PhoenixCommonSupport.eAirFormatDirection.DIRECTION_RX;
        public PhoenixCommonSupport.eAirFormatDirection Direction
        {
            get { return m_eAirFormatDirection; }
            // Direction feeds the same lookup as the template type, refreshing word length, pairs
            // and masks while keeping the current sample frequency.
            set { m_eAirFormatDirection = value; OnPropertyChanged("Direction"); UpdateOverAirFormatSubFamily(); }
        }

        /// <summary>
        /// SelectedIQPairs
        /// </summary>
        public int SelectedIQPairs
        {
            get { return m_nSelectedIQPairs; }
            set
            {
                // Because UpdateOverAirFormatSubFamily assigns this property, a template or
                // direction change also recomputes IQSampleCount.
                m_nSelectedIQPairs = value;
                OnPropertyChanged("SelectedIQPairs");

                // Update the SampleCount also
                UpdateSampleCount();
            }
        }

        /// <summary>
        /// SelectedIQWorldLength
        /// </summary>
        public int SelectedIQWorldLength
        {
            get { return m_nSelectedIQWorldLength; }
            set { m_nSelectedIQWorldLength = value; OnPropertyChanged("SelectedIQWorldLength"); }
        }

        /// <summary>
        /// SelectedSampleFrequency
        /// </summary>
        private PhoenixCommonSupport.eSampleFrequency m_strSelectedSampleFrequency = PhoenixCommonSupport.eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_10;
        public PhoenixCommonSupport.eSampleFrequency SelectedSampleFrequency
        {
            get { return m_strSelectedSampleFrequency; }
            set { m_strSelectedSampleFrequency = value; OnPropertyChanged("SelectedSampleFrequency"); }
        }

        /// <summary>
        /// SampleFreqDisabledMask
        /// </summary>
        public virtual PhoenixCommonSupport.eSampleFrequency SampleFreqDisabledMaskForLSR
        {
            // In this class it is set only from UpdateOverAirFormatSubFamily; it is virtual so
            // derived classes can override the accessors.
            get { return m_eSampleFreqDisabledMaskForLSR; }
            set { m_eSampleFreqDisabledMaskForLSR = value; OnPropertyChanged("SampleFreqDisabledMaskForLSR"); }
        }

        /// <summary>
        /// SampleCustomDisabled
        /// </summary>
        public virtual PhoenixCommonSupport.eAirFormatFamily SampleCustomDisabled
        {
            get { return m_eSampleCustomDisabled; }
            set { m_eSampleCustomDisabled = value; OnPropertyChanged("SampleCustomDisabled"); }
        }

        /// <summary>
        /// DataSourceDisabledMaskForLSR
        /// </summary>
        public virtual eVsaDataSource DataSourceDisabledMaskForLSR
        {
            // In this class it is written only by the IsDebug getter.
            get { return m_eDataSourceDisabledMaskForLSR; }
            set { m_eDataSourceDisabledMaskForLSR = value; OnPropertyChanged("DataSourceDisabledMaskForLSR"); }
        }

        /// <summary>
        /// Is Debug
        /// </summary>
        public bool IsDebug
        {
            get
            {
                // Reading IsDebug has a side effect. With the VSA file-push debug feature on, the
                // data source mask is cleared to 0, which matches no enum member because Hardware
                // is 1. Otherwise File is put in the mask, so every binding read of IsDebug
                // rewrites the mask.
                if(PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.DEBUG_FEATURE_ENABLE_VSA_FILE_PUSH))
                {
                    DataSourceDisabledMaskForLSR = 0;
                    return true;
                }
                else
                {
                    DataSourceDisabledMaskForLSR = eVsaDataSource.File;
                    return false;
                }
            }
        }

        /// <summary>
        /// SelectedCenterFrequency
        /// </summary>
        private string m_strCenterFrequency = "0";
        /// <summary>
        /// The center frequency is kept as text and passed through to InitiateDataFeedToVsa without
        /// parsing.
        /// </summary>
        public string SelectedCenterFrequency
        {
            get { return m_strCenterFrequency; }
            set { m_strCenterFrequency = value; OnPropertyChanged("SelectedCenterFrequency"); }
        }

        /// <summary>
        /// VisibilityMode
        /// </summary>
        public eVsaVisibilityMode VisibilityMode
        {
            get { return m_eVsaVisibilityMode; }
            // Every assignment, even of the same value, immediately sends a visibility change to
            // the VSA over the active link.
            set { m_eVsaVisibilityMode = value; OnPropertyChanged("VisibilityMode"); VsaInitiateVisibilityChange(); }
        }

        /// <summary>
        /// SelectedDLCNumber
        /// </summary>
        public PhoenixCommonSupport.eDLCChannels SelectedDLCNumber
        {
            get { return m_eSelectedDLCNumber; }
            set 
            { 
                m_eSelectedDLCNumber = value;

                // The payload count is re-queried for the new DLC channel only once StopTraffic
                // has set bIsDataCaptured. Before a capture the count stays as it is.
                if (bIsDataCaptured)
                {
                    // Refresh the Payload count
                    UpdatePayloadCount();
                }
                // The notification comes after the refresh, so IQPayloadCount and IQSampleCount
                // are already updated when listeners see the new channel.
                OnPropertyChanged("SelectedDLCNumber"); 
            }
        }

        /// <summary>
        /// Vsa IsVSAConnected
        /// </summary>
        public bool IsVSAConnected
        {
            get { return m_bIsVSAConnected; }
            set 
            { 
                // IsConnectVSABtnEnabled is kept as the inverse, so the connect button is
                // available only while disconnected.
                m_bIsVSAConnected = value;

                // Set the button state accordingly, either connect or disconnect
                IsConnectVSABtnEnabled = !IsVSAConnected;

                OnPropertyChanged("IsVSAConnected"); 
            }
        }

        /// <summary>
        /// Vsa IsConnectVSABtnEnabled
        /// </summary>
        private bool m_bIsConnectVSABtnEnabled = true;
        public bool IsConnectVSABtnEnabled
        {
            get { return m_bIsConnectVSABtnEnabled; }
            set
            {
                m_bIsConnectVSABtnEnabled = value;
                OnPropertyChanged("IsConnectVSABtnEnabled");
            }
        }

        /// <summary>
        /// IsExportEnabled
        /// </summary>
        public bool IsExportEnabled
        {
            get { return m_bIsExportEnabled; }
            set { m_bIsExportEnabled = value; OnPropertyChanged("IsExportEnabled"); }
        }

        /// <summary>
        /// IsExportFrameEnabled
        /// </summary>
        public bool IsExportFrameEnabled
        {
            get { return m_bIsExportFrameEnabled; }
            set { m_bIsExportFrameEnabled = value; OnPropertyChanged("IsExportFrameEnabled"); }
        }

        /// <summary>
        /// StartPayloadNum
        /// </summary>
        private string m_strStartPayloadNum = "0";
        /// <summary>
        /// Export range for IQ payloads, held as text and parsed in ExportIQPayloadToFile.
        /// </summary>
        public string StartPayloadNum
        {
            get { return m_strStartPayloadNum; }
            set { m_strStartPayloadNum = value; OnPropertyChanged("StartPayloadNum"); }
        }

        /// <summary>
        /// StartFrameNum
        /// </summary>
        private string m_strStartFrameNum = "0";
        /// <summary>
        /// Export range for control frames, parsed in ExportContolFrameToFile.
        /// </summary>
        public string StartFrameNum
        {
            get { return m_strStartFrameNum; }
            set { m_strStartFrameNum = value; OnPropertyChanged("StartFrameNum"); }
        }

        /// <summary>
        /// VsaStartPayloadNum
        /// </summary>
        private string m_strVsaStartPayloadNum = "0";
        /// <summary>
        /// The VSA push range is separate from the export range in StartPayloadNum and NumPayload.
        /// It is held as text and parsed in VsaInitiateData.
        /// </summary>
        public string VsaStartPayloadNum
        {
            get { return m_strVsaStartPayloadNum; }
            set { m_strVsaStartPayloadNum = value; OnPropertyChanged("VsaStartPayloadNum"); }
        }
 
        /// <summary>
        /// NumPayload
        /// </summary>
        private string m_strNumPayload = "0";
        public string NumPayload
        {
            get { return m_strNumPayload; }
            set { m_strNumPayload = value; OnPropertyChanged("NumPayload"); }
        }

        /// <summary>
        /// NumFrame
        /// </summary>
        private string m_strNumFrame = "0";
        public string NumFrame
        {
            get { return m_strNumFrame; }
            set { m_strNumFrame = value; OnPropertyChanged("NumFrame"); }
        }

        /// <summary>
        /// VsaNumPayload
        /// </summary>
        private string m_strVsaNumPayload = "0";
        public string VsaNumPayload
        {
            get { return m_strVsaNumPayload; }
            set { m_strVsaNumPayload = value; OnPropertyChanged("VsaNumPayload"); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Launch Vsa command which binds to GUI
        /// </summary>
        public ICommand VsaLaunch
        {
            get
            {
                // Each command is created lazily on first read and cached, so every binding shares
                // one instance.
                if (m_cmdVsaLaunch == null)
                {
                    // CanLaunchVsa always returns true, so this command is always enabled
                    // regardless of connection state.
                    m_cmdVsaLaunch = new RelayCommand(param => LaunchVsa(),
                        param => CanLaunchVsa());
                }

                return m_cmdVsaLaunch;
            }
        }

        /// <summary>
        /// VSA Init command which binds to GUI
        /// </summary>
        public ICommand VsaInitData
        {
            get
            {
                if (m_cmdVsaInitData == null)
                {
                    // Pushing data reuses CanLaunchVsa, so it is also always enabled, even before
                    // a launch.
                    m_cmdVsaInitData = new RelayCommand(param => VsaInitiateData(),
                        param => CanLaunchVsa());
                }

                return m_cmdVsaInitData;
            }
        }

        /// <summary>
        /// ExportData command which binds to GUI
        /// </summary>
        public ICommand CmdExportData
        {
            get
            {
                if (m_cmdExportData == null)
                {
                    // Uses the parameter form: the bound CommandParameter selects which export
                    // ExportData runs.
                    m_cmdExportData = new RelayCommand(ExportData);
                }

                return m_cmdExportData;
            }
        }

        /// <summary>
        /// Stop VSA command which binds to GUI
        /// </summary>
        public ICommand StopVsaPush
        {
            get
            {
                if (m_cmdStopVsaPush == null)
                {
                    // CanStopVsa likewise returns true unconditionally.
                    m_cmdStopVsaPush = new RelayCommand(param => StopVsaDataPush(),
                        param => CanStopVsa());
                }

                return m_cmdStopVsaPush;
            }
        }
        #endregion Commands

        #region Methods
        /// <summary>
        /// Update over the air format sub families
        /// </summary>
        private void UpdateOverAirFormatSubFamily()
        {
            int nSelectedIQWorldLength = 0;
            int nSelectedIQPairs = 0;
            PhoenixCommonSupport.eSampleFrequency eSampleFreqDisabledMaskForLSR;
            PhoenixCommonSupport.eSampleFrequency selectedSampleFreq;
            PhoenixCommonSupport.eAirFormatFamily eSampleCustomDisabled;
            
            // One lookup returns word length, IQ pairs, both masks and a default frequency for the
            // template and direction pair.
            PhoenixCommonSupport.UpdateVSAData(VsaTrafficTemplateType, Direction, out nSelectedIQWorldLength, out nSelectedIQPairs, out eSampleFreqDisabledMaskForLSR, out selectedSampleFreq,out eSampleCustomDisabled);
            SelectedIQWorldLength = nSelectedIQWorldLength;
            // Assigning pairs runs UpdateSampleCount, so IQSampleCount follows the new geometry
            // with the existing payload count.
            SelectedIQPairs = nSelectedIQPairs;
            SampleFreqDisabledMaskForLSR = eSampleFreqDisabledMaskForLSR;
            SampleCustomDisabled = eSampleCustomDisabled;
            // The default frequency is applied once per template change and the flag is then
            // cleared. Later Direction changes or GUI rebuilds keep a frequency the user chose.
            if (m_bIsVSAFormatChanged)
            {
                SelectedSampleFrequency = selectedSampleFreq;
                m_bIsVSAFormatChanged = false;
            }
        }

        /// <summary>
        /// Export data to file
        /// </summary>
        /// <param name="obj">Data Type Indication</param>
        private void ExportData(object obj)
        {
            // The parameter text picks the export, "IQData" or "ControlFrame"; any other value
            // does nothing.
            switch (obj.ToString())
            {
                case "IQData":
                    ExportIQPayloadToFile();
                    break;
                case "ControlFrame":
                    ExportContolFrameToFile();
                    break;
            }
        }

        /// <summary>
        /// Initiaties a call to launch VSA
        /// </summary>
        private void LaunchVsa()
        {
            VsaStatus = "Connecting to VSA..";

            // Set the boolean to reflect what user has chosen
            bool bVisible = Convert.ToBoolean(VisibilityMode);
            
            // Convert.ToBoolean on the enum reads its numeric value. True is 0 and yields false,
            // so the manager receives true; False is 1, so the manager receives false. An
            // exception leaves IsVSAConnected at its previous value, and the status below reports
            // that value.
            try
            {
                // Initiate the launch request to VSA
                IsVSAConnected = PhoenixCommunicationMgr.GetInstance().LaunchVsa(!bVisible, m_nAssociatedExeciser.ActiveModuleLink.LinkID);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }

            if (IsVSAConnected)
            {
                VsaStatus = "VSA Connected.";
            }
            else
            {
                VsaStatus = "VSA Not Connected.";
            }
        }

        /// <summary>
        /// Can Vsa be Launched
        /// </summary>
        /// <returns></returns>
        private bool CanLaunchVsa()
        {
            return true;
        }

        /// <summary>
        /// Export IQ payload to file
        /// </summary>
        private void ExportIQPayloadToFile()
        {
            int count = 0;
            int nStartPayloadNumInt = 0;
            int nNumPayloadInt = 0;

            // TryParse leaves 0 for blank or non-numeric text. A bad start number becomes 0, and a
            // bad count sends 0 payloads to the export call.
            int.TryParse(StartPayloadNum, out nStartPayloadNumInt);
            int.TryParse(NumPayload, out nNumPayloadInt);
            
            try
            {
                // The DLC enum is sent as its integer, and template and direction by their enum
                // names; the returned count is not used.
                PhoenixCommunicationMgr.GetInstance().ExportIQPayloadToFile(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle,
                     (int)SelectedDLCNumber, VsaTrafficTemplateType.ToString(), Direction.ToString(), ExportFileName, nStartPayloadNumInt,
                     nNumPayloadInt, out count);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }
        }

        /// <summary>
        /// Export control frame to file only
        /// </summary>
        public void ExportContolFrameToFile()
        {
            int count = 0;
            int nStartRecordNumInt = 0;
            int nNumRecordInt = 0;

            // Same parsing as the IQ export: unparsable frame numbers become 0.
            int.TryParse(StartFrameNum, out nStartRecordNumInt);
            int.TryParse(NumFrame, out nNumRecordInt);
            
            try
            {
                // Control frames are exported by range only, without DLC, template or direction.
                PhoenixCommunicationMgr.GetInstance().ExportRXControlFramesToFile(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, ContolFrameExportFileName, nStartRecordNumInt,
                     nNumRecordInt, out count);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }
        }

        /// <summary>
        /// VSA Initialize
        /// </summary>
        private void VsaInitiateData()
        {
            // Status is set before the push and ends as completed or failed, depending on whether
            // the manager throws.
            VsaStatus = "Pushing Data to VSA..";

            // Determine if the Input file is to be added to VSA
            bool bIsPostLoad = true;
            // The Hardware source clears VsaFileName, which also empties it in the UI, and marks
            // no post-load. File keeps the chosen name with post-load true.
            if (VsaDataSource == eVsaDataSource.Hardware)
            {
                VsaFileName = string.Empty;
                bIsPostLoad = false;
            }
            
            int nVsaStartPayloadNumInt = 0;
            int nVsaNumPayloadInt = 0;

            // Unparsable start or count text becomes 0 before being sent.
            int.TryParse(VsaStartPayloadNum, out nVsaStartPayloadNumInt);
            int.TryParse(VsaNumPayload, out nVsaNumPayloadInt);
            
            try
            {
                // Initiate Data Feed to VSA
                PhoenixCommunicationMgr.GetInstance().InitiateDataFeedToVsa(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, (int)SelectedDLCNumber, VsaTrafficTemplateType.ToString(), Direction.ToString(), bIsPostLoad, VsaFileName, SelectedSampleFrequency.ToString(), SelectedCenterFrequency, nVsaStartPayloadNumInt, nVsaNumPayloadInt, m_nAssociatedExeciser.ActiveModuleLink.LinkID);
                // Reached only when InitiateDataFeedToVsa returns without throwing.
                VsaStatus = "Data Push to VSA Completed.";
            }
            catch (Exception excep)
            {
                VsaStatus = "Data Push to VSA Failed.";
                PhoenixCommonSupport.ShowError(excep.Message);
            }
        }

        /// <summary>
        /// Stop Vsa
        /// </summary>
        private void StopVsaDataPush()
        {
            try
            {
                // Close VSA connection
                PhoenixCommunicationMgr.GetInstance().CloseVSA(m_nAssociatedExeciser.ActiveModuleLink.LinkID);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }
            // Connection state is cleared even when CloseVSA throws, which also re-enables the
            // connect button.
            IsVSAConnected = false;
        }

        /// <summary>
        /// Can Stop Vsa
        /// </summary>
        /// <returns></returns>
        private bool CanStopVsa()
        {
            return true;
        }

        /// <summary>
        /// Initiate VsaVisibility Change
        /// </summary>
        private void VsaInitiateVisibilityChange()
        {
            bool bVisible = true;
            // Here the enum is compared by name, so True means visible; any value other than False
            // leaves bVisible true.
            if (VisibilityMode == eVsaVisibilityMode.False)
            {
                bVisible = false;
            }

            try
            {
                PhoenixCommunicationMgr.GetInstance().InitiateVisibilityChange(bVisible, m_nAssociatedExeciser.ActiveModuleLink.LinkID);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }
        }

        /// <summary>
        /// Start IQ upload and reset the counters
        /// </summary>
        public override void StartTraffic()
        {
            try
            {
                // Upload start and stop use the link handle, while launch, close and visibility
                // calls use the link ID.
                PhoenixCommunicationMgr.GetInstance().StartIQUpload(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }

            // Counters are zeroed after the upload starts, even if StartIQUpload threw. Setting
            // IQPayloadCount to 0 recomputes IQSampleCount as 0 times SelectedIQPairs, so both end
            // at 0. bIsDataCaptured is not reset here.
            IQSampleCount = 0;
            IQPayloadCount = 0;
            ControlFrameCount = 0;
        }

        /// <summary>
        /// Stop upload and refresh the counters
        /// </summary>
        public override void StopTraffic()
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().StopUpload(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }

            // After stopping, the payload count is read back for the current DLC, template and
            // direction, which also refreshes IQSampleCount. The control frame count is read after
            // that.
            UpdatePayloadCount();
            ControlFrameCount = GetControlFrameCount();

            // From here on, SelectedDLCNumber changes re-query the payload count; nothing in this
            // class sets the flag back to false.
            bIsDataCaptured = true;
        }

        /// <summary>
        /// Get IQ Payload count
        /// </summary>
        /// <returns></returns>
        private int GetIQPayloadCount()
        {
            // Get number of IQ payload records received on the analyzer
            int nPayloadCount = 0;
            try
            {
                // The count is specific to the selected DLC channel, template and direction, so
                // changing any of them changes what this returns.
                PhoenixCommunicationMgr.GetInstance().GetIQPayloadCount(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, (int)SelectedDLCNumber, VsaTrafficTemplateType.ToString(), Direction.ToString(),
                     out nPayloadCount);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }
            // Returns 0 when the manager throws, after the error has been shown, so a failed query
            // looks like an empty capture.
            return nPayloadCount;
        }

        /// <summary>
        /// Get IQ Control Frame count
        /// </summary>
        /// <returns>Frame Count</returns>
        private int GetControlFrameCount()
        {
            // Get number of control frame records received on the analyzer
            int nReceivedCount = 0;
            try
            {
                // The control frame count takes only the link handle, so it does not change with
                // DLC or template.
                PhoenixCommunicationMgr.GetInstance().GetRxControlFrameCount(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, out nReceivedCount);
            }
            catch (Exception excep)
            {
                PhoenixCommonSupport.ShowError(excep.Message);
            }

            // Same fallback: 0 if the call throws.
            return nReceivedCount;
        }

        /// <summary>
        /// Make a call to update the Payload count
        /// </summary>
        private void UpdatePayloadCount()
        {
            // Runs on template changes, on DLC changes after a capture, and in StopTraffic; each
            // call is a hardware query.
            IQPayloadCount = GetIQPayloadCount();
        }

        /// <summary>
        /// Update sample count
        /// </summary>
        private void UpdateSampleCount()
        {
            // The sample count is derived, not read from hardware: 1000 payloads with 4 IQ pairs
            // give 4000.
            IQSampleCount = IQPayloadCount * SelectedIQPairs;
        }
        #endregion
    }
}
