/*
 * Declares the COM interop types for the exerciser driver: a coclass interface tied by CoClass to
 * its class, an IDispatch source interface with its managed event interface, which
 * ComEventInterface binds to an event provider, and the enums passed to driver calls. Enum members
 * without explicit values take their declaration position counting from 0, and that integer is
 * what crosses COM, so inserting or reordering members changes what the driver receives.
 */
using System.Runtime.InteropServices;

namespace Interop.JalnoLor
{
    #region Coclass and event interfaces

    /// <summary>
    /// Coclass interface of the exerciser driver: <c>new TallalorDigRFV4Exerciser()</c> creates a
    /// <see cref="TallalorDigRFV4ExerciserClass"/>.
    /// </summary>
    [ComImport]
    [Guid("85D38A21-52CA-4C68-99F2-271B83574DEA")]
    [CoClass(typeof(TallalorDigRFV4ExerciserClass))]
    public interface TallalorDigRFV4Exerciser : ITallalorDigRFV4Exerciser, _ITallalorDigRFV4ExerciserEvents_Event
    {
    }

    /// <summary>
    /// Source interface of the exerciser driver (the connection point the event provider looks up); it has no events.
    /// </summary>
    [ComImport]
    [Guid("B35611B5-FA86-4737-BE49-2C59EEB98F54")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ITallalorDigRFV4ExerciserEvents
    {
    }

    /// <summary>
    /// Managed event interface of <see cref="_ITallalorDigRFV4ExerciserEvents"/>.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITallalorDigRFV4ExerciserEvents), typeof(_ITallalorDigRFV4ExerciserEvents_EventProvider))]
    public interface _ITallalorDigRFV4ExerciserEvents_Event
    {
    }

    #endregion

    #region Driver enums

    // Members are those that PhoenixCommMgrHwAccess and the driver stand-in use, named after what the callers pass.
    public enum EDIGRFSessionType
    {
        /// <summary>
        /// KT_DIGRF_SESSION_REAL is 0 and KT_DIGRF_SESSION_STIMULATE is 1.
        /// </summary>
        KT_DIGRF_SESSION_REAL, KT_DIGRF_SESSION_STIMULATE
    }

    /// <summary>
    /// Same names in the same order as EDIGRFModuleType below, so a cast between the two keeps the
    /// meaning, with SingleLinkCaptureMode 2 in both.
    /// </summary>
    public enum EDIGRFSelectedModuleType
    {
        SingleLink, BiLink, SingleLinkCaptureMode, SingleLinkIQCaptureMode
    }

    public enum EDIGRFModuleType
    {
        SingleLink, BiLink, SingleLinkCaptureMode, SingleLinkIQCaptureMode
    }

    public enum EDIGRFModuleStatusType
    {
        MODULE_STATUS_TEMPERATURE_V6, MODULE_STATUS_TEMPERATURE_K7, MODULE_STATUS_SUPPORTED_TYPE
    }

    /// <summary>
    /// ReferenceClock is 0 and each later property one more, so adding a member anywhere but the
    /// end shifts every value after it.
    /// </summary>
    public enum EDIGRFLinkProp
    {
        ReferenceClock, ReferenceClockTermination, ProtocolVersion, DynamicTermination, TxDrive, TxLaneCnt, RxLaneCnt,
        TxLane1Polarity, TxLane2Polarity, RxLane1Polarity, RxLane2Polarity, RxLane3Polarity, RxLane4Polarity,
        RxLogicalLane0, RxLogicalLane1, RxLogicalLane2, RxLogicalLane3, TxLogicalLane0, TxLogicalLane1,
        InputSpeed, LineRate, TransmitMode, ReceiveMode, DigRFEn, RefClkEn, TransmissionContinousMode,
        SyncLength, SyncValue, PrepareLength, IsEOTContinousMode, DLCTimeDen,
        IsCRCDisabled, IsLengthDisable, IsCRIDisabled, IsNestedFrmDisabled,
        DLC0Length, DLC1Length, DLC2Length, DLC3Length, DLC4Length, DLC5Length, DLC6Length, DLC7Length,
        IsStoreTxDisable, IsTxCaptureDisable, TxSkewTime, RxSkewTime
    }

    public enum EDIGRFV4DataChannelID
    {
        /// <summary>
        /// DATA_CHANNEL_1 is 0 and DATA_CHANNEL_2 is 1, one below the number in each name.
        /// </summary>
        DATA_CHANNEL_1, DATA_CHANNEL_2
    }

    public enum EDIGRFV4DataChannelParam
    {
        WaveformType, SampleFrequency, DLCNumber, TimeUnit, GmskBurst, PskBurst, PreValue, PostValue, IsGsmEnabled, BurstSize, SelectedIQWorldLength, SelectedIQPairs
    }

    public enum EDIGRFIQDataFileType
    {
        KT_DIGRF_IQ_FILE_ASCII, KT_DIGRF_IQ_FILE_BINARY
    }

    public enum EDIGRFV4FileType
    {
        KT_DIGRF_FILE_TEXT, KT_DIGRF_FILE_BINARY
    }

    /// <summary>
    /// No members are named, so values come only from casts, and default is 0.
    /// </summary>
    public enum EDIGRFV4ExportIQParam { }

    public enum EDIGRFInstructionParams
    {
        StopInstruction, LoopCount, ITSTime, ITGTime, PacketGap, PayloadStartOffset, PayloadEndOffset
    }

    public enum EDIGRFFrameConfigInstrParams
    {
        /// <summary>
        /// StopInstruction and LoopCount match EDIGRFInstructionParams at 0 and 1, but StartAddress
        /// is 2 where that enum has ITSTime.
        /// </summary>
        StopInstruction, LoopCount, StartAddress, EndAddress
    }

    public enum EDIGRFConfigParams
    {
        ControlInfo, CntrlInstructionFlow, CntrlDlcFlow, DlcQueueNo, GrpStart, GrpEnd, JumpInstruction, DC1JumpInstruction, CntrlJumpInstruction, Nesting, NestingPosition, TimeGap, TimeType
    }

    public enum EDIGRFConfigSIParams
    {
        /// <summary>
        /// Shared names do not share values with EDIGRFConfigParams: GrpStart is 0 here but 4 there
        /// and DlcQueueNo 1 here but 3 there, so a cast between them mismatches names.
        /// </summary>
        GrpStart, DlcQueueNo, Nesting, TimeGap
    }

    public enum EDIGRFGPIOBank
    {
        KT_DIGRF_GPIO_BANK_A, KT_DIGRF_GPIO_BANK_B
    }

    public enum EDIGRFGPIOProp
    {
        KT_DIGRF_PROP_GPIO_VCC, KT_DIGRF_PROP_GPIO_ENABLE_OUTPUT
    }

    public enum EDIGRFGPIOControl
    {
        KT_DIGRF_GPIO_START, KT_DIGRF_GPIO_STOP
    }

    public enum EDIGRFGPIOEnableOut { }

    public enum EDIGRFPatternMatchDirection
    {
        KT_DIGRF_PATTERN_MATCH_TX, KT_DIGRF_PATTERN_MATCH_RX
    }

    public enum EDIGRFTrigPatternIndex
    {
        KT_DIGRF_TRIG_PATTERN_0
    }

    public enum EDIGRFTriggerType
    {
        KT_DIGRF_TRIGGER_IN, KT_DIGRF_TRIGGER_OUT
    }

    /// <summary>
    /// The actions are single bits that combine by OR, so Tx start with Rx start is 1 | 4 = 5.
    /// </summary>
    [System.Flags]
    public enum EDIGRFTriggerInAction
    {
        IsTxTriggerInActionStart = 1, IsTxTriggerInActionStop = 2, IsRxTriggerInActionStart = 4, IsRxTriggerInActionStop = 8
    }

    public enum EDIGRFAnalyzerDirection
    {
        KT_DIGRF_ANALYZER_TX, KT_DIGRF_ANALYZER_RX
    }

    public enum EDIGRFRxRunType
    {
        RX_CONTROL_START, RX_CONTROL_STOP
    }

    public enum EDIGRFTxRunType
    {
        TX_CONTROL_START, TX_CONTROL_STOP, TX_SI_CONTROL_START, TX_SI_CONTROL_STOP
    }

    public enum EDIGRFRXRunningStatus { }

    public enum EDIGRFTXRunningStatus { }

    public enum EDIGRFSIStatus { }

    public enum EDIGRFStat
    {
        /// <summary>
        /// STAT_TX_RUNNING_STATE is 0, rising by one to STAT_PLL_FREQUENCY at 7.
        /// </summary>
        STAT_TX_RUNNING_STATE, STAT_TX_SI_RUNNING_STATE, STAT_RX_RUNNING_STATE, STAT_RX_DATA_RUNNING_STATE, STAT_RX_CONTROL_RUNNING_STATE, STAT_GPIO_RUNNING_STATE, STAT_PLL_STATE, STAT_PLL_FREQUENCY
    }

    public enum EDIGRFStatisticCounterStatus
    {
        DlcSent, ClcSent, NakSent, RetransSent, DlcRcvd, ClcRcvd, NestedFrame, NakRcvd, RetransRcvd, CrcErr, CriErr, MissingEof, FrammingError, LengthError
    }

    public enum EDIGRFDropPacketType { }

    public enum EDIGRFSelfTestID
    {
        /// <summary>
        /// SELFTESTID_ALL is 3, after the three single tests.
        /// </summary>
        SELFTESTID_DDRTEST, SELFTESTID_EIGER_REGREADWRITE, SELFTESTID_PHOENIX_REGREADWRITE, SELFTESTID_ALL
    }

    public enum EDIGRFErrorCode
    {
        /// <summary>
        /// KT_DIGRF_SELFTEST_PASS is 0 and KT_DIGRF_SELFTEST_FAIL is 1, so a default value reads as
        /// a pass.
        /// </summary>
        KT_DIGRF_SELFTEST_PASS, KT_DIGRF_SELFTEST_FAIL
    }

    public enum EDIGRFVersionType
    {
        KT_DIGRF_VERSION_FPGA_V6, KT_DIGRF_VERSION_FPGA_K7
    }

    [System.Flags]
    public enum EDIGRFResetFPGAType
    {
        /// <summary>
        /// Single-bit flags: resetting the FPGA and both CRI directions together is 1 | 2 | 4 = 7.
        /// </summary>
        KT_DIGRF_RESET_FPGA = 1, KT_DIGRF_RESET_CRI_TX = 2, KT_DIGRF_RESET_CRI_RX = 4
    }

    public enum EDIGRFI2cMode { }

    public enum EDeviceType { }

    #endregion
}
