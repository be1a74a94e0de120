/*
 * The C++ standard library, ATL, Win32 and driver types that the driver code names, declared with the
 * fields its functions use. 008 is compiled, not called: nothing outside it uses these.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0649, CS8981

namespace std
{
    /// <summary>
    /// These tag and allocator structs have no fields, and the runtime helpers that take them as
    /// parameters ignore them, so any value or pointer serves.
    /// </summary>
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct CharAllocator { }
    internal struct StringAllocator { }
    internal struct IntAllocator { }
    internal struct ByteAllocator { }
    /// <summary>A narrow string in the 28-byte layout the code steps by; its characters are always on the heap.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    internal unsafe struct StdString { [FieldOffset(0)] public sbyte* m_ptr; [FieldOffset(16)] public uint m_mysize; [FieldOffset(20)] public uint m_myres; }
    /// <summary>
    /// Unlike StdString this has sequential layout with no fixed size, so its fields sit back to
    /// back; WStringData reads only m_ptr.
    /// </summary>
    internal unsafe struct StdWString { public char* m_ptr; public uint m_mysize; public uint m_myres; }
    internal unsafe struct WStringConstIterator { public char* m_Ptr; }
    internal unsafe struct WStringIterator { public char* m_Ptr; }
    internal unsafe struct IntVectorConstIterator { public int* m_Ptr; }
    internal unsafe struct IntVectorIterator { public int* m_Ptr; }
    /// <summary>
    /// The three pointers bound the elements and the block: Mylast minus Myfirst is the count and
    /// Myend minus Myfirst the capacity, so 3 ints in room for 8 give Myfirst+3 and Myfirst+8.
    /// </summary>
    internal unsafe struct IntVector { public IntAllocator m_Alval; public int* m_Myfirst; public int* m_Mylast; public int* m_Myend; }
    /// <summary>
    /// Same fields in the same order as IntVector, so a pointer to either reads correctly as the
    /// other.
    /// </summary>
    internal unsafe struct IntVectorVal { public IntAllocator m_Alval; public int* m_Myfirst; public int* m_Mylast; public int* m_Myend; }
    internal unsafe struct ByteVector { public ByteAllocator m_Alval; public byte* m_Myfirst; public byte* m_Mylast; public byte* m_Myend; }
    internal unsafe struct ByteVectorVal { public ByteAllocator m_Alval; public byte* m_Myfirst; public byte* m_Mylast; public byte* m_Myend; }
}

namespace ATL
{
    internal unsafe struct CComBSTR { public char* m_str; }
    /// <summary>
    /// m_nAllocLength counts the terminator's slot, so it must exceed m_nDataLength;
    /// PrepareCStringWrite grows the block once length reaches it, so alloc 5 and length 5 become a
    /// 6-char block.
    /// </summary>
    internal unsafe struct CStringT { public char* m_pszData; public int m_nDataLength; public int m_nAllocLength; }
    /// <summary>
    /// Both are empty; klr reads an aw pointer as a CStringT pointer, so an aw must really sit at
    /// the start of a CStringT.
    /// </summary>
    internal struct hv { }
    internal struct aw { }
}

/// <summary>
/// The four fields total 16 bytes in the same order as System.Guid, which lets
/// QueryKtM9460InterfaceCore read a _GUID pointer as a Guid.
/// </summary>
internal unsafe struct _GUID { public uint Data1; public ushort Data2; public ushort Data3; public fixed byte Data4[8]; }
internal struct tagSAFEARRAY { }
/// <summary>
/// Holds C tm values as _localtime64 fills them: tm_mon and tm_yday start at 0, tm_wday has Sunday
/// as 0, and tm_year counts from 1900, so month 3 is stored as 2.
/// </summary>
internal struct tm { public int tm_sec, tm_min, tm_hour, tm_mday, tm_mon, tm_year, tm_wday, tm_yday, tm_isdst; }
internal struct IKtM9460 { }
/// <summary>
/// The runtime helpers treat the start of a KtM9460Ptr as a slot holding an IKtM9460 pointer,
/// releasing or querying through it.
/// </summary>
internal struct KtM9460Ptr { }

internal struct GeneralSettingsManager { public int deviceNo; public int instrumentID; }
internal struct UKKOIODriverCommunication
{
    public bool m_bDataLaneLossDetect;
    public bool m_bDataLaneFuncFlag;
    public bool m_bDataLaneNoPktRecvConfirm;
    public bool m_bProbe;
    public SPPUHostConnectionType m_enHostConnectionType;
    public SPPUDeviceType m_enDeviceType;
    public int m_uiDeviceId;
    public int reservedSwCodeFlags;
    public int reservedLicenseOptions;
}
internal struct PhoenixIODriverCommunication { public int m_nTriggerSourceForLatestCapture; public uint m_dwInstSWCodeFlag; public uint m_dwInstSWLicenseOptions; }
internal struct PhoenixDriverManager { public uint m_dwSoftwareFlag; }
internal struct PhoenixIOCommunication { }
internal struct LicenseManager { }
internal struct ModuleInitializationManager { }
internal struct SelfTestManager { }
internal struct StatisticalCounterStatus { }
internal struct PhoenixSIAsciiFileParser { }
/// <summary>
/// The counters are fixed buffers stored inside the struct itself, so they need no separate
/// allocation or freeing, and DestroyTriggerMechanismHandler does nothing.
/// </summary>
internal unsafe struct TriggerMechanismHandler
{
    public fixed int triggerUserTimeCount[8];
    public fixed int triggerDeviceTimeCount[8];
    public fixed int triggerDeviceDetect[8];
    public fixed int UsbDevCount[2];
    public PhoenixIOCommunication* m_ptrIORdriver;
}
internal struct FrameConfiguration
{
    public FrameParams frameParams;
    internal struct FrameParams { public int eqNData; public int transSlotLength; public int transGuard; }
}
/// <summary>
/// I2CCommManager resolves through the global using to JalnoLor.I2CCommManager, whose DevI2CWrite
/// returns 0 without writing.
/// </summary>
internal unsafe struct GPIOCommunication { public I2CCommManager* m_pI2CCommManager; public int m_bFirstTime; }
internal struct CDigRFv4GpioData { public int pinDir; public int otNums; }
internal struct CSptLicense
{
    internal enum EErrCode { EEC_OK }
}
internal struct SagDigRFPortProperties
{
    public SagDigRFv4 v4;
    public SagDigRFCommon common_;
    public SagDigRFGpio gpio;
    public SagDigRFV4LinkState DownLink;
    public SagDigRFV4LinkState UpLink;

    internal struct SagDigRFv4
    {
        public int VccMapping, PowerMode, RFChannel, RFPowerLevel, BER_LatencyTarget, HilType, DownlinkControlBandwidth, UplinkControlBandwidth;
        public int TriggerDioMask, CapturePostTriggerLatency, DownlinkEncodeDebugState, DownlinkDecodeDebugState, UplinkEncodeDebugState;
        public int UplinkDecodeDebugState, DownlinkFrameCount, UplinkHDLCCount, bEncodeDownlinkDiagnostic, DownlinkControlTS, DownlinkControlTsSide;
        public int DownlinkControlNumOfBits, DownlinkControlDataLength, BandwidthDetectThreshold, DownlinkFrameUptime;
        public int DownlinkContainsUnrecoverableErrors, DownlinkContainsCriticalErrors, DownlinkContainsSeuErrors, DownConversionMode;
        public int uiRFBandwidth;
        public TriggerModes triggerEdge;
        public LvdsRefClkFreqs lvdsRefClkFreq;
    }

    /// <summary>
    /// InlineArray lays eight EDIGRFTriggerMode values out in place, indexable like an array; the
    /// attribute requires exactly one instance field, hence the single m_eElement.
    /// </summary>
    [InlineArray(8)]
    internal struct TriggerModes { private EDIGRFTriggerMode m_eElement; }

    [InlineArray(3)]
    internal struct LvdsRefClkFreqs { private EDIGRFLvdsRefClkFreq m_eElement; }

    internal struct SagDigRFCommon { public int CaptureMode, RFSampleRate, ConnectorCapture, HardwareRequestType, CaptureAttenuation, ConnectorPower, CaptureDuration, RXICaptue; }
    internal struct SagDigRFGpio { public int GPIODebug, LCPAManualHigh, LCPAManualLow, LCPAManualMask, LCPAManualEnable, TriggerDio, ConnectorTriggerGPIO, ConnectorTriggerLevel; }
    internal struct SagDigRFV4LinkState { public int CRCI, CRCBad_; }
}

/// <summary>
/// These enums name no members, so their values come only from casts, and default gives 0.
/// </summary>
internal enum EDIGRFSWCodeFlags { }
internal enum EDIGRFSWLicenseOptions { }
internal enum EDIGRFProp { }
internal enum EDIGRFV4IQExtractionStatus { }
internal enum EDIGRFModuleType { }
internal enum EDIGRFInitOptions { }
internal enum EDIGRFV4SpeedMode { }
internal enum EDIGRFGPIOBank { }
internal enum EDIGRFGPIOVcc { }
/// <summary>
/// Both host connection enums list their kinds in matching positions, so a cast pairs
/// HOST_CONNECTION_TYPE_USB_GEN2 with LHCTypeUsbInternal, both 0, and HOST_CONNECTION_TYPE_PCIE
/// with LHCTypePcie, both 3.
/// </summary>
internal enum SPPUHostConnectionType { HOST_CONNECTION_TYPE_USB_GEN2, HOST_CONNECTION_TYPE_USB_GEN3, HOST_CONNECTION_TYPE_USB_GEN3_1, HOST_CONNECTION_TYPE_PCIE }
internal enum SPPUDeviceType { }
internal enum LFTHostConnectionType { LHCTypeUsbInternal, LHCTypeUsbGen3, LHCTypeUsbGen3_1, LHCTypePcie }
internal enum EDIGRFV4ChipRate { EDIGRFV4ChipRate12000Over1, EDIGRFV4ChipRate6000Over1, EDIGRFV4ChipRate3000Over1, EDIGRFV4ChipRate18000Over1, EDIGRFV4ChipRate18000Over2, EDIGRFV4ChipRate18000Over4 }
internal enum EDIGRFTriggerMode { TriggerOnAsyncRisingEdge }
internal enum EDIGRFLvdsRefClkFreq { LvdsRefClkFreqUnknown }
internal enum EDIGRFGPIOMode { EDIGRFGPIOOutput }
internal enum HRESULT { SPT_HANDLE_ERROR }
