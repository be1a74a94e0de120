/*
 * Backs a statistics and status view for the active module link. It reads link error counters,
 * GPIO pin states, and PLL and temperature readings through the PhoenixCommunicationMgr singleton,
 * and exposes them as change-notifying strings and commands. Three System.Timers timers, one per
 * area, fire once a second while their auto-update flag is true. Their handlers pass the refresh
 * to the synchronization context captured when the model was built. GetRepresentationGui must run
 * before any GPIO snapshot, because GPIOSnapshot draws straight onto the view it stores.
 * Exceptions inside each refresh method's try block are shown through ShowError rather than
 * rethrown.
 */
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.Statistics;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Input;


namespace PhoenixExerciserAnalyserSetup.Statistics
{
    public class PhoenixErrorCountersSetupModel : PhoenixExerciserModelBase
    {
        #region Private n Public

        /// <summary>
        /// Source of ActiveModuleLink.LinkHandle, which every device call uses. If the active link
        /// is null, the resulting exception is caught by the caller's try block and shown as an
        /// error.
        /// </summary>
        PhoenixExerciserModule m_objExerciserModel;
        /// <summary>
        /// One timer per auto-update area, so each area can be switched on and off on its own.
        /// </summary>
        private Timer m_tDigRFTimer;
        private Timer m_tGPIOTimer;
        private Timer m_tStatusTimer;
        /// <summary>
        /// The view's thread, on which the auto-update timers run their updates
        /// </summary>
        private readonly System.Threading.SynchronizationContext m_objUiContext = System.Threading.SynchronizationContext.Current;
        private ICommand m_cmdResetStatistics;
        /// <summary>
        /// The view most recently built by GetRepresentationGui. GPIOSnapshot writes pin states
        /// into it directly instead of through bound properties, so it stays null until a view has
        /// been requested.
        /// </summary>
        private PhoenixErrorCountersSetupUI m_objStatsSetup;

        ICommand m_cmdTakeSnapShot;
        ICommand m_cmdGetStatistics;
        /// <summary>
        /// Counter texts stay empty until the first successful read replaces them through
        /// UpdateStatistics.
        /// </summary>
        private string m_strDlcSent = string.Empty;
        private string m_strClcSent = string.Empty;
        private string m_strNakSent = string.Empty;
        private string m_strRetransSent = string.Empty;

        private string m_strDlcRcvd = string.Empty;
        private string m_strClcRcvd = string.Empty;
        private string m_strNestedFrmsRcvd = string.Empty;
        private string m_strNakRcvd = string.Empty;
        private string m_strRetransRcvd = string.Empty;
        private string m_strCrcRcvd = string.Empty;
        private string m_strCriRcvd = string.Empty;
        private string m_strMissingEofRcvd = string.Empty;
        private string m_strFrmErrRcvd = string.Empty;
        private string m_strFrmLengthErrRcvd = string.Empty;

        /// <summary>
        /// Auto-update flags default to false, so no timer runs until a flag is set through its
        /// property.
        /// </summary>
        private bool m_bIsDigRFAutoUpdate;

        /// <summary>
        /// Placeholder texts remain until GetStatus succeeds; GetRepresentationGui calls it right
        /// away.
        /// </summary>
        private string m_strPLLStatus = "Status Not Set";
        private string m_strV6Temprature = "Temprature Not Set";
        private string m_strK7Temprature = "Temprature Not Set";

        private bool m_bIsGPIOAutoUpdate;
        private bool m_bIsStatusAutoUpdate;

        ICommand m_cmdTakeGPIOSnapshot;
        ICommand m_CmdUpDateStatus;
        #endregion

        #region Public/Internal

        /// <summary>
        /// The timers are created stopped and have no Elapsed handler until their switch method
        /// first runs with the flag set.
        /// </summary>
        public PhoenixErrorCountersSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            m_objExerciserModel = p_objExerciserModel;
            m_tDigRFTimer = new Timer();
            m_tGPIOTimer = new Timer();
            m_tStatusTimer = new Timer();
        }

        public override object GetRepresentationGui()
        {
            // A fresh view is built on every call and replaces the stored one, so later GPIO
            // snapshots draw on the newest view. Status is read immediately so the PLL and
            // temperature fields replace their placeholders.
            PhoenixErrorCountersSetupUI objStatsSetup = new PhoenixErrorCountersSetupUI();
            m_objStatsSetup = objStatsSetup;
            objStatsSetup.UpdateDiplsay(this);
            GetStatus();
            return objStatsSetup;
        }

