/*
 * The other part of NativeResource: the interface members joined to the readers and validators of the first part,
 * and the reading, deciphering and writing members. These carry no file format and no cipher: each asks the
 * licence manager for a check-out of the waveform feature and returns the refusal code when it is refused.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal unsafe partial class NativeResource
{
    /// <summary>The licence feature that reading and writing waveform files needs.</summary>
    public const string STR_WAVEFORM_FEATURE = "SourceWaveformServices";

    /// <summary>Native code of a refused licence; SourceWfmExplorer.Analyse reports it as -3.</summary>
    public const int LICENSE_REFUSED = -21;

    /// <summary>Native code of a file that does not exist.</summary>
    public const int FILE_NOT_FOUND = -1;

    /// <summary>
    /// Close runs first, while data and secondaryData still point at live memory. Both pointers are
    /// then reset to null, so a second call passes only null to FreeMemory.
    /// </summary>
    private void ReleaseNative()
    {
        Close();
        // FreeMemory forwards to NativeMemory.Free, which ignores null. A block that is already
        // null is therefore released without effect.
        NativeModule.FreeMemory(data);
        NativeModule.FreeMemory(secondaryData);
        data = null;
        secondaryData = null;
    }

    /// <summary>
    /// Nothing is read from a file. The first length bytes at buffer are set to zero, so the caller
    /// always sees all-zero data.
    /// </summary>
    private void ReadBytes(byte* buffer, int length)
    {
        // The Span constructor throws ArgumentOutOfRangeException for a negative length. The
        // buffer must also hold at least length bytes, because Clear writes that many.
        new Span<byte>(buffer, length).Clear();
    }

    /// <summary>0 when the waveform feature is checked out, else the refusal code.</summary>
    private static int CheckOutWaveformFeature()
    {
        // One licence of the waveform feature is requested. A true result from TryCheckOut gives 0
        // and false gives LICENSE_REFUSED, so a caller only ever sees 0 or -21 from this method.
        return LicenseManager.GetInstance().TryCheckOut(STR_WAVEFORM_FEATURE, 1) ? 0 : LICENSE_REFUSED;
    }

    private static int CheckFile(string path)
    {
        // The existence test comes first, so a missing path gives FILE_NOT_FOUND (-1) without
        // asking for a licence. File.Exists returns false for null or empty paths too. An existing
        // file gives 0 or -21 from the check-out. For example, a deleted path gives -1, and a
        // present file on a refused licence gives -21.
        return File.Exists(path) ? CheckOutWaveformFeature() : FILE_NOT_FOUND;
    }

    /// <summary>
    /// ProbeFile and ReadFileHeader behave identically. Each only tests that the file exists and
    /// that the licence is granted; the file itself is never opened or parsed.
    /// </summary>
    int NativeResourceBase.ProbeFile(string path) { return CheckFile(path); }
    int NativeResourceBase.ReadFileHeader(string path) { return CheckFile(path); }
    /// <summary>
    /// From here to SetWaveformInfo, every argument is ignored and the result depends only on the
    /// licence check. A 0 result means the feature was checked out, not that anything was copied,
    /// deciphered or written. Arrays passed in come back unchanged, and null arrays are accepted.
    /// </summary>
    int NativeResourceBase.CopyHeader(byte[] buffer, int length) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.DecipherIQBytes(byte[] data, int length) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.DecipherIQShorts(short[] iData, short[] qData, int length) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.DecipherIQDoubles(double[] iData, double[] qData, int length) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.DecipherMarker(byte[] marker, int length) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.WriteHeaders(byte[][] headers) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.BeginWaveformFile(string path, bool hasMarkers) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.AppendDoubleData(double[] iData, double[] qData, byte[] marker, bool finish) { return CheckOutWaveformFeature(); }
    int NativeResourceBase.AppendByteData(byte[] data, byte[] marker, bool finish) { return CheckOutWaveformFeature(); }
    /// <summary>
    /// AbortWrite asks for no licence and has no effect. It has no return value, so it cannot
    /// report a refusal.
    /// </summary>
    void NativeResourceBase.AbortWrite() { }
    int NativeResourceBase.SetWaveformInfo(string property, string value) { return CheckOutWaveformFeature(); }

    /// <summary>
    /// Each getter is joined one to one to a reader of the first part, and the names on the two
    /// sides differ. For example, GetEvent2Routing goes to GetStatusByte and GetPeakPower goes to
    /// GetRatioDouble. When changing a value, find its reader on this line rather than by name.
    /// </summary>
    bool NativeResourceBase.ReadSupportsTcaLicensing() { return GetBoolean(); }
    int NativeResourceBase.GetHeaderLength() { return GetLength(); }
    long NativeResourceBase.GetIqDataLength() { return GetLongLength(); }
    double NativeResourceBase.GetSampleRate() { return GetDouble(); }
    byte NativeResourceBase.GetEvent1Routing() { return GetByte(); }
    byte NativeResourceBase.GetEvent2Routing() { return GetStatusByte(); }
    byte NativeResourceBase.GetEvent3Routing() { return GetFlagByte(); }
    byte NativeResourceBase.GetEvent4Routing() { return GetSmallByte(); }
    byte NativeResourceBase.GetAlcHoldRouting() { return GetCountByte(); }
    byte NativeResourceBase.GetAltPowerRouting() { return GetIndexByte(); }
    byte NativeResourceBase.GetPulseRouting() { return GetTagByte(); }
    double NativeResourceBase.GetPeakPower() { return GetRatioDouble(); }
    double NativeResourceBase.GetRms() { return GetScaleDouble(); }
    float NativeResourceBase.GetRuntimeScaling() { return GetSingle(); }
    ushort NativeResourceBase.GetMarkerPolarity() { return GetUInt16(); }
    double NativeResourceBase.GetFrequencyOffset() { return GetOffsetDouble(); }
    byte NativeResourceBase.GetRealtimeNoiseOnOff() { return GetChannelByte(); }
    float NativeResourceBase.GetNoiseCnRatioInDb() { return GetRatioSingle(); }
    double NativeResourceBase.GetCarrierBandwidth() { return GetPowerDouble(); }
    double NativeResourceBase.GetNoiseBandwidth() { return GetLevelDouble(); }
    double NativeResourceBase.GetRealtimeNoiseCarrierRmsOverride() { return GetRateDouble(); }
    ushort NativeResourceBase.GetOptimizedForPlatform() { return GetCodeUInt16(); }
    byte NativeResourceBase.GetDacOverflowProtectionState() { return GetModeByte(); }
    double NativeResourceBase.GetCarrierBitRate() { return GetGainDouble(); }
    byte NativeResourceBase.GetNoiseCnRatioFormat() { return GetKindByte(); }
    /// <summary>
    /// The validators forward in the same one-to-one way to CanWrite members, and the interface
    /// letters do not follow the targets. For example, CheckFloatB goes to CanWriteLevel,
    /// CheckDoubleE to CanWritePower and CheckDoubleH to CanWriteDouble2.
    /// </summary>
    bool NativeResourceBase.CheckDoubleA(double value) { return CanWriteDouble(value); }
    bool NativeResourceBase.CheckByteA(byte value) { return CanWriteByte(value); }
    bool NativeResourceBase.CheckByteB(byte value) { return CanWriteFlag(value); }
    bool NativeResourceBase.CheckByteC(byte value) { return CanWriteSmall(value); }
    bool NativeResourceBase.CheckByteD(byte value) { return CanWriteCount(value); }
    bool NativeResourceBase.CheckByteE(byte value) { return CanWriteIndex(value); }
    bool NativeResourceBase.CheckByteF(byte value) { return CanWriteTag(value); }
    bool NativeResourceBase.CheckByteG(byte value) { return CanWriteMode(value); }
    bool NativeResourceBase.CheckDoubleB(double value) { return CanWriteRatio(value); }
    bool NativeResourceBase.CheckDoubleC(double value) { return CanWriteScale(value); }
    bool NativeResourceBase.CheckFloatA(float value) { return CanWriteSingle(value); }
    bool NativeResourceBase.CheckUShortA(ushort value) { return CanWriteUInt16(value); }
    bool NativeResourceBase.CheckDoubleD(double value) { return CanWriteOffset(value); }
    bool NativeResourceBase.CheckByteH(byte value) { return CanWriteChannel(value); }
    bool NativeResourceBase.CheckFloatB(float value) { return CanWriteLevel(value); }
    bool NativeResourceBase.CheckDoubleE(double value) { return CanWritePower(value); }
    bool NativeResourceBase.CheckDoubleF(double value) { return CanWriteRate(value); }
    bool NativeResourceBase.CheckDoubleG(double value) { return CanWriteGain(value); }
    bool NativeResourceBase.CheckUShortB(ushort value) { return CanWriteCode(value); }
    bool NativeResourceBase.CheckByteI(byte value) { return CanWriteKind(value); }
    bool NativeResourceBase.CheckDoubleH(double value) { return CanWriteDouble2(value); }
    bool NativeResourceBase.CheckByteJ(byte value) { return CanWriteByte2(value); }
}
