/*
 * Bridges managed code and a native waveform-services library. It copies managed waveform file and
 * header descriptions into fixed native layouts, and forwards explorer calls that arrive as native
 * pointers to SourceWaveformServices.SourceWfmExplorer. It also works on native containers of
 * 28-byte elements through raw offsets. The vector helpers share one layout: the word at 0 is
 * copied into iterators, the element range runs from the pointer at 12 to the pointer at 16, and
 * capacity ends at the pointer at 20. The tree helpers share node layouts with links at offsets 0,
 * 4 and 8 and the value at 12. A second group handles module lifetime: a GC handle carries the
 * current load-failure message, hv counts registrations, and the unload and exit handlers tear
 * state down.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the life of the domain, so native
	/// code may hold a pointer to it. OnDomainUnload sets it to 1 with Interlocked.Exchange so that
	/// its teardown runs only for the first caller. ResetUnloadFlag sets it back to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadStarted;

	/// <summary>
	/// ResetCachedHandle-style helpers below write zero here; ClearCachedHandleD is the one that
	/// clears this field.
	/// </summary>
	[FixedAddressValueType]
	internal static d1.a cachedHandleD;

	/// <summary>
	/// Set back to false by ResetInitializedFlag.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isInitialized;

	[FixedAddressValueType]
	internal static d1.a cachedHandleI;

	/// <summary>
	/// While this is zero, OnDomainUnload returns without doing anything. ResetReferenceCount sets
	/// it back to zero.
	/// </summary>
	[FixedAddressValueType]
	internal static int referenceCount;

	[FixedAddressValueType]
	internal static d1.a cachedHandleN;

	[FixedAddressValueType]
	internal static d1.a cachedHandleQ;

	/// <summary>
	/// Set to 32 by InitializeFunctionPointerH5, together with the two callback pointers below.
	/// </summary>
	[FixedAddressValueType]
	internal static uint bufferSizeA;

	/// <summary>
	/// Holds the encoded address of a 128-byte HGlobal block that InitializeFunctionPointerH5
	/// allocates. callbackPointerB starts out equal to it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* callbackPointerA;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* callbackPointerB;

	/// <summary>
	/// Raw GCHandle value; null means no handle is stored. GetGCHandleValueType rebuilds a GCHandle
	/// from it, and EnsureGCHandleAllocated clears it before calling a(...).
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* gcHandleValue;

	/// <summary>
	/// Counts EnsureGCHandleAllocated calls that have not yet been matched by
	/// ReleaseGCHandleReference. When it drops back to zero, s() is called.
	/// </summary>
	[FixedAddressValueType]
	internal static int nestingDepth;

	/// <summary>
	/// Has an empty body. ConstructCopy calls it when copy construction does not complete, so
	/// nothing is freed there, and the destination storage stays with whoever supplied it.
	/// </summary>
	internal unsafe static void PlacementDelete(void* memory, void* place)
	{
	}

	internal unsafe static sbyte* GetStringPointer(ac* value)
	{
		// The ad value sits 12 bytes into the ac object. Its text comes from the native
		// GetValueText called on that inner address.
		return GetValueText((ad*)((nint)value + 12));
	}

	/// <summary>
	/// Compares count UTF-16 code units in order and stops at the first difference. It returns -1
	/// or 1 by the unsigned value of that unit, or 0 if all count units match. Null terminators are
	/// not treated specially. Example: "ab" against "ac" with count 2 gives -1, because 0x62 is
	/// less than 0x63. A count of zero returns 0 without reading either pointer.
	/// </summary>
	internal unsafe static int CompareUnicodeSpans(char* first, char* second, uint count)
	{
		while (0u < count)
		{
			if (*(ushort*)first != *(ushort*)second)
			{
				int num = -1;
				// The comparison is unsigned, so 0xFFFF ranks above 0x0041. The -1 is flipped to 1
				// only when the first unit is the larger one.
				if ((uint)(*(ushort*)first) >= (uint)(*(ushort*)second))
				{
					num = -num;
				}
				return num;
			}
			first = (char*)((nint)first + 2);
			second = (char*)((nint)second + 2);
			count--;
		}
		return 0;
	}

	/// <summary>
	/// This method and ReadInt64ValueAlt both forward the same pointer to the native QueryInt64 and
	/// return its result unchanged.
	/// </summary>
	internal unsafe static long ReadInt64Value(long* value)
	{
		return QueryInt64(value);
	}

	internal unsafe static long ReadInt64ValueAlt(long* value)
	{
		return QueryInt64(value);
	}

	/// <summary>
	/// Element count is (end − start) / 28, read from offsets 16 and 12. Example: start 0x1000 and
	/// end 0x1054 give 84 bytes, which is 3 elements. This uses signed 32-bit arithmetic, so it
	/// assumes the pointers fit in 32 bits.
	/// </summary>
	internal unsafe static uint GetElementCount(b5* vector)
	{
		return (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 28);
	}

	/// <summary>
	/// Fills the two-word iterator with the vector's word at offset 0 and the pointer read from
	/// offset 16. The iterator's first word is zeroed first, so a half-built iterator never carries
	/// a stale owner. ReportInvalidParameter is called if the pointer at 12 lies above the one at
	/// 16.
	/// </summary>
	internal unsafe static b9* GetBeginIterator(b5* vector, b9* iterator)
	{
		ad* ptr = (ad*)(*(int*)((nint)vector + 16));
		*(int*)iterator = 0;
		if ((uint)(*(int*)((nint)vector + 12)) > (nuint)(nint)ptr)
		{
			ReportInvalidParameter();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)ptr;
		return iterator;
	}

	/// <summary>
	/// Mirror of GetBeginIterator. It places the pointer read from offset 12 in the iterator, and
	/// calls ReportInvalidParameter when that pointer lies above the one at 16.
	/// </summary>
	internal unsafe static b9* GetEndIterator(b5* vector, b9* iterator)
	{
		ad* ptr = (ad*)(*(int*)((nint)vector + 12));
		*(int*)iterator = 0;
		if ((nuint)(nint)ptr > (uint)(*(int*)((nint)vector + 16)))
		{
			ReportInvalidParameter();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)ptr;
		return iterator;
	}

	/// <summary>
	/// Runs the native DestroyValue on each 28-byte element from first up to, but not including,
	/// last. It does not free the storage. When first equals last, nothing happens. last must be
	/// reachable from first in whole 28-byte steps, because the loop only stops on exact equality.
	/// </summary>
	internal unsafe static void DestroyRange(b5* vector, ad* first, ad* last)
	{
		ad* ptr = first;
		if (first != last)
		{
			do
			{
				DestroyValue(ptr);
				ptr = (ad*)((nint)ptr + 28);
			}
			while (ptr != last);
		}
	}

	/// <summary>
	/// Hands the block to FreeMemory without running DestroyValue. Any live elements in it must
	/// therefore be destroyed beforehand, for example with DestroyRange.
	/// </summary>
	internal unsafe static void DeallocateBlock(ca* allocator, ad* block, uint count)
	{
		FreeMemory(block);
	}

	internal unsafe static cb* ResetCount(cb* counter)
	{
		*(int*)counter = 0;
		return counter;
	}

	/// <summary>
	/// Moves [first, last) so that it ends at destinationEnd. Elements are moved from the back with
	/// TransferValue, so an overlapping destination that lies higher is read before it is
	/// overwritten. It returns the new start. Example: first 1000, last 1084 (3 elements) and
	/// destinationEnd 2000 return 1916. The first move takes 1056 to 1972.
	/// </summary>
	internal unsafe static ad* MoveRangeBackward(ad* first, ad* last, ad* destinationEnd)
	{
		// Dividing by 28 and multiplying back rounds the byte span down to whole elements before
		// it is subtracted from destinationEnd.
		ad* ptr = (ad*)((nint)destinationEnd - ((nint)last - (nint)first) / 28 * 28);
		ad* ptr2 = last;
		if (first != last)
		{
			// A constant distance between source and destination, so each destination is just the
			// source address plus offset. With the numbers above it is 916.
			nint offset = (nint)destinationEnd - (nint)last;
			do
			{
				ptr2 = (ad*)((nint)ptr2 - 28);
				TransferValue((ad*)(offset + (nint)ptr2), ptr2);
			}
			while (ptr2 != first);
		}
		return ptr;
	}

	/// <summary>
	/// Copy-constructs source into destination with the native CopyConstructValue. flag records
	/// success, so the finally block can tell a normal exit from an exception.
	/// </summary>
	internal unsafe static void ConstructCopy(ca* allocator, ad* destination, ad* source)
	{
		ad* ptr2;
		ad* intPtr = (ptr2 = destination);
		bool flag = false;
		try
		{
			// A null destination counts as done: nothing is constructed and PlacementDelete is
			// skipped.
			if (destination == null)
			{
				flag = true;
				return;
			}
			CopyConstructValue(destination, source);
			flag = true;
		}
		finally
		{
			// This is reached only if CopyConstructValue threw, because flag is set on both normal
			// paths.
			if (!flag)
			{
				PlacementDelete(ptr2, intPtr);
			}
		}
	}

	/// <summary>
	/// Always destroys the value. It frees the memory only when bit 0 of flags is set, so flags 0
	/// destroys in place and flags 1 also frees. It returns the address it was given either way.
	/// </summary>
	internal unsafe static void* DestroyAndFreeBlock(ad* value, uint flags)
	{
		DestroyValue(value);
		if ((flags & 1) != 0)
		{
			FreeMemory(value);
		}
		return value;
	}

	/// <summary>
	/// Copies the tree's word at offset 0 into bounds[0] and its pointer at offset 24 into
	/// bounds[4], giving a pair in the same two-word shape as the iterators.
	/// </summary>
	internal unsafe static cm.b* GetSpanBounds(cm* tree, cm.b* bounds)
	{
		*(int*)((nint)bounds + 4) = *(int*)((nint)tree + 24);
		*(int*)bounds = *(int*)tree;
		return bounds;
	}

	/// <summary>
	/// Both iterators must carry the same nonzero word at offset 0; otherwise
	/// ReportInvalidParameter is called before the comparison. Equality is then decided only by the
	/// pointer at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqualHandles(b7* first, b7* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) == *(int*)((nint)second + 4);
	}

	/// <summary>
	/// Same precondition as AreEqualHandles, with the result of the offset-4 comparison inverted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreNotEqualHandles(b7* first, b7* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) != *(int*)((nint)second + 4);
	}

	/// <summary>
	/// Same owner check on the words at offset 0, then an inequality test on the node pointers at
	/// offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualTreeNodes(cm.a* first, cm.a* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) != *(int*)((nint)second + 4);
	}

	/// <summary>
	/// Frees the pointer held in the first word of the storage object. The word is not cleared
	/// afterwards, so a second call would free the same address again.
	/// </summary>
	internal unsafe static void FreeStorage(cs* storage)
	{
		FreeMemory((void*)(*(int*)storage));
	}

	internal unsafe static void FreeStorage(ct* storage)
	{
		FreeMemory((void*)(*(int*)storage));
	}

	/// <summary>
	/// Zeroes start, end and capacity-end first, so the vector is empty even when it returns early.
	/// It returns false for count 0 and allocates nothing. Otherwise it allocates count elements,
	/// sets start and end to the block, and returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool InitializeBuffer(b5* vector, uint count)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		if (count == 0)
		{
			return false;
		}
		// 153391689 × 28 = 4294967292, the largest multiple of 28 that fits in 32 bits. One more
		// element would give 4294967320, which overflows. Larger counts reach al() before any
		// allocation.
		if (count > 153391689)
		{
			al();
		}
		// The block comes from a(...), given the allocator slot at offset 8 of the vector.
		ad* value = a((ca*)((nint)vector + 8), count);
		*(int*)((nint)vector + 12) = (int)value;
		*(int*)((nint)vector + 16) = (int)value;
		*(int*)((nint)vector + 20) = (int)(count * 28 + (uint)(int)value);
		return true;
	}

	/// <summary>
	/// Destroys each element between start and end, frees the block, then zeroes all three
	/// pointers. An already-empty vector, with start 0, skips destruction and freeing but is still
	/// zeroed.
	/// </summary>
	internal unsafe static void ClearBuffer(b5* vector)
	{
		uint intPtr = (uint)(*(int*)((nint)vector + 12));
		if (intPtr != 0)
		{
			ad* ptr = (ad*)(*(int*)((nint)vector + 16));
			ad* ptr2 = (ad*)intPtr;
			if (ptr2 != ptr)
			{
				do
				{
					DestroyValue(ptr2);
					ptr2 = (ad*)((nint)ptr2 + 28);
				}
				while (ptr2 != ptr);
			}
			// The start pointer is read again from offset 12 rather than reusing intPtr; both hold
			// the same address because nothing in between writes that field.
			FreeMemory((void*)(*(int*)((nint)vector + 12)));
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	/// <summary>
	/// In a cu.a node the stored value begins 12 bytes in, after the three link words at 0, 4 and
	/// 8.
	/// </summary>
	internal unsafe static ad* GetNodeValuePointer(cu.a* node)
	{
		return (ad*)((nint)node + 12);
	}

	/// <summary>
	/// The order comes entirely from the native ValueLess applied to the two values.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareKeys(cp* comparer, ad* first, ad* second)
	{
		return ValueLess(first, second);
	}

	/// <summary>
	/// Same owner check as the handle comparisons, for cm.a tree iterators; equality compares the
	/// node pointers at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqualTreeNodes(cm.a* first, cm.a* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) == *(int*)((nint)second + 4);
	}

	/// <summary>
	/// Returns the node pointer kept in the iterator's second word.
	/// </summary>
	internal unsafe static cu.a* GetNodeNext(cm.a* iterator)
	{
		return (cu.a*)(*(int*)((nint)iterator + 4));
	}

	/// <summary>
	/// Returns the address of the byte at offset 65 of a cu.a node. The companion
	/// GetNodeDataPointer returns offset 64.
	/// </summary>
	internal unsafe static sbyte* GetNodeTagPointer(cu.a* node)
	{
		return (sbyte*)((nint)node + 65);
	}

	/// <summary>
	/// The link at offset 0 coincides with the node's own address, so a plain cast yields the slot.
	/// </summary>
	internal unsafe static cu.a** CastNodeToSlot(cu.a* node)
	{
		return (cu.a**)node;
	}

	/// <summary>
	/// Address of the link word at offset 4 of the node.
	/// </summary>
	internal unsafe static cu.a** GetNodeLinkPointer(cu.a* node)
	{
		return (cu.a**)((nint)node + 4);
	}

	/// <summary>
	/// Despite the name, this only returns the address of the link word at offset 8; the node is
	/// not changed.
	/// </summary>
	internal unsafe static cu.a** DetachNode(cu.a* node)
	{
		return (cu.a**)((nint)node + 8);
	}

	/// <summary>
	/// The tree's word at offset 24 points to a node; this returns the address of that node's link
	/// at offset 8. GetHeadLinkPointer uses the same node's offset 4.
	/// </summary>
	internal unsafe static cu.a** GetRootLinkPointer(cm* tree)
	{
		return (cu.a**)(*(int*)((nint)tree + 24) + 8);
	}

	internal unsafe static ad* CastToAddress(cr* value)
	{
		return (ad*)value;
	}

	/// <summary>
	/// Frees the node's memory without destroying its value; use DestroyNodeValue first if the
	/// value is live.
	/// </summary>
	internal unsafe static void DeallocateNode(cw* allocator, cu.a* node, uint count)
	{
		FreeMemory(node);
	}

	/// <summary>
	/// Calls le on the iterator and returns the same pointer so that calls can be chained.
	/// </summary>
	internal unsafe static cm.a* DetachNode(cm.a* iterator)
	{
		le(iterator);
		return iterator;
	}

	/// <summary>
	/// Calls b on the iterator and returns it unchanged, for chaining.
	/// </summary>
	internal unsafe static cm.a* GetNodeDataPointer(cm.a* iterator)
	{
		b(iterator);
		return iterator;
	}

	/// <summary>
	/// Builds an iterator whose pointer is the element-range start at offset 12.
	/// ReportInvalidParameter is called when the start lies above the end at offset 16.
	/// </summary>
	internal unsafe static b7* GetConstBeginIterator(b5* vector, b7* iterator)
	{
		ad* ptr = (ad*)(*(int*)((nint)vector + 12));
		*(int*)iterator = 0;
		if ((nuint)(nint)ptr > (uint)(*(int*)((nint)vector + 16)))
		{
			ReportInvalidParameter();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)ptr;
		return iterator;
	}

	/// <summary>
	/// Builds an iterator whose pointer is the element-range end at offset 16, with the same
	/// start-not-above-end check as GetConstBeginIterator.
	/// </summary>
	internal unsafe static b7* GetConstEndIterator(b5* vector, b7* iterator)
	{
		ad* ptr = (ad*)(*(int*)((nint)vector + 16));
		*(int*)iterator = 0;
		if ((uint)(*(int*)((nint)vector + 12)) > (nuint)(nint)ptr)
		{
			ReportInvalidParameter();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)ptr;
		return iterator;
	}

	/// <summary>
	/// Byte at offset 64 of a cu.a node.
	/// </summary>
	internal unsafe static sbyte* GetNodeDataPointer(cu.a* node)
	{
		return (sbyte*)((nint)node + 64);
	}

	/// <summary>
	/// Address of link slot 4 in the node that the tree's word at offset 24 points to.
	/// </summary>
	internal unsafe static cu.a** GetHeadLinkPointer(cm* tree)
	{
		return (cu.a**)(*(int*)((nint)tree + 24) + 4);
	}

	/// <summary>
	/// Calls lg on the node.
	/// </summary>
	internal unsafe static void DestroyNodeValue(cw* allocator, cu.a* node)
	{
		lg(node);
	}

	/// <summary>
	/// Forward counterpart of MoveRangeBackward. It copies front to back with AssignValue, so it
	/// suits a destination at or below the source, and it returns the end of the copied range.
	/// Example: first 1000, last 1056 (2 elements) and destination 500 return 556; the copies go to
	/// 500 and 528.
	/// </summary>
	internal unsafe static ad* MoveRangeForward(ad* first, ad* last, ad* destination)
	{
		ad* ptr = (ad*)(((nint)last - (nint)first) / 28 * 28 + (nint)destination);
		ad* ptr2 = first;
		if (first != last)
		{
			nint offset = (nint)destination - (nint)first;
			do
			{
				AssignValue((ad*)(offset + (nint)ptr2), ptr2);
				ptr2 = (ad*)((nint)ptr2 + 28);
			}
			while (ptr2 != last);
		}
		return ptr;
	}

	/// <summary>
	/// Exchanges two bytes through a temporary. When both pointers are the same, the swap is
	/// skipped.
	/// </summary>
	internal unsafe static void SwapBytes(sbyte* first, sbyte* second)
	{
		if (first != second)
		{
			sbyte b = *first;
			*first = *second;
			*second = b;
		}
	}

	/// <summary>
	/// Copies the managed file info into the native struct: bool at 0, int header length at 4, IQ
	/// data length at 8, marker length at 16. If either argument is null, nothing is written.
	/// </summary>
	internal unsafe static void CopyWaveformFileInfo(c7* target, SourceWaveformServices.WaveformFileInfo info)
	{
		if (target != null && info != null)
		{
			*(bool*)target = info.FormatValid;
			*(int*)((nint)target + 4) = info.HeaderLength;
			*(long*)((nint)target + 16) = info.MarkerLength;
			*(long*)((nint)target + 8) = info.IqDataLength;
		}
	}

	/// <summary>
	/// Writes each managed header property to its fixed offset in the native struct. The routing
	/// and on/off fields are truncated to one signed byte, so values above 127 wrap to negative.
	/// Doubles sit on 8-byte offsets and floats on 4-byte offsets. A null target or description
	/// leaves memory untouched.
	/// </summary>
	internal unsafe static void CopyHeaderDescription(c8* target, SourceWaveformServices.WfmHeaderDescription description)
	{
		if (target != null && description != null)
		{
			*(sbyte*)((nint)target + 20) = (sbyte)description.AlcHoldRouting;
			*(bool*)target = description.SupportsTcaLicensing;
			*(double*)((nint)target + 8) = description.SampleRate;
			*(sbyte*)((nint)target + 16) = (sbyte)description.Event1Routing;
			*(sbyte*)((nint)target + 17) = (sbyte)description.Event2Routing;
			*(sbyte*)((nint)target + 18) = (sbyte)description.Event3Routing;
			*(sbyte*)((nint)target + 19) = (sbyte)description.Event4Routing;
			*(sbyte*)((nint)target + 21) = (sbyte)description.AltPowerRouting;
			*(sbyte*)((nint)target + 22) = (sbyte)description.PulseRouting;
			*(double*)((nint)target + 24) = description.PeakPower;
			*(double*)((nint)target + 32) = description.RMS;
			*(float*)((nint)target + 40) = description.RuntimeScaling;
			*(ushort*)((nint)target + 44) = description.MarkerPolarity;
			*(double*)((nint)target + 48) = description.FrequencyOffset;
			*(sbyte*)((nint)target + 56) = (sbyte)description.RealtimeNoiseOnOff;
			*(float*)((nint)target + 60) = description.NoiseCnRatioindB;
			*(double*)((nint)target + 64) = description.CarrierBandwidth;
			*(double*)((nint)target + 72) = description.NoiseBandwidth;
			*(double*)((nint)target + 80) = description.RealtimeNoiseCarrierRmsOverride;
			*(ushort*)((nint)target + 88) = description.OptimizedforPlatform;
			*(sbyte*)((nint)target + 90) = (sbyte)description.DacOverflowProtectionState;
			*(double*)((nint)target + 96) = description.CarrierBitRate;
			*(sbyte*)((nint)target + 104) = (sbyte)description.NoiseCnRatioFormat;
		}
	}

	/// <summary>
	/// Zeroes both 32-bit words and returns the same pointer for chaining.
	/// </summary>
	internal unsafe static c6* ResetPair(c6* pair)
	{
		*(int*)pair = 0;
		*(int*)((nint)pair + 4) = 0;
		return pair;
	}

	/// <summary>
	/// The native c5 value is converted numerically to AcclLicenseType, so the two enums must keep
	/// matching numbers. The three remaining arguments pass through unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeExplorer(c5 licenseType, int option, [MarshalAs(UnmanagedType.U1)] bool firstFlag, [MarshalAs(UnmanagedType.U1)] bool secondFlag)
	{
		return SourceWaveformServices.SourceWfmExplorer.Initialize((SourceWaveformServices.AcclLicenseType)licenseType, option, firstFlag, secondFlag);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FinishExplorer([MarshalAs(UnmanagedType.U1)] bool flag)
	{
		return SourceWaveformServices.SourceWfmExplorer.Finish(flag);
	}

	/// <summary>
	/// Both paths must be non-null, null-terminated UTF-16 strings; they are copied into managed
	/// strings with Marshal.PtrToStringUni. If either pointer is null, the explorer is not called
	/// and -1 is returned.
	/// </summary>
	internal unsafe static int SetWaveformInfo(char* waveformFile, char* markerFile)
	{
		if (waveformFile != null && markerFile != null)
		{
			string filename = Marshal.PtrToStringUni((nint)waveformFile);
			string markerFilename = Marshal.PtrToStringUni((nint)markerFile);
			return SourceWaveformServices.SourceWfmExplorer.SetWaveformInfo(filename, markerFilename);
		}
		return -1;
	}

	internal static void CloseDecipherFile()
	{
		SourceWaveformServices.SourceWfmExplorer.CloseOnDecipherFile();
	}

	/// <summary>
	/// Narrows g0 to a signed byte; higher bits are dropped.
	/// </summary>
	internal static sbyte GetStateByte()
	{
		return (sbyte)g0;
	}

	/// <summary>
	/// Bounds-checks index against (end − start) / 28 before computing start + index × 28. Example:
	/// with 3 elements starting at 1000, index 2 returns 1056, while index 3 triggers
	/// ReportInvalidParameter.
	/// </summary>
	internal unsafe static ad* GetElementAt(b5* vector, uint index)
	{
		if (index >= (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 28))
		{
			ReportInvalidParameter();
		}
		return (ad*)((int)(index * 28u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// True when the first byte of the flag object is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFlagSet(cd* flag)
	{
		return *(byte*)flag != 0;
	}

	internal unsafe static void DestroyValueAt(ad* value, dr* allocator)
	{
		DestroyValue(value);
	}

	/// <summary>
	/// Answers from the LicenseManager singleton, and returns false when GetInstance yields null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckServerLicense(cc* checker)
	{
		LicenseManager licenseManager = LicenseManager.GetInstance();
		if (licenseManager != null)
		{
			return licenseManager.IsServerLicensed();
		}
		return false;
	}

	/// <summary>
	/// dq counterpart of GetSpanBounds: bounds[0] gets the tree's word at 0 and bounds[4] gets its
	/// pointer at 24.
	/// </summary>
	internal unsafe static dq.b* GetBoundsOfTree(dq* tree, dq.b* bounds)
	{
		*(int*)((nint)bounds + 4) = *(int*)((nint)tree + 24);
		*(int*)bounds = *(int*)tree;
		return bounds;
	}

	/// <summary>
	/// dq.a version of the iterator equality check, with the same nonzero, matching-owner
	/// precondition.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreEqualTreeNodes(dq.a* first, dq.a* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) == *(int*)((nint)second + 4);
	}

	/// <summary>
	/// dq.a version of the inequality check, with the same precondition.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualTreeNodes(dq.a* first, dq.a* second)
	{
		uint num = (uint)(*(int*)first);
		if (num == 0 || num != (uint)(*(int*)second))
		{
			ReportInvalidParameter();
		}
		return *(int*)((nint)first + 4) != *(int*)((nint)second + 4);
	}

	/// <summary>
	/// Runs DestroyValue on the object in place; it frees no memory.
	/// </summary>
	internal unsafe static void FreeTreeSentinel(ds* sentinel)
	{
		DestroyValue((ad*)sentinel);
	}

	/// <summary>
	/// Frees the pointer stored in the header's first word and leaves the word itself unchanged.
	/// </summary>
	internal unsafe static void FreeTreeHeader(dt* header)
	{
		FreeMemory((void*)(*(int*)header));
	}

	/// <summary>
	/// du.a nodes also keep their value 12 bytes in.
	/// </summary>
	internal unsafe static ad* GetNodeValuePointer(du.a* node)
	{
		return (ad*)((nint)node + 12);
	}

	/// <summary>
	/// Returns the du.a node pointer held in the iterator's second word.
	/// </summary>
	internal unsafe static du.a* GetNodeNext(dq.a* iterator)
	{
		return (du.a*)(*(int*)((nint)iterator + 4));
	}

	/// <summary>
	/// In du.a nodes the marker byte is at offset 45, which is the byte DestroySubtree tests to
	/// stop.
	/// </summary>
	internal unsafe static sbyte* GetNodeTagPointer(du.a* node)
	{
		return (sbyte*)((nint)node + 45);
	}

	/// <summary>
	/// Offset-0 link of a du.a node, reached by a plain cast.
	/// </summary>
	internal unsafe static du.a** CastNodeToSlot(du.a* node)
	{
		return (du.a**)node;
	}

	/// <summary>
	/// Address of the du.a link at offset 4.
	/// </summary>
	internal unsafe static du.a** GetNodeLinkPointer(du.a* node)
	{
		return (du.a**)((nint)node + 4);
	}

	/// <summary>
	/// Returns the address of the du.a link at offset 8 and does not unlink anything.
	/// </summary>
	internal unsafe static du.a** DetachNode(du.a* node)
	{
		return (du.a**)((nint)node + 8);
	}

	/// <summary>
	/// Address of link slot 8 in the node that the dq tree's word at offset 24 points to.
	/// </summary>
	internal unsafe static du.a** GetRootLinkPointer(dq* tree)
	{
		return (du.a**)(*(int*)((nint)tree + 24) + 8);
	}

	internal unsafe static ad* CastToAddress(ds* value)
	{
		return (ad*)value;
	}

	/// <summary>
	/// Frees the du.a node's memory only; its value must be destroyed separately.
	/// </summary>
	internal unsafe static void DeallocateNode(dw* allocator, du.a* node, uint count)
	{
		FreeMemory(node);
	}

	/// <summary>
	/// Calls lj on the iterator and returns it for chaining.
	/// </summary>
	internal unsafe static dq.a* DetachNode(dq.a* iterator)
	{
		lj(iterator);
		return iterator;
	}

	/// <summary>
	/// Calls b on the iterator and returns it for chaining.
	/// </summary>
	internal unsafe static dq.a* GetNodeDataPointer(dq.a* iterator)
	{
		b(iterator);
		return iterator;
	}

	/// <summary>
	/// Byte at offset 44 of a du.a node, just before the stop byte at 45.
	/// </summary>
	internal unsafe static sbyte* GetNodeDataPointer(du.a* node)
	{
		return (sbyte*)((nint)node + 44);
	}

	/// <summary>
	/// Address of link slot 4 in the node that the dq tree's word at offset 24 points to.
	/// </summary>
	internal unsafe static du.a** GetHeadLinkPointer(dq* tree)
	{
		return (du.a**)(*(int*)((nint)tree + 24) + 4);
	}

	/// <summary>
	/// Frees a whole du.a subtree. It recurses down the link at offset 8 and loops along the link
	/// at offset 0, so recursion depth grows only with chains through offset 8. A node whose byte
	/// at offset 45 is nonzero ends the walk and is itself neither destroyed nor freed.
	/// </summary>
	internal unsafe static void DestroySubtree(dq* tree, du.a* node)
	{
		du.a* ptr2 = node;
		if (*(sbyte*)((nint)node + 45) == 0)
		{
			do
			{
				// The offset-8 subtree is cleared before this node is released, because its link
				// is read from the node about to be freed.
				DestroySubtree(tree, (du.a*)(*(int*)((nint)ptr2 + 8)));
				ptr2 = (du.a*)(*(int*)ptr2);
				// The next node is saved in ptr2 before this node's value is destroyed and its
				// memory freed, so the walk never reads freed memory.
				DestroyValue((ad*)((nint)node + 12));
				FreeMemory(node);
				node = ptr2;
			}
			while (*(sbyte*)((nint)ptr2 + 45) == 0);
		}
	}

	/// <summary>
	/// Destroys the value at offset 12 of the du.a node and leaves the node allocated.
	/// </summary>
	internal unsafe static void DestroyNodeValue(dw* allocator, du.a* node)
	{
		ad* value = (ad*)((nint)node + 12);
		DestroyValue(value);
	}

	/// <summary>
	/// Traced by cases: it returns true when im equals uint.MaxValue, and true when ig differs from
	/// uint.MaxValue. Otherwise it returns true only when im is neither 0 nor 1. Example: im 5 with
	/// ig uint.MaxValue gives true, and im 1 with ig uint.MaxValue gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreBothCountersZero()
	{
		int num;
		if (im != uint.MaxValue)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		if (num == 0)
		{
			return true;
		}
		int num2;
		if (ig != uint.MaxValue)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if (num2 != 0)
		{
			return true;
		}
		int result;
		if (!(im == 1) && !(im == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Calls GC.KeepAlive on a boxed constant and returns 0 whatever context holds.
	/// </summary>
	internal unsafe static int ReturnZeroAndKeepAlive(void* context)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when ah() holds and hs is false, or when ag() holds, hu is false and ij is zero; false
	/// otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRetryConnection()
	{
		int result;
		if ((ah() && !hs) || (ag() && !hu && ij == 0))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// This and the reset helpers after it each write a zero or false into one static, with no
	/// locking. They are meant for single-threaded start-up or teardown.
	/// </summary>
	internal static void ResetReferenceCount()
	{
		referenceCount = 0;
	}

	internal static void ResetUnloadFlag()
	{
		unloadStarted = 0;
	}

	internal static void ResetInitializedFlag()
	{
		isInitialized = false;
	}

	/// <summary>
	/// Writes a zero d1.a into the cached handle. The sibling helpers do the same for I, Q and D.
	/// </summary>
	internal static void ClearCachedHandleN()
	{
		cachedHandleN = (d1.a)0;
	}

	internal static void ClearCachedHandleI()
	{
		cachedHandleI = (d1.a)0;
	}

	internal static void ClearCachedHandleQ()
	{
		cachedHandleQ = (d1.a)0;
	}

	internal static void ClearCachedHandleD()
	{
		cachedHandleD = (d1.a)0;
	}

	/// <summary>
	/// Stores the default-appdomain failure text in the support object's GC handle before calling
	/// ae(). A later read through GetGCHandleTarget on that handle then yields this text.
	/// </summary>
	internal unsafe static void OnDefaultAppDomainInitFailed(dy* support)
	{
		SetGCHandleTarget((dz*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ae();
	}

	/// <summary>
	/// Replaces the handle's message with the unload-registration text, then registers
	/// OnDomainUnload through the native RegisterDomainUnload.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(dy* support)
	{
		SetGCHandleTarget((dz*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterDomainUnload(OnDomainUnload);
	}

	/// <summary>
	/// Thin wrapper that calls k(); OnDomainUnloadException uses it on its rollback path.
	/// </summary>
	internal static void ReleaseHandlesAndCounters()
	{
		k();
	}

	/// <summary>
	/// Runs n(), clears hs and hu, and returns 0. UninitializeNativeState runs only while hy is
	/// set. Clearing hy and ij afterwards stops a repeated call from uninitializing twice.
	/// </summary>
	internal unsafe static int OnProcessExit(void* context)
	{
		n();
		hs = false;
		if (hy)
		{
			UninitializeNativeState();
			ij = (d4)0;
			hy = false;
		}
		hu = false;
		return 0;
	}

	/// <summary>
	/// Does nothing unless referenceCount is nonzero. The exchange on unloadStarted lets only the
	/// first caller continue. k() always runs for that caller; v() runs only when this decrement
	/// brought hv to zero. The decrement result is taken before k() so that k() cannot change the
	/// outcome.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object sender, EventArgs e)
	{
		if (referenceCount != 0)
		{
			// Interlocked.Exchange returns the previous value, so exactly one thread sees 0 even
			// under concurrent unload events.
			if (Interlocked.Exchange(ref unloadStarted, 1) == 0)
			{
				bool flag = Interlocked.Decrement(ref hv) == 0;
				k();
				if (flag)
				{
					v();
				}
			}
		}
	}

	/// <summary>
	/// Rolls back one registration after a load failure: it decrements hv, calls
	/// ReleaseHandlesAndCounters, and calls v() if hv reached zero. Any exception during rollback
	/// is rethrown through ThrowNestedModuleLoadException, paired with the exception that started
	/// the rollback.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void OnDomainUnloadException(dy* support, Exception exception)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref hv) == 0;
			ReleaseHandlesAndCounters();
			if (flag)
			{
				v();
			}
		}
		catch (Exception ex)
		{
			// A failure during rollback is reported together with the original exception, so
			// neither one is lost.
			ThrowNestedModuleLoadException(exception, ex);
		}
		catch
		{
			// This catch also takes exceptions that do not derive from Exception; those have no
			// inner object, so null is passed.
			ThrowNestedModuleLoadException(exception, null);
		}
	}

	/// <summary>
	/// Stores a generic failure message in the GC handle, counts the registration in hv, then calls
	/// d(support). On any exception it undoes the count only if the increment took place. It then
	/// reports a module-load failure using whatever message the handle holds at that moment.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void RegisterDomainHandlers(dy* support)
	{
		bool flag = false;
		// Prepares the constrained region so that its finally block runs without interruption by
		// thread aborts or JIT failures.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGCHandleTarget((dz*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Doing the increment in the finally of an empty try means it cannot be torn by an
				// asynchronous abort. flag is set in the same block, so flag is true exactly when
				// hv was raised.
				Interlocked.Increment(ref hv);
				flag = true;
			}
			// Steps inside d may overwrite the handle's message; the catch blocks read it back, so
			// the reported text names the last stage reached.
			d(support);
		}
		catch (Exception ex)
		{
			// Undo the hv increment only when it actually happened; an earlier failure has nothing
			// to roll back.
			if (flag)
			{
				OnDomainUnloadException(support, ex);
			}
			ThrowModuleLoadException(GetGCHandleTarget((dz*)support), ex);
		}
		catch
		{
			if (flag)
			{
				OnDomainUnloadException(support, null);
			}
			ThrowModuleLoadException(GetGCHandleTarget((dz*)support), null);
		}
	}

	/// <summary>
	/// Allocates the GC handle inside support and returns support for chaining.
	/// </summary>
	internal unsafe static dy* AllocateHandleAndReturn(dy* support)
	{
		AllocateGCHandle((dz*)support);
		return support;
	}

	/// <summary>
	/// Frees the GC handle held in support and zeroes its slot.
	/// </summary>
	internal unsafe static void FreeHandleValue(dy* support)
	{
		FreeGCHandle((dz*)support);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value in the first 32-bit word of
	/// the handle slot. SetGCHandleTarget later attaches a message to it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static dz* AllocateGCHandle(dz* handle)
	{
		nint intPtr = (nint)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr;
		return handle;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored word, frees it, and writes 0 back, so a stale value is
	/// not left behind.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeGCHandle(dz* handle)
	{
		nint intPtr = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Replaces the handle's target with message and returns the slot for chaining. The handle must
	/// already have been allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static dz* SetGCHandleTarget(dz* handle, string message)
	{
		nint intPtr = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = message;
		return handle;
	}

	/// <summary>
	/// Casts the target to string, so the handle must hold a string or null; any other object makes
	/// the cast throw.
	/// </summary>
	internal unsafe static string GetGCHandleTarget(dz* handle)
	{
		nint intPtr = new IntPtr(*(int*)handle);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Boxes a GCHandle rebuilt from gcHandleValue, or returns null when no value is stored.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetGCHandleValueType()
	{
		if (gcHandleValue != null)
		{
			nint intPtr = new IntPtr(gcHandleValue);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	/// <summary>
	/// True when t() returns something non-null.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsGCHandleAllocated()
	{
		int result;
		if (t() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Calls a(...) with a fresh object only when IsGCHandleAllocated is false, after clearing
	/// gcHandleValue and restarting nestingDepth at zero. It then increments nestingDepth on every
	/// call, so each call must be matched by ReleaseGCHandleReference.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void EnsureGCHandleAllocated()
	{
		if (!IsGCHandleAllocated())
		{
			object @object = new object();
			gcHandleValue = null;
			a(@object);
			nestingDepth = 0;
		}
		nestingDepth = nestingDepth + 1;
	}

	/// <summary>
	/// Always raises nestingDepth through EnsureGCHandleAllocated, even if the result is false, so
	/// a release is owed either way.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryAcquireGCHandle()
	{
		EnsureGCHandleAllocated();
		return IsGCHandleAllocated();
	}

	/// <summary>
	/// Decrements nestingDepth and calls s() when it reaches zero. Example: two acquires followed
	/// by two releases call s() once, on the second release.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseGCHandleReference()
	{
		nestingDepth = nestingDepth - 1;
		if (nestingDepth == 0)
		{
			s();
		}
	}

	/// <summary>
	/// When the GC handle can be acquired, it allocates 128 bytes of HGlobal memory, stores the
	/// encoded address in both h8 and h9, sets h6 to 32 and returns 1. It returns 0 when the handle
	/// cannot be acquired, in which case nothing is allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int InitializeFunctionPointerH8()
	{
		int num = 0;
		if (TryAcquireGCHandle())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			// The address is stored encoded, so readers must pass it through DecodePointer before
			// use.
			h8 = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			h9 = h8;
			// The 128 bytes hold 32 four-byte entries, and 32 is the count written here.
			h6 = 32u;
			num = 1;
		}
		return num;
	}

	/// <summary>
	/// Same allocation as InitializeFunctionPointerH8, but into callbackPointerA, callbackPointerB
	/// and bufferSizeA. It returns 1 even when the handle cannot be acquired and nothing was
	/// allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int InitializeFunctionPointerH5()
	{
		if (TryAcquireGCHandle())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			callbackPointerA = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			callbackPointerB = callbackPointerA;
			bufferSizeA = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines d8, which ResolveFunctionPointer uses to
	/// resolve tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetCurrentModuleHandle()
	{
		return typeof(d8).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's numeric value as a metadata method token in this module, resolves it to
	/// a method handle, and returns that method's native entry point. A value that is not a valid
	/// token in this module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		IntPtr functionPointer = GetCurrentModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Imported from the SourceWaveformServices library with the cdecl convention. SetLastError
	/// makes the marshaller save the Win32 last error after the call, readable through
	/// Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FreeMemory(void* memory);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseMemory(void* memory);

	/// <summary>
	/// ThisCall passes the first argument as the native object's this pointer, so instance must
	/// address a live object of the expected native type.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyObject(ao* instance);

	/// <summary>
	/// Copy-constructs into instance from source and returns instance. ConstructCopy wraps it with
	/// the placement-failure handling.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* CopyConstructValue(ad* instance, ad* source);

	/// <summary>
	/// Runs the native destructor of a 28-byte value without freeing its memory. DestroyRange,
	/// ClearBuffer and the tree helpers call it before FreeMemory.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyValue(ad* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetValueText(ad* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* ConstructValueFromText(ad* instance, sbyte* text);

	/// <summary>
	/// Raw native allocation of size bytes, paired with FreeMemory.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* AllocateMemory(uint size);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int QueryNativeState();

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegisterExitCallback(void* callback);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeNativeBlock(void* block, ak* info);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetNativeValue(void* target, int value);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InvokeNativeHandler(void* handler, void* context, int code, void* data);

	/// <summary>
	/// Called by every bounds and owner check in this class. The helpers continue after it returns,
	/// so the checks rely on it not returning normally for a real violation.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ReportInvalidParameter();

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareNative(void* first, void* second);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ao* ConstructObjectFromText(ao* instance, sbyte** text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ao* ConstructObject(ao* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* CopyConstructWide(bk* instance, bk* source);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyWide(bk* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ao* CopyConstructObject(ao* instance, ao* source);

	/// <summary>
	/// Backs both ReadInt64Value and ReadInt64ValueAlt.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long QueryInt64(long* value);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ao* ConstructObjectFromText(ao* instance, sbyte** text, int flags);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* ConstructValue(ad* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetValueCharAt(ad* instance, uint index);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* AssignValue(ad* instance, ad* source);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void TransferValue(ad* instance, ad* source);

	/// <summary>
	/// Unlike the imports above, this has no DllImport: MethodImplOptions.Unmanaged with
	/// PreserveSig marks an unmanaged body taken from this module itself, called with its signature
	/// kept as declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern cc* ConstructChecker(cc* instance);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyChecker(cc* instance);

	/// <summary>
	/// The U1 attribute marshals the result as a one-byte bool, not a four-byte Win32 BOOL, and
	/// must match the native return type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool RunChecker(cc* instance, b5* items, byte* buffer, int length, int option);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool RunCheckerAlternate(cc* instance, b5* items, byte* buffer, int length, int option);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CheckValue(ad* value, [MarshalAs(UnmanagedType.U1)] bool flag);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ProcessBuffers(byte* first, byte* second);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* AppendValue(ad* instance, ad* source);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* AssignValueText(ad* instance, sbyte* text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetValueLength(ad* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ResizeValue(ad* instance, uint length);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FindValueText(ad* instance, sbyte* text, uint start);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* SubstringValue(ad* instance, ad* result, uint start, uint length);

	/// <summary>
	/// Fills the vector at parts using the 28-byte element layout shared with the vector helpers
	/// above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SplitText(sbyte* text, int separator, b5* parts);

	/// <summary>
	/// Constructs a native header object in place; the accessors below all take this same b6
	/// pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern b6* ConstructHeader(b6* header);

	/// <summary>
	/// Reads length bytes from buffer into the header and reports success as a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ReadHeader(b6* header, byte* buffer, int length);

	/// <summary>
	/// Writes the header into buffer and returns an int result from the native side.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WriteHeader(b6* header, byte* buffer, int length);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ConfigureHeader(b6* header, uint value);

	/// <summary>
	/// Getter and setter pairs for each header field follow. Every setter returns a one-byte bool
	/// from native code, and these fields line up with those that CopyHeaderDescription writes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetSampleRate(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetSampleRate(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetEvent1Routing(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetEvent1Routing(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetEvent2Routing(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetEvent2Routing(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetEvent3Routing(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetEvent3Routing(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetEvent4Routing(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetEvent4Routing(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetAlcHoldRouting(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetAlcHoldRouting(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetAltPowerRouting(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetAltPowerRouting(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetPulseRouting(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetPulseRouting(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetPeakPower(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetPeakPower(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetRms(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetRms(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern float GetRuntimeScaling(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetRuntimeScaling(b6* header, float value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort GetMarkerPolarity(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetMarkerPolarity(b6* header, ushort value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetFrequencyOffset(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetFrequencyOffset(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetRealtimeNoiseOnOff(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetRealtimeNoiseOnOff(b6* header, byte value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern float GetNoiseCnRatio(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetNoiseCnRatio(b6* header, float value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetCarrierBandwidth(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetCarrierBandwidth(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetNoiseBandwidth(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetNoiseBandwidth(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetRealtimeNoiseCarrierRmsOverride(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetRealtimeNoiseCarrierRmsOverride(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort GetOptimizedForPlatform(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetOptimizedForPlatform(b6* header, ushort value);

	/// <summary>
	/// Read-only accessor for the DAC overflow protection byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetDacOverflowProtectionState(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double GetCarrierBitRate(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetCarrierBitRate(b6* header, double value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte GetNoiseCnRatioFormat(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetNoiseCnRatioFormat(b6* header, byte value);

	/// <summary>
	/// Pointer to the header's raw bytes; GetHeaderSize gives their count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* GetHeaderData(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHeaderSize(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetHeaderData(b6* header, byte* buffer, int length);

	/// <summary>
	/// Extra-data accessors take an explicit length, like SetHeaderData.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* GetHeaderExtraData(b6* header);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetHeaderExtraData(b6* header, byte* buffer, int length);

	/// <summary>
	/// Value predicates on the shared 28-byte ad type, each returning a one-byte bool.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsValueValid(ad* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ValuesEqual(ad* first, ad* second);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsValueAvailable(ad* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsValueReady(ad* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* CombineValues(ad* first, ad* second);

	/// <summary>
	/// Constructs a bv handle in place; the bu functions below query length, status and open state.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bv* ConstructHandle(bv* handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CloseHandleBase(bu* handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long GetHandleLength(bu* handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetHandleStatus(bu* handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsHandleOpen(bu* handle);

	/// <summary>
	/// Parses text in the given radix and stores the position where parsing stopped through end.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ParseInteger(sbyte* text, sbyte** end, int radix);

	/// <summary>
	/// Returns a pointer to the native error number, which can be read after calls such as
	/// ParseInteger.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int* GetErrorNumber();

	/// <summary>
	/// Constructs a bo handle from a UTF-16 path and a caller-owned buffer; the open, read, write
	/// and close functions act on that handle.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bo* ConstructSecondaryHandle(bo* handle, char* path, byte* buffer, int length);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool OpenSecondaryHandle(bo* handle, [MarshalAs(UnmanagedType.U1)] bool flag);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void CloseSecondaryHandle(bo* handle);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WriteSecondaryHandle(bo* handle, byte* buffer, int length);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ReadSecondaryHandle(bo* handle, byte* buffer, int length);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* AllocateArray(uint size);

	/// <summary>
	/// The ordering used by CompareKeys.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ValueLess(ad* first, ad* second);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ValueEqualsText(ad* value, sbyte* text);

	/// <summary>
	/// Parses a double from text and reports where parsing stopped through end.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double ParseDouble(sbyte* text, sbyte** end);

	/// <summary>
	/// Constructors and operations for the bk wide-text type, all using the thiscall convention.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* ConstructWide(bk* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* AssignWide(bk* instance, bk* source);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* ConstructWideFromText(bk* instance, char* text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* GetWideText(bk* instance);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetWideLength(bk* instance);

	/// <summary>
	/// U2 marshals the char as one 16-bit unit.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FindWideChar(bk* instance, [MarshalAs(UnmanagedType.U2)] char value, uint start);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* SubstringWide(bk* instance, bk* result, uint start, uint length);

	/// <summary>
	/// Native counterpart of CompareUnicodeSpans with the same argument order.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareWideText(char* first, char* second, uint count);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* CombineWideText(bk* instance, char* text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* AssignWideText(bk* instance, char* text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* AppendWideText(bk* instance, char* text);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FindWide(bk* instance, bk* value, uint start);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FindWideText(bk* instance, char* text, uint start);

	/// <summary>
	/// Stdcall import that fills buffer with at most size UTF-16 units for the given module.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetModuleFileNameNative(dh* module, char* buffer, uint size);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern dh* GetModuleHandleNative(char* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsWideEmpty(bk* instance);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool IsWideAvailable(bk* instance);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool CheckWideText(char* text);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bk* ComposeWide(bk* result, bk* first, bk* second, bk* third, bk* fourth);

	/// <summary>
	/// Maps one int code to another on the native side.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TranslateCode(int code);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint FindValue(ad* instance, ad* value, uint start);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetNativeContext();

	/// <summary>
	/// Ends the process through native code with the given code.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ExitNative(int code);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void TerminateNative();

	/// <summary>
	/// Blocks the calling thread for the given number of milliseconds.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SleepNative(uint milliseconds);

	/// <summary>
	/// RegisterDomainHandlers reports failures through this overload, passing the handle's message
	/// and the caught exception.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string message, Exception innerException);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string message);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void CleanupNativeState();

	/// <summary>
	/// OnDomainUnloadException uses this to combine the rollback failure with the original
	/// exception.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception outerException, Exception innerException);

	/// <summary>
	/// OnUnloadRegistrationFailed passes OnDomainUnload to this.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterDomainUnload(EventHandler handler);

	/// <summary>
	/// OnProcessExit calls this only while hy is set.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void UninitializeNativeState();

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void InitializeNativeState();

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InitializeNativeTable(d6* table);

	/// <summary>
	/// InitializeFunctionPointerH8 and InitializeFunctionPointerH5 store their blocks through this;
	/// DecodePointer recovers the raw address.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* pointer);

	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* pointer);

	/// <summary>
	/// Returns the encoded form of a null pointer, for comparison with stored encoded pointers.
	/// </summary>
	[DllImport("SourceWaveformServices", ExactSpelling = false, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetEncodedNullPointer();
}