        void TimerSwitch()
        {
            // Detaching before attaching the same handler leaves exactly one subscription, however
            // many times the flag is set to true, so each tick runs one refresh. Interval 1000
            // means one refresh per second. Stop leaves the handler attached but raises no more
            // events.
            if (IsDigRFAutoUpdate)
            {
                m_tDigRFTimer.Elapsed -= new ElapsedEventHandler(m_tDigRFTimer_Elapsed);
                m_tDigRFTimer.Elapsed += new ElapsedEventHandler(m_tDigRFTimer_Elapsed);
                m_tDigRFTimer.Interval = 1000;
                m_tDigRFTimer.Enabled = true;
                m_tDigRFTimer.Start();
            }
            else
                m_tDigRFTimer.Stop();
        }

        void m_tDigRFTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, so the snapshot is sent to the captured
            // context to update bound properties there.
            RunOnUiThread(LaunchSnapShot);
        }

        /// <summary>
        /// Runs an update on the view's thread, or at once when there is no view thread
        /// </summary>
        void RunOnUiThread(Action p_actUpdate)
        {
            // With no context captured at construction, the update runs on the calling timer
            // thread. Otherwise Send blocks that thread until the update has finished on the
            // context's thread.
            if (m_objUiContext == null)
            {
                p_actUpdate();
            }
            else
            {
                m_objUiContext.Send(delegate { p_actUpdate(); }, null);
            }
        }

        void TimerGPIOSwitch()
        {
            if (IsGPIOAutoUpdate)
            {
                // Same detach-then-attach and one-second pattern as TimerSwitch, for GPIO pin
                // refreshes.
                m_tGPIOTimer.Elapsed -= new ElapsedEventHandler(m_tGPIOTimer_Elapsed);
                m_tGPIOTimer.Elapsed += new ElapsedEventHandler(m_tGPIOTimer_Elapsed);
                m_tGPIOTimer.Interval = 1000;
                m_tGPIOTimer.Enabled = true;
                m_tGPIOTimer.Start();
            }
            else
                m_tGPIOTimer.Stop();
        }

        void m_tGPIOTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(GPIOSnapshot);
        }

        void TimerStatusSwitch()
        {
            if (IsStatusAutoUpdate)
            {
                // Same detach-then-attach and one-second pattern as TimerSwitch, for PLL and
                // temperature refreshes.
                m_tStatusTimer.Elapsed -= new ElapsedEventHandler(m_tStatusTimer_Elapsed);
                m_tStatusTimer.Elapsed += new ElapsedEventHandler(m_tStatusTimer_Elapsed);
                m_tStatusTimer.Interval = 1000;
                m_tStatusTimer.Enabled = true;
                m_tStatusTimer.Start();
            }
            else
                m_tStatusTimer.Stop();
        }

        void m_tStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(GetStatus);
        }
        #endregion

        #region Statistics TakeSnapShot

        public ICommand TakeSnapShot
        {
            get
            {
                if (m_cmdTakeSnapShot == null)
                {
                    // Created once and cached, so the view always binds to the same command
                    // instance; the can-execute check always returns true.
                    m_cmdTakeSnapShot = new RelayCommand(param => this.LaunchSnapShot(), param => this.CanLaunchSnapShot());
                }
                return m_cmdTakeSnapShot;
            }
        }

        void LaunchSnapShot()
        {
            try
            {
                // Asks the device for a counter snapshot on the active link, then reads the
                // counters. LaunchGetStatistics has its own try block, so read failures are
                // reported there rather than here.
                PhoenixCommunicationMgr.GetInstance().StatisticCounterStatusSnapshot(m_objExerciserModel.ActiveModuleLink.LinkHandle);
                LaunchGetStatistics();
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }

        }

        void LaunchGetStatistics()
        {
            try
            {
                // The empty dictionary is replaced at once by the one the communication manager
                // returns.
                Dictionary<string, string> dictStatsErrors = new Dictionary<string, string>();
                dictStatsErrors = PhoenixCommunicationMgr.GetInstance().StatisticCounterStatus(m_objExerciserModel.ActiveModuleLink.LinkHandle);
                // A missing key makes UpdateStatistics throw KeyNotFoundException, which is caught
                // below. Properties assigned before the missing key keep their new values; the
                // rest keep their old ones.
                UpdateStatistics(dictStatsErrors);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        bool CanLaunchSnapShot()
        {
            return true;
        }

        #endregion

        #region Statistics GetStatistics

        public ICommand GetStatistics
        {
            get
            {
                if (m_cmdGetStatistics == null)
                {
                    // Reads the counters without requesting a new snapshot first, and reuses the
                    // snapshot command's always-true can-execute check.
                    m_cmdGetStatistics = new RelayCommand(param => this.LaunchGetStatistics(), param => this.CanLaunchSnapShot());
                }
                return m_cmdGetStatistics;
            }
        }

        public ICommand CmdResetStatistics
        {
            get
            {
                if (m_cmdResetStatistics == null)
                {
                    m_cmdResetStatistics = new RelayCommand(param => this.ResetStatistics(), param => this.CanResetStatistics());
                }
                return m_cmdResetStatistics;
            }
        }

        void ResetStatistics()
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().StatisticCounterStatusReset(m_objExerciserModel.ActiveModuleLink.LinkHandle);
                // With auto-update off, a snapshot and read follow the reset so the view shows the
                // cleared counters at once. With it on, the next timer tick, within about a
                // second, does the same through LaunchSnapShot.
                if (!IsDigRFAutoUpdate)
                {
                    PhoenixCommunicationMgr.GetInstance().StatisticCounterStatusSnapshot(m_objExerciserModel.ActiveModuleLink.LinkHandle);
                    LaunchGetStatistics();
                }
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        bool CanResetStatistics()
        {
            return true;
        }

        void UpdateStatistics(Dictionary<string, string> dictStatsErrors)
        {
            // Dictionary keys do not always match property names: for example, "NestedFrame" feeds
            // NestedFrmsRcvd, "CrcErr" feeds CrcRcvd and "FrammingError" feeds FrmErrRcvd. The key
            // strings must match what StatisticCounterStatus returns exactly.
            DlcSent = dictStatsErrors["DlcSent"].ToString();
            ClcSent = dictStatsErrors["ClcSent"].ToString();
            NakSent = dictStatsErrors["NakSent"].ToString();
            RetransSent = dictStatsErrors["RetransSent"].ToString();

            DlcRcvd = dictStatsErrors["DlcRcvd"].ToString();
            ClcRcvd = dictStatsErrors["ClcRcvd"].ToString();
            NestedFrmsRcvd = dictStatsErrors["NestedFrame"].ToString();
            NakRcvd = dictStatsErrors["NakRcvd"].ToString();
            RetransRcvd = dictStatsErrors["RetransRcvd"].ToString();
            CrcRcvd = dictStatsErrors["CrcErr"].ToString();
            CriRcvd = dictStatsErrors["CriErr"].ToString();
            MissingEofRcvd = dictStatsErrors["MissingEof"].ToString();
            FrmErrRcvd = dictStatsErrors["FrammingError"].ToString();
            FrmLengthErrRcvd = dictStatsErrors["LengthError"].ToString();
        }

        public string DlcSent
        {
            get { return m_strDlcSent; }
            set
            {
                // Each counter setter raises OnPropertyChanged with its own property name; the
                // string must equal the property name for bindings to refresh.
                m_strDlcSent = value;
                OnPropertyChanged("DlcSent");
            }
        }

        public string ClcSent
        {
            get { return m_strClcSent; }
            set
            {
                m_strClcSent = value;
                OnPropertyChanged("ClcSent");
            }
        }

        public string NakSent
        {
            get { return m_strNakSent; }
            set
            {
                m_strNakSent = value;
                OnPropertyChanged("NakSent");
            }
        }

        public string RetransSent
        {
            get { return m_strRetransSent; }
            set
            {
                m_strRetransSent = value;
                OnPropertyChanged("RetransSent");
            }
        }

        public string DlcRcvd
        {
            get { return m_strDlcRcvd; }
            set
            {
                m_strDlcRcvd = value;
                OnPropertyChanged("DlcRcvd");
            }
        }

        public string ClcRcvd
        {
            get { return m_strClcRcvd; }
            set
            {
                m_strClcRcvd = value;
                OnPropertyChanged("ClcRcvd");
            }
        }

        public string NestedFrmsRcvd
        {
            get { return m_strNestedFrmsRcvd; }
            set
            {
                m_strNestedFrmsRcvd = value;
                OnPropertyChanged("NestedFrmsRcvd");
            }
        }

        public string NakRcvd
        {
            get { return m_strNakRcvd; }
            set
            {
                m_strNakRcvd = value;
                OnPropertyChanged("NakRcvd");
            }
        }

        public string RetransRcvd
        {
            get { return m_strRetransRcvd; }
            set
            {
                m_strRetransRcvd = value;
                OnPropertyChanged("RetransRcvd");
            }
        }

        public string CrcRcvd
        {
            get { return m_strCrcRcvd; }
            set
            {
                m_strCrcRcvd = value;
                OnPropertyChanged("CrcRcvd");
            }
        }

        public string CriRcvd
        {
            get { return m_strCriRcvd; }
            set
            {
                m_strCriRcvd = value;
                OnPropertyChanged("CriRcvd");
            }
        }

        public string MissingEofRcvd
        {
            get { return m_strMissingEofRcvd; }
            set
            {
                m_strMissingEofRcvd = value;
                OnPropertyChanged("MissingEofRcvd");
            }
        }

        public string FrmErrRcvd
        {
            get { return m_strFrmErrRcvd; }
            set
            {
                m_strFrmErrRcvd = value;
                OnPropertyChanged("FrmErrRcvd");
            }
        }

        public string FrmLengthErrRcvd
        {
            get { return m_strFrmLengthErrRcvd; }
            set
            {
                m_strFrmLengthErrRcvd = value;
                OnPropertyChanged("FrmLengthErrRcvd");
            }
        }

        public bool IsDigRFAutoUpdate
        {
            get { return m_bIsDigRFAutoUpdate; }
            set
            {
                m_bIsDigRFAutoUpdate = value;
                OnPropertyChanged("IsDigRFAutoUpdate");
                // The timer is switched after the notification, so setting true starts or re-arms
                // once-a-second snapshots and setting false stops them.
                TimerSwitch();


            }
        }
        #endregion

        #region Temperature

        public string PLLStatus
        {
            get { return m_strPLLStatus; }
            set
            {
                m_strPLLStatus = value;
                OnPropertyChanged("PLLStatus");
            }
        }

        public string V6Temprature
        {
            get { return m_strV6Temprature; }
            set
            {
                m_strV6Temprature = value;
                OnPropertyChanged("V6Temprature");
            }
        }

        public string K7Temprature
        {
            get { return m_strK7Temprature; }
            set
            {
                m_strK7Temprature = value;
                OnPropertyChanged("K7Temprature");
            }
        }


        #endregion

        #region GPIO

        public bool IsGPIOAutoUpdate
        {
            get { return m_bIsGPIOAutoUpdate; }
            set
            {
                m_bIsGPIOAutoUpdate = value;
                OnPropertyChanged("IsGPIOAutoUpdate");
                // Starts or stops the once-a-second GPIO refresh to match the new flag value.
                TimerGPIOSwitch();


            }
        }

        #endregion

        #region Status
        public bool IsStatusAutoUpdate
        {
            get { return m_bIsStatusAutoUpdate; }
            set
            {
                m_bIsStatusAutoUpdate = value;
                OnPropertyChanged("IsStatusAutoUpdate");
                // Starts or stops the once-a-second PLL and temperature refresh to match the new
                // flag value.
                TimerStatusSwitch();


            }
        }
        #endregion

        public ICommand CmdTakeGPIOSnapshot
        {
            get
            {
                if (m_cmdTakeGPIOSnapshot == null)
                {
                    // Cached command whose can-execute check always returns true.
                    m_cmdTakeGPIOSnapshot = new RelayCommand(param => this.GPIOSnapshot(), param => this.CanGPIOSnapshot());
                }
                return m_cmdTakeGPIOSnapshot;
            }
        }

        void GPIOSnapshot()
        {
            int intPinSetA = 0;
            int intPinSetB = 0;
            try
            {
                // Each int returned through the out parameters carries one pin per bit. On failure
                // the method returns before touching the view, so the previous pin display
                // remains.
                PhoenixCommunicationMgr.GetInstance().GPIOSnapshot(m_objExerciserModel.ActiveModuleLink.LinkHandle, out intPinSetA, out intPinSetB);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }
            int intResult;
            int intPinCnt;

            // Each bit is masked and shifted down to 0 or 1, then written in reverse order, so bit
            // 0 lands in the last display position. For example, with pin set 5 (binary 101) and
            // PinNumber 4: bit 0 gives 1 at index 3, bit 1 gives 0 at index 2, bit 2 gives 1 at
            // index 1 and bit 3 gives 0 at index 0.
            for (intPinCnt = 0; intPinCnt < m_objStatsSetup.pintSetA.PinNumber; intPinCnt++)
            {
                intResult = (intPinSetA & (1 << intPinCnt)) >> intPinCnt;
                // One shared Value property serves every pin, so it must be assigned before each
                // UpdateDisplayPin call.
                m_objStatsSetup.pintSetA.Value = intResult;
                m_objStatsSetup.pintSetA.UpdateDisplayPin(m_objStatsSetup.pintSetA.PinNumber - 1 - intPinCnt);
            }

            // Pin set B uses the same bit extraction and reversed indexing as pin set A.
            for (intPinCnt = 0; intPinCnt < m_objStatsSetup.pintSetB.PinNumber; intPinCnt++)
            {
                intResult = (intPinSetB & (1 << intPinCnt)) >> intPinCnt;
                m_objStatsSetup.pintSetB.Value = intResult;
                m_objStatsSetup.pintSetB.UpdateDisplayPin(m_objStatsSetup.pintSetB.PinNumber - 1 - intPinCnt);
            }
        }
        bool CanGPIOSnapshot()
        {
            return true;
        }
        public ICommand CmdUpDateStatus
        {
            get
            {
                // Created without a can-execute delegate, unlike the other commands here.
                if (m_CmdUpDateStatus == null)
                    m_CmdUpDateStatus = new RelayCommand(param => this.GetStatus());
                return m_CmdUpDateStatus;
            }
        }

        void GetStatus()
        {
            try
            {
                int iPLLStatus = 0;
                PhoenixCommonSupport.eOperationStatus eStatus = PhoenixCommonSupport.eOperationStatus.STAT_PLL_FREQUENCY;
                // The frequency reading is divided by 1000 and shown in MHz; for example, 245760
                // becomes "245.76 MHz". Converting a float to text uses the current culture, so
                // the decimal separator can differ.
                PhoenixCommunicationMgr.GetInstance().GetStatus(m_objExerciserModel.ActiveModuleLink.LinkHandle, eStatus, out iPLLStatus);

                float t = iPLLStatus;
                t = t / 1000;
                PLLStatus = t + " MHz";

                eStatus = PhoenixCommonSupport.eOperationStatus.STAT_PLL_STATE;
                PhoenixCommunicationMgr.GetInstance().GetStatus(m_objExerciserModel.ActiveModuleLink.LinkHandle, eStatus, out iPLLStatus);
                // The state text is appended to the frequency text, so PLLStatus raises two change
                // notifications, ending as, for example, "245.76 MHz- PLL Locked". Any value other
                // than 1 reads as not locked.
                if (iPLLStatus == 1)
                {
                    PLLStatus += "- PLL Locked";
                }
                else
                {
                    PLLStatus += "- PLL Not Locked";
                }

                // If a later call throws, PLLStatus keeps what was already written and any
                // temperature not yet read keeps its previous text.
                int iTemprature = 0;
                PhoenixCommonSupport.eModuleStatusType eMStatus = PhoenixCommonSupport.eModuleStatusType.MODULE_STATUS_TEMPERATURE_V6;
                PhoenixCommunicationMgr.GetInstance().GetModuleStatus(m_objExerciserModel.ActiveModuleLink.LinkHandle, eMStatus, out iTemprature);


                float fTemprature = iTemprature;
                // Temperature readings are scaled by 1/100; for example, 4525 becomes "45.25 C".
                fTemprature = fTemprature / 100;
                V6Temprature = fTemprature + " C";

                // The same iTemprature variable is reused for the second temperature, read through
                // the out parameter and scaled the same way.
                PhoenixCommonSupport.eModuleStatusType eMStatus1 = PhoenixCommonSupport.eModuleStatusType.MODULE_STATUS_TEMPERATURE_K7;
                PhoenixCommunicationMgr.GetInstance().GetModuleStatus(m_objExerciserModel.ActiveModuleLink.LinkHandle, eMStatus1, out iTemprature);
                fTemprature = iTemprature;
                fTemprature = fTemprature / 100;
                K7Temprature = fTemprature + " C";

            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

        }
    }
}
