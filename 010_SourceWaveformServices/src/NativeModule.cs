/*
 * The native support NativeResource calls, in managed form: memory is really allocated and freed; there is no
 * native waveform reader behind it, so no handle is ever open and every header value reads as zero.
 */
using System.Runtime.InteropServices;

/// <summary>
/// These are opaque pointer targets. NativeModule passes pointers to them along and never reads
/// through them, so they need no fields.
/// </summary>
internal struct NativeHandleBase { }
internal struct NativeHandle { }
internal struct NativeSecondaryHandle { }
internal struct NativeBytePtr { }
internal struct NativeValueTypeC { }

internal static unsafe class NativeModule
{
    /// <summary>
    /// Memory comes from NativeMemory.AllocZeroed, so every byte of a new block starts at zero.
    /// Blocks from here or from AllocateArray are released through FreeMemory or ReleaseMemory,
    /// which both end in NativeMemory.Free.
    /// </summary>
    public static void* AllocateObject(uint size) { return NativeMemory.AllocZeroed(size); }
    /// <summary>
    /// No initialisation happens here: the pointer passed in is returned unchanged, so the block
    /// keeps whatever bytes it already held.
    /// </summary>
    public static NativeBytePtr* ConstructBytePtr(NativeBytePtr* memory) { return memory; }
    /// <summary>
    /// NativeMemory.Free does nothing for a null pointer, so a pointer that was never allocated or
    /// was already reset to null can be passed here.
    /// </summary>
    public static void FreeMemory(void* memory) { NativeMemory.Free(memory); }
    public static void ReleaseMemory(void* memory) { NativeMemory.Free(memory); }
    public static void* AllocateArray(uint size) { return NativeMemory.AllocZeroed(size); }
    /// <summary>
    /// Both length readers give -1 for any handle, null included, and never dereference it. Since
    /// -1 is below every real length, nothing sized from these values can be read.
    /// </summary>
    public static int GetHandleLength(NativeHandleBase* handle) { return -1; }
    public static long GetHandleLongLength(NativeHandleBase* handle) { return -1L; }
    /// <summary>
    /// Closing does nothing, so it can be called repeatedly or on a handle that was never opened.
    /// </summary>
    public static void CloseNativeHandle(NativeHandleBase* handle) { }
    public static bool GetHandleBoolean(NativeHandleBase* handle) { return false; }
    /// <summary>
    /// Nothing is loaded: the buffer is left as it was, length is ignored, and false is returned.
    /// </summary>
    public static bool LoadBytePtr(NativeBytePtr* data, byte* buffer, int length) { return false; }
    /// <summary>
    /// This and each Read* member below return the zero of their type without dereferencing data. A
    /// null pointer therefore gives the same zero as a live one.
    /// </summary>
    public static double ReadDouble(NativeBytePtr* data) { return 0d; }
    public static byte ReadByte(NativeBytePtr* data) { return 0; }
    public static byte ReadStatusByte(NativeBytePtr* data) { return 0; }
    public static byte ReadFlagByte(NativeBytePtr* data) { return 0; }
    public static byte ReadSmallByte(NativeBytePtr* data) { return 0; }
    public static byte ReadCountByte(NativeBytePtr* data) { return 0; }
    public static byte ReadIndexByte(NativeBytePtr* data) { return 0; }
    public static byte ReadTagByte(NativeBytePtr* data) { return 0; }
    public static double ReadRatioDouble(NativeBytePtr* data) { return 0d; }
    public static double ReadScaleDouble(NativeBytePtr* data) { return 0d; }
    public static float ReadSingle(NativeBytePtr* data) { return 0f; }
    public static ushort ReadUInt16(NativeBytePtr* data) { return 0; }
    public static double ReadOffsetDouble(NativeBytePtr* data) { return 0d; }
    public static byte ReadChannelByte(NativeBytePtr* data) { return 0; }
    public static float ReadRatioSingle(NativeBytePtr* data) { return 0f; }
    public static double ReadPowerDouble(NativeBytePtr* data) { return 0d; }
    public static double ReadLevelDouble(NativeBytePtr* data) { return 0d; }
    public static double ReadRateDouble(NativeBytePtr* data) { return 0d; }
    public static ushort ReadCodeUInt16(NativeBytePtr* data) { return 0; }
    public static byte ReadModeByte(NativeBytePtr* data) { return 0; }
    public static double ReadGainDouble(NativeBytePtr* data) { return 0d; }
    public static byte ReadKindByte(NativeBytePtr* data) { return 0; }
}
