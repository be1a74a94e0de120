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

    public enum EDIGRFSessionType { }
    public enum EDIGRFSelectedModuleType { }
    public enum EDIGRFModuleType { }
    public enum EDIGRFModuleStatusType { }
    public enum EDIGRFLinkProp { }
    public enum EDIGRFV4DataChannelID { }
    public enum EDIGRFV4DataChannelParam { }
    public enum EDIGRFIQDataFileType { }
    public enum EDIGRFV4FileType { }
    public enum EDIGRFV4ExportIQParam { }
    public enum EDIGRFInstructionParams { }
    public enum EDIGRFFrameConfigInstrParams { }
    public enum EDIGRFConfigParams { }
    public enum EDIGRFConfigSIParams { }
    public enum EDIGRFGPIOBank { }
    public enum EDIGRFGPIOProp { }
    public enum EDIGRFGPIOControl { }
    public enum EDIGRFGPIOEnableOut { }
    public enum EDIGRFPatternMatchDirection { }
    public enum EDIGRFTrigPatternIndex { }
    public enum EDIGRFTriggerType { }
    public enum EDIGRFTriggerInAction { }
    public enum EDIGRFAnalyzerDirection { }
    public enum EDIGRFRxRunType { }
    public enum EDIGRFTxRunType { }
    public enum EDIGRFRXRunningStatus { }
    public enum EDIGRFTXRunningStatus { }
    public enum EDIGRFSIStatus { }
    public enum EDIGRFStat { }
    public enum EDIGRFStatisticCounterStatus { }
    public enum EDIGRFDropPacketType { }
    public enum EDIGRFSelfTestID { }
    public enum EDIGRFErrorCode { }
    public enum EDIGRFVersionType { }
    public enum EDIGRFResetFPGAType { }
    public enum EDIGRFI2cMode { }
    public enum EDeviceType { }

    #endregion
}
