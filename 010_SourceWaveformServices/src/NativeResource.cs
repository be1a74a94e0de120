/*
 * Wraps a native reader handle and two native byte buffers, and reads typed header values from
 * them through virtual getters, with write-check hooks alongside. Each getter first checks the
 * handle or the primary buffer through HasHandle or HasData. If that check fails, it returns a
 * fixed default (-1, 0 or false) without calling NativeModule. The isOpen flag is the shared gate:
 * Close, Cleanup and the null checks clear it, and once it is cleared every getter returns its
 * default. Dispose goes through the virtual DisposeNative, which the two subclasses override only
 * to call back into this base.
 */
using System;

/// <summary>
/// Exposes the header values held by a native waveform reader.
/// </summary>
internal unsafe partial class NativeResource : NativeResourceBase, IDisposable
{
    private NativeHandle* handle;
    private NativeBytePtr* data;
    private int id;
    private bool isOpen;
    private bool disposed;
    private NativeSecondaryHandle* secondaryHandle;
    private NativeBytePtr* secondaryData;
    private bool secondaryOpen;

    public NativeResource(int id)
    {
        // Both buffers are allocated before any handle exists; if allocation returns null, data
        // stays null, and HasData and IsHandleValid then treat the resource as not open.
        disposed = false;
        handle = null;
        data = CreateBytePtr();
        isOpen = false;
        secondaryHandle = null;
        secondaryData = CreateBytePtr();
        secondaryOpen = false;
        this.id = id;
    }

    /// <summary>
    /// Allocates a fixed 1064-byte block and constructs the native object in place; a null
    /// allocation yields null instead of an exception, and if construction throws, the raw block is
    /// freed before the exception is rethrown.
    /// </summary>
    private static NativeBytePtr* CreateBytePtr()
    {
        NativeBytePtr* memory = (NativeBytePtr*)NativeModule.AllocateObject(1064u);
        try
        {
            return memory != null ? NativeModule.ConstructBytePtr(memory) : null;
        }
        catch
        {
            NativeModule.FreeMemory(memory);
            throw;
        }
    }

    private void Cleanup()
    {
        // The disposed flag makes Cleanup run its body once, so a second call does not call
        // ReleaseNative again.
        if (!disposed)
        {
            ReleaseNative();
            disposed = true;
            isOpen = false;
            secondaryOpen = false;
        }
    }

    /// <summary>
    /// Returns true only when handle is non-null and isOpen is already set; a null handle also
    /// clears isOpen, so HasData fails afterwards even if data is still valid.
    /// </summary>
    private bool HasHandle()
    {
        if (handle == null)
        {
            isOpen = false;
        }
        return isOpen;
    }

    /// <summary>
    /// Checks the primary buffer, not the handle, so the value getters depend only on data and
    /// isOpen; a null data pointer clears isOpen and so also disables the handle-based getters.
    /// </summary>
    private bool HasData()
    {
        if (data == null)
        {
            isOpen = false;
        }
        return isOpen;
    }

    public virtual int GetLength()
    {
        // -1 means not open and differs from a real length of 0; LoadValueString rejects both by
        // requiring a length above zero.
        return HasHandle() ? NativeModule.GetHandleLength((NativeHandleBase*)handle) : -1;
    }

    public virtual long GetLongLength()
    {
        return HasHandle() ? NativeModule.GetHandleLongLength((NativeHandleBase*)handle) : -1L;
    }

    public virtual void Close()
    {
        // The handle pointer is kept after closing; clearing isOpen, which happens even when
        // handle is null, is what makes every getter return its default afterwards.
        if (handle != null)
        {
            NativeModule.CloseNativeHandle((NativeHandleBase*)handle);
        }
        isOpen = false;
    }

    public virtual bool GetBoolean()
    {
        return HasHandle() ? NativeModule.GetHandleBoolean((NativeHandleBase*)handle) : false;
    }

    public virtual double GetDouble()
    {
        // The value getters return 0 when HasData fails, so a stored zero cannot be told apart
        // from a closed resource by the result alone.
        return HasData() ? NativeModule.ReadDouble(data) : 0d;
    }

    public virtual byte GetByte()
    {
        return HasData() ? NativeModule.ReadByte(data) : (byte)0;
    }

    public virtual byte GetStatusByte()
    {
        return HasData() ? NativeModule.ReadStatusByte(data) : (byte)0;
    }

    public virtual byte GetFlagByte()
    {
        return HasData() ? NativeModule.ReadFlagByte(data) : (byte)0;
    }

    public virtual byte GetSmallByte()
    {
        return HasData() ? NativeModule.ReadSmallByte(data) : (byte)0;
    }

    public virtual byte GetCountByte()
    {
        return HasData() ? NativeModule.ReadCountByte(data) : (byte)0;
    }

    public virtual byte GetIndexByte()
    {
        return HasData() ? NativeModule.ReadIndexByte(data) : (byte)0;
    }

    public virtual byte GetTagByte()
    {
        return HasData() ? NativeModule.ReadTagByte(data) : (byte)0;
    }

