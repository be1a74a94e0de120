/*
 * Sits between the communication manager and the exerciser driver, turning the manager's names,
 * strings and dictionaries into the driver's enums, numbers and byte arrays, and the driver's out
 * values back into dictionaries and strings. A single lazily created instance owns one driver
 * object, and every public method forwards to it. Nearly all mapping goes by member name: a
 * Phoenix enum value or a dictionary key is parsed as the driver enum member of the same name.
 * Settings and frames are written in an add, set-vector, commit order, so callers must add a frame
 * or instruction before configuring it. The session is opened while the modules are listed, and
 * CloseSession closes the modules that InitModule has tracked, then the session.
 */
#region "Using Directives"

using System;
using System.Collections.Generic;
using System.IO;
using Interop.JalnoLor;
using PhoenixCommonModule;
using Agilent.M9252A.CommunicationMgr.ExtUtilitiesMgr;

#endregion

namespace Agilent.M9252A.CommunicationMgr.HwAccess
{
    /// <summary>
    /// Turns the communication manager's calls into calls of the exerciser driver and the driver's answers back
    /// </summary>
    public class PhoenixCommMgrHwAccess
    {
        #region "Variables"

        /// <summary>
        /// Environment variable that names, assembly-qualified, the driver type to create instead of the COM driver
        /// </summary>
        public const string STR_DRIVER_SETTING = "PHOENIX_DRIVER";

        /// <summary>
        /// Prefixes of the trigger-pattern setting keys: SetTriggerPattern reads, for example,
        /// "TxPatternBinaryValue", "TxMaskValue" and "IsTxPatternEnabled".
        /// </summary>
        private const string STR_TRIGGER_TX = "Tx";
        private const string STR_TRIGGER_RX = "Rx";
        /// <summary>
        /// The only two results the self-test methods return: the pass code gives the first, every
        /// other driver code the second.
        /// </summary>
        private const string STR_SELF_TEST_PASSED = "Passed";
        private const string STR_SELF_TEST_FAILED = "Failed";

        /// <summary>
        /// Register bar of the module registers
        /// </summary>
        private const int REGISTER_BAR = 0;

        /// <summary>
        /// The single instance that GetInstance hands out; it is set on the first call and never
        /// replaced.
        /// </summary>
        private static PhoenixCommMgrHwAccess m_objPhoenixCommMgrHwAccess;

        /// <summary>
        /// The driver every public method calls; it is fixed once the constructor has run, so
        /// switching drivers needs a new process or environment.
        /// </summary>
        private readonly TallalorDigRFV4Exerciser m_objExerciser;
        /// <summary>
        /// Instrument ids that InitModule has initialised, kept so that CloseSession can close each
        /// one once; modules that GetOnlineInstrumentsInformation initialises are not added here.
        /// </summary>
        private readonly List<int> m_lstModuleIds = new List<int>();

        #endregion

        #region "Constructor"

