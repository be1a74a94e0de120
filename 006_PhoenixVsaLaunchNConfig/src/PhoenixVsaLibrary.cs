/*
 * Drives one VSA application instance per link so that raw IQ samples can be pushed into it
 * through a user-input stream channel and analyzed there. GetInstance hands out one object per
 * link index; LaunchVsa attaches to a running application or starts one, builds the user-input
 * hardware configuration, checks licensing and subscribes to user-input change notifications. Both
 * send paths take samples either from a tab-separated text file or from payload batches read off
 * an exerciser object. They call ConfigureVSASetting and then SetMeasurementExtension in that
 * order, and feed blocks to channel 0 once the application reports it needs samples. The shared
 * float buffer data and the cached user-input, data and measurement objects link these stages, so
 * launching must come before any send; defining TRACE keeps the Trace.WriteLine calls compiled in.
 */
#define TRACE 

using Interop;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.Vsa;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using PhoenixCommonModule;

namespace PhoenixVsaLaunchNConfig
{
    /// <summary>
    /// Holds one VSA connection together with its user-input objects and interleaved sample buffer;
    /// instances come only from GetInstance because the constructor is private.
    /// </summary>
    public class PhoenixVsaLibrary
    {
        #region Constructors
        #region Private Constructor
        /// <summary>
        /// Sizes the per-channel arrays _angleChan, _incrChan, _dataFileData and _dataFileDataPos
        /// declared with the other variables.
        /// </summary>
        const int MAX_CHANNELS = 4;
        const int DATA_POINTS = 1000;

        /// <summary>
        /// Passed as the zoom flag to SetFrequencyParameters in ConfigureVSASetting; this class
        /// assigns it only here, so every configuration it applies uses zoom mode around
        /// m_nCenterFreq.
        /// </summary>
        bool m_bIsZoom = true;

        double m_nMaxCaptSize = 1000000;

        /// <summary>
        /// ReadDataFile sets this from an InputCenter line, but ConfigureVSASetting overwrites it
        /// from its argument before it reaches SetFrequencyParameters, so the argument is the value
        /// that takes effect.
        /// </summary>
        double m_nCenterFreq = 0;

        bool m_bIsContinuousCapable;

        /// <summary>
        /// Captured frame sample rate.
        /// </summary>
        double m_nSampleRate = 15360000.0f;
        /// <summary>
        /// Status text updated at each connect, licensing and feeding stage, starting as
        /// Disconnected in the constructor.
        /// </summary>
        string m_strAppStatus = string.Empty;
        /// <summary>
        /// Interleaved I,Q float buffer shared by both send paths: ReadDataFile fills it from a
        /// file and SendIQDataTOVSADriver replaces it for every payload batch; it starts empty, so
        /// a file send before any successful read has nothing to push.
        /// </summary>
        float[] data = new float[0];
        #region Constructor
        /// <summary>
        /// PhoenixVsaLibrary - Singleton implementation.
        /// </summary>
        private PhoenixVsaLibrary()
        {
            // Bound here so m_objVsaApp_UserInputChangeRegisterEvent can pass this method to
            // AsyncHelper.FireAndForget, which ends with _syncMeas being signaled.
            UserInputChangeRegisterEventHandler = AsyncUserInputChangeRegisterEvent;
            // The worker thread is created but not started by the constructor; its loop waits on
            // _syncMeas, which is created just after it.
            ThreadStart tsStart = DataAcquireLoop;
            _dataAcquireWorker = new Thread(tsStart);
            _dataAcquireWorker.Name = "Acquire Data Loop";
            _syncMeas = new AutoResetEvent(false);
            // Seeded with 0, so the generated sequence is the same on every run.
            _random = new Random(0);

            m_strAppStatus = "Disconnected";

            // check if debug mode is enabled
            m_bIsDebug = PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.DEBUG_FEATURE_ENABLE_LOG);
        }
        /// <summary>
        /// One slot per link index, so GetInstance accepts only 0 and 1; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static PhoenixVsaLibrary[] m_objPhoenixVsaLibrary = new PhoenixVsaLibrary[2];
        /// <summary>
        /// Assigned by GetInstance after construction, so the constructor always sees 0;
        /// ConnectToVsa puts it in the title of a newly started application.
        /// </summary>
        private int m_nLinkNumber = 0;

