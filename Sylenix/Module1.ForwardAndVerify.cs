/*
 * Pointer-level helpers that let native, vector-like storage of fixed-size records be sized,
 * allocated, walked, copied and torn down from managed code. Size helpers multiply a count by the
 * record size and saturate to ulong.MaxValue past a per-type limit, and the Allocate methods pick
 * an allocation route by the resulting byte count. Iterators hold one 64-bit address in their
 * first 8 bytes: Init stores it, Advance adds the element size, and Distance subtracts two
 * addresses and divides by that size. Many accessors only reinterpret a storage block as its
 * allocator or value view at the same address, and the Copy, Construct and Destroy wrappers pass
 * that reinterpreted allocator to range routines. A separate group keeps a managed MillStrategy
 * reachable through a GCHandle whose IntPtr lives in a native slot, so each created or copied
 * handle must later be freed exactly once.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Sylenix.Dental;
using Sylenix.Utils;
using SylenixInterop;
using veltezo;
using msclr;
using NativeLayouts;

internal partial class Module1
{
	/// <summary>
	/// Allocates raw, unconstructed storage for _Count 160-byte blank records and returns its first
	/// address, or null for a zero count. Callers construct the elements afterwards, for example
	/// through CopyBlankInfos or ConstructBlankInfoAt.
	/// </summary>
	internal static unsafe blankInfoType* AllocateBlankInfos(BlankInfoAllocator* self, ulong _Count)
	{
		// The byte size is computed with unchecked 64-bit multiplication, so it can wrap; the next
		// check replaces a wrapped value.
		ulong luint64Size = _Count * 160UL;
		// 115292150460684697 is the largest count whose product with 160 still fits in 64 bits
		// (115292150460684697 × 160 = 18446744073709551520). Any larger count is forced to
		// ulong.MaxValue, so a wrapped, small byte size never reaches the allocator.
		if (115292150460684697UL < _Count)
		{
			luint64Size = ulong.MaxValue;
		}

		// Size classes: 4096 bytes or more goes through AllocateManuallyAligned, 1 to 4095 bytes
		// through @new, and 0 yields null. For example, 30 records need 4800 bytes and take the
		// aligned path, while 25 records need 4000 bytes and use @new.
		void* memory;
		if (luint64Size >= 4096UL)
		{
			memory = AllocateManuallyAligned(luint64Size);
		}
		else if (luint64Size != 0UL)
		{
			memory = @new(luint64Size);
		}
		else
		{
			memory = null;
		}

		return (blankInfoType*)memory;
	}

	/// <summary>
	/// Returns the storage's own address viewed as its Layout24Block32 part, so that part sits at
	/// offset 0 of the storage.
	/// </summary>
	internal static unsafe Layout24Block32* GetNativeBlock057Layout(NativeBlock057Storage* self)
	{
		return (Layout24Block32*)self;
	}

	/// <summary>
	/// Performs no comparison and accepts any pair of iterators, including iterators into different
	/// containers.
	/// </summary>
	internal static unsafe void VerifyNativeBlock057Iterators(Block8Slot23* self, Block8Slot23* _Right)
	{
	}

	/// <summary>
	/// Steps the iterator one element forward by adding 16 to the address in its first 8 bytes, so
	/// NativeBlock057 elements are 16 bytes apart. There is no end check, so advancing past the
	/// last element goes unnoticed.
	/// </summary>
	internal static unsafe Block8Slot23* AdvanceNativeBlock057Iterator(Block8Slot23* self)
	{
		*(long*)self += 16L;
		return self;
	}

	/// <summary>
	/// Points the iterator at _Parg. The container pointer is ignored, so the iterator stays valid
	/// only while the storage behind _Parg is not reallocated.
	/// </summary>
	internal static unsafe Block8Slot23* InitNativeBlock057Iterator(Block8Slot23* self, NativeBlock057* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	/// <summary>
	/// All the Get*Allocator*, Get*Values* and Get*First accessors below follow the same rule: they
	/// return the argument's own address under another type. The allocator, the value triple and
	/// the first-element pointer therefore all begin at offset 0 of the storage block.
	/// </summary>
	internal static unsafe NativeBlock057Allocator* GetNativeBlock057AllocatorOf(Block24Slot31* self)
	{
		return (NativeBlock057Allocator*)self;
	}

	/// <summary>
	/// Releases nothing; the elements and their buffer must be destroyed and freed separately, for
	/// example through DestroyNativeBlock057Elements.
	/// </summary>
	internal static unsafe void DisposeBlock24Slot31(Block24Slot31* self)
	{
	}

	/// <summary>
	/// Destroys each element in [_First, _Last) and passes the vector, reinterpreted as its
	/// allocator, to the range routine. The memory is not released here, and an empty range (_First
	/// equal to _Last) has nothing to destroy.
	/// </summary>
	internal static unsafe void DestroyNativeBlock057Elements(NativeBlock057Vector* self, NativeBlock057* _First, NativeBlock057* _Last)
	{
		DestroyNativeBlock057Range(_First, _Last, (NativeBlock057Allocator*)self);
	}

	internal static unsafe CalPointerValues* GetCalPointerValues(CalPointerStorage* self)
	{
		return (CalPointerValues*)self;
	}

	internal static unsafe CalPointerAllocator* GetCalPointerAllocator(CalPointerStorage* self)
	{
		return (CalPointerAllocator*)self;
	}

	internal static unsafe void VerifyCalIterators(Block8Slot29* self, Block8Slot29* _Right)
	{
	}

	/// <summary>
	/// Calibration-pointer elements are also 16 bytes, which matches CalPointerDistance shifting
	/// the byte difference right by 4.
	/// </summary>
	internal static unsafe Block8Slot29* AdvanceCalIterator(Block8Slot29* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Block8Slot29* InitCalIterator(Block8Slot29* self, NativeBlock076* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe void DisposeBlock24Slot37(Block24Slot37* self)
	{
	}

	/// <summary>
	/// Same pattern as the NativeBlock057 destroy helper: element lifetimes end for the half-open
	/// range, but the storage stays allocated.
	/// </summary>
	internal static unsafe void DestroyNativeRecordElements(NativeRecordVector* self, NativeRecord* _First, NativeRecord* _Last)
	{
		DestroyNativeRecordRange(_First, _Last, (NativeRecordAllocator*)self);
	}

	internal static unsafe void DestroyCalPointerElements(CalPointerVector* self, NativeBlock076* _First, NativeBlock076* _Last)
	{
		DestroyCalPointerRange(_First, _Last, (CalPointerAllocator*)self);
	}

	internal static unsafe void VerifyBlock24Slot65Compat(Block24Slot65* self, Block24Slot65* _Right)
	{
	}

	internal static unsafe NativeRecordAllocator* GetNativeRecordAllocator(NativeRecordStorage* self)
	{
		return (NativeRecordAllocator*)self;
	}

	internal static unsafe NativeRecord** GetNativeRecordFirst(Block24Slot58* self)
	{
		return (NativeRecord**)self;
	}

	internal static unsafe BlankAllocatorView* GetBlankAllocatorView(FixtureSlotStorage* self)
	{
		return (BlankAllocatorView*)self;
	}

	internal static unsafe BlankAllocatorView* GetBlankAllocatorViewConst(FixtureSlotStorage* self)
	{
		return (BlankAllocatorView*)self;
	}

	internal static unsafe FixtureSlotInfoAllocator* GetFixtureSlotInfoAllocator(FixtureSlotStorage* self)
	{
		return (FixtureSlotInfoAllocator*)self;
	}

	/// <summary>
	/// 461168601842738790 × 40 = 18446744073709551600, the largest multiple of the 40-byte fixture
	/// slot record that fits in 64 bits. This limit is the one FixtureSlotInfoAllocSize checks
	/// against.
	/// </summary>
	internal static unsafe ulong FixtureSlotInfoMaxCount(FixtureSlotInfoAllocator* self)
	{
		return 461168601842738790uL;
	}

	internal static unsafe FixtureSlotAllocatorView* GetFixtureSlotAllocatorView(BlankStorage* self)
	{
		return (FixtureSlotAllocatorView*)self;
	}

	internal static unsafe FixtureSlotAllocatorView* GetFixtureSlotAllocatorViewConst(BlankStorage* self)
	{
		return (FixtureSlotAllocatorView*)self;
	}

	internal static unsafe BlankInfoAllocator* GetBlankInfoAllocator(BlankStorage* self)
	{
		return (BlankInfoAllocator*)self;
	}

	/// <summary>
	/// Matches the threshold in AllocateBlankInfos and BlankInfoAllocSize, so a count accepted here
	/// never overflows the 160-byte multiplication.
	/// </summary>
	internal static unsafe ulong BlankInfoMaxCount(BlankInfoAllocator* self)
	{
		return 115292150460684697uL;
	}

	internal static unsafe PartAllocatorView* GetPartAllocatorView(NcJobStorage* self)
	{
		return (PartAllocatorView*)self;
	}

	internal static unsafe PartAllocatorView* GetPartAllocatorViewConst(NcJobStorage* self)
	{
		return (PartAllocatorView*)self;
	}

	internal static unsafe NcJobInfoAllocator* GetNcJobInfoAllocator(NcJobStorage* self)
	{
		return (NcJobInfoAllocator*)self;
	}

	/// <summary>
	/// 135637824071393761 × 136 = 18446744073709551496, the last count whose 136-byte NC job
	/// records fit in 64 bits.
	/// </summary>
	internal static unsafe ulong NcJobInfoMaxCount(NcJobInfoAllocator* self)
	{
		return 135637824071393761uL;
	}

	internal static unsafe NcJobAllocatorView* GetNcJobAllocatorView(ToolPathStorage* self)
	{
		return (NcJobAllocatorView*)self;
	}

	/// <summary>
	/// 20405690347023840 × 904 = 18446744073709551360, the last count whose 904-byte tool path
	/// records fit in 64 bits.
	/// </summary>
	internal static unsafe ulong ToolPathInfoMaxCount(ToolPathInfoAllocator* self)
	{
		return 20405690347023840uL;
	}

	internal static unsafe NativeBlock057Allocator* GetNativeBlock057Allocator(NativeBlock057Storage* self)
	{
		return (NativeBlock057Allocator*)self;
	}

	internal static unsafe NativeBlock057** GetNativeBlock057First(Block24Slot31* self)
	{
		return (NativeBlock057**)self;
	}

	internal static unsafe NativeBlock076** GetCalPointerFirst(Block24Slot37* self)
	{
		return (NativeBlock076**)self;
	}

	internal static unsafe CalPointerValues* GetCalPointerValuesOf(Block24Slot37* self)
	{
		return (CalPointerValues*)self;
	}

	internal static unsafe NativeRecordValues* GetNativeRecordValues(Block24Slot58* self)
	{
		return (NativeRecordValues*)self;
	}

	internal static unsafe Layout24Block32* GetLayout24Block32(Block24Slot31* self)
	{
		return (Layout24Block32*)self;
	}

	internal static unsafe CalPointerValues* GetCalPointerValuesConst(CalPointerStorage* self)
	{
		return (CalPointerValues*)self;
	}

	internal static unsafe NativeRecordValues* GetNativeRecordValuesOf(NativeRecordStorage* self)
	{
		return (NativeRecordValues*)self;
	}

	internal static unsafe Layout24Block32* GetNativeBlock057LayoutConst(NativeBlock057Storage* self)
	{
		return (Layout24Block32*)self;
	}

	/// <summary>
	/// Copy-constructs each NC job record of [_First, _Last) into raw memory starting at _Dest and
	/// returns the address just past the last written record. _Dest must already hold room for
	/// (_Last − _First) records.
	/// </summary>
	internal static unsafe ncJobInfo* CopyNcJobInfos(ToolPathCopySource* self, ncJobInfo* _First, ncJobInfo* _Last, ncJobInfo* _Dest)
	{
		return UninitializedCopyNcJobInfos(_First, _Last, _Dest, (NcJobInfoAllocator*)self);
	}

	internal static unsafe toolPathInfo* AddressOfToolPathInfo(toolPathInfo* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator argument is not used; only the element at _Ptr is destroyed, and its memory
	/// stays in place.
	/// </summary>
	internal static unsafe void DestroyToolPathInfoAt(ToolPathInfoAllocator* allocator, toolPathInfo* _Ptr)
	{
		DestroyToolPathInfo(_Ptr);
	}

	/// <summary>
	/// Works like CopyNcJobInfos, with 904-byte tool path records; an empty source range leaves
	/// _Dest unchanged.
	/// </summary>
	internal static unsafe toolPathInfo* CopyToolPathInfos(NativeBlockE* self, toolPathInfo* _First, toolPathInfo* _Last, toolPathInfo* _Dest)
	{
		return UninitializedCopyToolPathInfos(_First, _Last, _Dest, (ToolPathInfoAllocator*)self);
	}

	internal static unsafe fixtureslotInfoType* CopyFixtureSlotInfos(FixtureSlotBlock* self, fixtureslotInfoType* _First, fixtureslotInfoType* _Last, fixtureslotInfoType* _Dest)
	{
		return UninitializedCopyFixtureSlotInfos(_First, _Last, _Dest, (FixtureSlotInfoAllocator*)self);
	}

	internal static unsafe blankInfoType* CopyBlankInfos(BlankBlock* self, blankInfoType* _First, blankInfoType* _Last, blankInfoType* _Dest)
	{
		return UninitializedCopyBlankInfos(_First, _Last, _Dest, (BlankInfoAllocator*)self);
	}

	/// <summary>
	/// The Forward*, Move*, Unfancy* and ToAddress* helpers below return their argument unchanged.
	/// They add no conversion, so swapping one for another does not change behaviour.
	/// </summary>
	internal static unsafe Layout24Block32* ForwardLayout24Block32(Layout24Block32* _Val)
	{
		return _Val;
	}

	internal static unsafe NativeRecordValues* ForwardNativeRecordValues(NativeRecordValues* _Val)
	{
		return _Val;
	}

	internal static unsafe CalPointerValues* ForwardCalPointerValues(CalPointerValues* _Val)
	{
		return _Val;
	}

	internal static unsafe NativeBlock076* ForwardCalPointer(NativeBlock076* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeBlock076* MoveCalPointer(NativeBlock076* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeBlock076* UnfancyCalPointer(NativeBlock076* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe StringAllocatorBase* ForwardStringAllocatorBase(StringAllocatorBase* _Arg)
	{
		return _Arg;
	}

	internal static unsafe StringAllocator* ForwardStringAllocator(StringAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the byte size for _Count NC job records at 136 bytes each, saturated to
	/// ulong.MaxValue when the count is above the per-type limit. For example, 3 gives 408, and
	/// 135637824071393762 gives ulong.MaxValue instead of a wrapped value.
	/// </summary>
	internal static ulong NcJobInfoAllocSize(ulong _Count)
	{
		ulong luint64Size = _Count * 136UL;
		// The count is compared rather than the product, because a wrapped product can look like a
		// small, valid size.
		ulong result = ((_Count <= 135637824071393761UL) ? luint64Size : ulong.MaxValue);
		// This reassignment has no effect on the returned value.
		luint64Size = result;
		return result;
	}

	internal static ulong ToolPathInfoAllocSize(ulong _Count)
	{
		// At 904 bytes per record, 5 tool paths give 4520 bytes. That is above the 4096-byte
		// threshold the Allocate methods use to choose the aligned route.
		ulong luint64Size = _Count * 904UL;
		ulong result = ((_Count <= 20405690347023840UL) ? luint64Size : ulong.MaxValue);
		luint64Size = result;
		return result;
	}

	internal static ulong FixtureSlotInfoAllocSize(ulong _Count)
	{
		// At 40 bytes per record, 100 fixture slots need 4000 bytes and stay under the 4096
		// threshold.
		ulong luint64Size = _Count * 40UL;
		ulong result = ((_Count <= 461168601842738790UL) ? luint64Size : ulong.MaxValue);
		luint64Size = result;
		return result;
	}

	internal static ulong BlankInfoAllocSize(ulong _Count)
	{
		// Uses the same 160-byte size and limit as AllocateBlankInfos, so both report
		// ulong.MaxValue for the same counts.
		ulong luint64Size = _Count * 160UL;
		ulong result = ((_Count <= 115292150460684697UL) ? luint64Size : ulong.MaxValue);
		luint64Size = result;
		return result;
	}

	/// <summary>
	/// Always runs the record's destructor, and frees its 904 bytes only when bit 0 of deleteFlags
	/// is set, so a flag value of 0 destroys an element in place, such as one inside an array. The
	/// returned address is the same in both cases and must not be dereferenced once bit 0 has
	/// released the memory.
	/// </summary>
	internal static unsafe void* DeleteToolPathInfo(toolPathInfo* self, uint deleteFlags)
	{
		DestroyToolPathInfo(self);
		if ((deleteFlags & 1u) != 0)
		{
			delete(self, 904uL);
		}
		return self;
	}

	internal static unsafe NativeBlock057Allocator* IdentityNativeBlock057Allocator(NativeBlock057Allocator* self)
	{
		return self;
	}

	internal static unsafe NativeRecordAllocator* IdentityNativeRecordAllocator(NativeRecordAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// The return value of the range copy is dropped; use MoveCalPointers or the tagged variant
	/// when the end address is needed.
	/// </summary>
	internal static unsafe void CopyCalPointers(CalPointerVector* self, NativeBlock076* _First, NativeBlock076* _Last, NativeBlock076* _Dest)
	{
		UninitializedCopyCalPointers(_First, _Last, _Dest, (CalPointerAllocator*)self);
	}

	internal static unsafe NativeBlock076* MoveCalPointers(CalPointerVector* self, NativeBlock076* _First, NativeBlock076* _Last, NativeBlock076* _Dest)
	{
		return UninitializedMoveCalPointers(_First, _Last, _Dest, (CalPointerAllocator*)self);
	}

	internal static unsafe ulong CalPointerMaxCount(CalPointerVector* self)
	{
		return 1152921504606846975uL;
	}

	/// <summary>
	/// Same scheme as AllocateBlankInfos, for 16-byte elements. 1152921504606846975 is 2^60 − 1,
	/// and × 16 gives 2^64 − 16, so larger counts saturate to ulong.MaxValue.
	/// </summary>
	internal static unsafe NativeBlock076* AllocateCalPointers(CalPointerAllocator* self, ulong _Count)
	{
		ulong luint64Size = _Count * 16UL;
		if (1152921504606846975UL < _Count)
		{
			luint64Size = ulong.MaxValue;
		}

		void* memory;
		// For example, 256 elements need exactly 4096 bytes and take the aligned path, while 255
		// elements (4080 bytes) use @new.
		if (luint64Size >= 4096UL)
		{
			memory = AllocateManuallyAligned(luint64Size);
		}
		else if (luint64Size != 0UL)
		{
			memory = @new(luint64Size);
		}
		else
		{
			memory = null;
		}

		return (NativeBlock076*)memory;
	}

	internal static unsafe CalPointerAllocator* IdentityCalPointerAllocator(CalPointerAllocator* self)
	{
		return self;
	}

	internal static unsafe ulong CalPointerMaxCountOf(CalPointerAllocator* self)
	{
		return 1152921504606846975uL;
	}

	internal static unsafe CalPointerAllocator* GetCalPointerAllocatorOf(Block24Slot37* self)
	{
		return (CalPointerAllocator*)self;
	}

	/// <summary>
	/// The iterator-category tag only picks this overload; it is not read, and the copy is
	/// identical to CopyCalPointers.
	/// </summary>
	internal static unsafe void CopyCalPointersTagged(CalPointerVector* self, NativeBlock076* _First, NativeBlock076* _Last, NativeBlock076* _Dest, IteratorCategoryTag2 tag)
	{
		UninitializedCopyCalPointers(_First, _Last, _Dest, (CalPointerAllocator*)self);
	}

	internal static unsafe CalPointerAllocator* GetCalPointerAllocatorConst(CalPointerStorage* self)
	{
		return (CalPointerAllocator*)self;
	}

	internal static unsafe ncJobInfo* UnfancyNcJobInfo(ncJobInfo* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe NcJobInfoAllocator* ForwardNcJobInfoAllocator(NcJobInfoAllocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Takes two iterator slots, reads the address stored in each and returns the element count
	/// between them. For example, addresses 0x1000 and 0x1110 are 272 bytes apart, and 272 / 136 =
	/// 2. The result is negative when _Last precedes _First.
	/// </summary>
	internal static unsafe long NcJobInfoDistance(ncJobInfo** _First, ncJobInfo** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 136L;
	}

	internal static unsafe toolPathInfo* UnfancyToolPathInfo(toolPathInfo* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe ToolPathInfoAllocator* ForwardToolPathInfoAllocator(ToolPathInfoAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long ToolPathInfoDistance(toolPathInfo** _First, toolPathInfo** _Last)
	{
		// Pointers into the same array differ by whole records, so the division by 904 is exact;
		// pointers into different arrays give a meaningless count.
		return (*(long*)_Last - *(long*)_First) / 904L;
	}

	internal static unsafe fixtureslotInfoType* UnfancyFixtureSlotInfo(fixtureslotInfoType* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe FixtureSlotInfoAllocator* ForwardFixtureSlotInfoAllocator(FixtureSlotInfoAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long FixtureSlotInfoDistance(fixtureslotInfoType** _First, fixtureslotInfoType** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 40L;
	}

	internal static unsafe blankInfoType* UnfancyBlankInfo(blankInfoType* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe BlankInfoAllocator* ForwardBlankInfoAllocator(BlankInfoAllocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long BlankInfoDistance(blankInfoType** _First, blankInfoType** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 160L;
	}

	internal static unsafe long CalPointerDistance(NativeBlock076** _First, NativeBlock076** _Last)
	{
		// The arithmetic right shift by 4 divides by the 16-byte element size and keeps the sign,
		// so reversed iterators still give a negative count.
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal static unsafe long NcJobInfoDistanceTagged(ncJobInfo** _First, ncJobInfo** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 136L;
	}

	/// <summary>
	/// The second argument is ignored, and the pointer is returned as is.
	/// </summary>
	internal static unsafe ncJobInfo* UnwrapNcJobInfo(ncJobInfo* _Src, long unused)
	{
		return _Src;
	}

	internal static unsafe ncJobInfo* ToAddressNcJobInfo(ncJobInfo* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Writes the raw address back into the iterator slot's first 8 bytes. This is the counterpart
	/// to the Unwrap helpers after an algorithm has worked on plain pointers.
	/// </summary>
	internal static unsafe void SeekNcJobInfo(ncJobInfo** _It, ncJobInfo* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal static unsafe long ToolPathInfoDistanceTagged(toolPathInfo** _First, toolPathInfo** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 904L;
	}

	internal static unsafe toolPathInfo* UnwrapToolPathInfo(toolPathInfo* _Src, long unused)
	{
		return _Src;
	}

	internal static unsafe void SeekToolPathInfo(toolPathInfo** _It, toolPathInfo* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal static unsafe long FixtureSlotInfoDistanceTagged(fixtureslotInfoType** _First, fixtureslotInfoType** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 40L;
	}

	internal static unsafe fixtureslotInfoType* UnwrapFixtureSlotInfo(fixtureslotInfoType* _Src, long unused)
	{
		return _Src;
	}

	internal static unsafe fixtureslotInfoType* ToAddressFixtureSlotInfo(fixtureslotInfoType* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void SeekFixtureSlotInfo(fixtureslotInfoType** _It, fixtureslotInfoType* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal static unsafe long BlankInfoDistanceTagged(blankInfoType** _First, blankInfoType** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 160L;
	}

	internal static unsafe blankInfoType* UnwrapBlankInfo(blankInfoType* _Src, long unused)
	{
		return _Src;
	}

	internal static unsafe blankInfoType* ToAddressBlankInfo(blankInfoType* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void SeekBlankInfo(blankInfoType** _It, blankInfoType* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	/// <summary>
	/// Destroys only the element, as DestroyToolPathInfoAt does; the allocator is unused and no
	/// memory is released.
	/// </summary>
	internal static unsafe void DestroyBlankInfoAt(BlankInfoAllocator* allocator, blankInfoType* _Ptr)
	{
		DestroyBlankInfo(_Ptr);
	}

	internal static unsafe NativeBlock057* ToAddressNativeBlock057(NativeBlock057* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe NativeRecord* ToAddressNativeRecord(NativeRecord* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe NativeBlock076* ToAddressCalPointer(NativeBlock076* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe long CalPointerDistanceTagged(NativeBlock076** _First, NativeBlock076** _Last, random_access_iterator_tag tag)
	{
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal static unsafe NativeBlock076* UnwrapCalPointer(NativeBlock076* _Src, long unused)
	{
		return _Src;
	}

	internal static unsafe void SeekCalPointer(NativeBlock076** _It, NativeBlock076* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	/// <summary>
	/// The same destroy-then-optionally-free rule as DeleteToolPathInfo, with the 160-byte blank
	/// record size passed to delete.
	/// </summary>
	internal static unsafe void* DeleteBlankInfo(blankInfoType* self, uint deleteFlags)
	{
		DestroyBlankInfo(self);
		if ((deleteFlags & 1u) != 0)
		{
			delete(self, 160uL);
		}
		return self;
	}

	internal static unsafe ncJobInfo* ForwardNcJobInfo(ncJobInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copy-constructs *source into the uninitialized slot at _Ptr; the allocator is not consulted.
	/// </summary>
	internal static unsafe void ConstructNcJobInfoAt(NcJobInfoAllocator* allocator, ncJobInfo* _Ptr, ncJobInfo* source)
	{
		ConstructNcJobInfo(_Ptr, source);
	}

	internal static unsafe toolPathInfo* ForwardToolPathInfo(toolPathInfo* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructToolPathInfoAt(ToolPathInfoAllocator* allocator, toolPathInfo* _Ptr, toolPathInfo* source)
	{
		ConstructToolPathInfo(_Ptr, source);
	}

	internal static unsafe fixtureslotInfoType* ForwardFixtureSlotInfo(fixtureslotInfoType* _Arg)
	{
		return _Arg;
	}

	internal static unsafe blankInfoType* ForwardBlankInfo(blankInfoType* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructBlankInfoAt(BlankInfoAllocator* allocator, blankInfoType* _Ptr, blankInfoType* source)
	{
		ConstructBlankInfo(_Ptr, source);
	}

	internal static unsafe NativeBlock076* ForwardCalPointerArg(NativeBlock076* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructCalPointerAt(CalPointerAllocator* allocator, NativeBlock076* _Ptr, NativeBlock076* source)
	{
		ConstructCalPointer(_Ptr, source);
	}

	internal static void InitializePi()
	{
		// atan(1) is π/4, so multiplying by 4 sets the shared Pi field to π at double precision.
		// Any code that reads Pi before this call sees the field's earlier value.
		Pi = Math.Atan(1.0) * 4.0;
	}

	internal static unsafe materialSet* GetMaterialSet(materialSetPtr* self)
	{
		// Dereferences the holder and returns the stored pointer without a check, so an empty
		// holder yields null.
		return (materialSet*)*(long*)self;
	}

	internal static unsafe namedProfileSet* GetNamedProfileSet(namedProfileSetPtr* self)
	{
		return (namedProfileSet*)*(long*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNamedProfileSet(namedProfileSetPtr* self)
	{
		// True exactly when the stored 64-bit pointer is nonzero. Call this before
		// GetNamedProfileSet when null must be told apart from a valid set.
		return (byte)((*(long*)self != 0) ? 1 : 0) != 0;
	}

	internal static unsafe namedProfileDefaultSet* GetNamedProfileDefaultSet(namedProfileDefaultSetPtr* self)
	{
		return (namedProfileDefaultSet*)*(long*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNamedProfileDefaultSet(namedProfileDefaultSetPtr* self)
	{
		return (byte)((*(long*)self != 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Each ReleaseNativeBuffer variant treats its buffer as a managedObjectCreatorBase at the same
	/// address and passes it to FreeManagedObject, so that base must sit at offset 0 of every
	/// buffer type.
	/// </summary>
	internal static unsafe void ReleaseNativeBuffer44(NativeBuffer44* self)
	{
		FreeManagedObject((managedObjectCreatorBase*)self);
	}

	internal static unsafe void ReleaseNativeBuffer42(NativeBuffer42* self)
	{
		FreeManagedObject((managedObjectCreatorBase*)self);
	}

	internal static unsafe void ReleaseNativeBuffer41(NativeBuffer41* self)
	{
		FreeManagedObject((managedObjectCreatorBase*)self);
	}

	internal static unsafe void ReleaseNativeBuffer43(NativeBuffer43* self)
	{
		FreeManagedObject((managedObjectCreatorBase*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqIteratorNotEqual(Block8Slot33* self, Block8Slot33* _Right)
	{
		// Iterator equality compares only the stored addresses, so two iterators are equal only
		// when they point to the same element.
		return (byte)((*(long*)self != *(long*)_Right) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqIteratorEqual(Block8Slot33* self, Block8Slot33* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe NativeBlock084* DereferenceEqIterator(Block8Slot33* self)
	{
		return (NativeBlock084*)*(long*)self;
	}

	internal static unsafe NativeBlock084* DereferenceEqConstIterator(Layout8Block65* self)
	{
		return (NativeBlock084*)*(long*)self;
	}

	[SecuritySafeCritical]
	internal static unsafe MillStrategy GetMillStrategy(GcHandleRef* self)
	{
		// The slot holds the IntPtr form of a GCHandle. Converting it back and reading Target
		// returns the MillStrategy it keeps alive, and the cast throws InvalidCastException if the
		// target is some other type.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)self);
		return (MillStrategy)handle.Target;
	}

	/// <summary>
	/// Behaves the same as GetMillStrategy.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe MillStrategy GetMillStrategyTarget(GcHandleRef* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)self);
		return (MillStrategy)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle(GcHandleRef* self)
	{
		// Frees the handle and then zeroes the slot, so later reads see an empty slot. Converting
		// a zero IntPtr back to a GCHandle throws InvalidOperationException, so a second free on
		// the same slot fails loudly.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)self);
		handle.Free();
		*(long*)self = 0L;
	}

	[SpecialName]
	internal static unsafe GcHandleRef* CopyGcHandle(GcHandleRef* self, GcHandleRef* source)
	{
		// Allocates a new handle to the same target instead of sharing the source's IntPtr. Each
		// slot therefore owns its handle and must be freed on its own; freeing one does not affect
		// the other.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)source);
		IntPtr value = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)self = (long)value.ToPointer();
		return self;
	}

	internal static unsafe GcHandleRef* CreateGcHandle(GcHandleRef* self, MillStrategy strategy)
	{
		// GCHandle.Alloc creates a Normal handle, which keeps the strategy object alive until
		// FreeGcHandle runs on this slot. Any handle already in the slot is overwritten without
		// being freed.
		IntPtr value = (IntPtr)GCHandle.Alloc(strategy);
		*(long*)self = (long)value.ToPointer();
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApmIteratorNotEqual(Block8Slot34* self, Block8Slot34* _Right)
	{
		return (byte)((*(long*)self != *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe NativeBlock087* DereferenceApmIterator(Layout8Block66* self)
	{
		return (NativeBlock087*)*(long*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EnIteratorNotEqual(Block8Slot32* self, Block8Slot32* _Right)
	{
		return (byte)((*(long*)self != *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe NativeBlock082* DereferenceEnIterator(Block8Slot32* self)
	{
		return (NativeBlock082*)*(long*)self;
	}

	/// <summary>
	/// Copies the first 8 bytes of the source, the container's first-element pointer, into the
	/// caller's iterator, and returns that out-parameter.
	/// </summary>
	internal static unsafe Layout8Block64* CopyEnIterator(EnIteratorSource* self, Layout8Block64* pair)
	{
		*(long*)pair = *(long*)self;
		return pair;
	}

	internal static unsafe millTemplateType* GetMillTemplateAt(NestedPartAllocator* self, ulong _Pos)
	{
		// Indexes 40-byte mill templates from the first-element pointer without a bounds check.
		// For example, _Pos 3 gives base + 120.
		return (millTemplateType*)(*(long*)self + (long)(_Pos * 40UL));
	}

	internal static unsafe void AddMillTemplate(NestedPartAllocator* self, millTemplateType* _Val)
	{
		EmplaceMillTemplate(self, _Val);
	}

	internal static unsafe void ClearMillTemplates(NestedPartAllocator* self)
	{
		TidyMillTemplates(self);
	}

	/// <summary>
	/// ORs new bits into the existing word, so flags only accumulate. For example, 0x5 combined
	/// with 0x2 becomes 0x7.
	/// </summary>
	internal static unsafe void SetFlags(FlagWord* self, uint flags)
	{
		*(int*)self = *(int*)self | (int)flags;
	}

	internal static unsafe FlagWord* AssignFlags(FlagWord* self, uint bits)
	{
		// Overwrites the word rather than merging. Assigning 0x2 to a word holding 0x5 leaves 0x2,
		// and values above int.MaxValue keep their bit pattern through the unchecked cast.
		int value = unchecked((int)bits);
		*(int*)self = value;
		return self;
	}

	/// <summary>
	/// Builds a begin iterator from the vector's first-element pointer, which sits at offset 0.
	/// </summary>
	internal static unsafe Layout8Block66* GetApmBegin(ApmCopyHelper* self, Layout8Block66* pair)
	{
		*(long*)pair = *(long*)self;
		return pair;
	}

	internal static unsafe void ClearApms(ApmCopyHelper* self)
	{
		TidyApmVector(self);
	}

	internal static unsafe Block8Slot33* GetEqBegin(EqAllocator* self, Block8Slot33* pair)
	{
		*(long*)pair = *(long*)self;
		return pair;
	}

	/// <summary>
	/// This overload fills the const iterator type; the stored address is the same as for the
	/// mutable one.
	/// </summary>
	internal static unsafe Layout8Block65* GetEqBegin(EqAllocator* self, Layout8Block65* pair)
	{
		*(long*)pair = *(long*)self;
		return pair;
	}

	internal static unsafe void AddEq(EqAllocator* self, NativeBlock084* _Val)
	{
		EmplaceEq(self, _Val);
	}

	internal static unsafe void ClearEqs(EqAllocator* self)
	{
		TidyEqVector(self);
	}

	internal static unsafe void AddObjectInfo(ObjectInfoAllocator* self, objectInfo* _Val)
	{
		EmplaceObjectInfo(self, _Val);
	}

	internal static unsafe void ClearObjectInfos(ObjectInfoAllocator* self)
	{
		TidyObjectInfoVector(self);
	}

	internal static unsafe void AddAfaEntry(NativeBlockH* self, AfaEntry* _Val)
	{
		EmplaceAfaEntry(self, _Val);
	}

	/// <summary>
	/// Truncates to length 0, which empties the buffer.
	/// </summary>
	internal static unsafe void ClearIo(CharIterator* self)
	{
		TruncateIo(self, 0uL);
	}

	/// <summary>
	/// Performs no validation and accepts any two iterators.
	/// </summary>
	internal static unsafe void VerifyEqIterators(Block8Slot33* self, Block8Slot33* _Right)
	{
	}

	/// <summary>
	/// Eq elements are 16 bytes apart, which is the same stride as the other NativeBlock iterators.
	/// </summary>
	internal static unsafe Block8Slot33* AdvanceEqIterator(Block8Slot33* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Block8Slot33* InitEqIterator(Block8Slot33* self, NativeBlock084* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe Layout8Block65* AdvanceEqConstIterator(Layout8Block65* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Layout8Block65* InitEqConstIterator(Layout8Block65* self, NativeBlock084* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe NativeBlock084** GetEqFirst(Block24Slot41* self)
	{
		return (NativeBlock084**)self;
	}

	internal static unsafe NativeBlock084** GetEqFirstConst(Block24Slot41* self)
	{
		return (NativeBlock084**)self;
	}

	internal static unsafe ApmIteratorBase* GetApmIteratorBase(Block24Slot41* self)
	{
		return (ApmIteratorBase*)self;
	}

	internal static unsafe ApmIteratorBase* GetApmIteratorBaseConst(Block24Slot41* self)
	{
		return (ApmIteratorBase*)self;
	}

	internal static unsafe EqAllocatorBase* GetEqAllocatorBase(Block24Slot41* self)
	{
		return (EqAllocatorBase*)self;
	}

	internal static unsafe EqAllocatorBase* GetEqAllocatorBaseConst(Block24Slot41* self)
	{
		return (EqAllocatorBase*)self;
	}

	/// <summary>
	/// Leaves the block untouched; the allocator argument is not stored.
	/// </summary>
	internal static unsafe void InitBlock24Slot41(Block24Slot41* self, EqAllocatorBase* _Al)
	{
	}

	internal static unsafe millTemplateType** GetMillTemplateFirst(Block24Slot80* self)
	{
		return (millTemplateType**)self;
	}

	internal static unsafe millTemplateType** GetMillTemplateFirstConst(Block24Slot80* self)
	{
		return (millTemplateType**)self;
	}

	internal static unsafe NestedPartAllocatorBase* GetNestedPartAllocatorBase(Block24Slot80* self)
	{
		return (NestedPartAllocatorBase*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApmIteratorEqual(Block8Slot34* self, Block8Slot34* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe NativeBlock087* DereferenceApmConstIterator(Block8Slot34* self)
	{
		return (NativeBlock087*)*(long*)self;
	}

	internal static unsafe Layout8Block66* AdvanceApmIterator(Layout8Block66* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Layout8Block66* InitApmIterator(Layout8Block66* self, NativeBlock087* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	/// <summary>
	/// Returns self unchanged; nothing from _Al is copied.
	/// </summary>
	internal static unsafe ApmAllocator* CopyApmAllocator(ApmAllocator* self, ApmAllocator* _Al)
	{
		return self;
	}

	internal static unsafe NativeBlock087** GetApmFirst(Block24Slot42* self)
	{
		return (NativeBlock087**)self;
	}

	internal static unsafe NativeBlock087** GetApmFirstConst(Block24Slot42* self)
	{
		return (NativeBlock087**)self;
	}

	internal static unsafe ApmVectorBase* GetApmVectorBase(Block24Slot42* self)
	{
		return (ApmVectorBase*)self;
	}

	internal static unsafe ApmAllocator* GetApmAllocator(Block24Slot42* self)
	{
		return (ApmAllocator*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EnIteratorEqual(Block8Slot32* self, Block8Slot32* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe Block8Slot32* AdvanceEnIterator(Block8Slot32* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Block8Slot32* InitEnIterator(Block8Slot32* self, NativeBlock082* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe Layout8Block64* InitEnConstIterator(Layout8Block64* self, NativeBlock082* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe NativeBlock082** GetEnFirst(Block24Slot40* self)
	{
		return (NativeBlock082**)self;
	}

	internal static unsafe IdentityHolder* GetIdentityHolder(Block24Slot40* self)
	{
		return (IdentityHolder*)self;
	}

	internal static unsafe ObjectInfoAllocatorBase* GetObjectInfoAllocatorBase(Block24Slot11* self)
	{
		return (ObjectInfoAllocatorBase*)self;
	}

	/// <summary>
	/// The Orphan* methods do nothing for any range, so iterators into erased ranges are not marked
	/// invalid.
	/// </summary>
	internal static unsafe void OrphanMillTemplateRange(NestedPartAllocator* self, millTemplateType* first, millTemplateType* last)
	{
	}

	internal static unsafe void OrphanEqRange(EqAllocator* self, NativeBlock084* first, NativeBlock084* last)
	{
	}

	internal static unsafe void OrphanObjectInfoRange(ObjectInfoAllocator* self, objectInfo* first, objectInfo* last)
	{
	}

	internal static unsafe void OrphanAfaRange(NativeBlockH* self, AfaEntry* first, AfaEntry* last)
	{
	}

	/// <summary>
	/// Reinterprets the storage at its own address; the iterator base and the allocator base both
	/// start at offset 0.
	/// </summary>
	internal static unsafe ApmIteratorBase* GetApmIteratorBaseOf(EqVectorStorage* self)
	{
		return (ApmIteratorBase*)self;
	}

	internal static unsafe ApmIteratorBase* GetApmIteratorBaseOfConst(EqVectorStorage* self)
	{
		return (ApmIteratorBase*)self;
	}

	internal static unsafe EqAllocatorBase* GetEqAllocatorBaseOf(EqVectorStorage* self)
	{
		return (EqAllocatorBase*)self;
	}

	internal static unsafe EqAllocatorBase* GetEqAllocatorBaseOfConst(EqVectorStorage* self)
	{
		return (EqAllocatorBase*)self;
	}

	internal static unsafe void DisposeBlock24Slot41(Block24Slot41* self)
	{
	}

	internal static unsafe NestedPartAllocatorBase* GetNestedPartAllocatorBaseOf(ApmVectorOwner* self)
	{
		return (NestedPartAllocatorBase*)self;
	}

	internal static unsafe ApmVectorProxy* GetApmVectorProxy(Block24Slot80* self)
	{
		return (ApmVectorProxy*)self;
	}

	internal static unsafe ApmVectorProxy* GetApmVectorProxyConst(Block24Slot80* self)
	{
		return (ApmVectorProxy*)self;
	}

	/// <summary>
	/// Does not release the vector's buffer; the matching tidy routine is responsible for that.
	/// </summary>
	internal static unsafe void DisposeBlock24Slot80(Block24Slot80* self)
	{
	}

	internal static unsafe ApmVectorBase* GetApmVectorBaseOf(ApmVectorWrapper* self)
	{
		return (ApmVectorBase*)self;
	}

	internal static unsafe ApmAllocator* GetApmAllocatorOf(ApmVectorWrapper* self)
	{
		return (ApmAllocator*)self;
	}

	internal static unsafe void VerifyApmIterators(Block8Slot34* self, Block8Slot34* _Right)
	{
	}

	/// <summary>
	/// Advances the const iterator by one 16-byte element, the same stride as AdvanceApmIterator.
	/// </summary>
	internal static unsafe Block8Slot34* AdvanceApmConstIterator(Block8Slot34* self)
	{
		*(long*)self += 16L;
		return self;
	}

	internal static unsafe Block8Slot34* InitApmConstIterator(Block8Slot34* self, NativeBlock087* _Parg, _Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe ApmVectorBase* GetApmVectorBaseConst(Block24Slot42* self)
	{
		return (ApmVectorBase*)self;
	}

	internal static unsafe ApmAllocator* GetApmAllocatorConst(Block24Slot42* self)
	{
		return (ApmAllocator*)self;
	}

	internal static unsafe void DisposeBlock24Slot42(Block24Slot42* self)
	{
	}

	internal static unsafe IdentityHolder* GetIdentityHolderOf(IdentityHolderStorage* self)
	{
		return (IdentityHolder*)self;
	}

	internal static unsafe void VerifyEnIterators(Block8Slot32* self, Block8Slot32* _Right)
	{
	}

	internal static unsafe ObjectInfoAllocatorBase* GetObjectInfoAllocatorBaseOf(ObjectInfoVectorWrapper* self)
	{
		return (ObjectInfoAllocatorBase*)self;
	}

	internal static unsafe objectInfo** GetObjectInfoFirst(Block24Slot11* self)
	{
		return (objectInfo**)self;
	}

	internal static unsafe Layout24Block12* GetLayout24Block12(Block24Slot11* self)
	{
		return (Layout24Block12*)self;
	}

	internal static unsafe void DisposeBlock24Slot11(Block24Slot11* self)
	{
	}

	/// <summary>
	/// Destroys the mill templates in [_First, _Last) by passing the container as its allocator
	/// base. The storage is not freed, so a tidy call must still release the buffer.
	/// </summary>
	internal static unsafe void DestroyMillTemplateElements(NestedPartAllocator* self, millTemplateType* _First, millTemplateType* _Last)
	{
		DestroyMillTemplateRange(_First, _Last, (NestedPartAllocatorBase*)self);
	}

	internal static unsafe void DestroyApmElements(ApmCopyHelper* self, NativeBlock087* _First, NativeBlock087* _Last)
	{
		DestroyApmRange(_First, _Last, (ApmAllocator*)self);
	}

	/// <summary>
	/// 2^60 − 1, the largest count of 16-byte elements whose byte size fits in 64 bits, matching
	/// the calibration-pointer limit.
	/// </summary>
	internal static unsafe ulong ApmMaxCount(ApmCopyHelper* self)
	{
		return 1152921504606846975uL;
	}
}