        private PhoenixCommMgrHwAccess()
        {
            // With no setting, or an empty one, the default driver is created; otherwise
            // Type.GetType is asked to throw if the type cannot be found, and the cast throws if
            // the type is not a TallalorDigRFV4Exerciser, so a bad setting fails here and not on a
            // later call.
            string strDriverType = Environment.GetEnvironmentVariable(STR_DRIVER_SETTING);
            if (string.IsNullOrEmpty(strDriverType))
            {
                m_objExerciser = new TallalorDigRFV4Exerciser();
            }
            else
            {
                // Activator.CreateInstance needs a public parameterless constructor on the named
                // type.
                m_objExerciser = (TallalorDigRFV4Exerciser)Activator.CreateInstance(Type.GetType(strDriverType, true));
            }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Returns the only instance, creating it and its driver on first use
        /// </summary>
        public static PhoenixCommMgrHwAccess GetInstance()
        {
            // The instance is created on the first call only, so the environment variable is read
            // only then.
            if (m_objPhoenixCommMgrHwAccess == null)
            {
                m_objPhoenixCommMgrHwAccess = new PhoenixCommMgrHwAccess();
            }
            return m_objPhoenixCommMgrHwAccess;
        }

        #region Session and modules

        /// <summary>
        /// Closes every initialised module, then the driver session
        /// </summary>
        public void CloseSession()
        {
            // Modules are closed before the session; the list is then cleared, so a second
            // CloseSession closes no modules and only calls the driver's CloseSession again.
            foreach (int nModuleId in m_lstModuleIds)
            {
                m_objExerciser.CloseModule(nModuleId);
            }
            m_lstModuleIds.Clear();
            m_objExerciser.CloseSession();
        }

        /// <summary>
        /// Opens the session and lists the modules the driver reports, keyed by module number
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GetOnlineInstrumentsInformation(bool p_bIsStimulateMode)
        {
            Dictionary<string, Dictionary<string, string>> dictInstruments = new Dictionary<string, Dictionary<string, string>>();
            // The tracked ids are dropped without closing their modules; listing starts from a
            // newly opened session.
            m_lstModuleIds.Clear();
            // The session type is stimulate or real as the flag says; the same flag later sets the
            // Status entry to "Offline" or "Online".
            m_objExerciser.OpenSession(p_bIsStimulateMode ? EDIGRFSessionType.KT_DIGRF_SESSION_STIMULATE : EDIGRFSessionType.KT_DIGRF_SESSION_REAL);
            int nModules;
            m_objExerciser.GetNbrModules(out nModules);
            // Modules are addressed by their zero-based index here; the driver's InitModule turns
            // each index into the module id that the info and status calls need.
            for (int nModule = 0; nModule < nModules; nModule++)
            {
                int nModuleId, nBus, nSlot, nSupportedType;
                string strName, strSerialNumber;
                m_objExerciser.InitModule(nModule, out nModuleId);
                m_objExerciser.GetModuleInfo(nModuleId, out strName, out strSerialNumber, out nBus, out nSlot);
                // The supported type comes back as an integer and is cast to
                // eModuleTypeSupportFrmHw; as with any enum cast, a value with no member prints as
                // its number.
                m_objExerciser.GetModuleStatus(nModuleId, EDIGRFModuleStatusType.MODULE_STATUS_SUPPORTED_TYPE, out nSupportedType);
                // The outer key is the module index as text, "0", "1" and so on, so it matches the
                // index later passed to InitModule, not the driver's module id.
                dictInstruments.Add(nModule.ToString(), new Dictionary<string, string>
                {
                    { "ModuleName", strName },
                    { "SerialNumber", strSerialNumber },
                    { "BusNumber", nBus.ToString() },
                    { "SlotNumber", nSlot.ToString() },
                    { "Status", p_bIsStimulateMode ? "Offline" : "Online" },
                    { "ModuleType", ((PhoenixCommonSupport.eModuleTypeSupportFrmHw)nSupportedType).ToString() }
                });
            }
            return dictInstruments;
        }

        /// <summary>
        /// Initialises a module as the given type and reads its information
        /// </summary>
        public void InitModule(int p_nModuleId, PhoenixCommonSupport.eModuleType p_eModuleType, out int p_nInstrumentId, out string p_strName,
                               out string p_strSerialNumber, out int p_nBusNumber, out int p_nSlotNumber)
        {
            // The Phoenix module type is mapped by name: its member name must also be an
            // EDIGRFModuleType member name, or Enum.Parse throws before the driver is called.
            m_objExerciser.InitModuleEx(p_nModuleId, ToDriverEnum<EDIGRFModuleType>(p_eModuleType.ToString()), out p_nInstrumentId);
            m_objExerciser.GetModuleInfo(p_nInstrumentId, out p_strName, out p_strSerialNumber, out p_nBusNumber, out p_nSlotNumber);
            // The id is recorded only once, so initialising the same module twice still leads to a
            // single CloseModule.
            if (!m_lstModuleIds.Contains(p_nInstrumentId))
            {
                m_lstModuleIds.Add(p_nInstrumentId);
            }
        }

        /// <summary>
        /// Adds the next link of an initialised module and returns its handle
        /// </summary>
        public int GetLinkHandle(int p_nLinkNumber, int p_nInstrumentId, PhoenixCommonSupport.eModuleType p_eModuleType)
        {
            int nPortHandle;
            // Every call adds a new port to the driver and returns its fresh handle, so calling
            // twice for the same link gives two ports; the module type is mapped by name to
            // EDIGRFSelectedModuleType.
            m_objExerciser.AddPort(p_nInstrumentId, ToDriverEnum<EDIGRFSelectedModuleType>(p_eModuleType.ToString()), out nPortHandle);
            return nPortHandle;
        }

        /// <summary>
        /// Reads one link property by its name
        /// </summary>
        public int GetLinkProperty(int p_nLinkHandle, string p_strPropertyName)
        {
            int nValue;
            // The property name must match an EDIGRFLinkProp member exactly, including case, or
            // Enum.Parse throws.
            m_objExerciser.GetLinkProperty(p_nLinkHandle, ToDriverEnum<EDIGRFLinkProp>(p_strPropertyName), out nValue);
            return nValue;
        }

        #endregion

        #region General settings

        /// <summary>
        /// Writes the flattened general settings (link, Rx, triggers, capture) of a link to the hardware
        /// </summary>
        public bool ApplyHardwareSettings(int p_nModulePortHandle, int p_nLinkHandle, Dictionary<string, string> p_dictSettings)
        {
            // Collects the trigger-in actions as a bit map; each action enum value is ORed in, so
            // if two enabled actions had the values 1 and 4, the map written would be 5.
            int nActionMap = 0;
            foreach (KeyValuePair<string, string> kvSetting in p_dictSettings)
            {
                EDIGRFLinkProp eLinkProp;
                EDIGRFTriggerInAction eAction;
                int nValue;
                // A key is tried first as a link property, so a key that also names a trigger
                // action is written only as a link property; values may be numbers or
                // "true"/"false", and anything else is skipped.
                if (Enum.TryParse(kvSetting.Key, out eLinkProp) && TryToInt(kvSetting.Value, out nValue))
                {
                    m_objExerciser.SetLinkProperty(p_nLinkHandle, eLinkProp, nValue);
                }
                else if (Enum.TryParse(kvSetting.Key, out eAction) && TryToInt(kvSetting.Value, out nValue) && nValue != 0)
                {
                    nActionMap |= (int)eAction;
                }
            }
            // The map is written even when no action key was present, in which case zero is sent.
            m_objExerciser.SetTriggerInAction(p_nLinkHandle, nActionMap);
            // Both trigger patterns are written after the link properties and actions; a direction
            // whose pattern or mask key is missing is left untouched.
            SetTriggerPattern(p_nLinkHandle, p_dictSettings, STR_TRIGGER_TX, EDIGRFPatternMatchDirection.KT_DIGRF_PATTERN_MATCH_TX);
            SetTriggerPattern(p_nLinkHandle, p_dictSettings, STR_TRIGGER_RX, EDIGRFPatternMatchDirection.KT_DIGRF_PATTERN_MATCH_RX);
            // Returns true whenever it gets here; a failing driver call or a malformed pattern
            // throws instead of returning false.
            return true;
        }

        /// <summary>
        /// Reads every link property of a link, keyed by the names the settings models use
        /// </summary>
        public Dictionary<string, int> GetHardwareConfiguration(int p_nLinkHandle)
        {
            Dictionary<string, int> dictConfiguration = new Dictionary<string, int>();
            // Makes one driver read per EDIGRFLinkProp member, so the dictionary has an entry for
            // each member, keyed by its name.
            foreach (EDIGRFLinkProp eLinkProp in Enum.GetValues(typeof(EDIGRFLinkProp)))
            {
                int nValue;
                m_objExerciser.GetLinkProperty(p_nLinkHandle, eLinkProp, out nValue);
                dictConfiguration.Add(eLinkProp.ToString(), nValue);
            }
            return dictConfiguration;
        }

        #endregion

        #region GPIO

        /// <summary>
        /// Reads the Vcc of both GPIO banks
        /// </summary>
        public Dictionary<string, int> GetGPIOConfiguration(int p_nLinkHandle)
        {
            int nPinMap, nBankAVcc, nBankBVcc;
            // Both calls write the same pin-map variable and it is never read; only the two Vcc
            // values are returned.
            m_objExerciser.GetGPIOProperty(p_nLinkHandle, EDIGRFGPIOBank.KT_DIGRF_GPIO_BANK_A, out nPinMap, EDIGRFGPIOProp.KT_DIGRF_PROP_GPIO_VCC, out nBankAVcc);
            m_objExerciser.GetGPIOProperty(p_nLinkHandle, EDIGRFGPIOBank.KT_DIGRF_GPIO_BANK_B, out nPinMap, EDIGRFGPIOProp.KT_DIGRF_PROP_GPIO_VCC, out nBankBVcc);
            return new Dictionary<string, int> { { "BankAVccValue", nBankAVcc }, { "BankBVccValue", nBankBVcc } };
        }

        /// <summary>
        /// Sets one GPIO bank property: bank, pin map, property and value by the STR_GPIO_* keys
        /// </summary>
        public void SetGPIOConfiguration(int p_nLinkHandle, Dictionary<string, string> p_dictGPIOProperty)
        {
            // All four keys must be present or the indexer throws; the bank and the property are
            // mapped by name, while the pin map and the value are parsed as decimal integers.
            m_objExerciser.SetGPIOProperty(p_nLinkHandle,
                                           ToDriverEnum<EDIGRFGPIOBank>(p_dictGPIOProperty[PhoenixCommonSupport.STR_GPIO_BANK_NUM]),
                                           Convert.ToInt32(p_dictGPIOProperty[PhoenixCommonSupport.STR_GPIO_BANK_PINMAP]),
                                           ToDriverEnum<EDIGRFGPIOProp>(p_dictGPIOProperty[PhoenixCommonSupport.STR_GPIO_PROP]),
                                           Convert.ToInt32(p_dictGPIOProperty[PhoenixCommonSupport.STR_GPIO_VALUE]));
        }

        /// <summary>
        /// Starts or stops the GPIO data vectors
        /// </summary>
        public void GPIOControl(int p_nLinkHandle, string p_strGPIOControl)
        {
            // The control string must be an EDIGRFGPIOControl member name.
            m_objExerciser.GPIOControl(p_nLinkHandle, ToDriverEnum<EDIGRFGPIOControl>(p_strGPIOControl));
        }

        /// <summary>
        /// Adds a GPIO data vector; the bank values are bit strings
        /// </summary>
        public void AddGPIOData(int p_nLinkHandle, string p_strTimer, string p_strBankAData, string p_strBankBData)
        {
            int nVectorIndex;
            // The timer is decimal, while the bank values are base 2: "101" becomes 5. The vector
            // index the driver returns is discarded.
            m_objExerciser.AddGPIOData(p_nLinkHandle, Convert.ToInt32(p_strTimer), Convert.ToInt32(p_strBankAData, 2),
                                       Convert.ToInt32(p_strBankBData, 2), out nVectorIndex);
        }

        /// <summary>
        /// Rewrites the GPIO data vector at a zero-based index
        /// </summary>
        public void SetGPIOData(int p_nLinkHandle, int p_nSerialNo, string p_strTimer, string p_strBankAData, string p_strBankBData)
        {
            // The index is passed through unchanged, so it must address an existing vector; the
            // values are parsed just as in AddGPIOData.
            m_objExerciser.SetGPIOData(p_nLinkHandle, p_nSerialNo, Convert.ToInt32(p_strTimer), Convert.ToInt32(p_strBankAData, 2),
                                       Convert.ToInt32(p_strBankBData, 2));
        }

        public void ClearGPIOData(int p_nLinkHandle)
        {
            m_objExerciser.ClearGPIOData(p_nLinkHandle);
        }

        public void GPIOSnapshot(int p_nLinkHandle, out int p_nBankAValue, out int p_nBankBValue)
        {
            m_objExerciser.GPIOSnapshot(p_nLinkHandle, out p_nBankAValue, out p_nBankBValue);
        }

        #endregion

        #region Frames

        /// <summary>
        /// Adds a send-immediate frame: its hex packet, then its configuration
        /// </summary>
        public void AddSIFrames(int p_nLinkHandle, Dictionary<string, string> p_dictSIPacketFormat)
        {
            // The packet key is required; a missing key throws before any frame is added.
            Array arrPacket = HexToBytes(p_dictSIPacketFormat[PhoenixCommonSupport.STR_SI_PACKETFORMAT_PACKET]);
            int nFrameNumber;
            // The driver takes the array by reference together with its length and returns the
            // frame number that the configuration steps use.
            m_objExerciser.AddSIFrame(p_nLinkHandle, arrPacket.Length, ref arrPacket, out nFrameNumber);
            // Only entries whose key names an EDIGRFConfigSIParams member and whose value parses
            // as an unsigned number are sent; the lambda uses the frame number just returned.
            SetConfigVector<EDIGRFConfigSIParams>(p_dictSIPacketFormat, (eParam, unValue) => m_objExerciser.SetSIConfigVector(p_nLinkHandle, nFrameNumber, eParam, unValue));
            // The committing call comes after all vector entries, so each entry set above belongs
            // to this frame's configuration.
            m_objExerciser.SetSIConfig(p_nLinkHandle, nFrameNumber);
        }

        /// <summary>
        /// Adds a send-immediate jump to the given data and control instructions
        /// </summary>
        public void AddSIJump(int p_nLinkHandle, Dictionary<string, string> p_dictSIJump)
        {
            int nFrameNumber;
            // All four keys are required; the three instruction numbers are parsed as int and the
            // time gap as uint, so a negative gap throws. The frame number returned is discarded.
            m_objExerciser.AddSIJump(p_nLinkHandle,
                                     Convert.ToInt32(p_dictSIJump[PhoenixCommonSupport.STR_SI_CONFIGURATION_JUMPINSTRUCTION]),
                                     Convert.ToInt32(p_dictSIJump[PhoenixCommonSupport.STR_SI_CONFIGURATION_DC1JUMPINSTRUCTION]),
                                     Convert.ToInt32(p_dictSIJump[PhoenixCommonSupport.STR_SI_CONFIGURATION_CNTRLJUMPINSTRUCTION]),
                                     Convert.ToUInt32(p_dictSIJump[PhoenixCommonSupport.STR_SI_CONFIGURATION_TIMEGAP]),
                                     out nFrameNumber);
        }

        public void ClearAllSIFrames(int p_nLinkHandle)
        {
            m_objExerciser.ClearAllSIFrames(p_nLinkHandle);
        }

        /// <summary>
        /// Adds a main-memory frame: a wait frame when the packet format holds no packet, else its hex packet;
        /// then its configuration
        /// </summary>
        public void AddFrames(int p_nLinkHandle, Dictionary<string, string> p_dictPacketFormat, Dictionary<string, string> p_dictPacketConfig)
        {
            int nFrameNumber;
            string strPacket;
            // A missing, null or empty packet makes a wait frame; in that case the configuration
            // must hold the time gap, which becomes the wait length.
            if (p_dictPacketFormat.TryGetValue(PhoenixCommonSupport.STR_SI_PACKETFORMAT_PACKET, out strPacket) && !string.IsNullOrEmpty(strPacket))
            {
                // For example "0A 1B" becomes the two bytes 0x0A and 0x1B before the frame is
                // added.
                Array arrPacket = HexToBytes(strPacket);
                m_objExerciser.AddFrame(p_nLinkHandle, arrPacket.Length, ref arrPacket, out nFrameNumber);
            }
            else
            {
                m_objExerciser.AddWaitFrame(p_nLinkHandle, Convert.ToInt32(p_dictPacketConfig[PhoenixCommonSupport.STR_SI_CONFIGURATION_TIMEGAP]), out nFrameNumber);
            }
            // Both frame kinds then get the same configuration step, filtered as for SI frames but
            // against EDIGRFConfigParams, followed by the commit.
            SetConfigVector<EDIGRFConfigParams>(p_dictPacketConfig, (eParam, unValue) => m_objExerciser.SetFrameConfigVector(p_nLinkHandle, nFrameNumber, eParam, unValue));
            m_objExerciser.SetFrameConfig(p_nLinkHandle, nFrameNumber);
        }

        /// <summary>
        /// Adds a control (CLC) instruction with its parameters
        /// </summary>
        public void AddFrameInstructions(int p_nLinkHandle, Dictionary<string, int> p_dictFrameInstructions)
        {
            int nInstruction;
            // The instruction is added first so that its number can address the parameter writes;
            // a key that is not an EDIGRFFrameConfigInstrParams name throws after the instruction
            // was added and before it is committed.
            m_objExerciser.AddCLCInstruction(p_nLinkHandle, out nInstruction);
            foreach (KeyValuePair<string, int> kvParam in p_dictFrameInstructions)
            {
                m_objExerciser.SetCLCInstructionVector(p_nLinkHandle, nInstruction, ToDriverEnum<EDIGRFFrameConfigInstrParams>(kvParam.Key), kvParam.Value);
            }
            m_objExerciser.SetCLCInstruction(p_nLinkHandle, nInstruction);
        }

        public void ClearAllFrames(int p_nLinkHandle)
        {
            m_objExerciser.ClearAllFrames(p_nLinkHandle);
        }

        public void ClearAllCLCInstructions(int p_nLinkHandle)
        {
            m_objExerciser.ClearAllCLCInstructions(p_nLinkHandle);
        }

        #endregion

        #region Run control and status

        public void TxControl(int p_nLinkHandle, PhoenixCommonSupport.eTxControl p_eTxControl)
        {
            // The Phoenix enum member name must also be an EDIGRFTxRunType member name; the Rx,
            // status and module status methods below map by name the same way.
            m_objExerciser.TxControl(p_nLinkHandle, ToDriverEnum<EDIGRFTxRunType>(p_eTxControl.ToString()));
        }

        public void RxControl(int p_nLinkHandle, PhoenixCommonSupport.eRxControl p_eRxControl)
        {
            m_objExerciser.RxControl(p_nLinkHandle, ToDriverEnum<EDIGRFRxRunType>(p_eRxControl.ToString()));
        }

        public void GetStatus(int p_nLinkHandle, PhoenixCommonSupport.eOperationStatus p_eStatus, out int p_nStatus)
        {
            m_objExerciser.GetStatus(p_nLinkHandle, ToDriverEnum<EDIGRFStat>(p_eStatus.ToString()), out p_nStatus);
        }

        public void GetModuleStatus(int p_nLinkHandle, PhoenixCommonSupport.eModuleStatusType p_eStatus, out int p_nStatus)
        {
            m_objExerciser.GetModuleStatus(p_nLinkHandle, ToDriverEnum<EDIGRFModuleStatusType>(p_eStatus.ToString()), out p_nStatus);
        }

        public void SetManualTrigger(int p_nLinkHandle, bool p_bIsTriggerIn)
        {
            // True selects the trigger-in type and false the trigger-out type.
            m_objExerciser.SetManualTrigger(p_nLinkHandle, p_bIsTriggerIn ? EDIGRFTriggerType.KT_DIGRF_TRIGGER_IN : EDIGRFTriggerType.KT_DIGRF_TRIGGER_OUT);
        }

        public void ResetFPGA(int p_nLinkHandle)
        {
            // Full FPGA reset and the two CRI resets use the same driver call and differ only in
            // the reset type passed as an integer.
            m_objExerciser.ResetFPGA(p_nLinkHandle, (int)EDIGRFResetFPGAType.KT_DIGRF_RESET_FPGA);
        }

        public void ReSetCRI(int p_nLinkHandle, bool p_bIsCRITx)
        {
            m_objExerciser.ResetFPGA(p_nLinkHandle, (int)(p_bIsCRITx ? EDIGRFResetFPGAType.KT_DIGRF_RESET_CRI_TX : EDIGRFResetFPGAType.KT_DIGRF_RESET_CRI_RX));
        }

        #endregion

        #region IQ data

        /// <summary>
        /// Sets a data channel's parameters and loads the payloads of its IQ file
        /// </summary>
        public void ProgramIQDataFile(int p_nLinkHandle, int p_nChannelID, Dictionary<string, string> p_dictIQDataConfig,
                                      out int p_nPayloadStartOffset, out int p_nPayloadEndOffset, out int p_nNetPayloadCount)
        {
            // The channel id is cast, not checked, so any integer reaches the driver.
            EDIGRFV4DataChannelID eChannel = (EDIGRFV4DataChannelID)p_nChannelID;
            // The waveform type comes from the air-format family and the direction, and the sample
            // frequency from its string; both keys are required.
            EDIGRFV4WaveformType eWaveformType = PhoenixCommonSupport.GetIQDriverWaveformType(
                p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_AIRFORMAT_FAMILY], p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_DIRECTION]);
            m_objExerciser.SetDataChannelParameters(p_nLinkHandle, eChannel, EDIGRFV4DataChannelParam.WaveformType, (int)eWaveformType);
            m_objExerciser.SetDataChannelParameters(p_nLinkHandle, eChannel, EDIGRFV4DataChannelParam.SampleFrequency,
                (int)PhoenixCommonSupport.GetDriverSampleFrequency(p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_SAMPLE_FREQ]));
            // Every other key that names a channel parameter and has a numeric or true/false value
            // is written too, after the two values above; SampleFrequency is skipped so the
            // converted value stays, while a numeric WaveformType entry would be written again
            // over the derived one.
            foreach (KeyValuePair<string, string> kvConfig in p_dictIQDataConfig)
            {
                EDIGRFV4DataChannelParam eParam;
                int nValue;
                if (Enum.TryParse(kvConfig.Key, out eParam) && eParam != EDIGRFV4DataChannelParam.SampleFrequency && TryToInt(kvConfig.Value, out nValue))
                {
                    m_objExerciser.SetDataChannelParameters(p_nLinkHandle, eChannel, eParam, nValue);
                }
            }
            string strFile = p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_FILE_PATH];
            int nContinousMode;
            // A continuous-mode value that is neither a number nor true/false gives 0; the scale
            // value, by contrast, must be a decimal integer or Convert throws.
            TryToInt(p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_CONTINOUS_MODE], out nContinousMode);
            // The file type follows the extension: ".bin" is read as binary, anything else as
            // ASCII. The driver returns the payload offsets and the net count through the out
            // parameters.
            m_objExerciser.AddIQPayloadFromFile(p_nLinkHandle, eChannel, GetIQFileType(strFile), strFile,
                                                Convert.ToInt32(p_dictIQDataConfig[PhoenixCommonSupport.STR_IQ_SCALE_IQ]), nContinousMode, 0, 0,
                                                out p_nPayloadStartOffset, out p_nPayloadEndOffset, out p_nNetPayloadCount);
        }

        /// <summary>
        /// Adds a data (DLC) instruction with its parameters
        /// </summary>
        public void ProgramIQInstruction(int p_nLinkHandle, int p_nChannelID, Dictionary<string, uint> p_dictIQInstruction)
        {
            EDIGRFV4DataChannelID eChannel = (EDIGRFV4DataChannelID)p_nChannelID;
            int nInstruction;
            // Same add, set and commit order as the control instructions, but per data channel;
            // keys must be EDIGRFInstructionParams names.
            m_objExerciser.AddDLCInstruction(p_nLinkHandle, eChannel, out nInstruction);
            foreach (KeyValuePair<string, uint> kvParam in p_dictIQInstruction)
            {
                m_objExerciser.SetDLCInstructionVector(p_nLinkHandle, eChannel, nInstruction, ToDriverEnum<EDIGRFInstructionParams>(kvParam.Key), kvParam.Value);
            }
            m_objExerciser.SetDLCInstruction(p_nLinkHandle, eChannel, nInstruction);
        }

        /// <summary>
        /// Adds a loop over data instructions
        /// </summary>
        public void ProgramIQLoop(int p_nLinkHandle, int p_nChannelID, Dictionary<string, uint> p_dictIQLoop)
        {
            int nLoop;
            // All five loop keys are required; each uint is cast to int without a check, so in the
            // default unchecked context 4294967295 would arrive as -1. The loop number returned is
            // discarded.
            m_objExerciser.AddDLCInstructionLoop(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID,
                                                 (int)p_dictIQLoop[PhoenixCommonSupport.STR_IQ__LOOP_START],
                                                 (int)p_dictIQLoop[PhoenixCommonSupport.STR_IQ__LOOP_END],
                                                 (int)p_dictIQLoop[PhoenixCommonSupport.STR_IQ__LOOP_LOOP_COUNT],
                                                 (int)p_dictIQLoop[PhoenixCommonSupport.STR_IQ__LOOP_START_TIME],
                                                 (int)p_dictIQLoop[PhoenixCommonSupport.STR_IQ__LOOP_LOOP_WAIT], out nLoop);
        }

        /// <summary>
        /// Sets the custom IQ word length and IQ pairs of a data channel
        /// </summary>
        public void ProgramIQLenPair(int p_nLinkHandle, int p_nChannelID, int p_nIQWordLength, int p_nIQPairs)
        {
            // Word length and pairs are written as two separate parameter writes, word length
            // first.
            m_objExerciser.SetDataChannelParameters(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID, EDIGRFV4DataChannelParam.SelectedIQWorldLength, p_nIQWordLength);
            m_objExerciser.SetDataChannelParameters(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID, EDIGRFV4DataChannelParam.SelectedIQPairs, p_nIQPairs);
        }

        public void ClearAllDLCInstructions(int p_nLinkHandle, int p_nChannelID)
        {
            m_objExerciser.ClearAllDLCInstructions(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID);
        }

        public void ClearAllDLCInstructionLoops(int p_nLinkHandle, int p_nChannelID)
        {
            m_objExerciser.ClearAllDLCInstructionLoops(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID);
        }

        public void ClearIQPayload(int p_nLinkHandle, int p_nChannelID)
        {
            m_objExerciser.ClearIQPayload(p_nLinkHandle, (EDIGRFV4DataChannelID)p_nChannelID);
        }

        /// <summary>
        /// Counts the payloads of an IQ file of a standard
        /// </summary>
        public int GetIQPayloadCountFromFile(string p_strDirection, string p_strStandard, string p_strFileName)
        {
            int nPayloadCount;
            // The helper takes the standard first and the direction second, the reverse of this
            // method's parameter order.
            m_objExerciser.GetIQPayloadCountFromFile(PhoenixCommonSupport.GetIQDriverWaveformType(p_strStandard, p_strDirection),
                                                     GetIQFileType(p_strFileName), p_strFileName, out nPayloadCount);
            return nPayloadCount;
        }

        /// <summary>
        /// Counts the payloads of an IQ file of custom word length and pairs
        /// </summary>
        public int GetIQPayloadCountFromFileCustom(string p_strDirection, string p_strStandard, int p_nIQWordLength, int p_nIQPair, string p_strFileName)
        {
            int nPayloadCount;
            // Same as above, but with the custom word length and pair count passed to the driver.
            m_objExerciser.GetIQPayloadCountFromFileCustom(PhoenixCommonSupport.GetIQDriverWaveformType(p_strStandard, p_strDirection),
                                                           p_nIQWordLength, p_nIQPair, GetIQFileType(p_strFileName), p_strFileName, out nPayloadCount);
            return nPayloadCount;
        }

        #endregion

        #region Analyser and VSA

        public void StartIQUpload(int p_nLinkHandle)
        {
            // Upload start and stop are the Rx start and stop controls.
            RxControl(p_nLinkHandle, PhoenixCommonSupport.eRxControl.RX_CONTROL_START);
        }

        public void StopUpload(int p_nLinkHandle)
        {
            RxControl(p_nLinkHandle, PhoenixCommonSupport.eRxControl.RX_CONTROL_STOP);
        }

        public void GetIQPayloadCount(int p_nLinkHandle, int p_nDLCNumber, string p_strAirFormatFamily, string p_strDirection, out int p_nTotal)
        {
            // Uses GetDriverWaveformType, not the IQ variant used when loading files, for the
            // waveform type of captured payloads.
            m_objExerciser.GetIQPayloadCount(p_nLinkHandle, p_nDLCNumber, PhoenixCommonSupport.GetDriverWaveformType(p_strAirFormatFamily, p_strDirection), out p_nTotal);
        }

        /// <summary>
        /// Counts the captured frames of a direction ("tx" or "rx")
        /// </summary>
        public void GetCapturedFrameCount(int p_nLinkHandle, string p_strDirection, out int p_nTotal)
        {
            // Any direction ending in "TX", in any case, counts Tx frames; every other string
            // counts Rx frames.
            m_objExerciser.GetCapturedFrameCount(p_nLinkHandle, ToAnalyzerDirection(p_strDirection), out p_nTotal);
        }

        public void GetRxControlFrameCount(int p_nLinkHandle, out int p_nTotal)
        {
            m_objExerciser.GetRxControlFrameCount(p_nLinkHandle, out p_nTotal);
        }

        public void ExportIQPayloadToFile(int p_nLinkHandle, int p_nDLCNumber, string p_strVsaFamily, string p_strDirection, string p_strFileName,
                                          int p_nStart, int p_nCount, out int p_nNetCount)
        {
            // The output is written as binary for a ".bin" name and as text otherwise; the driver
            // reports how many payloads it exported.
            m_objExerciser.ExportIQPayloadToFile(p_nLinkHandle, p_nDLCNumber, PhoenixCommonSupport.GetDriverWaveformType(p_strVsaFamily, p_strDirection),
                                                 GetFileType(p_strFileName), p_strFileName, p_nStart, p_nCount, out p_nNetCount);
        }

        public void ExportRXControlFramesToFile(int p_nLinkHandle, string p_strFileName, int p_nStart, int p_nCount, out int p_nNetCount)
        {
            m_objExerciser.ExportRxControlFramesToFile(p_nLinkHandle, p_strFileName, p_nStart, p_nCount, out p_nNetCount);
        }

        /// <summary>
        /// Exports the captured frames of a direction (an eAirFormatDirection name) to a file
        /// </summary>
        public void ExportFrameDataToFile(string p_strDirection, int p_nLinkHandle, string p_strFileName, int p_nStart, int p_nCount)
        {
            int nNetCount;
            // The exported count is discarded.
            m_objExerciser.ExportCapturedFramesToFile(p_nLinkHandle, ToAnalyzerDirection(p_strDirection), GetFileType(p_strFileName),
                                                      p_strFileName, p_nStart, p_nCount, out nNetCount);
        }

        /// <summary>
        /// Feeds VSA from a file or from the driver's captured payloads
        /// </summary>
        public void InitiateDataFeedToVsa(int p_nLinkHandle, int p_nDLCNumber, string p_strVsaFamily, string p_strDirection, bool p_bIsStimulatedDataSource,
                                          string p_strVsaFilePath, string p_strSampleFreq, string p_strCenterFreq, int p_nStartPayload, int p_nNumPayload,
                                          int p_nLinkID)
        {
            // The utilities manager gets the driver object itself, so it can read captured
            // payloads directly, and the waveform type as its enum member name.
            PhoenixExternalUtilitiesManager.GetInstance().InitiatedDataFeedToVsa(
                PhoenixCommonSupport.GetDriverWaveformType(p_strVsaFamily, p_strDirection).ToString(), p_bIsStimulatedDataSource, p_strVsaFilePath,
                m_objExerciser, p_nLinkHandle, p_nDLCNumber, p_strSampleFreq, p_strCenterFreq, p_nStartPayload, p_nNumPayload, p_nLinkID);
        }

        public void CloseVSA(int p_nLinkID)
        {
            PhoenixExternalUtilitiesManager.GetInstance().CloseVSA(p_nLinkID);
        }

        #endregion

        #region Self tests, statistics, registers and licences

        public string ExecuteAllSelfTests(int p_nLinkHandle)
        {
            // The "all" test goes through the same name-to-enum path as a single test.
            return ExecuteCustomisedSelfTests(p_nLinkHandle, EDIGRFSelfTestID.SELFTESTID_ALL.ToString());
        }

        /// <summary>
        /// Runs one self test by its eSelfTestID name
        /// </summary>
        public string ExecuteCustomisedSelfTests(int p_nLinkHandle, string p_strTestCase)
        {
            EDIGRFErrorCode eResult;
            m_objExerciser.SelfTest(p_nLinkHandle, ToDriverEnum<EDIGRFSelfTestID>(p_strTestCase), out eResult);
            // Only the pass code gives "Passed"; every other result code gives "Failed".
            return eResult == EDIGRFErrorCode.KT_DIGRF_SELFTEST_PASS ? STR_SELF_TEST_PASSED : STR_SELF_TEST_FAILED;
        }

        public void StatisticCounterStatusSnapshot(int p_nLinkHandle)
        {
            m_objExerciser.StatisticCounterStatusSnapshot(p_nLinkHandle);
        }

        /// <summary>
        /// Reads every statistic counter of the last snapshot
        /// </summary>
        public Dictionary<string, string> StatisticCounterStatus(int p_nLinkHandle)
        {
            Dictionary<string, string> dictCounters = new Dictionary<string, string>();
            // One driver read per counter member, keyed by member name, with the value turned into
            // a string.
            foreach (EDIGRFStatisticCounterStatus eCounter in Enum.GetValues(typeof(EDIGRFStatisticCounterStatus)))
            {
                dictCounters.Add(eCounter.ToString(), m_objExerciser.StatisticCounterStatusRead(p_nLinkHandle, eCounter).ToString());
            }
            return dictCounters;
        }

        public void StatisticCounterStatusReset(int p_nLinkHandle)
        {
            m_objExerciser.StatisticCounterStatusReset(p_nLinkHandle);
        }

        public void GetRegisterByAddr(int p_nLinkHandle, int p_nAddr, out uint p_unValue)
        {
            // All register access goes through the fixed bar 0.
            m_objExerciser.GetRegisterByAddr(p_nLinkHandle, REGISTER_BAR, p_nAddr, out p_unValue);
        }

        public void SetRegisterByAddr(int p_nLinkHandle, int p_nAddr, uint p_unValue)
        {
            m_objExerciser.SetRegisterByAddr(p_nLinkHandle, REGISTER_BAR, p_nAddr, p_unValue);
        }

        public void GetVersion(int p_nLinkHandle, int p_nVersionType, out int p_nValue)
        {
            // The version type is cast from an integer without a range check.
            m_objExerciser.GetVersion(p_nLinkHandle, (EDIGRFVersionType)p_nVersionType, out p_nValue);
        }

        /// <summary>
        /// Installs the licence packages of the features (an empty set erases them all); true when all were installed
        /// </summary>
        public bool InstallLicenses(int p_nLinkHandle, IDictionary<PhoenixCommonSupport.eFeatureList, object> p_dictFeatures)
        {
            // An empty set installs every feature with an empty key string and then returns false,
            // even though the driver calls were made.
            if (p_dictFeatures.Count == 0)
            {
                foreach (PhoenixCommonSupport.eFeatureList eFeature in Enum.GetValues(typeof(PhoenixCommonSupport.eFeatureList)))
                {
                    m_objExerciser.SWPackageInstall(p_nLinkHandle, eFeature.GetStringRepresentation(), string.Empty);
                }
                return false;
            }
            foreach (KeyValuePair<PhoenixCommonSupport.eFeatureList, object> kvFeature in p_dictFeatures)
            {
                // A null value is sent as an empty string, so the null entries from
                // GetInstalledLicense can be passed back unchanged.
                m_objExerciser.SWPackageInstall(p_nLinkHandle, kvFeature.Key.GetStringRepresentation(),
                                                kvFeature.Value == null ? string.Empty : kvFeature.Value.ToString());
            }
            return true;
        }

        /// <summary>
        /// Lists the features whose licence package the module holds
        /// </summary>
        public IDictionary<PhoenixCommonSupport.eFeatureList, object> GetInstalledLicense(int p_nLinkHandle)
        {
            IDictionary<PhoenixCommonSupport.eFeatureList, object> dictInstalled = new Dictionary<PhoenixCommonSupport.eFeatureList, object>();
            foreach (PhoenixCommonSupport.eFeatureList eFeature in Enum.GetValues(typeof(PhoenixCommonSupport.eFeatureList)))
            {
                // Any non-zero check result counts as installed; the dictionary value is null,
                // because only the set of keys is meaningful.
                if (m_objExerciser.SWPackageCheck(p_nLinkHandle, eFeature.GetStringRepresentation()) != 0)
                {
                    dictInstalled.Add(eFeature, null);
                }
            }
            return dictInstalled;
        }

        #endregion

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Passes each configuration entry whose key names a driver parameter and whose value is a number to the driver
        /// </summary>
        private static void SetConfigVector<T>(Dictionary<string, string> p_dictConfig, Action<T, uint> p_actSet) where T : struct
        {
            // Unlike TryToInt, the value must be an unsigned decimal number: "true", "-1" or an
            // empty string is skipped, and so is any key that is not a member name.
            foreach (KeyValuePair<string, string> kvConfig in p_dictConfig)
            {
                T eParam;
                uint unValue;
                if (Enum.TryParse(kvConfig.Key, out eParam) && uint.TryParse(kvConfig.Value, out unValue))
                {
                    p_actSet(eParam, unValue);
                }
            }
        }

        /// <summary>
        /// Case-sensitive name lookup shared by the mapping methods; a name with no member throws
        /// ArgumentException.
        /// </summary>
        private static T ToDriverEnum<T>(string p_strName) where T : struct
        {
            return (T)Enum.Parse(typeof(T), p_strName);
        }

        /// <summary>
        /// Reads a setting value as an integer: a number, or true/false as 1/0
        /// </summary>
        private static bool TryToInt(string p_strValue, out int p_nValue)
        {
            bool bValue;
            // bool.TryParse ignores case, so "True" and "false" give 1 and 0, "12" gives 12, and
            // "abc" returns false with 0.
            if (bool.TryParse(p_strValue, out bValue))
            {
                p_nValue = bValue ? 1 : 0;
                return true;
            }
            return int.TryParse(p_strValue, out p_nValue);
        }

        /// <summary>
        /// Sets the trigger-out pattern of a direction from its binary value, mask and enable settings
        /// </summary>
        private void SetTriggerPattern(int p_nLinkHandle, Dictionary<string, string> p_dictSettings, string p_strDirection,
                                       EDIGRFPatternMatchDirection p_eDirection)
        {
            string strPattern, strMask, strEnabled;
            // Pattern and mask are both required for a direction; if either is missing the driver
            // is not called for it.
            if (!p_dictSettings.TryGetValue(p_strDirection + "PatternBinaryValue", out strPattern) ||
                !p_dictSettings.TryGetValue(p_strDirection + "MaskValue", out strMask))
            {
                return;
            }
            // A missing or unparsable enable flag leaves the pattern disabled.
            int nEnabled = 0;
            if (p_dictSettings.TryGetValue("Is" + p_strDirection + "PatternEnabled", out strEnabled))
            {
                TryToInt(strEnabled, out nEnabled);
            }
            // Only pattern slot 0 is written; pattern and mask are base-2 strings, so "1010"
            // becomes 10, and a non-binary digit throws.
            m_objExerciser.SetTriggerOutPattern(p_nLinkHandle, p_eDirection, EDIGRFTrigPatternIndex.KT_DIGRF_TRIG_PATTERN_0,
                                                Convert.ToUInt32(strPattern, 2), Convert.ToUInt32(strMask, 2), nEnabled);
        }

        private static EDIGRFAnalyzerDirection ToAnalyzerDirection(string p_strDirection)
        {
            // For example "tx" and "eTx" give Tx, while "Rx" or an empty string gives Rx; a null
            // direction throws.
            return p_strDirection.ToUpperInvariant().EndsWith("TX") ? EDIGRFAnalyzerDirection.KT_DIGRF_ANALYZER_TX : EDIGRFAnalyzerDirection.KT_DIGRF_ANALYZER_RX;
        }

        private static bool IsBinaryFile(string p_strFileName)
        {
            // "data.BIN" counts as binary, while "data.txt" or a name without an extension does
            // not.
            return string.Equals(Path.GetExtension(p_strFileName), ".bin", StringComparison.OrdinalIgnoreCase);
        }

        private static EDIGRFIQDataFileType GetIQFileType(string p_strFileName)
        {
            return IsBinaryFile(p_strFileName) ? EDIGRFIQDataFileType.KT_DIGRF_IQ_FILE_BINARY : EDIGRFIQDataFileType.KT_DIGRF_IQ_FILE_ASCII;
        }

        private static EDIGRFV4FileType GetFileType(string p_strFileName)
        {
            return IsBinaryFile(p_strFileName) ? EDIGRFV4FileType.KT_DIGRF_FILE_BINARY : EDIGRFV4FileType.KT_DIGRF_FILE_TEXT;
        }

        /// <summary>
        /// Turns a packet of hex digits (spaces allowed) into its bytes
        /// </summary>
        private static Array HexToBytes(string p_strPacket)
        {
            // Only spaces are removed; any other separator reaches the decoder and makes it throw.
            string strHex = p_strPacket.Replace(" ", string.Empty);
            // An odd count of digits gets a leading zero, which shifts every byte: "A1B" becomes
            // "0A1B", decoded as 0x0A and 0x1B.
            if (strHex.Length % 2 == 1)
            {
                strHex = "0" + strHex;
            }
            return Convert.FromHexString(strHex);
        }

        #endregion
    }
}
