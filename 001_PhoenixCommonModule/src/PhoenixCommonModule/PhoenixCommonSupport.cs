/*
 * Holds the shared enumerations, message texts and key strings, plus static helpers that map the
 * UI's own enums onto the driver's waveform and sample-frequency enums. A standard name and a
 * direction arrive as strings and are parsed into eAirFormatFamily or eIQAirFormatFamily and
 * eAirFormatDirection, then mapped to an EDIGRFV4WaveformType. GetBurstSize chains that mapping
 * with GetSampleFrequency to look up a burst length. UpdateVSAData and UpdateIQData return the
 * word length, pair count, frequency mask and default frequency for a standard and direction, and
 * GetPayloadSize turns the first two into a size. IsDebug re-reads a registry bit field on every
 * call, ShowError opens a blocking message box, and the class keeps no mutable state, so calls may
 * come in any order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using Interop.JalnoLor;
using System.Windows.Controls;
using System.IO;
using System.Security.Principal;
using System.ComponentModel;
using System.Reflection;

namespace PhoenixCommonModule
{
    /// <summary>
    /// Wrapper for Phoenix Settings/Common functions
    /// </summary>
    public static class PhoenixCommonSupport
    {
        #region "Enums"

        /// <summary>
        /// Enumerations for Memory Type
        /// </summary>
        public enum MemoryType
        {
            MainMemory = 0,
            SendImmediateMemory = 1
        }

        /// <summary>
        /// Enumerations for UserDefinedErrorMessage
        /// </summary>
        public enum UserDefinedErrorMessage
        {
            /// <summary>
            /// The message text is stored in System.ComponentModel's DescriptionAttribute on each
            /// member, not in a string constant, so the member name can change without changing the
            /// message; the other enums in this class use EnumDescription instead.
            /// </summary>
            [Description("Not Able To Retrieve The Data From Xml.")]
            XML_UNABLE_FILE_READ,
            [Description("The Value of desired object is null. Operations cannot be performed.")]
            NULL_OBJECT
        }

        /// <summary>
        /// Enumerations for Directions
        /// </summary>
        public enum eAirFormatDirection
        {
            /// <summary>
            /// The parsing helpers match direction strings against these member names
            /// ("DIRECTION_TX", "DIRECTION_RX") and not against the "Tx"/"Rx" description text, and
            /// Enum.Parse is case-sensitive here. The mappers test only for DIRECTION_TX, so any
            /// other parsed value, including an undefined number such as "5", takes the receive
            /// branch.
            /// </summary>
            [EnumDescription("Tx")]
            DIRECTION_TX = 0,

            [EnumDescription("Rx")]
            DIRECTION_RX = 1
        }

        /// <summary>
        /// Enumerations for AirFormatFamily
        /// </summary>
        public enum eAirFormatFamily
        {
            /// <summary>
            /// Each value is a distinct power of two (1 through 64), so 0 names no member and a
            /// comma-separated string such as "GSM_EDGE, WCDMA" parses to 5, which
            /// GetDriverWaveformType then rejects through Enum.IsDefined. The numbers differ from
            /// eIQAirFormatFamily for the same names, so values must move between the two enums by
            /// name, never by a cast.
            /// </summary>
            [EnumDescription("GSM/EDGE")]
            GSM_EDGE = 1,

            [EnumDescription("GSM/EDGE (HUGE)")]
            GSM_EDGE_HUGE = 2,

            [EnumDescription("WCDMA R6")]
            WCDMA = 4,

            [EnumDescription("LTE FDD")]
            LTE_FDD = 8,

            [EnumDescription("SCDMA-TDD")]
            SCDMA = 16,

            [EnumDescription("LTE TDD")]
            LTE_TDD = 32,

            [EnumDescription("CUSTOM")]
            CUSTOM = 64
        }

        /// <summary>
        /// Enumeration for IQ Air format Family
        /// </summary>
        public enum eIQAirFormatFamily
        {
            /// <summary>
            /// The members share their names with eAirFormatFamily but not their numbers: WCDMA is
            /// 1 here and 4 there, so a numeric cast would turn WCDMA into GSM_EDGE. GetBurstSize
            /// converts by name through ToString, which works for every member here. There is no
            /// SCDMA member, so parsing "SCDMA" against this enum throws.
            /// </summary>
            [EnumDescription("WCDMA R6")]
            WCDMA = 1,

            [EnumDescription("LTE FDD")]
            LTE_FDD = 2,

            [EnumDescription("LTE TDD")]
            LTE_TDD = 4,

            [EnumDescription("GSM/EDGE")]
            GSM_EDGE = 8,

            [EnumDescription("GSM/EDGE (HUGE)")]
            GSM_EDGE_HUGE = 16,

            [EnumDescription("CUSTOM")]
            CUSTOM = 32
        }

        /// <summary>
        /// Enumerations for Sample Frequency
        /// </summary>
        public enum eSampleFrequency
        {
            /// <summary>
            /// There are fourteen single-bit members, from 0x1 to 0x2000, so sets of frequencies
            /// can be ORed into one value; OR-ing all of them gives 0x3FFF, which is
            /// ALL_SAMPLE_FREQUENCIES. GetSampleFrequency returns the megahertz number that appears
            /// in each member's description.
            /// </summary>
            [EnumDescription("0.54166 MHz")]
            KT_DIGRF_WFM_FREQ_GSM_RX = 0x1,

            [EnumDescription("1.28 MHz")]
            KT_DIGRF_WFM_FREQ_SCDMA_TX = 0x2,

            [EnumDescription("1.92 MHz")]
            KT_DIGRF_WFM_FREQ_LTE_1 = 0x4,

            [EnumDescription("2.56 MHZ")]
            KT_DIGRF_WFM_FREQ_SCDMA_RX = 0x8,

            [EnumDescription("3.84 MHz")]
            KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX = 0x10,

            [EnumDescription("4 MHz")]
            KT_DIGRF_WFM_FREQ_WiMAX_3 = 0x20,

            [EnumDescription("7.68 MHz")]
            KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX = 0x40,

            [EnumDescription("8 MHz")]
            KT_DIGRF_WFM_FREQ_WiMAX_7 = 0x80,

            [EnumDescription("10 MHz")]
            KT_DIGRF_WFM_FREQ_WiMAX_8 = 0x100,

            [EnumDescription("11.2 MHz")]
            KT_DIGRF_WFM_FREQ_WiMAX_10 = 0x200,

            [EnumDescription("15.36 MHz")]
            KT_DIGRF_WFM_FREQ_LTE_10 = 0x400,

            [EnumDescription("22.4 MHz")]
            KT_DIGRF_WFM_FREQ_WiMAX_20 = 0x800,

            [EnumDescription("23.04 MHz")]
            KT_DIGRF_WFM_FREQ_LTE_15 = 0x1000,

            [EnumDescription("30.72 MHZ")]
            KT_DIGRF_WFM_FREQ_LTE_20 = 0x2000
        }

        /// <summary>
        /// Enumerators to represent  the Line rate features
        /// </summary>
        public enum eLineRate
        {
            [EnumDescription("Primary")]
            Primary,
            [EnumDescription("Secondary")]
            Secondary
        }

        /// <summary>
        /// To represent platform speed
        /// </summary>
        public enum eInputSpeed
        {
            [EnumDescription("26 MHz")]
            Speed_1
        }

        /// <summary>
        /// Enumerators for Dynamic Control
        /// </summary>
        public enum eTxControl
        {
            TX_CONTROL_START = 0,
            TX_CONTROL_STOP = 1,
            TX_SI_CONTROL_START = 2,
            TX_SI_CONTROL_STOP = 3
        }

        /// <summary>
        /// Enumerators for Transmission Modes
        /// </summary>
        public enum eTransmitMode
        {
            /// <summary>
            /// Numbering starts at 1, so default(eTransmitMode), which is 0, is not a named member;
            /// a field left uninitialised or a stored 0 will not match any case. eReceiveMode below
            /// uses the same 1 to 3 numbering and the same descriptions.
            /// </summary>
            [EnumDescription("Sys-Burst")]
            SysBurst = 1,

            [EnumDescription("Gear 1/HS-Burst 1.x")]
            Gear1 = 2,

            [EnumDescription("Gear 2/HS-Burst 2.x")]
            Gear2 = 3

        }

        /// <summary>
        /// Enumerations for Receive Modes
        /// </summary>
        public enum eReceiveMode
        {
            [EnumDescription("Sys-Burst")]
            SysBurst = 1,

            [EnumDescription("Gear 1/HS-Burst 1.x")]
            Gear1 = 2,

            [EnumDescription("Gear 2/HS-Burst 2.x")]
            Gear2 = 3
        }

        /// <summary>
        /// Enumerators for Dynamic Control
        /// </summary>
        public enum eRxControl
        {
            RX_CONTROL_START = 0,
            RX_CONTROL_STOP = 1
        }

        /// <summary>
        /// Enumerations for DLC-Channels
        /// </summary>
        public enum eDLCChannels
        {
            /// <summary>
            /// Each value equals the ID shown in its description (0 to 7), so an integer channel ID
            /// can be cast straight to this enum and back without a lookup.
            /// </summary>
            [EnumDescription("DLC ID: 0")]
            DLC_0 = 0,

            [EnumDescription("DLC ID: 1")]
            DLC_1 = 1,

            [EnumDescription("DLC ID: 2")]
            DLC_2 = 2,

            [EnumDescription("DLC ID: 3")]
            DLC_3 = 3,

            [EnumDescription("DLC ID: 4")]
            DLC_4 = 4,

            [EnumDescription("DLC ID: 5")]
            DLC_5 = 5,

            [EnumDescription("DLC ID: 6")]
            DLC_6 = 6,

            [EnumDescription("DLC ID: 7")]
            DLC_7 = 7
        }

        /// <summary>
        /// Enumerations for selflest test Ids
        /// </summary>
        public enum eSelfTestID
        {
            /// <summary>
            /// The members take the implicit values 0 to 3 in declaration order, with
            /// SELFTESTID_ALL last, so inserting a member above it changes the number of every
            /// member that follows.
            /// </summary>
            SELFTESTID_DDRTEST,
            SELFTESTID_EIGER_REGREADWRITE,
            SELFTESTID_PHOENIX_REGREADWRITE,
            SELFTESTID_ALL
        }

        /// <summary>
        /// Enumerations for selftest mode
        /// </summary>
        public enum eSelfTestMode
        {
            /// <summary>
            /// All and Custom get the implicit values 0 and 1; the description strings are display
            /// text only and play no part in the numbering.
            /// </summary>
            [EnumDescription("Run All Tests")]
            All,
            [EnumDescription("Custom Tests")]
            Custom
        }

        /// <summary>
        /// Enumerations for Time Unit
        /// </summary>
        public enum eTimeUnit
        {
            [EnumDescription("SI")]
            TIME_UNIT_SI = 0,

            [EnumDescription("ns")]
            TIME_UNIT_NS = 1
        }

        /// <summary>
        /// Enumeration for Feature validation
        /// </summary>
        public enum eFeatureList
        {
            /// <summary>
            /// GetStringRepresentation returns text for each member; for M9252A_SUS it returns a
            /// longer descriptive phrase instead of the label in this attribute, so the two sources
            /// of text differ for that member only.
            /// </summary>
            [EnumDescription("M9252A-001-Gear2")]
            FEATURE_001_GEAR2 = 0,

            [EnumDescription("M9252A-002-2link")]
            FEATURE_002_2LINK = 1,

            [EnumDescription("M9252A-003-2X")]
            FEATURE_003_2X = 2,

            [EnumDescription("M9252A-SUS")]
            M9252A_SUS = 3,

            [EnumDescription("M9252A-010-Adv")]
            FEATURE_010_ADV = 4
        }

        /// <summary>
        /// Enumeration to specify the debug features that can be enabled.
        /// </summary>
        public enum eDebugFeature
        {
            /// <summary>
            /// IsDebug turns a member's value n into the test bit 1 &lt;&lt; n: 0 gives 0x1, 1
            /// gives 0x2, and so on up to ASCIIWfmFile, where 5 gives 0x20. A new member needs its
            /// own case in IsDebug, or it always reads as disabled.
            /// </summary>
            [EnumDescription("Register Test")]
            DEBUG_FEATURE_REGISTER_TEST = 0,
            [EnumDescription("Licensing")]
            DEBUG_FEATURE_ERASE_LICENSE = 1,
            [EnumDescription("Enable Debug Log")]
            DEBUG_FEATURE_ENABLE_LOG = 2,
            [EnumDescription("Enable Time Unit")]
            DEBUG_FEATURE_ENABLE_TIME_UNIT = 3,
            [EnumDescription("Enable VSA File Push")]
            DEBUG_FEATURE_ENABLE_VSA_FILE_PUSH = 4,
            [EnumDescription("Allow ASCII and WFM Files")]
            ASCIIWfmFile = 5
        }

        /// <summary>
        /// Enumeration for ModuleType
        /// </summary>
        public enum eModuleType
        {
            /// <summary>
            /// The numbering 0 to 3 is explicit, so the members can be reordered in source without
            /// changing their stored values.
            /// </summary>
            [EnumDescription("SingleLink")]
            SingleLink = 0,
            [EnumDescription("BiLink")]
            BiLink = 1,
            [EnumDescription("Single Link Frame Capture")]
            SingleLinkCaptureMode = 2,
            [EnumDescription("Single Link Enhanced IQ Capture")]
            SingleLinkIQCaptureMode = 3
        }

        /// <summary>
        /// Enumeration for Module Type Support From Firmware
        /// </summary>
        public enum eModuleTypeSupportFrmHw
        {
            /// <summary>
            /// The three values say which receive and transmit layouts the hardware reports; Both
            /// is 2 and is not the OR of the other two (0 and 1), so it must be compared for
            /// equality and not tested as a bit mask.
            /// </summary>
            FourRx_TwoTx = 0,
            TwoRx_OneTx = 1,
            Both = 2
        }

        /// <summary>
        /// Register Address for Status type 
        /// </summary>
        public enum eModuleStatusType
        {
            /// <summary>
            /// These members use implicit numbering (0, 1), so a caller that maps them to register
            /// addresses must do so in its own switch; no address is stored in the enum.
            /// </summary>
            MODULE_STATUS_TEMPERATURE_V6,
            MODULE_STATUS_TEMPERATURE_K7
        }

        /// <summary>
        /// Operation Status
        /// </summary>
        public enum eOperationStatus
        {
            /// <summary>
            /// Implicit values run from 0 to 7 in declaration order, so STAT_PLL_FREQUENCY is 7;
            /// adding a member above it shifts every later number.
            /// </summary>
            STAT_TX_RUNNING_STATE,
            STAT_TX_SI_RUNNING_STATE,
            STAT_RX_RUNNING_STATE,
            STAT_RX_DATA_RUNNING_STATE,
            STAT_RX_CONTROL_RUNNING_STATE,
            STAT_GPIO_RUNNING_STATE,
            STAT_PLL_STATE,
            STAT_PLL_FREQUENCY
        }

        #endregion "Enums"

        /// <summary>
        /// All sample frequencies combined
        /// </summary>
        private const eSampleFrequency ALL_SAMPLE_FREQUENCIES =
            eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX | eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1 | eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_3 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_7 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_8 | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_10 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_10 | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_20 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_15 | eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20;

        /// <summary>
        /// Sample frequency mask for LTE
        /// </summary>
        private const eSampleFrequency LTE_SAMPLE_FREQUENCY_MASK =
            eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX | eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_3 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_7 | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_8 |
            eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_10 | eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_20;

        /// <summary>
        /// Message Definition
        /// </summary>
        public const string STR_MSG_SAVE_CONFIG = "Do you want to Save Configuration before Exit?";
        /// <summary>
        /// These two end with " : " and act as prefixes; the caller appends the register name or
        /// the error detail after them.
        /// </summary>
        public const string STR_MSG_REGISTER_READ_FAIL = "Can't Get Register Value : ";
        public const string STR_MSG_REGISTER_WRITE_FAIL = "Can't Write Register Value : ";

        /// <summary>
        /// These five texts share one prefix and differ only in the element name or the reason; the
        /// element names quoted in them are the same strings kept in the key constants further
        /// down.
        /// </summary>
        public const string STR_MSG_MODULE_LINK_SETTING_LOAD_FAIL = "Cant't Reload the Objects. Did not Find PhoenixExerciserModuleLinkSettings Element in XML file.";
        public const string STR_MSG_MODULE_LINK_MISMATCH_LOAD_FAIL = "Cant't Reload the Objects. No of Available Links are different.";
        public const string STR_MSG_EXERCISER_SETTING_LOAD_FAIL = "Cant't Reload the Objects. Did not Find PhoenixExerciserSettings Element in XML file.";
        public const string STR_MSG_EXERCISER_MISMATCH_LOAD_FAIL = "Cant't Reload the Objects. No of Available Exercisers are different.";
        public const string STR_MSG_INVALID_XML_LOAD_FAIL = "Cant't Reload the Objects. Not a Valid XML File.";

        /// <summary>
        /// The text is identical to STR_MSG_IQ_DATA_CHANNEL_LOAD_FAIL, so changing one does not
        /// change the other; both quote the PhoenixDataChannelSetup element.
        /// </summary>
        public const string STR_MSG_DLC_SETUP_LOAD_FAIL = "Cant't Reload PhoenixIQData. Did not Find PhoenixDataChannelSetup Element in XML file.";

        public const string STR_MSG_CONTROL_FRAME_LOAD_FAIL = "Cant't Reload PhoenixControlFrames. Did not Find FrameConfigurationModel Element in XML file.";

        public const string STR_MSG_SI_LOAD_FAIL = "Cant't Reload PhoenixSendImmediateFrames. Did not Find SendImmediateModel Element in XML file.";

        /// <summary>
        /// The element name in each of these load-failure texts matches a key constant below; for
        /// example STR_MSG_GPIO_LOAD_FAIL quotes "PhoenixGPIOSettings", which is also
        /// STR_GPIO_SETTINGS, so the two should be renamed together.
        /// </summary>
        public const string STR_MSG_GENERAL_SETTING_LOAD_FAIL = "Cant't Reload PhoenixGeneralSettings. Did not Find PhoenixGeneralSettings Element in XML file.";
        public const string STR_MSG_IQ_DATA_CHANNEL_LOAD_FAIL = "Cant't Reload PhoenixIQData. Did not Find PhoenixDataChannelSetup Element in XML file.";
        public const string STR_MSG_GPIO_LOAD_FAIL = "Cant't Reload PhoenixGPIOSettings. Did not Find PhoenixGPIOSettings Element in XML file.";
        public const string STR_MSG_IQ_DATA_LOAD_FAIL = "Cant't Reload PhoenixIQData. Did not Find PhoenixIQDataSettings Element in XML file.";
        public const string STR_MSG_IQ_DATA_FILE_LOAD_FAIL = "Cant't Reload PhoenixIQData. Did not Find PhoenixIQFileSettings Element in XML file.";
        public const string STR_MSG_IQ_DATA_TRAFFIC_FLOW_LOAD_FAIL = "Cant't Reload PhoenixIQData. Did not Find FrameTrafficFlowModel Element in XML file.";

        public const string STR_MSG_LINK_SETUP_LOAD_FAIL = "Cant't Reload PhoenixGeneralSettings. Did not Find LinkSetupModel Element in XML file.";
        public const string STR_MSG_RX_SETTING_LOAD_FAIL = "Cant't Reload PhoenixGeneralSettings. Did not Find RxSettingsSetupModel Element in XML file.";
        public const string STR_MSG_TRIGGER_LOAD_FAIL = "Cant't Reload PhoenixGeneralSettings. Did not Find TriggersSetupModel Element in XML file.";
        public const string STR_CAPTURE_SETUP_MODEL_LOAD_FAIL = "Cant't Reload PhoenixGeneralSettings. Did not Find CaptureSettingsSetupModel Element in XML file.";

        /// <summary>
        /// This success and failure pair is shown after a save attempt, with one text for each
        /// outcome.
        /// </summary>
        public const string STR_MSG_CONFIG_SAVE = "Your configuration has been saved successfully.";
        public const string STR_MSG_CONFIG_SAVE_FAIL = "Your configuration not saved.";

        /// <summary>
        /// These three texts refuse a change while transmit, receive or send-immediate activity is
        /// running; they hold no placeholder, so they are shown as they stand.
        /// </summary>
        public const string STR_MSG_TX_RUNNING = "Can't Apply Changes. Tx is Running..";
        public const string STR_MSG_RX_RUNNING = "Can't Apply Changes. Rx is Running..";
        public const string STR_MSG_SI_RUNNING = "Can't Apply Changes. SI is Running..";

        public const string STR_MSG_METHOD_NOT_IMPLEMENTED = "Not Implemented.";
        public const string STR_MSG_INSTRUCTION_NOT_SELECTED = "Instruction is not Selected. Please select a Instruction First.";

        public const string STR_MSG_GPIO_MEMORY_FULL = "Memory (256 Values) is full and no further values can be added.";
        public const string STR_MSG_GPIO_SELECT_OPTION = "Please select GPIO options to be set";

        /// <summary>
        /// These are plain texts with no format placeholders; STR_MSG_ERR_FILE_NOT_EXIST ends with
        /// a colon so that a path can be appended after it.
        /// </summary>
        public const string STR_MSG_ERR_EMPTY_IQ_FILE_LIST = "IQ File list is Empty. Please selete valid IQ File at IQ File Tab.";
        public const string STR_MSG_ERR_IQ_TAB_INITIALIZATION = "IQ File tab or either DataChannel tab is not initailized properly.";
        public const string STR_MSG_ERR_STREAM_INPUT_REQUIRED = "Need stream input";
        public const string STR_MSG_ERR_STREAM_LICENSE_REQUIRED = "No stream license";
        public const string STR_MSG_ERR_FILE_NOT_EXIST = "File does not Exists :";

        //Raising Every Error Message with the same template
        public const string STR_MSG_ERR_VSA_CONNECT = "Error connecting to existing VSA {0}\n  {1}";
        /// <summary>
        /// The text ends with a newline and two spaces, so a detail appended after it appears
        /// indented on its own line, matching the layout of STR_MSG_ERR_VSA_CONNECT.
        /// </summary>
        public const string STR_MSG_ERR_VSA_VECTOR_START = "Error starting TallalorVsaVector\n  ";

        //Like License error message starts with this characters
        public const string STR_MSG_ERR_VSA_NO_USER_INPUT = "No UserInput (Option 101) license";
        /// <summary>
        /// This is a string.Format template: {0} receives the error text and appears inside escaped
        /// double quotes in the result.
        /// </summary>
        public const string STR_MSG_ERR_VSA_DATA_ACQUIRE_LOOP = "Error: \"{0}\" in DataAcquireLoop()";
        public const string STR_MSG_INFO_VSA_PRESENT = "VSA already Launched.";

        /// <summary>
        /// The {n} placeholders must get as many string.Format arguments: one frame number and a
        /// detail for the SI text, and an instruction number, a packet number and a detail for the
        /// CLC text. With too few arguments string.Format throws a FormatException.
        /// </summary>
        public const string STR_MSG_ERR_SI_ADD_FRAME = "Error While Adding SI Frame Number : {0}\n{1}";
        public const string STR_MSG_ERR_CLC_ADD_FRAME = "Error While Adding CLC Instruction No : {0} Packet Number : {1}\n{2}";

        /// <summary>
        /// Its single {0} is filled with the instruction number suggested as the stop instruction;
        /// the other three empty-list texts take no argument.
        /// </summary>
        public const string STR_MSG_ERR_CLC_EMPTY_PACKET = "Packet List is Empty. Please add at least one one Packet or selecet Instruction {0} as Stop Instruction.";
        public const string STR_MSG_ERR_CLC_EMPTY_INST = "Instruction List is Empty. Please add at least one Instruction and one Packet.";
        public const string STR_MSG_ERR_SI_EMPTY_PACKET = "SI Packet List is empty. Please add at least one SI Packet.";
        public const string STR_MSG_ERR_IQ_EMPTY_INST = "Instruction queue is empty. Please add at least one instruction.";

        public const string STR_MSG_ERR_MODULE_NOT_FOUND = "Module Not Found.";
        public const string STR_MSG_ERR_INVALID_IQ_FILE = "File format is not correct or there is no IQ data to program";

        /// <summary>
        /// Its {0} is the file path, shown inside escaped double quotes.
        /// </summary>
        public const string STR_MSG_ERR_IQ_LOAD_FILE_NOT_FOUND = "File \"{0}\" doesn't exists. Can't load IQ File Settings.";

        /// <summary>
        /// IQModule Structure
        /// </summary>
        public const string STR_MODULE_NAME = "ModuleName";
        /// <summary>
        /// These are the field names of a module entry; each value is the bare field name, with
        /// nothing added before or after it.
        /// </summary>
        public const string STR_MODULE_SERIAL_NUMBER = "SerialNumber";
        public const string STR_MODULE_BUS_NUMBER = "BusNumber";
        public const string STR_MODULE_SLOT_NUMBER = "SlotNumber";
        public const string STR_MODULE_STATUS = "Status";
        public const string STR_MODULE_TYPE = "ModuleType";
        public const string STR_MODULE_SELECTED = "Selected";
        public const string STR_MODULE_LINK_NUMBER = "LinkNumber";
        public const string STR_MODULE_PORT_HANDLE = "PortHandle";

        //for status panel
        /// <summary>
        /// Common Status Strings
        /// </summary>
        public const string STR_STATUS_STOPPED = "Stopped.";
        /// <summary>
        /// These status-panel texts end in ".", "..." or nothing, so a caller that compares them
        /// for equality must use these constants and not retyped literals.
        /// </summary>
        public const string STR_STATUS_RUNNING = "Running...";
        public const string STR_STATUS_COMPLETED = "Completed.";
        public const string STR_STATUS_TRIGGER_WAIT_START = "Waiting for Trigger to Start.";    //3 States for Start For Trigger
        public const string STR_STATUS_TRIGGER_WAIT_STOP = "Waiting for Trigger to Stop";      //3 States for Start For Trigger


        /// <summary>
        /// Strings for IQ Data Classes
        /// </summary>
        public const string STR_IQ_PAIR = "IQPair";
        /// <summary>
        /// These names for the IQ data classes are plain identifiers; several of them share a value
        /// with a constant in another group, such as STR_IQ_LOOP_COUNT and STR_LOOPCOUNT, which are
        /// both "LoopCount".
        /// </summary>
        public const string STR_IQ_WORD = "IQWord";
        public const string STR_IQ_SAMPLE_FREQ = "SampleFrequency";
        public const string STR_IQ_SAMPLE_COUNT = "SampleCount";
        public const string STR_IQ_DATA = "IQData";
        public const string STR_IQ_STOP_INST = "StopInstruction";
        public const string STR_IQ_PKT_SIZE = "PacketSize";
        public const string STR_IQ_LOOP_COUNT = "LoopCount";
        public const string STR_IQ_PACKET_NUM = "PacketNumber";
        public const string STR_IQ_BURST_SIZE = "BurstSize";
        public const string STR_IQ_NEW_DATA_IN_EACH_ITERATION = "DataInEachIteration";
        public const string STR_IQ_PACKET_COUNT = "PacketCount";
        public const string STR_IQ_PKTS_IN_ONE_ITERATION = "PacketInOneIteration";
        public const string STR_IQ_ITS_TIME = "ITSTime";
        public const string STR_IQ_ITG_TIME = "ITGTime";
        public const string STR_IQ_PACKET_GAP = "PacketGap";
        public const string STR_IQ_DLC_NUMBER = "DLCNumber";
        public const string STR_IQ_LOOP_WAIT = "LoopWait";

        /// <summary>
        /// "StartTime", "Start" and "End" appear again as STR_IQ__LOOP_START_TIME,
        /// STR_IQ__LOOP_START and STR_IQ__LOOP_END; the constants are separate, so an edit to one
        /// set leaves the other unchanged.
        /// </summary>
        public const string STR_IQ_START_TIME = "StartTime";
        public const string STR_IQ_START = "Start";
        public const string STR_IQ_END = "End";

        /// <summary>
        /// STR_CLASS is a generic key name, and the DataInstruction list and count names below are
        /// paired, one for the list container and one for its element count.
        /// </summary>
        public const string STR_IQ_DATA_INST_LIST = "ListOfDataInstruction";
        public const string STR_CLASS = "Class";

        public const string STR_IQ_DATA_INST_COUNT = "DataInstructionsCount";
        public const string STR_IQ_DATA_INST = "DataInstruction";

        public const string STR_IQ_INST_NAME = "InstructionName";
        public const string STR_IQ_INST_COUNT = "InstructionCount";

        /// <summary>
        /// STR_IQ_FRAME_TRAFFIC_FLOW_MODEL has the same text as the element quoted in
        /// STR_MSG_IQ_DATA_TRAFFIC_FLOW_LOAD_FAIL, and STR_IQ_INST_NOT_SELECTED is display text,
        /// not a key.
        /// </summary>
        public const string STR_IQ_FILE_NAME = "IQFileName";
        public const string STR_IQ_FRAME_TRAFFIC_FLOW_MODEL = "FrameTrafficFlowModel";
        public const string STR_IQ_DATA_CHANNEL = "DataChannel";
        public const string STR_IQ_INST_NOT_SELECTED = "No Instruction Is Selected";
        public const string STR_IQ_GMSK_BURST = "GmskBurst";
        public const string STR_IQ_PSK_BURST = "PskBurst";
        public const string STR_IQ_PRE_SYMBOL = "PreValue";
        public const string STR_IQ_POST_SYMBOL = "PostValue";

        public const string STR_IQ_GSM_ENABLED = "IsGsmEnabled";

        /// <summary>
        /// IQFileSettings Structure
        /// </summary>
        public const string STR_IQ_FILE_PATH = "IQFilePath";
        /// <summary>
        /// These are the field names of the IQ file settings; STR_IQ_STANDARD and STR_IQ_DIRECTION
        /// carry the same kind of text that GetDriverWaveformType and GetIQDriverWaveformType
        /// parse.
        /// </summary>
        public const string STR_IQ_WAVEFORM_TYPE = "WaveformType";
        public const string STR_IQ_CONTINOUS_MODE = "ContinousMode";
        public const string STR_IQ_SCALE_IQ = "ScaleIQ";
        public const string STR_IQ_DATA_FILE_COUNT = "IQDataFileCount";
        public const string STR_IQ_STANDARD = "Standard";
        public const string STR_IQ_DIRECTION = "Direction";

        /// <summary>
        /// STR_IQ_FILE_SETTINGS equals the element name quoted in STR_MSG_IQ_DATA_FILE_LOAD_FAIL;
        /// the list name and the element name that follow are used as a pair.
        /// </summary>
        public const string STR_IQ_FILE_SETTINGS = "PhoenixIQFileSettings";
        public const string STR_IQ_DATA_FILE_LIST = "ListOfIQDataFiles";

        public const string STR_IQ_AIRFORMAT_FAMILY = "AirFormatFamily";
        public const string STR_IQ_DATA_FILE = "IQDataFile";

        /// <summary>
        /// This is display text with a space in it, so it is a prompt rather than a key.
        /// </summary>
        public const string STR_IQ_SELECTED_SUB_FAMILY = "Select Sub-Family";

        public const string STR_IQ_PAYLOAD_START_OFFSET = "PayloadStartOffset";
        public const string STR_IQ_PAYLOAD_END_OFFSET = "PayloadEndOffset";
        public const string STR_IQ_TIME_UNIT = "TimeUnit";

        /// <summary>
        /// These key texts are spelled as they are written, and a saved name has to match them
        /// character for character, so they must not be corrected in place.
        /// </summary>
        public const string STR_IQ_WORD_LEN = "SelectedIQWorldLength";
        public const string STR_IQ_PAIRS = "SelectedIQPairs";

        public const string STR_IQ_TRAFFIC_TYPE = "TrafficTemplateType";

        /// <summary>
        /// The loop keys repeat the values of the instruction keys ("StartTime", "LoopWait",
        /// "LoopCount", "Start", "End"), which is why they carry a double underscore to keep their
        /// identifiers distinct.
        /// </summary>
        public const string STR_IQ_DATA_LOOP_LIST = "ListOfDataLoop";
        public const string STR_IQ_DATA_LOOP_COUNT = "LoopInstructionsCount";
        public const string STR_IQ_DATA_LOOP = "DataLoop";
        public const string STR_IQ_LOOP_NAME = "LoopName";
        public const string STR_IQ__LOOP_START_TIME = "StartTime";
        public const string STR_IQ__LOOP_LOOP_WAIT = "LoopWait";
        public const string STR_IQ__LOOP_LOOP_COUNT = "LoopCount";
        public const string STR_IQ__LOOP_START = "Start";
        public const string STR_IQ__LOOP_END = "End";


        /// <summary>
        /// Constants for Link Model
        /// </summary>
        public const string STR_LINK_MODEL_REF_CLK = "ReferenceClock";
        /// <summary>
        /// These are the field names of the link model; the polarity and logical-lane names are
        /// numbered per lane (four receive lanes and two transmit lanes), so adding a lane means
        /// adding a constant.
        /// </summary>
        public const string STR_LINK_MODEL_REF_CLK_TER = "ReferenceClockTermination";
        public const string STR_LINK_MODEL_PROTOCOL_VERSION = "ProtocolVersion";
        public const string STR_LINK_MODEL_DYNAMIC_TERMINATION = "DynamicTermination";
        public const string STR_LINK_MODEL_TX_DRIVE = "TxDrive";
        public const string STR_LINK_MODEL_TX_LANECNT = "TxLaneCnt";
        public const string STR_LINK_MODEL_RX_LANECNT = "RxLaneCnt";
        public const string STR_LINK_TXLANE1_POLARITY = "TxLane1Polarity";
        public const string STR_LINK_TXLANE2_POLARITY = "TxLane2Polarity";
        public const string STR_LINK_RXLANE1_POLARITY = "RxLane1Polarity";
        public const string STR_LINK_RXLANE2_POLARITY = "RxLane2Polarity";
        public const string STR_LINK_RXLANE3_POLARITY = "RxLane3Polarity";
        public const string STR_LINK_RXLANE4_POLARITY = "RxLane4Polarity";
        public const string STR_LINK_RX_LOGICAL_LANE0 = "RxLogicalLane0";
        public const string STR_LINK_RX_LOGICAL_LANE1 = "RxLogicalLane1";
        public const string STR_LINK_RX_LOGICAL_LANE2 = "RxLogicalLane2";
        public const string STR_LINK_RX_LOGICAL_LANE3 = "RxLogicalLane3";
        public const string STR_LINK_TX_LOGICAL_LANE0 = "TxLogicalLane0";
        public const string STR_LINK_TX_LOGICAL_LANE1 = "TxLogicalLane1";
        public const string STR_LINK_MODEL_INPUTSPEED = "InputSpeed";
        public const string STR_LINK_MODEL_LINERATE = "LineRate";
        public const string STR_LINK_MODEL_TX_MODE = "TransmitMode";
        public const string STR_LINK_MODEL_RX_MODE = "ReceiveMode";
        public const string STR_LINK_MODEL_DIGRF_EN = "DigRFEn";
        public const string STR_LINK_MODEL_REF_CLK_EN = "RefClkEn";
        public const string STR_LINK_MODEL_TX_CONTINOUS_MODE = "TransmissionContinousMode";
        public const string STR_LINK_MODEL_SYNCLENGTH = "SyncLength";
        public const string STR_LINK_MODEL_SYNCVALUE = "SyncValue";
        public const string STR_LINK_MODEL_PREP_LENGTH = "PrepareLength";
        public const string STR_LINK_MODEL_EOT_CONTINOUS_MODE = "IsEOTContinousMode";
        public const string STR_LINK_MODEL_DLC_TIME_DEN = "DLCTimeDen";

        /// <summary>
        /// Strings for Frame Control Settings
        /// 
        /// </summary>
        public const string STR_SI_PACKETFORMAT_CONTROLINFO = "ControlInfo";
        /// <summary>
        /// "ControlInfo", "Direction" and "Title" also appear in the configuration group below and
        /// in the IQ group, so identical text is kept under more than one constant.
        /// </summary>
        public const string STR_SI_PACKETFORMAT_IDENTIFIER = "Identifier";
        public const string STR_SI_PACKETFORMAT_ARGUMENT = "Argument";
        public const string STR_SI_PACKETFORMAT_DIRECTION = "Direction";
        public const string STR_SI_PACKETFORMAT_LOGICALCHANNELID = "LogicalChannelId";
        public const string STR_SI_PACKETFORMAT_LOGICALCHANNELIDVALUE = "LogicalChannelIdValue";
        public const string STR_SI_PACKETFORMAT_PAYLOADSIZE = "PayloadSize";
        public const string STR_SI_PACKETFORMAT_TITLE = "Title";
        public const string STR_SI_PACKETFORMAT_CONFIGTYPE = "ConfigType";
        public const string STR_SI_PACKETFORMAT_PACKET = "Packet";

        /// <summary>
        /// These are the configuration field names for control instructions;
        /// STR_SI_CONFIGURATION_CONTROLINFO has the same value as STR_SI_PACKETFORMAT_CONTROLINFO.
        /// </summary>
        public const string STR_SI_CONFIGURATION_CONTROLINFO = "ControlInfo";
        public const string STR_SI_CONFIGURATION_CNTRLINSTRUCTIONFLOW = "CntrlInstructionFlow";
        public const string STR_SI_CONFIGURATION_CNTRLDLCFLOW = "CntrlDlcFlow";
        public const string STR_SI_CONFIGURATION_DLCQUEUENUM = "DlcQueueNo";
        public const string STR_SI_CONFIGURATION_GRPSTARTHANDLE = "GrpStart";
        public const string STR_SI_CONFIGURATION_GRPENDHANDLE = "GrpEnd";
        public const string STR_SI_CONFIGURATION_JUMPINSTRUCTION = "JumpInstruction";
        public const string STR_SI_CONFIGURATION_DC1JUMPINSTRUCTION = "DC1JumpInstruction"; //Dcq1 Jump Instruction
        public const string STR_SI_CONFIGURATION_CNTRLJUMPINSTRUCTION = "CntrlJumpInstruction";
        public const string STR_SI_CONFIGURATION_NESTING = "Nesting";
        public const string STR_SI_CONFIGURATION_NESTINGPOSITION = "NestingPosition";
        public const string STR_SI_CONFIGURATION_TIMEGAP = "TimeGap";
        public const string STR_SI_CONFIGURATION_TITLE = "Title";
        public const string STR_SI_CONFIGURATION_TIMETYPE = "TimeType";

        /// <summary>
        /// DataInstructionPacketFormat Class
        /// </summary>
        public const string STR_LOOPCOUNT = "LoopCount";
        /// <summary>
        /// STR_LOOPCOUNT and STR_STOPINSTRUCTION hold the same text as STR_IQ_LOOP_COUNT and
        /// STR_IQ_STOP_INST.
        /// </summary>
        public const string STR_INSTRUCTION = "Instruction";
        public const string STR_STARTADDRESS = "StartAddress";
        public const string STR_ENDADDRESS = "EndAddress";
        public const string STR_STOPINSTRUCTION = "StopInstruction";


        /// <summary>
        /// Strings for Statistics Counter Settings
        /// 
        /// </summary>
        public const string STR_STATISTIC_COUNTER_FRAMING_ERR = "FrammingError";
        /// <summary>
        /// These statistics counter keys are identifiers; their text does not always match the
        /// constant name (the TOTAL_FRAME constant holds "TotalError"), so look them up by constant
        /// and not by guessed text.
        /// </summary>
        public const string STR_STATISTIC_COUNTER_TOTAL_FRAME = "TotalError";
        public const string STR_STATISTIC_COUNTER_NESTED_FRAME = "NestedFrame";
        public const string STR_STATISTIC_COUNTER_DLC_SENT = "DlcSent";
        public const string STR_STATISTIC_COUNTER_CLC_SENT = "ClcSent";
        public const string STR_STATISTIC_COUNTER_NAK_SENT = "NakSent";
        public const string STR_STATISTIC_COUNTER_ACK_SENT = "AckSent";
        public const string STR_STATISTIC_COUNTER_RETRANS_SENT = "RetransSent";
        public const string STR_STATISTIC_COUNTER_DLC_RCVD = "DlcRcvd";
        public const string STR_STATISTIC_COUNTER_CLC_RCVD = "ClcRcvd";
        public const string STR_STATISTIC_COUNTER_CRC_ERR = "CrcErr";
        public const string STR_STATISTIC_COUNTER_CRI_ERR = "CriErr";
        public const string STR_STATISTIC_COUNTER_NAK_RCVD = "NakRcvd";
        public const string STR_STATISTIC_COUNTER_ACK_RCVD = "AckRcvd";
        public const string STR_STATISTIC_COUNTER_RETRANS_RCVD = "RetransRcvd";
        public const string STR_STATISTIC_COUNTER_LENGTH_ERR = "LengthError";
        public const string STR_STATISTIC_COUNTER_ALL_ERR = "AllErrors";
        
        /// <summary>
        /// Strings for GPIO
        /// </summary>
        public const string STR_GPIO_BANK_NUM = "bankNum";
        /// <summary>
        /// These four GPIO keys are lower camel case, unlike the other groups, so they must be
        /// matched exactly.
        /// </summary>
        public const string STR_GPIO_BANK_PINMAP = "bankPinMap";
        public const string STR_GPIO_PROP = "prop";
        public const string STR_GPIO_VALUE = "value";

        /// <summary>
        /// GPIO Class
        /// </summary>
        public const string STR_GPIO_SETTINGS = "PhoenixGPIOSettings";
        /// <summary>
        /// STR_GPIO_SETTINGS equals the element quoted in STR_MSG_GPIO_LOAD_FAIL; the count, list
        /// and item names follow the same count/list/item pattern used for the IQ data lists.
        /// </summary>
        public const string STR_GPIO_DATA_COUNT = "GPIODataCount";
        public const string STR_GPIO_DATA_LIST = "ListOfGPIOData";
        public const string STR_GPIO_DATA = "GPIOData";
        public const string STR_GPIO_SERIAL_NUMBER = "SerialNo";
        public const string STR_GPIO_BANKA_DATA = "BankAData";
        public const string STR_GPIO_BANKB_DATA = "BankBData";
        public const string STR_GPIO_TIMER = "Timer";

        /// <summary>
        /// GPIO Setup Class
        /// </summary>
        public const string STR_GPIO_PIN_CONFIG_MODEL = "GpioPinConfigModel";
        /// <summary>
        /// These names for the GPIO pin setup are spelled as written, including "BANNK" in the
        /// constant names and "IsGPOIStart" in the last value, and a stored name must match that
        /// text.
        /// </summary>
        public const string STR_GPIO_BANKA_PIN = "BankAPins";
        public const string STR_GPIO_BANKB_PIN = "BankBPins";
        public const string STR_GPIO_BANKA_VCC = "BankAVccValue";
        public const string STR_GPIO_BANKB_VCC = "BankBVccValue";
        public const string STR_GPIO_BANNKA_PIN0_CHECK = "BankAPin0Checked";
        public const string STR_GPIO_BANNKA_PIN1_CHECK = "BankAPin1Checked";
        public const string STR_GPIO_BANNKA_PIN2_CHECK = "BankAPin2Checked";
        public const string STR_GPIO_BANNKA_PIN3_CHECK = "BankAPin3Checked";
        public const string STR_GPIO_BANNKB_PIN0_CHECK = "BankBPin0Checked";
        public const string STR_GPIO_BANNKB_PIN1_CHECK = "BankBPin1Checked";
        public const string STR_GPIO_BANKA_SELECT_ALL_PINS = "BankAPinSelected";
        public const string STR_GPIO_BANKB_SELECT_ALL_PINS = "BankBPinSelected";
        public const string STR_GPIO_START_STOP_ENABLE = "IsGPOIStart";

        /// <summary>
        /// Rx Analysis Settings Class
        /// </summary>
        public const string STR_RX_SETTINGS_SETUP_MODEL = "RxSettingsSetupModel";
        /// <summary>
        /// STR_RX_SETTINGS_SETUP_MODEL matches the element quoted in STR_MSG_RX_SETTING_LOAD_FAIL;
        /// there is one length key for each of the eight DLC channels 0 to 7, in line with
        /// eDLCChannels.
        /// </summary>
        public const string STR_RX_SETTINGS_CRC_CHECK = "IsCRCDisabled";
        public const string STR_RX_SETTINGS_LENGTH_CHECK = "IsLengthDisable";
        public const string STR_RX_SETTINGS_CRI_CHECK = "IsCRIDisabled";
        public const string STR_RX_SETTINGS_NESTED_FRAME_CHECK = "IsNestedFrmDisabled";
        public const string STR_RX_SETTINGS_DLC0_LENGTH = "DLC0Length";
        public const string STR_RX_SETTINGS_DLC1_LENGTH = "DLC1Length";
        public const string STR_RX_SETTINGS_DLC2_LENGTH = "DLC2Length";
        public const string STR_RX_SETTINGS_DLC3_LENGTH = "DLC3Length";
        public const string STR_RX_SETTINGS_DLC4_LENGTH = "DLC4Length";
        public const string STR_RX_SETTINGS_DLC5_LENGTH = "DLC5Length";
        public const string STR_RX_SETTINGS_DLC6_LENGTH = "DLC6Length";
        public const string STR_RX_SETTINGS_DLC7_LENGTH = "DLC7Length";

        /// <summary>
        /// Capture Settings Class
        /// </summary>
        public const string STR_CAPTURE_SETUP_MODEL = "CaptureSettingsSetupModel";
        /// <summary>
        /// STR_CAPTURE_SETUP_MODEL matches the element quoted in STR_CAPTURE_SETUP_MODEL_LOAD_FAIL;
        /// the flag keys name a disabled state ("Disable"), so true means off.
        /// </summary>
        public const string STR_TX_ENABLE = "IsStoreTxDisable";
        public const string STR_TX_CAPTURE_ENABLE = "IsTxCaptureDisable";
        public const string STR_TXSKEWTIME = "TxSkewTime";
        public const string STR_RXSKEWTIME = "RxSkewTime";

        /// <summary>
        /// Trigger Settings Class
        /// </summary>
        public const string STR_TRIGGER_SETUP_MODEL = "TriggersSetupModel";
        /// <summary>
        /// STR_TRIGGER_SETUP_MODEL matches the element quoted in STR_MSG_TRIGGER_LOAD_FAIL; every
        /// trigger key comes as a Tx/Rx pair.
        /// </summary>
        public const string STR_TRIGGER_TX_PATTERN_ENABLED = "IsTxPatternEnabled";
        public const string STR_TRIGGER_RX_PATTERN_ENABLED = "IsRxPatternEnabled";
        public const string STR_TRIGGER_TX_PATTERN = "TxPattern";
        public const string STR_TRIGGER_RX_PATTERN = "RxPattern";
        public const string STR_TRIGGER_TX_ACTION = "TxTriggerInAction";
        public const string STR_TRIGGER_RX_ACTION = "RxTriggerInAction";
        public const string STR_TRIGGER_TX_START_ACTION = "IsTxTriggerInActionStart";
        public const string STR_TRIGGER_TX_STOP_ACTION = "IsTxTriggerInActionStop";
        public const string STR_TRIGGER_RX_START_ACTION = "IsRxTriggerInActionStart";
        public const string STR_TRIGGER_RX_STOP_ACTION = "IsRxTriggerInActionStop";
        public const string STR_TRIGGER_TX_PATTERN_BINARY_VALUE = "TxPatternBinaryValue";
        public const string STR_TRIGGER_RX_PATTERN_BINARY_VALUE = "RxPatternBinaryValue";
        public const string STR_TRIGGER_TX_MASK = "TxMaskValue";
        public const string STR_TRIGGER_RX_MASK = "RxMaskValue";
        public const string STR_TRIGGER_TX_DISPLAY_CODING = "TxDisplayCoding";
        public const string STR_TRIGGER_RX_DISPLAY_CODING = "RxDisplayCoding";


        /// <summary>
        /// Reports whether one debug feature is switched on, by reading the registry value "Debug"
        /// as a decimal integer and testing the bit that belongs to the feature. The registry is
        /// read again on every call, so a change takes effect without a restart, and a missing key
        /// or value means every feature is off.
        /// </summary>
        public static bool IsDebug(eDebugFeature eFeatureItem)
        {
            bool bRetVal = false;
            // This starts at 0, so a missing key leaves every bit clear; TryParse also writes 0
            // here when parsing fails.
            int nDebugEnabled = 0;
            // The key is opened read-only (false) under the 32-bit registry view first and,
            // failing that, under the same path without Wow6432Node, so both layouts of the
            // product key are found.
            RegistryKey keyHive = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Agilent\M9252A", false);
            if (keyHive == null)
            {
                keyHive = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\M9252A", false);
            }
            if (keyHive != null)
            {
                // The value has to be stored as a string: GetValue returns the default "0" only
                // when the value is missing, and a DWORD value fails the "as String" cast and
                // yields null.
                String sDebug = keyHive.GetValue("Debug", "0") as String;
                // The return value is ignored: on null or text that is not decimal, such as "0x5",
                // nDebugEnabled becomes 0. "5" gives binary 101, which turns on the register test
                // (0x1) and the debug log (0x4); "-1" sets every bit and turns on all six
                // features.
                int.TryParse(sDebug, out nDebugEnabled);
                // The key is closed here because it was opened in this method; the keyHive == null
                // branch above skips the read entirely.
                keyHive.Close();
            }

            // Each case tests the single bit 1 << (int)eFeatureItem, so the order of the enum
            // members and of these masks must stay in step; a value with no case leaves bRetVal
            // false.
            switch (eFeatureItem)
            {
                case eDebugFeature.DEBUG_FEATURE_REGISTER_TEST:
                    {
                        if ((nDebugEnabled & 0x1) == 0x1)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
                case eDebugFeature.DEBUG_FEATURE_ERASE_LICENSE:
                    {
                        if ((nDebugEnabled & 0x2) == 0x2)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
                case eDebugFeature.DEBUG_FEATURE_ENABLE_LOG:
                    {
                        if ((nDebugEnabled & 0x4) == 0x4)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
                case eDebugFeature.DEBUG_FEATURE_ENABLE_TIME_UNIT:
                    {
                        if ((nDebugEnabled & 0x8) == 0x8)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
                case eDebugFeature.DEBUG_FEATURE_ENABLE_VSA_FILE_PUSH:
                    {
                        if ((nDebugEnabled & 0x10) == 0x10)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
                case eDebugFeature.ASCIIWfmFile:
                    {
                        if ((nDebugEnabled & 0x20) == 0x20)
                        {
                            bRetVal = true;
                        }
                        break;
                    }
            }

            return bRetVal;
        }

        /// <summary>
        /// An extension method on eFeatureList that returns the feature label from a switch and not
        /// from the EnumDescription attribute; an undefined value matches no case and returns "".
        /// </summary>
        public static string  GetStringRepresentation(this eFeatureList eval)
        {

	        string sRetVal = "";
	        switch(eval)
	        {
	        case eFeatureList.FEATURE_001_GEAR2 :{sRetVal = "M9252A-001-Gear2";break;}
	        case eFeatureList.FEATURE_002_2LINK :{sRetVal = "M9252A-002-2link";break;}
	        case eFeatureList.FEATURE_003_2X :{sRetVal = "M9252A-003-2X";break;}
	        // This is the only member whose text differs from its EnumDescription label: it
	        // returns a spelled-out phrase.
	        case eFeatureList.M9252A_SUS :{sRetVal = "Software upgrade subscription";break;}
			case eFeatureList.FEATURE_010_ADV :{sRetVal = "M9252A-010-Adv";break;}
	        }
	        return sRetVal;
        }

        /// <summary>
        /// Maps a standard name and a direction name to the driver waveform type. The direction is
        /// parsed outside the try, so a bad or null direction throws to the caller, while a bad
        /// standard shows an error box and returns the LTE_TX default.
        /// </summary>
        public static EDIGRFV4WaveformType GetDriverWaveformType(string p_strStandard, string p_strDirection)
        {
            // This default is returned unchanged whenever the standard fails to parse or is not a
            // defined member.
            EDIGRFV4WaveformType eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX;

            //Converting string values to Enum
            eAirFormatDirection eDirection = (eAirFormatDirection)(Enum.Parse(typeof(eAirFormatDirection), p_strDirection));

            try
            {
                // Enum.Parse accepts a member name, a number or a comma-separated list of names.
                // "WCDMA" gives 4; "64" gives CUSTOM; "3" or "GSM_EDGE, GSM_EDGE_HUGE" parse to 3,
                // which is not a member.
                eAirFormatFamily eStandard = (eAirFormatFamily)(Enum.Parse(typeof(eAirFormatFamily), p_strStandard));


                // A plain member name always passes this check, so only numeric or combined
                // strings reach the else branch; "3" shows the "not an underlying value" error and
                // the method returns LTE_TX.
                if (Enum.IsDefined(typeof(eAirFormatFamily), eStandard))
                {
                    switch (eStandard)
                    {
                        case eAirFormatFamily.GSM_EDGE:
                            {
                                // Only DIRECTION_TX selects the transmit type; every other parsed
                                // direction gets the receive type, and the same pattern holds for
                                // each standard below.
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX;
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX;
                                }
                                break;
                            }
                        case eAirFormatFamily.GSM_EDGE_HUGE:
                            {
                                // GSM_EDGE_HUGE has its own transmit type but shares
                                // WAVEFORM_TYPE_GSM_RX with GSM_EDGE when receiving.
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE;
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX;
                                }
                                break;
                            }
                        case eAirFormatFamily.LTE_FDD:
                            {
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX; //case of LTE FDD and FDD_MU
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX;
                                }
                                break;
                            }
                        case eAirFormatFamily.LTE_TDD:
                            {
                                // LTE TDD maps to one type whatever the direction, so for this
                                // standard the direction only has to parse.
                                eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD; //it support like Rx also
                                break;
                            }
                        case eAirFormatFamily.SCDMA:
                            {
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_TX;
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_RX;
                                }
                                break;
                            }
                        case eAirFormatFamily.WCDMA:
                            {
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX;
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX;
                                }
                                break;
                            }
                        case eAirFormatFamily.CUSTOM:
                            {
                                if (eDirection == eAirFormatDirection.DIRECTION_TX)
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_CUSTOM_TX;
                                }
                                else
                                {
                                    eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_CUSTOM_RX;
                                }
                                break;
                            }
                    }
                }
                else
                {
                    ShowError(string.Format("{0} is not an underlying value of the EAirFormatFamily enumeration.", p_strStandard));
                }
            }
            catch (ArgumentException)
            {
                // Enum.Parse throws ArgumentException for an unknown name, and
                // ArgumentNullException, which derives from it, for a null standard, so both end
                // here with an error box and the default return.
                ShowError(string.Format("{0} is not a member of the EAirFormatFamily enumeration.", p_strStandard));
            }
            return eDriverWaveformType;
        }

        /// <summary>
        /// The same mapping for the IQ standard enum, with no exception handling: a standard or
        /// direction that fails to parse throws to the caller, and there is no SCDMA branch because
        /// eIQAirFormatFamily has no such member.
        /// </summary>
        public static EDIGRFV4WaveformType GetIQDriverWaveformType(string p_strStandard, string p_strDirection)
        {
            // A parsed number that names no member, such as "3", matches no case and returns this
            // LTE_TX default silently, without an error box.
            EDIGRFV4WaveformType eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX;

            //Converting string values to Enum
            eIQAirFormatFamily eStandard = (eIQAirFormatFamily)(Enum.Parse(typeof(eIQAirFormatFamily), p_strStandard));
            eAirFormatDirection eDirection = (eAirFormatDirection)(Enum.Parse(typeof(eAirFormatDirection), p_strDirection));

            switch (eStandard)
            {
                case eIQAirFormatFamily.LTE_FDD:
                    {
                        if (eDirection == eAirFormatDirection.DIRECTION_TX)
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX; //case of LTE FDD and FDD_MU
                        }
                        else
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX;
                        }
                        break;
                    }
                case eIQAirFormatFamily.LTE_TDD:
                    {
                        // As in the other mapper, LTE TDD gives one type for both directions,
                        // though the direction string must still parse.
                        eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD; //it support like Rx also
                        break;
                    }
                case eIQAirFormatFamily.WCDMA:
                    {
                        if (eDirection == eAirFormatDirection.DIRECTION_TX)
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX;
                        }
                        else
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX;
                        }
                        break;
                    }
                case eIQAirFormatFamily.GSM_EDGE:
                    {
                        if (eDirection == eAirFormatDirection.DIRECTION_TX)
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX;
                        }
                        else
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX;
                        }
                        break;
                    }
                // GSM_EDGE_HUGE has its own transmit type but shares WAVEFORM_TYPE_GSM_RX when
                // receiving.
                case eIQAirFormatFamily.GSM_EDGE_HUGE:
                    {
                        if (eDirection == eAirFormatDirection.DIRECTION_TX)
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE;
                        }
                        else
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX;
                        }
                        break;
                    }
                case eIQAirFormatFamily.CUSTOM:
                    {
                        if (eDirection == eAirFormatDirection.DIRECTION_TX)
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_CUSTOM_TX;
                        }
                        else
                        {
                            eDriverWaveformType = EDIGRFV4WaveformType.WAVEFORM_TYPE_CUSTOM_RX;
                        }
                        break;
                    }
            }

            return eDriverWaveformType;
        }

        /// <summary>
        /// Converts a sample-frequency member name into the driver's frequency enum, matching names
        /// one to one. Only nine of the fourteen members are mapped; the WiMAX ones and any
        /// undefined value fall back to KT_DIGRF_WFM_FREQ_LTE_1, and a name that fails to parse
        /// throws.
        /// </summary>
        public static EDIGRFSampleFrequency GetDriverSampleFrequency(string p_strSampleFrequency)
        {
            //Default Value
            EDIGRFSampleFrequency eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;

            //Converting string to Enum of Sample Frequency.
            eSampleFrequency eSampleFreq = (eSampleFrequency)(Enum.Parse(typeof(eSampleFrequency), p_strSampleFrequency));

            // Each case maps a member to the driver member with the same name, by name, so the
            // mapping does not depend on the two enums sharing numeric values.
            switch (eSampleFreq)
            {
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_10:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_10;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_15:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_15;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX:
                    {
                        eDriverSampleFreq = EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX;
                        break;
                    }
            }
            return eDriverSampleFreq;
        }

        /// <summary>
        /// Gives the per-standard defaults for a standard and a direction: IQ word length, IQ pair
        /// count, a frequency bit mask and a default frequency. Every out parameter is assigned
        /// before the switch, so an unlisted combination, such as CUSTOM, returns 0, 0, mask 0 and
        /// LTE_1.
        /// </summary>
        public static void UpdateVSAData(eAirFormatFamily p_eStandard, eAirFormatDirection p_eDirection,
                                         out int p_nIQWordLength, out int p_nIQPair,
                                         out eSampleFrequency p_eSampleFrequencyMask, out eSampleFrequency p_eDefaultSelectedFreq,
                                         out eAirFormatFamily p_eSampleIQMask)
        {
            p_nIQWordLength = 0;
            p_nIQPair = 0;
            p_eSampleFrequencyMask = 0;
            p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
            p_eSampleIQMask = 0;

            // p_eSampleIQMask is always CUSTOM on return whatever the inputs; the 0 assigned just
            // above is overwritten at once.
            p_eSampleIQMask = eAirFormatFamily.CUSTOM;

            switch (p_eDirection)
            {
                case eAirFormatDirection.DIRECTION_TX:
                    {

                        switch (p_eStandard)
                        {
                            case eAirFormatFamily.GSM_EDGE:
                                {
                                    p_nIQWordLength = 4;
                                    p_nIQPair = 64;
                                    // For GSM transmit the mask is every frequency bit, 0x3FFF,
                                    // and the default is the 0.54166 MHz member, 0x1;
                                    // GSM_EDGE_HUGE differs only in its word length of 8 instead
                                    // of 4.
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eAirFormatFamily.GSM_EDGE_HUGE:
                                {
                                    p_nIQWordLength = 8;
                                    p_nIQPair = 64;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eAirFormatFamily.LTE_FDD:
                            // FDD and TDD share one transmit setting. LTE_SAMPLE_FREQUENCY_MASK
                            // equals 0xBAB, which is every bit except the six LTE-named
                            // frequencies (0x4, 0x10, 0x40, 0x400, 0x1000, 0x2000), so the default
                            // LTE_1 bit is clear in it.
                            case eAirFormatFamily.LTE_TDD:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 20;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eAirFormatFamily.WCDMA:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 4;
                                    // This mask is 0x3FFF with only the default's bit removed:
                                    // 0x3FFF & ~0x10 = 0x3FEF. The SCDMA and receive cases below
                                    // follow the same rule, for example SCDMA transmit gives
                                    // 0x3FFF & ~0x2 = 0x3FFD.
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX;
                                    break;
                                }
                            case eAirFormatFamily.SCDMA:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 20;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX;
                                    break;
                                }
                        }

                        break;
                    }
                case eAirFormatDirection.DIRECTION_RX:
                    {
                        switch (p_eStandard)
                        {
                            // Both GSM families share one receive setting: 16 and 8, with mask
                            // 0x3FFE, which has only the 0.54166 MHz bit cleared.
                            case eAirFormatFamily.GSM_EDGE_HUGE:
                            case eAirFormatFamily.GSM_EDGE:
                                {
                                    p_nIQWordLength = 16;
                                    p_nIQPair = 8;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eAirFormatFamily.LTE_FDD:
                                {
                                    // FDD receive uses 10 and 24, while TDD receive below keeps
                                    // the transmit values 12 and 20; GetPayloadSize gives 60 for
                                    // both (10*24*2/8 and 12*20*2/8).
                                    p_nIQWordLength = 10;
                                    p_nIQPair = 24;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eAirFormatFamily.LTE_TDD:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 20;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eAirFormatFamily.WCDMA:
                                {
                                    p_nIQWordLength = 8;
                                    p_nIQPair = 16;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                                    break;
                                }
                            case eAirFormatFamily.SCDMA:
                                {
                                    p_nIQWordLength = 10;
                                    p_nIQPair = 24;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX;
                                    break;
                                }
                        }
                        break;
                    }
            }

        }
        /// <summary>
        /// The same table for the IQ standard enum, with two differences from UpdateVSAData:
        /// unmatched inputs leave word length and pair count at 2 rather than 0, and CUSTOM has its
        /// own cases, which set only the default frequency. There is no SCDMA entry.
        /// </summary>
        public static void UpdateIQData(eIQAirFormatFamily p_eStandard, eAirFormatDirection p_eDirection,
                                 out int p_nIQWordLength, out int p_nIQPair,
                                 out eSampleFrequency p_eSampleFrequencyMask, out eSampleFrequency p_eDefaultSelectedFreq,
                                 out eIQAirFormatFamily p_eSampleIQMask)
        {

            // These defaults survive for CUSTOM and for undefined values, so GetPayloadSize(2, 2)
            // gives 2*2*2/8 = 1 and not 0.
            p_nIQWordLength = 2;
            p_nIQPair = 2;
            p_eSampleFrequencyMask = 0;
            p_eSampleIQMask = 0;
            p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
            // As in UpdateVSAData, the IQ mask always comes back as CUSTOM (value 32 in this
            // enum); the earlier 0 is overwritten.
            p_eSampleIQMask = eIQAirFormatFamily.CUSTOM;

            switch (p_eDirection)
            {
                case eAirFormatDirection.DIRECTION_TX:
                    {

                        switch (p_eStandard)
                        {
                            case eIQAirFormatFamily.GSM_EDGE:
                                {
                                    p_nIQWordLength = 4;
                                    p_nIQPair = 64;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eIQAirFormatFamily.GSM_EDGE_HUGE:
                                {
                                    p_nIQWordLength = 8;
                                    p_nIQPair = 64;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eIQAirFormatFamily.LTE_FDD:
                            case eIQAirFormatFamily.LTE_TDD:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 20;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eIQAirFormatFamily.WCDMA:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 4;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX;
                                    break;
                                }
                            // CUSTOM transmit keeps word length 2, pair count 2 and mask 0, and
                            // only restates LTE_1 as the default frequency.
                            case eIQAirFormatFamily.CUSTOM:
                                {
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                        }

                        break;
                    }
                case eAirFormatDirection.DIRECTION_RX:
                    {
                        switch (p_eStandard)
                        {

                            case eIQAirFormatFamily.GSM_EDGE_HUGE:
                            case eIQAirFormatFamily.GSM_EDGE:
                                {
                                    p_nIQWordLength = 16;
                                    p_nIQPair = 8;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX;
                                    break;
                                }
                            case eIQAirFormatFamily.LTE_FDD:
                                {
                                    p_nIQWordLength = 10;
                                    p_nIQPair = 24;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eIQAirFormatFamily.LTE_TDD:
                                {
                                    p_nIQWordLength = 12;
                                    p_nIQPair = 20;
                                    p_eSampleFrequencyMask = LTE_SAMPLE_FREQUENCY_MASK;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
                                    break;
                                }
                            case eIQAirFormatFamily.WCDMA:
                                {
                                    p_nIQWordLength = 8;
                                    p_nIQPair = 16;
                                    p_eSampleFrequencyMask = ALL_SAMPLE_FREQUENCIES & ~eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                                    break;
                                }
                            // CUSTOM receive differs from CUSTOM transmit only in its default
                            // frequency, the 7.68 MHz member; the mask stays 0.
                            case eIQAirFormatFamily.CUSTOM:
                                {
                                    p_eDefaultSelectedFreq = eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Encodes true as 1 and false as 0, the form expected by IntToBooleanConversion.
        /// </summary>
        public static int BoolToIntConversion(bool p_bValue)
        {
            if (p_bValue)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Only exactly 1 gives true; 0, 2 and -1 all give false, so this reverses
        /// BoolToIntConversion but is not the usual "nonzero means true" rule.
        /// </summary>
        public static bool IntToBooleanConversion(int p_nIntValue)
        {
            if (p_nIntValue == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the sample rate in MHz, the same figures that appear in the enum descriptions. A
        /// combined flag value or an undefined value reaches the default and returns 0, which
        /// GetBurstSize treats as having no entry.
        /// </summary>
        public static double GetSampleFrequency(eSampleFrequency p_eSampleFreq)
        {
            double dSampFreq = 0;
            switch (p_eSampleFreq)
            {
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_GSM_RX:
                    {
                        // GetBurstSize compares doubles with == against these same literals; the
                        // comparison works because both sides come from identical constants, so
                        // any change here must be made in both places.
                        dSampFreq = 0.54166;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_TX:
                    {
                        dSampFreq = 1.28;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1:
                    {
                        dSampFreq = 1.92;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX:
                    {
                        dSampFreq = 2.56;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX:
                    {
                        dSampFreq = 3.84;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_3:
                    {
                        dSampFreq = 4;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX:
                    {
                        dSampFreq = 7.68;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_7:
                    {
                        dSampFreq = 8;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_8:
                    {
                        dSampFreq = 10;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_10:
                    {
                        dSampFreq = 11.2;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_10:
                    {
                        dSampFreq = 15.36;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_WiMAX_20:
                    {
                        dSampFreq = 22.4;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_15:
                    {
                        dSampFreq = 23.04;
                        break;
                    }
                case eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20:
                    {
                        dSampFreq = 30.72;
                        break;
                    }
                default:
                    {
                        dSampFreq = 0;
                        break;
                    }
            }
            return dSampFreq;
        }

        /// <summary>
        /// Joins the decimal text of each byte with no separator, so {1, 23} and {12, 3} both give
        /// "123" and the result cannot be split back into bytes. An empty array gives ""; a null
        /// array throws when the foreach starts.
        /// </summary>
        public static string ByteArrayToString(byte[] p_nByteArray)
        {
            string strConvert = string.Empty;

            foreach (byte value in p_nByteArray)
            {
                strConvert += value.ToString();
            }

            return strConvert;
        }

        /// <summary>
        /// Gets the burst size for the given standard, direction and sample frequency.
        /// </summary>
        /// <param name="p_eStandard"></param>
        /// <param name="p_eDirection"></param>
        /// <param name="p_eSampleFrequency"></param>
        /// <returns></returns>
        public static uint GetBurstSize(eIQAirFormatFamily p_eStandard, eAirFormatDirection p_eDirection, eSampleFrequency p_eSampleFrequency)
        {
            // Stays 0 when the frequency has no branch below (2.56, 4, 8, 10, 11.2 or 22.4 MHz) or
            // when the waveform type has no case in the branch it lands in.
            uint nBurstSize = 0;

            // The IQ standard is passed on by name; every eIQAirFormatFamily name also exists in
            // eAirFormatFamily, so this parse succeeds and no error box appears, even though the
            // two enums number their members differently.
            EDIGRFV4WaveformType eType = GetDriverWaveformType(p_eStandard.ToString(), p_eDirection.ToString());
            double dSampFreq = GetSampleFrequency(p_eSampleFrequency);

            // At 0.54166 MHz both the GSM receive case and the default give 0, so the result at
            // this rate is always 0.
            if (dSampFreq == 0.54166)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX:
                        nBurstSize = 0;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 1.28)
            {
                // The listed sizes grow in step with the rate: transmit and LTE TDD sizes are 7500
                // times the MHz figure (1.28 × 7500 = 9600, 1.92 × 7500 = 14400), and LTE receive
                // sizes are 6250 times it (1.92 × 6250 = 12000).
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_TX:
                        nBurstSize = 9600;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 1.92)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    // LTE TDD maps to one waveform type in both directions, so a TDD receive
                    // request gets the transmit-row size here and in every branch below.
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        nBurstSize = 14400;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 12000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 3.84)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                    // WCDMA transmit has an entry only at 3.84 MHz (28800), and WCDMA receive only
                    // at 7.68 MHz, below; at any other rate they give 0.
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX:
                        nBurstSize = 28800;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 24000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 7.68)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        nBurstSize = 57600;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX:
                        // 38400 is 5000 × 7.68, a different factor from the LTE entries in this
                        // branch (57600 and 48000).
                        nBurstSize = 38400;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 48000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 15.36)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        nBurstSize = 115200;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 96000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 23.04)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        // 172800 = 7500 × 23.04 and 144000 = 6250 × 23.04, the same pattern as the
                        // other LTE branches; GSM and CUSTOM types never appear in any branch and
                        // always give 0.
                        nBurstSize = 172800;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 144000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }
            else if (dSampFreq == 30.72)
            {
                switch (eType)
                {
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TX:
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD:
                        nBurstSize = 230400;
                        break;
                    case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX:
                        nBurstSize = 192000;
                        break;
                    default:
                        nBurstSize = 0;
                        break;
                }
            }

            return nBurstSize;
        }

        /// <summary>
        /// Shows a modal WPF box with OK and the Hand (stop) icon and returns only after the user
        /// closes it, so a caller such as GetDriverWaveformType waits until then.
        /// </summary>
        public static void ShowError(string strMessage)
        {
            MessageBox.Show(strMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        /// <summary>
        /// Computes word length × pairs × 2 and divides by 8, for example 12 × 20 × 2 = 480 and 480
        /// / 8 = 60.
        /// </summary>
        public static uint GetPayloadSize(int p_nIQWordLength, int p_nIQPair)
        {
            uint nPaylodSize = 0;
            // The product is worked out in int and cast to uint before the division, so the
            // remainder is dropped (3 × 1 × 2 = 6 gives 0), and a negative product wraps to a very
            // large unsigned value.
            nPaylodSize = (uint)((p_nIQWordLength * p_nIQPair * 2)) / 8;
            return nPaylodSize;
        }

        /// <summary>
        /// Tests the current process token for the built-in Administrators role; under UAC a token
        /// that has not been elevated is filtered and reports false even for a member of that
        /// group.
        /// </summary>
        public static bool IsAdministrator()
        {
	        var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
	        return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

    }
}