    public virtual double GetRatioDouble()
    {
        return HasData() ? NativeModule.ReadRatioDouble(data) : 0d;
    }

    public virtual double GetScaleDouble()
    {
        return HasData() ? NativeModule.ReadScaleDouble(data) : 0d;
    }

    public virtual float GetSingle()
    {
        return HasData() ? NativeModule.ReadSingle(data) : 0f;
    }

    public virtual ushort GetUInt16()
    {
        return HasData() ? NativeModule.ReadUInt16(data) : (ushort)0;
    }

    public virtual double GetOffsetDouble()
    {
        return HasData() ? NativeModule.ReadOffsetDouble(data) : 0d;
    }

    public virtual byte GetChannelByte()
    {
        return HasData() ? NativeModule.ReadChannelByte(data) : (byte)0;
    }

    public virtual float GetRatioSingle()
    {
        return HasData() ? NativeModule.ReadRatioSingle(data) : 0f;
    }

    public virtual double GetPowerDouble()
    {
        return HasData() ? NativeModule.ReadPowerDouble(data) : 0d;
    }

    public virtual double GetLevelDouble()
    {
        return HasData() ? NativeModule.ReadLevelDouble(data) : 0d;
    }

    public virtual double GetRateDouble()
    {
        return HasData() ? NativeModule.ReadRateDouble(data) : 0d;
    }

    public virtual ushort GetCodeUInt16()
    {
        return HasData() ? NativeModule.ReadCodeUInt16(data) : (ushort)0;
    }

    public virtual byte GetModeByte()
    {
        return HasData() ? NativeModule.ReadModeByte(data) : (byte)0;
    }

    public virtual double GetGainDouble()
    {
        return HasData() ? NativeModule.ReadGainDouble(data) : 0d;
    }

    public virtual byte GetKindByte()
    {
        return HasData() ? NativeModule.ReadKindByte(data) : (byte)0;
    }

    protected virtual bool LoadValueString()
    {
        int length = GetLength();
        if (length <= 0)
        {
            return false;
        }

        // One extra byte holds a terminating zero: for a length of 4, five bytes are allocated,
        // ReadBytes fills bytes 0 to 3, and byte 4 is set to 0, while LoadBytePtr still receives
        // 4.
        byte* buffer = (byte*)NativeModule.AllocateArray((uint)(length + 1));
        ReadBytes(buffer, length);
        buffer[length] = 0;
        bool result = NativeModule.LoadBytePtr(data, buffer, length);
        // The temporary buffer is released once LoadBytePtr has returned, whatever its result.
        NativeModule.ReleaseMemory(buffer);
        return result;
    }

    protected virtual bool TransformBuffer(NativeValueTypeC* target, byte* buffer, int offset, int length)
    {
        // The base reports failure for every input; only an override can succeed.
        return false;
    }

    /// <summary>
    /// Requires both pointers to be non-null and clears isOpen if either is null; it never reads
    /// isOpen, so it can return true for a closed resource.
    /// </summary>
    protected bool IsHandleValid()
    {
        if (handle != null && data != null)
        {
            return true;
        }
        isOpen = false;
        return false;
    }

    /// <summary>
    /// Every write check in this base accepts any value; only an overriding class can reject one.
    /// </summary>
    public virtual bool CanWriteDouble(double value) { return true; }

    public virtual bool CanWriteByte(byte value) { return true; }

    public virtual bool CanWriteFlag(byte value) { return true; }

    public virtual bool CanWriteSmall(byte value) { return true; }

    public virtual bool CanWriteCount(byte value) { return true; }

    public virtual bool CanWriteIndex(byte value) { return true; }

    public virtual bool CanWriteTag(byte value) { return true; }

    public virtual bool CanWriteMode(byte value) { return true; }

    public virtual bool CanWriteRatio(double value) { return true; }

    public virtual bool CanWriteScale(double value) { return true; }

    public virtual bool CanWriteSingle(float value) { return true; }

    public virtual bool CanWriteUInt16(ushort value) { return true; }

    public virtual bool CanWriteOffset(double value) { return true; }

    public virtual bool CanWriteChannel(byte value) { return true; }

    public virtual bool CanWriteLevel(float value) { return true; }

    public virtual bool CanWritePower(double value) { return true; }

    public virtual bool CanWriteRate(double value) { return true; }

    public virtual bool CanWriteGain(double value) { return true; }

    public virtual bool CanWriteCode(ushort value) { return true; }

    public virtual bool CanWriteKind(byte value) { return true; }

    public virtual bool CanWriteDouble2(double value) { return true; }

    public virtual bool CanWriteByte2(byte value) { return true; }

    protected virtual void DisposeNative(bool disposing)
    {
        // With disposing true, the guarded Cleanup runs and resets the flags; with false,
        // ReleaseNative is called directly without the disposed guard.
        if (disposing)
        {
            Cleanup();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        DisposeNative(true);
        GC.SuppressFinalize(this);
    }
}
