/*
 * The C runtime, Win32, ATL and C++ standard library helpers that the driver code calls, doing their
 * work in managed form, and the destructors of its managers. 008 is compiled, not called.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// Largest uint, used as the not-found and to-the-end marker; as EraseString's count it is
    /// clamped, so size 10 with offset 3 erases 7 bytes.
    /// </summary>
    internal const uint StringNpos = uint.MaxValue;

    /// <summary>
    /// _localtime64 writes into this single static and returns its address, so each call overwrites
    /// the previous result.
    /// </summary>
    private static tm m_objLocalTime;

    #region C runtime and Win32

    internal static void delete(void* p) { NativeMemory.Free(p); }
    /// <summary>
    /// Buffer.MemoryCopy takes the source first, so the arguments are swapped; it copes with
    /// overlapping ranges, and count serves as both destination limit and length.
    /// </summary>
    internal static void* memmove(void* dest, void* src, uint count) { Buffer.MemoryCopy(src, dest, count, count); return dest; }
    internal static void* memcpy(void* dest, void* src, uint count) { return memmove(dest, src, count); }
    /// <summary>
    /// Only the low byte of value is written; a count above int.MaxValue turns negative in the cast
    /// and the Span constructor throws.
    /// </summary>
    internal static void* memset(void* dest, int value, uint count) { new Span<byte>(dest, (int)count).Fill((byte)value); return dest; }

    internal static uint strlen(sbyte* s)
    {
        uint n = 0;
        while (s[n] != 0) n++;
        return n;
    }

    /// <summary>
    /// Each start position is checked with a compare of the pattern's full length; an empty find
    /// matches at once and returns s itself, and no match gives null, while "abcd" with "cd" gives
    /// s+2.
    /// </summary>
    internal static sbyte* strstr(sbyte* s, sbyte* find)
    {
        uint nFind = strlen(find);
        for (; *s != 0; s++)
        {
            if (CompareBytes(s, find, nFind) == 0) return s;
        }
        return nFind == 0 ? s : null;
    }

    internal static uint wcsnlen(char* s, uint max)
    {
        uint n = 0;
        while (n < max && s[n] != '\0') n++;
        return n;
    }

    /// <summary>
    /// Lowercased characters are compared one by one and the first difference is returned, or 0
    /// once both reach the terminator together; "Ab" against "aC" gives 'b' minus 'c', which is -1.
    /// </summary>
    internal static int _wcsicmp(char* a, char* b)
    {
        for (; ; a++, b++)
        {
            int d = char.ToLowerInvariant(*a) - char.ToLowerInvariant(*b);
            if (d != 0 || *a == '\0') return d;
        }
    }

    internal static char* CharNextW(char* p) { return *p == '\0' ? p : p + 1; }

    internal static long _time64(long* t)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (t != null) *t = now;
        return now;
    }

    internal static tm* _localtime64(long* t)
    {
        // The conversion uses the machine's local zone and daylight saving; C's zero-based month
        // and day of year and 1900-based year are applied below, so DayOfYear 1 gives tm_yday 0,
        // and DayOfWeek already counts Sunday as 0.
        DateTime local = DateTimeOffset.FromUnixTimeSeconds(*t).LocalDateTime;
        m_objLocalTime = new tm
        {
            tm_sec = local.Second, tm_min = local.Minute, tm_hour = local.Hour, tm_mday = local.Day, tm_mon = local.Month - 1,
            tm_year = local.Year - 1900, tm_wday = (int)local.DayOfWeek, tm_yday = local.DayOfYear - 1,
            tm_isdst = local.IsDaylightSavingTime() ? 1 : 0
        };
        fixed (tm* p = &m_objLocalTime) return p;
    }

    /// <summary>
    /// The cast to int turns uint.MaxValue into -1, which Thread.Sleep takes as an infinite wait;
    /// other values above int.MaxValue turn negative and make it throw.
    /// </summary>
    internal static void Sleep(uint milliseconds) { Thread.Sleep((int)milliseconds); }

    #endregion

    #region ATL

    internal static void AtlThrowHResult(int hr) { throw new COMException(null, hr); }
    internal static void jup(int hr) { AtlThrowHResult(hr); }
    /// <summary>
    /// A negative length means reading up to the terminator, otherwise exactly length bytes are
    /// taken; the BSTR comes from Marshal.StringToBSTR and needs the matching BSTR release.
    /// </summary>
    internal static char* A2WBSTR(sbyte* lp, int length) { return (char*)Marshal.StringToBSTR(length < 0 ? new string(lp) : new string(lp, 0, length)); }
    internal static bool IsCComBSTRNull(ATL.CComBSTR* c) { return c->m_str == null; }
    internal static int GetStringLength(char* psz) { return (int)wcsnlen(psz, int.MaxValue); }
    internal static char* GetCStringData(ATL.CStringT* c) { return c->m_pszData; }
    internal static int GetCStringLength(ATL.CStringT* c) { return c->m_nDataLength; }
    internal static char* klr(ATL.aw* c) { return ((ATL.CStringT*)c)->m_pszData; }

    /// <summary>Makes room for length characters and a terminator, keeping the current text.</summary>
    internal static char* PrepareCStringWrite(ATL.CStringT* c, int length)
    {
        // One slot is kept for the terminator, so a length equal to the allocation already grows
        // it: alloc 10 and length 10 reallocate to 11 chars, and Realloc keeps the old text or
        // allocates fresh when the buffer is null.
        if (length >= c->m_nAllocLength)
        {
            c->m_pszData = (char*)NativeMemory.Realloc(c->m_pszData, (nuint)((length + 1) * sizeof(char)));
            c->m_nAllocLength = length + 1;
        }
        return c->m_pszData;
    }

    /// <summary>
    /// The terminator goes at index length, so the buffer must hold length+1 chars, as
    /// PrepareCStringWrite ensures.
    /// </summary>
    internal static void ReleaseCStringBufferSetLength(ATL.CStringT* c, int length)
    {
        c->m_nDataLength = length;
        c->m_pszData[length] = '\0';
    }

    internal static void CopyCharsOverlapped(char* dest, uint destLength, char* src, int length)
    {
        memmove(dest, src, (uint)(length * sizeof(char)));
    }

    /// <summary>
    /// Releases one reference through the stored pointer and clears the slot, so a second call
    /// finds null and does nothing.
    /// </summary>
    internal static void ReleaseKtM9460(KtM9460Ptr* c)
    {
        IKtM9460* p = *(IKtM9460**)c;
        if (p != null)
        {
            Marshal.Release((IntPtr)p);
            *(IKtM9460**)c = null;
        }
    }

    internal static int QueryKtM9460InterfaceCore(KtM9460Ptr* c, _GUID* iid, void** p)
    {
        IKtM9460* pInterface = *(IKtM9460**)c;
        // With no interface stored, a failure HRESULT comes back and *p is left untouched.
        if (pInterface == null) return unchecked((int)0x80004003);
        IntPtr ppv;
        int hr = Marshal.QueryInterface((IntPtr)pInterface, in *(Guid*)iid, out ppv);
        *p = (void*)ppv;
        return hr;
    }

    #endregion

    #region C++ standard library

    internal static sbyte* StringData(std.StdString* c) { return c->m_ptr; }
    internal static char* WStringData(std.StdWString* c) { return c->m_ptr; }
    internal static std.StdString* ForwardString(std.StdString* s) { return s; }

    internal static void DestroyStringCore(std.StdString* c)
    {
        NativeMemory.Free(c->m_ptr);
        c->m_ptr = null;
        c->m_mysize = c->m_myres = 0;
    }

    /// <summary>Moves the characters of src into dest, leaving src empty.</summary>
    internal static void MoveAssignString(std.StdString* dest, std.StdString* src)
    {
        // Moving a string onto itself would free its buffer and then copy the freed pointer back,
        // so it returns first.
        if (dest == src) return;
        DestroyStringCore(dest);
        *dest = *src;
        src->m_ptr = null;
        src->m_mysize = src->m_myres = 0;
    }

    /// <summary>
    /// dest is zeroed first so MoveAssignString's destroy step frees null instead of whatever dest
    /// held; the allocator is not used.
    /// </summary>
    internal static void ConstructStringWithAllocator(std.StringAllocator* al, std.StdString* dest, std.StdString* src)
    {
        *dest = default(std.StdString);
        MoveAssignString(dest, src);
    }

    internal static std.StdString* UninitializedMoveStringsCore(std.StdString* first, std.StdString* last, std.StdString* dest,
        std.StringAllocator* al, std.StdString* tag, std._Nonscalar_ptr_iterator_tag category)
    {
        // Steps by 28 bytes, StdString's fixed size, so 3 strings advance dest by 84 bytes; the
        // result points one past the last constructed string and every source is left empty.
        for (; first != last; first = (std.StdString*)((nint)first + 28), dest = (std.StdString*)((nint)dest + 28))
        {
            ConstructStringWithAllocator(al, dest, first);
        }
        return dest;
    }

    internal static void EraseString(std.StdString* c, uint offset, uint count)
    {
        // The count is clamped to what lies after offset; offset must not exceed the size, or the
        // uint subtraction wraps.
        uint nErase = Math.Min(count, c->m_mysize - offset);
        // The +1 carries the terminator along: size 10, offset 3, count 4 moves 4 bytes from index
        // 7 to index 3 and leaves size 6.
        memmove(c->m_ptr + offset, c->m_ptr + offset + nErase, c->m_mysize - offset - nErase + 1);
        c->m_mysize -= nErase;
    }

    internal static void AppendChars(std.StdString* c, uint count, sbyte ch)
    {
        uint nSize = c->m_mysize + count;
        // Grows when the new size leaves no slot for the terminator: size 4, reserve 5 and count 3
        // give 7, which is at least 5, so the block becomes 8 bytes and the terminator lands at
        // index 7.
        if (nSize >= c->m_myres)
        {
            c->m_ptr = (sbyte*)NativeMemory.Realloc(c->m_ptr, nSize + 1);
            c->m_myres = nSize + 1;
        }
        memset(c->m_ptr + c->m_mysize, ch, count);
        c->m_ptr[nSize] = 0;
        c->m_mysize = nSize;
    }

    internal static sbyte* FindByte(sbyte* s, uint count, sbyte* ch)
    {
        for (uint i = 0; i < count; i++)
        {
            if (s[i] == *ch) return s + i;
        }
        return null;
    }

    internal static int CompareBytes(sbyte* a, sbyte* b, uint count)
    {
        // Bytes compare as unsigned values even though the pointers are signed, so 0x80 ranks
        // above 0x7F; the sign of the result gives the order.
        return new ReadOnlySpan<byte>(a, (int)count).SequenceCompareTo(new ReadOnlySpan<byte>(b, (int)count));
    }

    internal static void OrphanAllIterators(std._Container_base0* c) { }
    internal static void AdoptContainer(std._Iterator_base0* c, std._Container_base0* container) { }
    internal static void ThrowIntVectorTooLong(std.IntVector* c) { throw new InvalidOperationException("vector<T> too long"); }
    internal static int* AllocateIntStorage(uint count, int* hint) { return (int*)NativeMemory.Alloc(count, sizeof(int)); }
    internal static void AllocatorConstructIntElement(std.IntAllocator* al, int* dest, int* src) { *dest = *src; }
    internal static void ConstructInt(int* ptr, int* value) { *ptr = *value; }
    internal static std._Scalar_ptr_iterator_tag GetBytePtrCategory(byte* first, byte* last) { return default(std._Scalar_ptr_iterator_tag); }
    internal static void DestroyByteRange(byte* first, byte* last, std.ByteAllocator* al, std._Scalar_ptr_iterator_tag tag) { }

    /// <summary>Moves the elements into new storage of the given capacity.</summary>
    internal static void ReallocateIntVector(std.IntVector* c, uint capacity)
    {
        // The capacity must be at least the current size, or the copy overruns the new block;
        // moving 3 elements to capacity 6 copies 12 bytes and sets Mylast to new+3 and Myend to
        // new+6.
        int* pNew = AllocateIntStorage(capacity, null);
        uint nSize = (uint)(c->m_Mylast - c->m_Myfirst);
        memmove(pNew, c->m_Myfirst, nSize * sizeof(int));
        NativeMemory.Free(c->m_Myfirst);
        c->m_Myfirst = pNew;
        c->m_Mylast = pNew + nSize;
        c->m_Myend = pNew + capacity;
    }

    #endregion

    #region Manager destructors

    /// <summary>
    /// Every destructor here does nothing except the GPIOCommunication and LicenseManager ones,
    /// which pass their pointer on.
    /// </summary>
    internal static void DestroyGeneralSettingsManager(GeneralSettingsManager* c) { }
    internal static void DestroyI2CCommManager(I2CCommManager* c) { }
    internal static void DestroyModuleInitializationManager(ModuleInitializationManager* c) { }
    internal static void DestroySelfTestManager(SelfTestManager* c) { }
    internal static void DestroyPhoenixIOCommunication(PhoenixIOCommunication* c) { }
    internal static void DestroyGPIOCommunication(GPIOCommunication* c) { mmc(c); }
    internal static void DestroyStatisticalCounterStatus(StatisticalCounterStatus* c) { }
    internal static void DestroyFrameConfiguration(FrameConfiguration* c) { }
    internal static void DestroyLicenseManager(LicenseManager* c) { mmr(c); }
    internal static void DestroyTriggerMechanismHandler(TriggerMechanismHandler* c) { }

    #endregion

    #region Driver functions with no body here

    internal static void mic(GeneralSettingsManager* c, int portHandle) { }
    internal static void mlt(CDigRFv4GpioData* c, int portHandle) { }

    /// <summary>Key decoding is not rebuilt: the key is left as it is.</summary>
    internal static void mnh(uint* crypt) { }

    /// <summary>Package verdicts are not rebuilt: no package is granted.</summary>
    internal static bool mnj(uint* swPkg) { return false; }
    internal static bool mnk(uint* swPkg) { return false; }

    #endregion
}

namespace JalnoLor
{
    unsafe partial class Module1
    {
        /// <summary>The build date of this assembly as YYMM; without a build stamp, the latest date, which no expiry date passes.</summary>
        internal static ushort GetBuildDate()
        {
            // The first AssemblyMetadata entry keyed BuildDate wins, and ushort.Parse throws on
            // text that is not a number or exceeds 65535.
            foreach (System.Reflection.AssemblyMetadataAttribute objAttribute in typeof(Module1).Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false))
            {
                if (objAttribute.Key == "BuildDate") return ushort.Parse(objAttribute.Value);
            }
            return ushort.MaxValue;
        }

        /// <summary>
        /// JalnoLor.Module1 is a separate class from the global Module1, so code inside the
        /// namespace reaches the global helpers through these forwarders.
        /// </summary>
        internal static sbyte* strstr(sbyte* s, sbyte* find) { return global::Module1.strstr(s, find); }
        internal static uint strlen(sbyte* s) { return global::Module1.strlen(s); }
        internal static void* memmove(void* dest, void* src, uint count) { return global::Module1.memmove(dest, src, count); }
        internal static void Sleep(uint milliseconds) { global::Module1.Sleep(milliseconds); }
    }

    unsafe partial struct I2CCommManager
    {
        /// <summary>Writes a register of an I2C device; there is no device behind this build, so nothing is written.</summary>
        internal int DevI2CWrite(int portHandle, byte sevenBitAddress, int page, int register, int value) { return 0; }
    }
}