        // Gets the only instance of the PhoenixVsaLibrary.
        public static PhoenixVsaLibrary GetInstance(int p_nLinkID)
        {
            // Creates the instance on the first request for a link; later calls with the same
            // index return that same object with its connection and buffers.
            if (m_objPhoenixVsaLibrary[p_nLinkID] == null)
            {
                m_objPhoenixVsaLibrary[p_nLinkID] = new PhoenixVsaLibrary();
                m_objPhoenixVsaLibrary[p_nLinkID].m_nLinkNumber = p_nLinkID;
            }

            return m_objPhoenixVsaLibrary[p_nLinkID];

        }
        #endregion
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Returns false before launch (no application or user-input object), true when the
        /// user-input object is enabled, and otherwise false after showing a message chosen by
        /// whether the first instrument's model contains STREAM.
        /// </summary>
        bool IsUserInput
        {
            get
            {
                if (null == m_objVsaApp)
                    return false;
                if (null == m_objUserInput)
                    return false;
                if (m_objUserInput.Enabled)
                    return true;
    
                // Model of the first instrument in the first group of the selected measurement's
                // analyzer, upper-cased so the STREAM test ignores case.
                string model = m_objVsaApp.Measurements.SelectedItem.SelectedAnalyzer.Groups[0].Instruments[0].Model.ToUpperInvariant();
    
                if (model.IndexOf("STREAM") < 0)
                    MessageBox.Show("Need stream input", "Error");
                else
                    MessageBox.Show("No stream license", "Error");
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Becomes 1 when ConnectToVsa attaches or successfully starts an application, and is reset
        /// to 0 by CloseVSA.
        /// </summary>
        private int m_nVSAInstance;

        #region Launch/Reset/Close VSA

        #region Launch VSA

        /// <summary>
        /// Returns true only when both connecting and hardware configuration succeed; a failed
        /// connect skips configuration. Any exception is rethrown as a plain Exception carrying
        /// only the original message, so its type and stack trace do not reach the caller.
        /// </summary>
        public bool LaunchVsa(bool p_bIsVisible)
        {
            bool retVal = false;
            bool res = false;

            try
            {
                retVal = ConnectToVsa(p_bIsVisible);

                if (retVal == true)
                {
                    res = ConfigureHardWareSettings();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }


            return res;
        }

        #region Connect To VSA
        [DllImport("User32.dll")]
        private static extern int GetWindowThreadProcessId(int hwnd, out int pid);

        /// <summary>
        /// Attaches over its TCP port to the first instance reported by GetRunningInstances, or
        /// starts a new application when none is running; either way the result is stored in
        /// m_objVsaApp with the requested visibility and a title. On failure it shows a message,
        /// clears m_objVsaApp, records a status and returns false.
        /// </summary>
        private bool ConnectToVsa(bool p_bIsVisible)
        {
            // Get the handle to VSA.
            bool retVal = false;
            var apps = ApplicationFactory.GetRunningInstances();
            // Only the first running instance is ever used, however many are reported.
            if (apps.Length > 0)
                m_nVSAInstance = 1; // Assuming single instance of VSA will be opned by tool.
            else
                m_nVSAInstance = 0;

            if (m_nVSAInstance > 0)
            {
                string strMessageBox = string.Format("[Port:{0} Process:{1}]", apps[0].TcpPort, apps[0].ProcessId);

                try
                {
                    m_strAppStatus = string.Format("Connecting to existing VSA...{0}", strMessageBox);
                    System.Diagnostics.Trace.WriteLine(string.Format("Get reference to existing VSA {0}", strMessageBox));

                    // Connects over the port reported for the running instance, shown with its
                    // process id in the status text.
                    m_objVsaApp = ApplicationFactory.Create(false, string.Empty, string.Empty, apps[0].TcpPort);
                    m_objVsaApp.IsVisible = p_bIsVisible;
                    m_objVsaApp.Title = "Existing Instance Phoenix Vsa Launcher";
                    retVal = true;
                }

                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Error connecting to existing VSA {0}\n  {1}", strMessageBox, ex.Message), "Error");
                    m_objVsaApp = null;
                    m_strAppStatus = "Failed to connect to existing VSA";
                    return false;
                }
                // This modal box appears after every successful attach, so the call does not
                // return until a user dismisses it.
                MessageBox.Show("VSA already Launched.", "Information");
            }
            else
            {
                try
                {
                    m_strAppStatus = "Starting up a new VSA...";

                    System.Diagnostics.Trace.WriteLine("Create a new VSA");

                    int port = -1;
                    if (apps.Length > 0)
                    {
                        port = apps[0].TcpPort + 1;
                    }

                    // Starts a new application; the title includes m_nLinkNumber, so windows
                    // opened for link 0 and link 1 can be told apart.
                    m_objVsaApp = ApplicationFactory.Create(true, "", "", port);
                    m_objVsaApp.IsVisible = p_bIsVisible;
                    m_objVsaApp.Title = "New Instance Phoenix Vsa Launcher for link" + m_nLinkNumber.ToString();
                    retVal = true;
                    m_nVSAInstance++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error starting TallalorVsaVector\n  " + ex.Message, "Error");
                    m_objVsaApp = null;
                    m_strAppStatus = "Failed to start up VSA";
                    return false;
                }
            }

            return retVal;
        }
        #endregion
        #region Configure Hardware Setting

        /// <summary>
        /// Builds two hardware configurations, selects the user-input one, makes sure user input is
        /// licensed and subscribes to user-input changes; it returns false only on the licensing
        /// failure path. It dereferences m_objVsaApp, so ConnectToVsa must have succeeded first.
        /// </summary>
        private bool ConfigureHardWareSettings()
        {
            const string strUsrStreamInstName = "USR::Stream";

            #region First configuration with userinput
            {
                const string strConfigNameUserInput = "MyConfiguration";
                // Reuses the configuration when it already exists, as happens when attaching to a
                // running application that was set up earlier.
                if (null == m_objVsaApp.Hardware.Configurations[strConfigNameUserInput])
                    m_objVsaApp.Hardware.Configurations.Create(strConfigNameUserInput);

                HardwareConfiguration hwConfigUserInput = m_objVsaApp.Hardware.Configurations[strConfigNameUserInput];

                InstrumentId[] iids = new InstrumentId[1] { new InstrumentId(InstrumentType.Spect, strUsrStreamInstName) };

                // Groups are cleared and rebuilt on every call, so the configuration holds exactly
                // one group with the stream instrument and group 0 below is that group.
                hwConfigUserInput.Groups.Clear();
                hwConfigUserInput.Groups.Create(iids);

                // Cached user-input object read by IsUserInput, the licensing check,
                // SetMeasurementExtension and ConfigureVSASetting.
                m_objUserInput = hwConfigUserInput.Groups[0].UserInput;

                // One channel is configured because both send paths push only to Channels[0]; the
                // write sits between enabling and disabling changes on the setup.
                m_objUserInput.Setup.IsEnableChanges = true;
                m_objUserInput.ChannelCount = 1;
                m_objUserInput.Setup.IsEnableChanges = false;
            }
            #endregion
            #region  Second configuration without userinput
            {
                const string strConfigNameNouserInput = "NotMyConfiguration";

                // Unlike the first configuration, this one is created only when missing and is
                // never rebuilt.
                if (null == m_objVsaApp.Hardware.Configurations[strConfigNameNouserInput])
                {
                    m_objVsaApp.Hardware.Configurations.Create(strConfigNameNouserInput);

                    m_objVsaApp.Hardware.Configurations[strConfigNameNouserInput].Groups.Create(new InstrumentId[1] { new InstrumentId(InstrumentType.Spect, "SIM::Physics") });
                }
            }

            // and go into the second configuration where we have no user input.
            m_objVsaApp.Measurements.SelectedItem.SelectedAnalyzer = m_objVsaApp.Hardware.Configurations["NotMyConfiguration"];

            // Configure to MyConfiguration (go back to the first configuration) with a right to userinput.
            m_objVsaApp.Measurements.SelectedItem.SelectedAnalyzer = m_objVsaApp.Hardware.Configurations["MyConfiguration"];
            #endregion
            #region Check for User input licencse
            // When user input starts disabled, a license key is applied and the state is checked
            // again; setup stops with false only if it is still disabled and neither UserInput nor
            // Agilent is licensed. If either of those is licensed, setup goes on to the event
            // wiring with user input still disabled.
            if (!m_objUserInput.Enabled)
            {
                KeyUserInputLicense(m_objVsaApp);
                
                // Retest user input.
                if (!m_objUserInput.Enabled)
                {   
                    // Check for License
                    LicenseCollection vsalicenses = m_objVsaApp.Licenses;
         
                    String strLicense = "";
                    if (vsalicenses.IsLicensed("Software"))
                        strLicense += "Software";
                    if (vsalicenses.IsLicensed("Link_Hardware"))
                        strLicense += "Link_Hardware";
                    if (vsalicenses.IsLicensed("UserInput"))
                        strLicense += "UserInput";
                    if (vsalicenses.IsLicensed("Agilent"))
                        strLicense += "Agilent";

                    if (!vsalicenses.IsLicensed("UserInput") && !vsalicenses.IsLicensed("Agilent"))
                    {
                        // The message and status text differ by whether Software and Link_Hardware
                        // are both licensed.
                        if (vsalicenses.IsLicensed("Software") && vsalicenses.IsLicensed("Link_Hardware"))
                        {
                            MessageBox.Show("89600 VSA UserInput connectivity is not Enabled. 89600 VSA Option 200 & 300 are required. Please contact M9252A product support for more information.", "Error:");
                            m_strAppStatus = "VSA license failure";
                        }
                        else
                        {
                            MessageBox.Show("89600 VSA connectivity is not licensed. 89600 VSA Option 200 & 300 are required. Please contact M9252A product support for more information.", "Error:");
                            m_strAppStatus = "89600 VSA connectivity is not licensed. 89600 VSA Option 200 & 300 are required";
                        }
                       
                        return false;
                    }
                }
            }
            #endregion
            #region Setup events
            System.Diagnostics.Trace.WriteLine("Set up events");

            // The wrapper exposes the change register as a PropertyChanged source;
            // UserInputChangeRegister_PropertyChanged then reacts when its Value changes.
            _chgUserInputRegister = new NotifyPropertyChangedWrapper(m_objUserInput.UserInputChange);
            _chgUserInputRegister.PropertyChanged += new PropertyChangedEventHandler(UserInputChangeRegister_PropertyChanged);

            // All mask bits are set so a change of any kind is reported; unchecked lets the
            // constant 0xffffffff be cast even where it overflows the enum's underlying type.
            m_objUserInput.UserInputChange.Mask = unchecked((UserInputChangeBits)0xffffffff);
            System.Diagnostics.Trace.WriteLine("Set up UserInput properties");

            m_strAppStatus = "Connected";

            #endregion

            return true;
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Worker body: blocks on the auto-reset _syncMeas until a user-input change signals it,
        /// calls VsaFeedData, and shows any exception in a message box without leaving the loop.
        /// Several signals before one wait collapse into a single wake-up, because the event holds
        /// one signaled state.
        /// </summary>
        private void DataAcquireLoop()
        {
            while (true)
            {
                _syncMeas.WaitOne();
                try
                {
                    VsaFeedData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Error: \"{0}\" in DataAcquireLoop()", ex.Message));
                }
            }
        }
        #region Set Measurement Extenions
        /// <summary>
        /// Picks the measurement extension for the waveform family and restarts the measurement. It
        /// relies on ConfigureVSASetting having set m_CurrentMeasurement, and caches
        /// m_objUserInputData, which both send methods read right after it returns. A waveform type
        /// matching no case keeps the current extension but is still restarted.
        /// </summary>
        void SetMeasurementExtension(Interop.JalnoLor.EDIGRFV4WaveformType p_eWaveformType, string p_strSampleFrequency)
        {
            try
            {
                m_strAppStatus = "Feeding data...";

                // Cached for the send loops, which poll its RequiredSamples and read
                // RequestedBlockSize from it.
                m_objUserInputData = m_objUserInput.Data;

                long l = m_objUserInput.Data.Channels[0].RequiredSamples;

                // Is the waveform type GSM or WCDMA or LTE?
                switch( p_eWaveformType)
                {
                    
                    // GSM variants use the GSM/EDGE extension and switch trace 0 to the symbols
                    // and errors data.
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX:
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX:
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE:
                        m_CurrentMeasurement.SetMeasurementExtension(typeof(Agilent.SA.Vsa.GsmEdgeEvolution.MeasurementExtension));
                        m_objVsaApp.Display.Traces[0].DataName = "Syms/Errs1";
                        break;

                    // LTE variants load the LTE extension without changing what trace 0 shows.
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        m_CurrentMeasurement.SetMeasurementExtension(typeof(Agilent.SA.Vsa.Lte.MeasurementExtension));
                        break;
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        m_CurrentMeasurement.SetMeasurementExtension(typeof(Agilent.SA.Vsa.Lte.MeasurementExtension));
                        break;
                    // WCDMA variants and TDD_SCDMA_TX share the WCDMA extension and show the
                    // composite error summary on trace 0.
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX:
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX:
                    case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_TX:
                        m_CurrentMeasurement.SetMeasurementExtension(typeof(Agilent.SA.Vsa.Wcdma.MeasurementExtension));
                        m_objVsaApp.Display.Traces[0].DataName = "Comp Error Summary1";
                        break;
                }

                // DO NOT REMOVE - restarts the measurement with the new extension.
                m_CurrentMeasurement.Restart();

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Data Conversion
        void VsaFeedData()
        {
        }
        #endregion

        #region Write data to text file.
        /// <summary>
        /// Appends the buffer to a text file in the application's startup folder, one I,Q pair per
        /// line separated by two spaces. A trailing unpaired element is dropped: a 5-element buffer
        /// writes elements 0,1 and 2,3 and skips element 4.
        /// </summary>
        private void WriteToTextFile(float[] dataToSend, string p_strFileName)
        {
           
            StreamWriter m_hSaveRxData = new StreamWriter(System.Windows.Forms.Application.StartupPath + "\\" + p_strFileName, true);

            for (int i = 0; i + 1 < dataToSend.Count(); i += 2)
            {
                m_hSaveRxData.WriteLine(dataToSend[i] + "  " + dataToSend[i + 1]);
            }

            m_hSaveRxData.Close();
            m_hSaveRxData.Dispose();

        }
        #endregion

        /// <summary>
        /// Loads a text capture with ReadDataFile, applies the center frequency and sample rate
        /// from the arguments (replacing any values the file header set), loads the measurement
        /// extension, then sends data to channel 0 in blocks of the size the application requests.
        /// </summary>
        public void SendIQDataToVSAFile(string p_strFileName, int p_nStartFrameNumber, int p_nFrameCount, string SelectedVsaSubFamily, string p_strSampleFrequency, double p_nCenterFrequency)
        {
            ReadDataFile(p_strFileName);
            ConfigureVSASetting(p_nCenterFrequency, p_strSampleFrequency);
            // Enum.Parse throws ArgumentException for a name matching no member, and that happens
            // only after the file has been read and the settings applied.
            Interop.JalnoLor.EDIGRFV4WaveformType p_eWaveformType = (Interop.JalnoLor.EDIGRFV4WaveformType)Enum.Parse(typeof(Interop.JalnoLor.EDIGRFV4WaveformType), SelectedVsaSubFamily);
            SetMeasurementExtension(p_eWaveformType, p_strSampleFrequency);
            ObservableCollection<string> lstErrorSummary = new ObservableCollection<string>();

            
            int blockSize = (int)m_objUserInputData.RequestedBlockSize;
            if (blockSize % 2 == 1)
                blockSize--;

            if(blockSize > data.Length)
                blockSize = data.Length;
            if (blockSize <= 0)
                return;     // no data read, or no block asked for: nothing to send

            int blocks = data.Length / blockSize;   //blocks in data
            int partialBlock = data.Length % blockSize; //partial block in data

            // Samples already queued on channel 0 are cleared so the file data starts fresh.
            m_objUserInputData.Channels[0].ClearData();

            float[] eachBlock = new float[blockSize];

            DateTime dtPrev = DateTime.Now;
            DateTime dtCurrent = DateTime.Now;
            TimeSpan tsDif = TimeSpan.Zero;
            Array.Resize(ref eachBlock, blockSize);
            #region Debug
            // Debug mode deletes any earlier IQ dump for this file and waveform, then appends a
            // header to the log; counts are halved to report IQ pairs rather than floats.
            if (m_bIsDebug)
            {
                string outputPath = AppDomain.CurrentDomain.BaseDirectory;
                string debugLogFile = "PhxFileVSALog.txt";
                string IQFileName = System.Windows.Forms.Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(p_strFileName) + "_" + p_eWaveformType.ToString() + "_RxIQVSAData.txt";

                if (File.Exists(IQFileName))
                {
                    File.Delete(IQFileName);
                }

                StreamWriter m_hLog = new StreamWriter(debugLogFile, true);
                m_hLog.Write("=====================================================SendIQDataToVSAFile=====================================================\n");
                m_hLog.Write("FileName:" + Path.GetFileNameWithoutExtension(p_strFileName) + "  " + p_eWaveformType.ToString());
                string str = "Time:" + dtPrev.ToString() + "\t Num_IQ_Samples:" + (data.Length/2) +
                "\t BlockSize:" + (blockSize/2) + "\t PartialBlockSize:" + (partialBlock/2) + "\n";

                m_hLog.Write(str);
                m_hLog.Close();
            }
            #endregion
            // Now send all the blocks of data to VSA.
            int i = 0;
            bool breakWhile = true;
            int waitCount = 0;
            // Each pass waits for the application to ask for samples, sends block i and advances.
            // With 2500 floats and block 1000, blocks 0 and 1 go out in full; at i == 2, eachBlock
            // shrinks to 500 and data[2000..2499] is sent, then i becomes 3, exceeds blocks and
            // ends the loop. With 2000 floats, partialBlock is 0 and the loop ends once i reaches
            // 2.
            while (breakWhile)
            {
                waitCount = 0;
                #region Wait For VSA to Allow data Push
                // Polls every 100 ms, at most 500 times (about 50 s); on timeout breakWhile is
                // cleared, the current block is still sent below, and the outer loop ends after
                // that pass.
                while (m_objUserInputData.RequiredSamples <= 0)
                {
                    System.Threading.Thread.Sleep(100);
                    waitCount++;
                    if (waitCount > 500)
                    {
                        breakWhile = false;
                        break;
                    } 
                }
                #endregion
                // Copies the slice starting at i*blockSize; on the final short pass
                // eachBlock.Length equals partialBlock, so the copy ends exactly at the buffer
                // end.
                System.Array.Copy(data, i * blockSize , eachBlock, 0, eachBlock.Length);

                // ToArray passes a copy, so later resizing or refilling of eachBlock cannot change
                // what was handed over.
                m_objUserInputData.Channels[0].SendData(eachBlock.ToArray());
                dtCurrent = DateTime.Now;
                // Time between consecutive sends, written to the debug log below.
                tsDif = dtCurrent - dtPrev;
                dtPrev = DateTime.Now;
                #region Debug
                if (m_bIsDebug)
                {
                    string strRxBinFilePath = AppDomain.CurrentDomain.BaseDirectory;
                    string debugLogFile = strRxBinFilePath + "PhxFileVSALog.txt";
                    StreamWriter m_hLog = new StreamWriter(debugLogFile, true);
                    string str = "Time:" + dtPrev.ToString() + "\tTimeTaken:" + tsDif + "\t Block#" + i + "\tDataSize:" + (eachBlock.Length/2) + "\n";
                    m_hLog.Write(str);
                    if (waitCount > 500)
                        m_hLog.Write("Error: VSA timeout");
                    m_hLog.Close();
                    
                    string strVSAFilename = Path.GetFileNameWithoutExtension(p_strFileName) + "_" + p_eWaveformType.ToString() + "_RxIQVSAData.txt";
                    WriteToTextFile(eachBlock, strVSAFilename);
                }
                #endregion
                i++;
                if (i > blocks)  //partial block & complete data
                {
                    breakWhile = false;
                    break;
                } 

                //Complete data, partial block
                else if (i == blocks)
                {
                    if (partialBlock == 0) //Complete data push
                    {
                        breakWhile = false;
                        break;
                    }
                    else
                    {
                        Array.Resize(ref eachBlock, partialBlock);
                    }
                }
            }
        }
        #region SendIQDataTOVSADriver
        /// <summary>
        /// Streams IQ payloads read from the exerciser into channel 0 in batches. The payload range
        /// is clamped to what the exerciser reports, each batch is unpacked to scaled floats,
        /// copied into data and sent once the application asks for samples. Settings and the
        /// extension are applied first, so an out-of-range start still reconfigures the measurement
        /// before returning.
        /// </summary>
        public void SendIQDataTOVSADriver(Interop.JalnoLor.TallalorDigRFV4Exerciser p_objExerciser, int p_nPortHandle, int p_nDLCNumber, int p_nStartPayloadNumber, int p_nNumPayloadToPush, string SelectedVsaSubFamily, string p_strSampleFrequency, double p_nCenterFrequency)
        {
            // Enum.Parse throws ArgumentException for a name that matches no waveform type, before
            // any setting is applied.
            Interop.JalnoLor.EDIGRFV4WaveformType p_eWaveformType = (Interop.JalnoLor.EDIGRFV4WaveformType)Enum.Parse(typeof(Interop.JalnoLor.EDIGRFV4WaveformType), SelectedVsaSubFamily);
            ConfigureVSASetting(p_nCenterFrequency, p_strSampleFrequency);
            SetMeasurementExtension(p_eWaveformType, p_strSampleFrequency);
            ObservableCollection<string> lstErrorSummary = new ObservableCollection<string>();
            #region variables
            bool breakWhile = true;
            byte[] iqData = null;
            float[] floatIQData = null;
            // Upper bound on payloads fetched per call; it shrinks for short requests and for the
            // final batch.
            int m_nPayloadBatchCount = 3000;  //Default Payload Batch Count
            int TotalPayloadCount = 0; //Total Number of Payloads
            int waitCount = 0;
            #endregion
           
            #region Payload Size Handling
            try
            {
                // A failure here is rethrown as a plain Exception that keeps only the message.
                p_objExerciser.GetIQPayloadCount(p_nPortHandle, p_nDLCNumber, p_eWaveformType, out TotalPayloadCount);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            if (p_nStartPayloadNumber > TotalPayloadCount)
            {
                return;  //if Start Payload Number greater than total Number of Payloads
            }

            // Check:  p_nStartPayloadNumber + p_nNumPayloadToPush > TotalPayloadCount
            if (p_nStartPayloadNumber + p_nNumPayloadToPush > TotalPayloadCount)
            {
                // The range is clipped to the end: total 10000, start 9000 and a request of 5000
                // leave 1000 payloads to push. A start equal to the total clips to 0, which later
                // yields a batch of 0, so nothing is sent.
                p_nNumPayloadToPush = TotalPayloadCount - p_nStartPayloadNumber;
            }

            // Check: p_nNumPayloadToPush = 0
            if (p_nNumPayloadToPush <= 0)
            {
                // A zero or negative count means everything from start to the end: total 10000,
                // start 0 and count 0 give 10000.
                p_nNumPayloadToPush = TotalPayloadCount - p_nStartPayloadNumber;
            }

            // Check: TotalPayloadCount > p_nStartPayloadNumber + p_nNumPayloadToPush
            if (TotalPayloadCount > p_nStartPayloadNumber + p_nNumPayloadToPush)
            {
                // TotalPayloadCount becomes the exclusive end index of the range, which the loop
                // compares with the advancing start.
                TotalPayloadCount = p_nStartPayloadNumber + p_nNumPayloadToPush;
            }

            // Check: p_nNumPayloadToPush < m_nPayloadBatchCount
            if (p_nNumPayloadToPush < m_nPayloadBatchCount)
            {
                // With 1000 to push, one fetch of 1000 is made instead of 3000.
                m_nPayloadBatchCount = p_nNumPayloadToPush;
            }
            #endregion
            #region Debug
            DateTime dtPrev = DateTime.Now;
            DateTime dtCurrent = DateTime.Now;
            TimeSpan tsDif = TimeSpan.Zero;
            // Debug mode deletes earlier dumps for this link and DLC, then logs the settings and
            // the clamped range.
            if (m_bIsDebug)
            {
                string strRxBinFilePath = AppDomain.CurrentDomain.BaseDirectory;
                string debugLogFile = strRxBinFilePath + "PhxHWVSALog.txt";
                string IQVSAFileName = AppDomain.CurrentDomain.BaseDirectory + "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQVSAData.txt";
                string IQFileName = AppDomain.CurrentDomain.BaseDirectory + "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQData.txt";

                if (File.Exists(IQVSAFileName))
                {
                    File.Delete(IQVSAFileName);
                }
                if (File.Exists(IQFileName))
                {
                    File.Delete(IQFileName);
                }

                StreamWriter m_hLog = new StreamWriter(debugLogFile, true);
                m_hLog.Write("=====================================================SendIQDataTOVSADriver=====================================================\n");

                m_hLog.Write("CenterFreq:"+p_nCenterFrequency + "\tSampleFreq:" + p_strSampleFrequency);
                m_hLog.Write("\tWaveform Type:" + p_eWaveformType + "\n");
                m_hLog.Write("Link" + p_nPortHandle + "_DLC" + p_nDLCNumber);
                string str = "Time:" + dtPrev.ToString() + "\t TotalPayloads:" + TotalPayloadCount + "\t BlockPayloadCount:" + m_nPayloadBatchCount + "\n";
                m_hLog.Write(str); 
                m_hLog.Close();
            }
            #endregion
            // Times the whole push, reported in the closing debug log entry.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            #region Send Data to VSA
            if (TotalPayloadCount > 0)
            {
                while (breakWhile)
                {
                    // No batch reaches past the end index: from start 0 to end 10000 with batches
                    // of 3000, the fetches are 3000, 3000, 3000 and 1000, and the next computed
                    // size of 0 stops the loop.
                    m_nPayloadBatchCount = (m_nPayloadBatchCount > (TotalPayloadCount - p_nStartPayloadNumber)) ? (TotalPayloadCount - p_nStartPayloadNumber) : m_nPayloadBatchCount;
                    if(m_nPayloadBatchCount <= 0)
                        break;

                    Array obj = null;
                    int actualNoOfPayload = 0; //dummy
                    int actualReceivedSize = 0;
                    try
                    {
                        // Fetch and send failures are shown in a message box and end the loop
                        // without throwing to the caller.
                        p_objExerciser.GetIQPayload(p_nPortHandle, p_nDLCNumber, p_eWaveformType, p_nStartPayloadNumber, m_nPayloadBatchCount, out actualNoOfPayload, out actualReceivedSize, out obj); //Read IQ Payloads from DLL
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        break;
                    }
                    // Start advances by the requested batch size, not by actualNoOfPayload.
                    p_nStartPayloadNumber = p_nStartPayloadNumber + m_nPayloadBatchCount;
                    // The cast expects the exerciser to return a byte array; any other array type
                    // throws InvalidCastException.
                    iqData = (byte[])obj;
                    #region Debug
                    if (m_bIsDebug)
                    {
                        float[] testData = null;

                        // Debug dump of the unpacked samples as unscaled integers, for comparison
                        // with the scaled values that are sent.
                        DoIQDataParsingOld(iqData, p_eWaveformType, out testData);
                        string strVSAFilename = "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQData.txt";
                        WriteToTextFile(testData, strVSAFilename);
                    }
                    #endregion
                    // data is resized to this batch's length and overwritten, so whatever
                    // ReadDataFile or an earlier batch left there is replaced.
                    DoIQDataParsing(iqData, p_eWaveformType, out floatIQData);
                    Array.Resize(ref data, floatIQData.Length);
                    Array.Copy(floatIQData, data, floatIQData.Length);

                    #region Wait For VSA to Allow data Push
                    waitCount = 0;
                    // Up to 100 polls of 100 ms (about 10 s); on timeout the batch is still sent
                    // and the loop ends after it.
                    while (m_objUserInputData.RequiredSamples <= 0)
                    {
                        System.Threading.Thread.Sleep(100);
                        waitCount++;
                        if (waitCount > 100)
                        {
                            breakWhile = false;
                            break;
                        }
                    }
                    #endregion

                    #region Debug
                    if (m_bIsDebug)
                    {
                        string strRxBinFilePath = AppDomain.CurrentDomain.BaseDirectory;
                        string debugLogFile = strRxBinFilePath + "PhxHWVSALog.txt";
                        string binaryFile = AppDomain.CurrentDomain.BaseDirectory + "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQVSADataBin.txt";
                        StreamWriter m_hLog = new StreamWriter(debugLogFile, true);
                        StreamWriter m_hBin = new StreamWriter(binaryFile, true);
                        dtPrev = DateTime.Now;
                        string str = "Time:" + dtPrev.ToString() + "\t" + p_nStartPayloadNumber + "\t" + m_nPayloadBatchCount + "\n";
                        m_hLog.Write(str);
                        str = "RequiredSamples:" + m_objUserInputData.RequiredSamples + "\t WaitTime(ms)" + (waitCount * 100) + "\n";
                        m_hLog.Write(str);
                        m_hLog.Close();
                        
                        m_hBin.Write(iqData);
                        string ByteString = string.Empty;
                        if (iqData != null)
                        {
                            // Hex dump with up to 8 bytes per line, written as 0x followed by
                            // uppercase digits with the dashes removed; bytes 01 and AB become
                            // 0x01AB, and the last line holds the remainder.
                            for (int iqPos = 0; iqPos < iqData.Length; iqPos = iqPos + 8)
                            {
                                ByteString = BitConverter.ToString(iqData, iqPos, Math.Min(8, iqData.Length - iqPos));
                                ByteString = ByteString.Replace("-", "");
                                m_hBin.WriteLine("0x" + ByteString);
                                ByteString = string.Empty;
                            }
                                                        
                        }
                        m_hBin.Close();
                        
                        string strVSAFilename = "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQVSAData.txt";
                        WriteToTextFile(data, strVSAFilename);
                    }
                    #endregion
                    try
                    {
                        m_objUserInputData.Channels[0].SendData(data);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        break;
                    }
                }
            }
            #endregion
            stopwatch.Stop();
            #region Debug
            // Closes the debug log with the total push time measured by the stopwatch.
            if (m_bIsDebug)
            {
                string strRxBinFilePath = AppDomain.CurrentDomain.BaseDirectory;
                string debugLogFile = strRxBinFilePath + "PhxHWVSALog.txt";
                string binaryFile = AppDomain.CurrentDomain.BaseDirectory + "Link" + p_nPortHandle + "_DLC" + p_nDLCNumber + "_RxIQVSADataBin.txt";
                StreamWriter m_hLog = new StreamWriter(debugLogFile, true);
                m_hLog.Write("DataPush Time Taken: {0}", stopwatch.Elapsed);
                m_hLog.Write("\n===============================================================================================================================\n");
                m_hLog.Close();
            }
            #endregion
        }
        #endregion
        #region Byte To VSA Format Paring/Conversion

        /// <summary>
        /// Debug twin of DoIQDataParsing: the same unpacking per waveform type, but samples are
        /// stored as unsigned integers without the two's-complement scaling. A waveform type
        /// matching no case yields an empty array.
        /// </summary>
        private void DoIQDataParsingOld(byte[] iqSamplesData, Interop.JalnoLor.EDIGRFV4WaveformType p_eWaveformType, out float[] p_DataBuffer)
        {
            p_DataBuffer = null;
            int m_nFirstSample = 0;
            int m_nSecondSample = 0;
            int count = 1;

            List<float> lstI_Q = new List<float>();

            switch (p_eWaveformType)
            {
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX:
                    {
                        foreach (byte b in iqSamplesData)
                        {
                            m_nFirstSample = b >> 4;
                            m_nSecondSample = b & 0x0F;
                            lstI_Q.Add(m_nFirstSample);
                            lstI_Q.Add(m_nSecondSample);
                        }
                    }
                    break;

                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX:
                    {
                        foreach (byte b in iqSamplesData)
                        {
                            float f1 = b;
                            lstI_Q.Add(f1);
                        }
                    }
                    break;

                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX:
                    {
                        count = 1;
                        int tempSample = 0;
                        foreach (byte b in iqSamplesData)
                        {
                            if ((count++ % 2) == 0)
                            {
                                tempSample <<= 8;
                                tempSample |= b;
                                lstI_Q.Add(tempSample);
                            }
                            else
                                tempSample = b;
                        }
                    }
                    break;

                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_TX:
                    {
                        // Do WCDMA UL Tx Handling
                        count = 1;
                        m_nFirstSample = 0;
                        m_nSecondSample = 0;

                        foreach (byte b in iqSamplesData)
                        {
                            if (count == 2)
                            {
                                m_nFirstSample <<= 4;
                                m_nFirstSample |= (b >> 4);
                                lstI_Q.Add(m_nFirstSample);

                                m_nSecondSample = b & 0x0F;
                                count++;
                                continue;
                            }

                            if (count == 3)
                            {
                                m_nSecondSample <<= 8;
                                m_nSecondSample |= b;

                                lstI_Q.Add(m_nSecondSample);

                                count = 1;
                                continue;
                            }

                            m_nFirstSample = b;
                            count++;
                                
                        }
                    }
                    break;
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                    {
                        // Do LTE UL Rx Handling
                        count = 1;
                        m_nFirstSample = 0;
                        m_nSecondSample = 0;

                        foreach (byte b in iqSamplesData)
                        {
                            switch (count)
                            {
                                case 1:
                                    m_nFirstSample = b;
                                    count++;
                                    continue;
                                case 2:
                                    m_nFirstSample <<= 2;
                                    m_nFirstSample |= (b >> 6);
                                    lstI_Q.Add(m_nFirstSample);
                                    m_nSecondSample = b & 0x3F;
                                    count++;
                                    continue;
                                case 3:
                                    m_nSecondSample <<= 4;
                                    m_nSecondSample |= (b >> 4);

                                    lstI_Q.Add(m_nSecondSample);

                                    m_nFirstSample = b & 0x0F;
                                    count++;
                                    continue;
                                case 4:
                                    m_nFirstSample <<= 6;
                                    m_nFirstSample |= (b >> 2);
                                    lstI_Q.Add(m_nFirstSample);
                                    m_nSecondSample = b & 0x03;
                                    count++;
                                    continue;
                                case 5:
                                    m_nSecondSample <<= 8;
                                    m_nSecondSample |= b;

                                    lstI_Q.Add(m_nSecondSample);

                                    count = 1;
                                    continue;
                            }  
                        }
                    }
                    break;
            }

            p_DataBuffer = lstI_Q.ToArray();
        }

        /// <summary>
        /// Unpacks packed sample bytes into floats in [-1, 1) according to each waveform type's bit
        /// width and packing, keeping samples in the order they arrive. A type matching no case
        /// yields an empty array, and a trailing incomplete group adds only the samples it
        /// completes.
        /// </summary>
        private void DoIQDataParsing(byte[] iqSamplesData, Interop.JalnoLor.EDIGRFV4WaveformType p_eWaveformType, out float[] p_DataBuffer)
        {
            p_DataBuffer = null;
            
            int m_nBitwidth = 12; // general 
            int m_nFirstSample = 0;
            int m_nSecondSample = 0;
            int count = 1;

            List<float> lstI_Q = new List<float>();

            switch (p_eWaveformType)
            {
                // 4-bit: each byte holds two samples, high nibble first; byte 0x9F gives 9 and 15,
                // which scale to -0.875 and -0.125.
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX:
                    m_nBitwidth = 4; // based on codec implementation
                    {
                        foreach (byte b in iqSamplesData)
                        {
                            m_nFirstSample = b >> 4;
                            m_nSecondSample = b & 0x0F;
                            lstI_Q.Add(Convert2VSAFormat(m_nFirstSample, m_nBitwidth));
                            lstI_Q.Add(Convert2VSAFormat(m_nSecondSample, m_nBitwidth));
                        }
                    }
                    break;

                // 8-bit: one sample per byte; 0x80 scales to -1.0 and 0x7F to 127/128.
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX:
                    m_nBitwidth = 8;   
                    {
                        foreach (byte b in iqSamplesData)
                        {
                            lstI_Q.Add(Convert2VSAFormat(b, m_nBitwidth));
                        }
                    }
                    break;

                // 16-bit big-endian pairs: odd-numbered bytes start a sample and even-numbered
                // bytes complete it, so bytes 0x12, 0x34 give 0x1234 = 4660, scaled to about
                // 0.142; an odd final byte is dropped.
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX:
                    m_nBitwidth = 16;   
                    {
                        count = 1;
                        int tempSample = 0;
                        foreach (byte b in iqSamplesData)
                        {
                            if ((count++ % 2) == 0)
                            {
                                tempSample <<= 8;
                                tempSample |= b;
                                lstI_Q.Add(Convert2VSAFormat(tempSample, m_nBitwidth));
                            }
                            else
                                tempSample = b;
                        }
                    }
                    break;

                // 12-bit: every 3 bytes carry two samples. Bytes 0xAB 0xCD 0xEF give 0xABC from
                // the first byte and the high nibble of the second, then 0xDEF from the low nibble
                // of the second and the third; 0xABC = 2748 scales to (2748 - 4096) / 2048, about
                // -0.658.
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_TX:
                    m_nBitwidth = 12;   
                    {
                        // Do WCDMA UL Tx Handling
                        count = 1;
                        m_nFirstSample = 0;
                        m_nSecondSample = 0;

                        foreach (byte b in iqSamplesData)
                        {
                            if (count == 2)
                            {
                                m_nFirstSample <<= 4;
                                m_nFirstSample |= (b >> 4);
                                lstI_Q.Add(Convert2VSAFormat(m_nFirstSample, m_nBitwidth));

                                m_nSecondSample = b & 0x0F;
                                count++;
                                continue;
                            }

                            if (count == 3)
                            {
                                m_nSecondSample <<= 8;
                                m_nSecondSample |= b;
                                lstI_Q.Add(Convert2VSAFormat(m_nSecondSample, m_nBitwidth));
                                count = 1;
                                continue;
                            }

                            m_nFirstSample = b;
                            count++;
                                
                        }
                    }
                    break;
                // 10-bit: every 5 bytes carry four samples, most significant bit first: s1 =
                // b1<<2|b2>>6, s2 = (b2&0x3F)<<4|b3>>4, s3 = (b3&0x0F)<<6|b4>>2, s4 =
                // (b4&0x03)<<8|b5; count cycles 1 to 5 to track the position in the group.
                case Interop.JalnoLor.EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                    m_nBitwidth = 10;   
                    {
                        // Do LTE UL Rx Handling
                        count = 1;
                        m_nFirstSample = 0;
                        m_nSecondSample = 0;

                        foreach (byte b in iqSamplesData)
                        {
                            switch (count)
                            {
                                case 1:
                                    m_nFirstSample = b;
                                    count++;
                                    continue;
                                case 2:
                                    m_nFirstSample <<= 2;
                                    m_nFirstSample |= (b >> 6);
                                    lstI_Q.Add(Convert2VSAFormat(m_nFirstSample, m_nBitwidth));
                                    m_nSecondSample = b & 0x3F;
                                    count++;
                                    continue;
                                case 3:
                                    m_nSecondSample <<= 4;
                                    m_nSecondSample |= (b >> 4);
                                    lstI_Q.Add(Convert2VSAFormat(m_nSecondSample, m_nBitwidth));
                                    m_nFirstSample = b & 0x0F;
                                    count++;
                                    continue;
                                case 4:
                                    m_nFirstSample <<= 6;
                                    m_nFirstSample |= (b >> 2);
                                    lstI_Q.Add(Convert2VSAFormat(m_nFirstSample, m_nBitwidth));
                                    m_nSecondSample = b & 0x03;
                                    count++;
                                    continue;
                                case 5:
                                    m_nSecondSample <<= 8;
                                    m_nSecondSample |= b;

                                    lstI_Q.Add(Convert2VSAFormat(m_nSecondSample, m_nBitwidth));

                                    count = 1;
                                    continue;
                            }  
                        }
                    }
                    break;
            }

            p_DataBuffer = lstI_Q.ToArray();
        }
        #endregion

      
        #region To Difference

        /// <summary>
        /// Stores the center frequency, turns the sample-frequency enum name into a rate, caches
        /// the selected measurement for SetMeasurementExtension and applies both values to the
        /// user-input setup. An empty name, an unknown name or a library failure all surface as a
        /// plain Exception carrying the original message.
        /// </summary>
        void ConfigureVSASetting(double p_nCenterFrequency, string p_strSampleFrequency)
        {
            try
            {
                m_nCenterFreq = p_nCenterFrequency; 

                if (!string.IsNullOrEmpty(p_strSampleFrequency))
                {
                    PhoenixCommonSupport.eSampleFrequency enumSampleRate = (PhoenixCommonSupport.eSampleFrequency)Enum.Parse(typeof(PhoenixCommonSupport.eSampleFrequency), p_strSampleFrequency);

                    // The value is multiplied by 1e6 before use, so a returned 15.36 becomes
                    // 15.36e6, the same scale as the field's default rate.
                    m_nSampleRate = PhoenixCommonSupport.GetSampleFrequency(enumSampleRate);
                    m_nSampleRate = m_nSampleRate * 1e6;
                }
                else
                {
                    throw new Exception("Not a Valid Sample Frequency.");
                }


                // Must be cached before SetMeasurementExtension runs, because that method calls
                // SetMeasurementExtension and Restart on m_CurrentMeasurement.
                m_CurrentMeasurement = m_objVsaApp.Measurements.SelectedItem;

                m_objUserInput.Setup.SetFrequencyParameters(m_bIsZoom, m_nCenterFreq, m_nSampleRate);


                m_objUserInput.Setup.ApplyChanges();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }



        #endregion

        #region Delegate Methods

        /// <summary>
        /// Formats the first summary entry of trace 0 as name, value and unit, appends it to the
        /// caller's list and, when a subscriber exists, raises operationEvent with the whole list.
        /// </summary>
        private void DoEVMSettings(ObservableCollection<string> p_lstErrorSummary)
        {
           

            Agilent.SA.Vsa.Trace m_objTrace = m_objVsaApp.Display.Traces[0];

            String m_strSummaryName = string.Empty;
            String m_strSummaryDataValue = string.Empty;
            String m_strSummaryUnit = string.Empty;
            String strSummaryData = string.Empty;

            m_strSummaryName = m_objTrace.MeasurementData.SummaryNames[0];
            m_strSummaryDataValue = m_objTrace.MeasurementData.Summary(0).ToString();
            m_strSummaryUnit = m_objTrace.MeasurementData.SummaryUnit(0);

            strSummaryData = m_strSummaryName + "  " + m_strSummaryDataValue + " " + m_strSummaryUnit;

            p_lstErrorSummary.Add(strSummaryData);



            if (operationEvent != null)
            {
                operationEvent(new VsaDataEventArgs(p_lstErrorSummary));
            }

        }

        #endregion

        #region Misc Usage

        /// <summary>
        /// Reads an n-bit value as two's complement and scales it to [-1, 1): values at or above
        /// 2^(n-1) have 2^n subtracted, then the result is divided by 2^(n-1). For 12 bits, 2047
        /// gives about 0.9995, 2048 gives -1.0 and 4095 gives -1/2048.
        /// </summary>
        private float Convert2VSAFormat(int p_sampleValue, int p_numBits)
        {
            int inVSAResultFormatNoOffset = 1 << (p_numBits - 1);

            // convert sample values from offset to 2's complement format
            float vsaFormattedVal = (float)p_sampleValue;

            if (p_sampleValue >= inVSAResultFormatNoOffset)
                p_sampleValue = p_sampleValue - 2 * inVSAResultFormatNoOffset;

            vsaFormattedVal = (float)p_sampleValue / (float)inVSAResultFormatNoOffset;

            return vsaFormattedVal;
        }

        /// <summary>
        /// Parses a tab-separated capture: an InputCenter line sets m_nCenterFreq, an XDelta line
        /// sets m_nSampleRate to its reciprocal, and every line after the Y line becomes one I,Q
        /// pair in data. A missing file only shows a message and returns, leaving data as it was;
        /// read or parse errors are written to the console and rethrown.
        /// </summary>
        private void ReadDataFile(string p_strFilePath)
        {
            if (!File.Exists(p_strFilePath))
            {
                MessageBox.Show("File does not Exists :" + p_strFilePath);
                return;
            }
            string[] d;    // data[];
            double dCenterFreq = 1.0e9;
            double m_dXDelta = 30.72e6;

            // ReadAllData
            int nDataReadCount = File.ReadLines(p_strFilePath).Count();
            // Counts lines read so far; at the Y line it tells how many lines remain to become
            // records.
            int counter = 0;

            // Get rid of all the old data
            Array.Clear(data, 0, data.Length);

           

            // Read data from file
            try
            {
                using (StreamReader stream = new StreamReader(p_strFilePath))
                {
                    string line;

                    while ((line = stream.ReadLine()) != null)
                    {
                        counter++;

                        {
                            d = line.Split('\t');
                            switch (d[0])
                            {
                                case "InputCenter":
                                    {
                                        // double.Parse uses the current culture, so the decimal
                                        // separator in the file must match it; the same holds for
                                        // the float.Parse calls below.
                                        dCenterFreq = double.Parse(d[1]);
                                        Console.WriteLine(string.Format("Center frequency = {0} Hz", dCenterFreq));
                                        m_nCenterFreq = dCenterFreq;
                                    }
                                    break;

                                case "XDelta":
                                    {
                                        // XDelta is the spacing between samples, so its reciprocal
                                        // is the rate: a spacing of 3.2552e-8 s gives about
                                        // 30.72e6 samples/s.
                                        m_dXDelta = double.Parse(d[1]);
                                        m_dXDelta = 1 / m_dXDelta;
                                        Console.WriteLine(string.Format("Sample rate = {0} Samples/sec", m_dXDelta));

                                        m_nSampleRate = m_dXDelta;
                                    }
                                    break;

                                case "Y":
                                    {
                                        Console.WriteLine("Reading data from file...");

                                        // 2 samples per record
                                        Array.Resize(ref data, 2 * (nDataReadCount - counter));

                                        int element = 0;

                                        // This inner loop consumes the rest of the file, so the
                                        // outer loop ends right after it.
                                        while ((line = stream.ReadLine()) != null)
                                        {
                                            d = line.Split('\t');

                                            // A line without exactly two fields still fills its
                                            // pair, so every slot sized above is written.
                                            if (d.Length == 2) // MATLAB cannot write files without at least 2 elements
                                            {
                                                data[element++] = float.Parse(d[0]);
                                                data[element++] = float.Parse(d[1]);
                                            }
                                            else
                                            {
                                                // not considering null record because VSA does not accept "0.0" as data
                                                data[element++] = 0.9999f;
                                                data[element++] = -0.9999f;
                                            }

                                        }

                                        element = 0;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(e.Message);
                throw;
            }
        }

               #endregion

        #region Delegates
        delegate void VoidStringDelegate(string value);
        delegate void VoidStatusDelegate(StatusBits eStatusBits);
        delegate void VoidLongDelegate(Int64 value);
        #region Event

        #region Fields

        /// <summary>
        /// Raised by DoEVMSettings with the accumulated summary strings.
        /// </summary>
        public event RefreshVsaStatsEventsDelegate operationEvent;
        #endregion

        #region Delegates
        public delegate void RefreshVsaStatsEventsDelegate(VsaDataEventArgs p);
        #endregion

        #endregion
        #endregion










    #region Property Changed Event Handling

        // PropertyChanged handler for UserInputChangeRegister
        #region UserInputChangeRegister
        delegate void VoidUserInputChangeRegisterDelegate(UserInputChangeBits eUserInputChangeBits);

        /// <summary>
        /// Ignores senders that are not a UserInputChangeRegister and changes to properties other
        /// than Value; a Value change is passed on as the register's current bits.
        /// </summary>
        void UserInputChangeRegister_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UserInputChangeRegister reg = sender as UserInputChangeRegister;
            if (reg != null)
            {
                switch (e.PropertyName)
                {
                    case "Value":
                        {
                            try
                            {
                                m_objVsaApp_UserInputChangeRegisterEvent(reg.Value);

                            }
                            catch (Exception)
                            {
                                //dont throw any exception. This happen typically when user click Close button
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Passes the change bits to UserInputChangeRegisterEventHandler, which the constructor
        /// bound to AsyncUserInputChangeRegisterEvent, through AsyncHelper.FireAndForget.
        /// </summary>
        void m_objVsaApp_UserInputChangeRegisterEvent(UserInputChangeBits eUserInputChangeBits)
        {
            AsyncHelper.FireAndForget(UserInputChangeRegisterEventHandler, eUserInputChangeBits);
       
        }

        /// <summary>
        /// Wakes DataAcquireLoop by signaling _syncMeas; the change bits are not inspected, so any
        /// reported change triggers one feed pass.
        /// </summary>
        void AsyncUserInputChangeRegisterEvent(UserInputChangeBits value)
        {


            try
            {
                _syncMeas.Set();
            }
            catch
            {
            }
        }
        #endregion

    #endregion

        #region VSA
#region Variables
        Agilent.SA.Vsa.Application m_objVsaApp;

        UserInput m_objUserInput;
        /// <summary>
        /// Set by SetMeasurementExtension; both send methods poll its RequiredSamples and send
        /// through its channel 0.
        /// </summary>
        UserInputData m_objUserInputData;

        /// <summary>
        /// Set by ConfigureVSASetting from the selected measurement and used by
        /// SetMeasurementExtension.
        /// </summary>
        Measurement m_CurrentMeasurement;
        double _contPointsSent;
        long _nData;
        /// <summary>
        /// Chosen once in the constructor; turns on the log and dump files in both send paths.
        /// </summary>
        bool m_bIsDebug;
        VoidUserInputChangeRegisterDelegate UserInputChangeRegisterEventHandler;
        NotifyPropertyChangedWrapper _chgUserInputRegister;

        Thread _dataAcquireWorker;
        /// <summary>
        /// Auto-reset event linking the user-input notification chain to DataAcquireLoop.
        /// </summary>
        AutoResetEvent _syncMeas;
        Random _random;
        double _contBlockSize = -1.0;

        double[] _angleChan = new double[MAX_CHANNELS];
        double[] _incrChan = new double[MAX_CHANNELS];

        const int MAX_FEED_POINTS = 500000;

        List<double>[] _dataFileData = new List<double>[MAX_CHANNELS];
        int[] _dataFileDataPos = new int[MAX_CHANNELS];

#endregion Variables

        #endregion

        #region UserInput KeyLicesnes
        // Keys the user input license
        static byte[] LicUserInput1 = new byte[32];
        /// <summary>
        /// Bytes hex-encoded by LicKey into the UserInput license key string.
        /// </summary>
        static byte[] LicUserInput = new byte[32];

        /// <summary>
        /// Builds a key of the form UserInput=&lt;process id&gt;,0,&lt;hex of LicUserInput&gt; and
        /// passes it to the application's license collection; ConfigureHardWareSettings calls it
        /// only when user input starts disabled, then checks again.
        /// </summary>
        void KeyUserInputLicense(Agilent.SA.Vsa.Application vsaApp)
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            int phdl = (Int32)Process.GetCurrentProcess().Id;

            System.Reflection.Module[] mret = thisExe.GetModules();
            Module mdl = mret[0];

            Int64 instptr = Marshal.GetHINSTANCE(mdl).ToInt64();

            String arg = LicKey(LicUserInput);
            String key = string.Format(@"UserInput={0},{1},{2}", phdl, 0, arg);
            vsaApp.Licenses.Key(key);

        }

        /// <summary>
        /// Two lower-case hex digits per byte, so 32 bytes give 64 characters and byte 0x0A becomes
        /// 0a; a null array gives an empty string.
        /// </summary>
        static private String LicKey(byte[] licBin)
        {
            if (licBin == null)
                return ("");

            StringBuilder sb = new StringBuilder(2 * licBin.Length);

            for (Int32 i = 0; i < licBin.Length; i++)
                sb.AppendFormat("{0:x2}", licBin[i]);

            return (sb.ToString());
        }
#endregion

        #region Initiate Visibility Change
        /// <summary>
        /// Initiates the visibility of VSA window upon login to vsa
        /// </summary>
        /// <param name="p_bIsVsaVisible"></param>
        public void InitiateVisibilityChange( bool p_bIsVsaVisible)
        {
            // Ignored until a connection exists, so calling it before LaunchVsa has no effect.
            if( m_objVsaApp != null )
                m_objVsaApp.IsVisible = p_bIsVsaVisible;
        }
        #endregion

        #region Close VSA/Reset VSA
        /// <summary>
        /// Clears the instance count first, then asks the application to quit if one is held.
        /// </summary>
        public void CloseVSA()
        {
            m_nVSAInstance = 0;
            if (m_objVsaApp != null)
                m_objVsaApp.Quit();
        }


        /// <summary>
        /// Presets the connected application; does nothing before a connection exists.
        /// </summary>
        public void ResetVSA()
        {
            if (m_objVsaApp != null)
                m_objVsaApp.Preset();
        }
        #endregion
    }        
}
