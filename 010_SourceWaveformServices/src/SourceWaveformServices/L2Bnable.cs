/*
 * Declares the shared pieces the waveform services build on: the license type that selects the
 * native resource, a tracker that registers each assembly's location only once, and the interface
 * through which all native reading, deciphering and writing runs. SourceWfmExplorer holds one
 * implementation of that interface and calls its members under the license mutex.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using tallalor = Agilent.Cdf.Api;
using org = Agilent.Cdf.Api.Licensing;

namespace SourceWaveformServices
{ // START: namespace SourceWaveformServices

    /// <summary>
    /// Values start at 1, so a default zero value matches neither type, and anOpenKeepALive then
    /// creates no native resource.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum AcclLicenseType
    {

        /// <summary>
        /// Strictly node-lock
        /// </summary>
        NodeLockOnlyLicense = 1,

        /// <summary>
        /// Floating or node-lock with floating fallback
        /// </summary>
        NodeLockFloatingLicense = 2
    }; // AcclLicenseType enum

} // :: END: namespace SourceWaveformServices

/// <summary>
/// Keeps track of the assemblies that have already been handled.
/// </summary>
internal partial class AssemblyLoadTracker
{
    /// <summary>
    /// Hash codes of the assemblies already handled.
    /// </summary>
    private readonly static System.Collections.Generic.List<long> mDlls
                = new System.Collections.Generic.List<long>();

    /// <summary>
    /// Registers the location of an assembly once and records its hash code.
    /// </summary>
    /// <param name="Assmbl"></param>
    private static void TrackOnce(Assembly Assmbl) {
        // The assembly's hash code, widened to long, is the key, so repeated calls for the same
        // Assembly object register its location only once.
        long lHshCd = Assmbl.GetHashCode();
        if (!mDlls.Contains(lHshCd)) {
            // The location is registered before the key is recorded, so if Register throws, a
            // later call tries that assembly again.
            Register(Assmbl.Location);
            mDlls.Add(lHshCd);
        } // if not already in collection
    }

    /// <summary>
    /// Public entry that forwards to TrackOnce.
    /// </summary>
    public static void Track(Assembly assembly) {
        TrackOnce(assembly);
    }
}

/// <summary>
/// Access to the native waveform file support.
/// </summary>
internal interface NativeResourceBase
{
    int ProbeFile(string path);
    /// <summary>
    /// A zero result marks a readable header; SourceWfmExplorer retries on -11 and scales every
    /// other code for its callers.
    /// </summary>
    int ReadFileHeader(string path);

    void Close();
    [return: MarshalAs(UnmanagedType.U1)]
    bool ReadSupportsTcaLicensing();
    int GetHeaderLength();
    long GetIqDataLength();

    /// <summary>
    /// Copies the current header into a buffer that SourceWfmExplorer has sized to at least the
    /// given length.
    /// </summary>
    int CopyHeader(byte[] buffer, int length);

    /// <summary>
    /// Each of the three deciphering methods is called with a count that SourceWfmExplorer has
    /// capped at the length of the arrays passed in.
    /// </summary>
    int DecipherIQBytes(byte[] data, int length);

    int DecipherIQShorts(short[] iData, short[] qData, int length);

    int DecipherIQDoubles(double[] iData, double[] qData, int length);

    int DecipherMarker(byte[] marker, int length);

    double GetSampleRate();
    byte GetEvent1Routing();
    byte GetEvent2Routing();
    byte GetEvent3Routing();
    byte GetEvent4Routing();
    byte GetAlcHoldRouting();
    byte GetAltPowerRouting();
    byte GetPulseRouting();
    double GetPeakPower();
    double GetRms();
    float GetRuntimeScaling();
    ushort GetMarkerPolarity();
    double GetFrequencyOffset();
    byte GetRealtimeNoiseOnOff();
    float GetNoiseCnRatioInDb();
    double GetCarrierBandwidth();
    double GetNoiseBandwidth();
    double GetRealtimeNoiseCarrierRmsOverride();
    ushort GetOptimizedForPlatform();
    byte GetDacOverflowProtectionState();
    double GetCarrierBitRate();
    byte GetNoiseCnRatioFormat();

    // writing WFM file
    int WriteHeaders(byte[][] headers);

    /// <summary>
    /// The hasMarkers flag is fixed here for the whole file, on the first append of a write
    /// sequence.
    /// </summary>
    int BeginWaveformFile(string path, [MarshalAs(UnmanagedType.U1)] bool hasMarkers);

    /// <summary>
    /// A true finish marks the last chunk; zero means success and any other value aborts the
    /// sequence in the explorer.
    /// </summary>
    int AppendDoubleData(double[] iData, double[] qData, byte[] marker, [MarshalAs(UnmanagedType.U1)] bool finish);

    int AppendByteData(byte[] data, byte[] marker, [MarshalAs(UnmanagedType.U1)] bool finish);

    /// <summary>
    /// Called only when an earlier write sequence was left unfinished.
    /// </summary>
    void AbortWrite();

    /// <summary>
    /// Update information in the waveform header.
    /// </summary>
    int SetWaveformInfo(string property, string value);

    /// <summary>
    /// Each Check method takes one value and returns a bool marshalled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleA(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteA(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteB(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteC(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteD(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteE(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteF(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteG(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleB(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleC(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckFloatA(float value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckUShortA(ushort value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleD(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteH(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckFloatB(float value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleE(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleF(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleG(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckUShortB(ushort value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteI(byte value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckDoubleH(double value);
    [return: MarshalAs(UnmanagedType.U1)]
    bool CheckByteJ(byte value);
} // :: end all
