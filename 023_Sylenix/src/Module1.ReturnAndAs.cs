/*
 * Gives managed code pointer-level access to a set of native containers and allocators. Many
 * methods reinterpret one layout pointer as another or hand back their argument, so callers can
 * switch between views of the same memory without copying. The allocation helpers turn an element
 * count into a byte size, replace an oversized count with ulong.MaxValue, and route the request by
 * size to jid or @new. The matching free helpers release fixed-size blocks through delete.
 * Iterator helpers keep one address in their first 8 bytes, compare it, step it by 16 bytes, or
 * divide a byte span by the element size to count elements. Actual construction, copying and
 * teardown are forwarded to short-named helpers elsewhere in Module1, and four methods write the
 * same value into the shared field bbe.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// The U1 marshalling returns the result to native callers as a single byte. Both arguments are
    /// read as 8-byte integers, so the test compares the stored addresses, not the data they point
    /// to. The result is always the opposite of ArePointersEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreNotEqualPointers(NativeLayouts.PointerCell* self, NativeLayouts.PointerCell* _Right) { return *(long*)self != *(long*)_Right; }
    /// <summary>
    /// Uses the same 8-byte read as above, so two cells are equal only when they hold the identical
    /// address. Two cells that both hold zero therefore compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ArePointersEqual(NativeLayouts.PointerCell* self, NativeLayouts.PointerCell* _Right) { return *(long*)self == *(long*)_Right; }
    /// <summary>
    /// Only _Pnode is written, into the first pointer slot of self. _Plist matches the shape of the
    /// other initialisers but is never read. Returning self lets the call be chained.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V5* InitNodeIterator(NativeLayouts.NativeBlock8V5* self, NativeLayouts.NativeBlock48V17* _Pnode, NativeLayouts.NativeBlock16V43* _Plist) { *(void**)self = _Pnode; return self; }
    /// <summary>
    /// Reads the first 8 bytes of self as an address and adds 16 to it. The result is the third
    /// pointer-sized slot of the block that self points to. There is no zero check, so a zero first
    /// field yields the raw address 16.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock48V17** GetSentinelSlot(NativeLayouts.NativeBlock16V43* self) { return (NativeLayouts.NativeBlock48V17**)(*(long*)self + 16L); }
    /// <summary>
    /// This helper, GetSizeSlot and GetSentinelSlot return slots 0, 8 and 16 of one block. All
    /// three rely on self's first field already holding a valid block address.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock48V17** GetHeadSlot(NativeLayouts.NativeBlock16V43* self) { return (NativeLayouts.NativeBlock48V17**)(*(long*)self); }
    /// <summary>
    /// Returns offset 8, the middle of the three slots. Like the other two, it is typed as a slot
    /// holding a node pointer.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock48V17** GetSizeSlot(NativeLayouts.NativeBlock16V43* self) { return (NativeLayouts.NativeBlock48V17**)(*(long*)self + 8L); }
    /// <summary>
    /// This is a pure reinterpretation with no offset, so the allocator view and the list-base view
    /// share one address.
    /// </summary>
    internal static unsafe NativeLayouts.NodeAllocator2* AsNodeAllocator(NativeLayouts.ListAllocatorBase* self) { return (NativeLayouts.NodeAllocator2*)self; }
    /// <summary>
    /// Overwrites the first pointer-sized field of self with the value jbu computes from self. The
    /// address stored there before is replaced, and nothing here frees it.
    /// </summary>
    internal static unsafe void ResetAllocatorHead(NativeLayouts.ListAllocatorBase* self) { *(void**)self = jbu(self); }
    /// <summary>
    /// Returns the holder's own address, typed as its allocator.
    /// </summary>
    internal static unsafe NativeLayouts.Vector3dAllocator* AsVector3dAllocator(NativeLayouts.Vector3dAllocatorHolder* self) { return (NativeLayouts.Vector3dAllocator*)self; }
    /// <summary>
    /// Returns the same fixed count that GetVector3dAllocSize checks before multiplying by 24.
    /// 768614336404564650 × 24 = 18446744073709551600, the largest multiple of 24 that fits in a
    /// ulong. _Al is not read.
    /// </summary>
    internal static unsafe ulong GetVector3dMaxCount(NativeLayouts.Vector3dAllocator* _Al) { return 768614336404564650; }
    /// <summary>
    /// This method and the Alt variant below both return self unchanged, typed as the allocator.
    /// </summary>
    internal static unsafe NativeLayouts.LocStringAllocator* AsLocStringHolder(NativeLayouts.LocStringAllocatorHolder* self) { return (NativeLayouts.LocStringAllocator*)self; }
    internal static unsafe NativeLayouts.LocStringAllocator* AsLocStringHolderAlt(NativeLayouts.LocStringAllocatorHolder* self) { return (NativeLayouts.LocStringAllocator*)self; }
    /// <summary>
    /// Casts to the base allocator view that GetLocStringMaxCount, CopyLocStringRange and
    /// ConstructLocStringAt accept.
    /// </summary>
    internal static unsafe NativeLayouts.LocStringAllocatorBase* AsLocStringAllocator(NativeLayouts.LocStringAllocatorHolder* self) { return (NativeLayouts.LocStringAllocatorBase*)self; }
    /// <summary>
    /// Matches the 176-byte element size used by GetLocStringAllocSize and CountLocStringElements.
    /// 104811045873349725 × 176 = 18446744073709551600, which stays within ulong.MaxValue, so any
    /// count up to this bound converts to bytes without wrapping.
    /// </summary>
    internal static unsafe ulong GetLocStringMaxCount(NativeLayouts.LocStringAllocatorBase* _Al) { return 104811045873349725; }
    /// <summary>
    /// Reinterprets the source block as the tag type that DestroyEntrySlot takes as its allocator
    /// argument.
    /// </summary>
    internal static unsafe NativeLayouts.ConstructorTag* AsRecordPtr(NativeLayouts.OzSource2* self) { return (NativeLayouts.ConstructorTag*)self; }
    /// <summary>
    /// Treats the first 8 bytes of self as a slot holding an entry pointer, which the caller then
    /// dereferences.
    /// </summary>
    internal static unsafe NativeLayouts.EntryPtrHolder** AsEntryPtrPtr(NativeLayouts.NativeBlock24V113* self) { return (NativeLayouts.EntryPtrHolder**)self; }
    /// <summary>
    /// Returns the same address as AsEntryPtrPtr, typed as the entry allocator instead.
    /// </summary>
    internal static unsafe NativeLayouts.EntryAllocator* AsEntryAllocator(NativeLayouts.NativeBlock24V113* self) { return (NativeLayouts.EntryAllocator*)self; }
    /// <summary>
    /// This method and its Alt twin return the holder's address unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.NodeHeaderAllocator* AsNodeHeaderAllocator(NativeLayouts.NodeHeaderHolder* self) { return (NativeLayouts.NodeHeaderAllocator*)self; }
    internal static unsafe NativeLayouts.NodeHeaderAllocator* AsNodeHeaderAllocatorAlt(NativeLayouts.NodeHeaderHolder* self) { return (NativeLayouts.NodeHeaderAllocator*)self; }
    /// <summary>
    /// Uses the same bound as GetDirectoryAllocSize: 384307168202282325 × 48 =
    /// 18446744073709551600. Any count up to it therefore multiplies by 48 without overflow. _Al is
    /// not read.
    /// </summary>
    internal static unsafe ulong GetDirectoryMaxCount(NativeLayouts.DirectoryAllocator* _Al) { return 384307168202282325; }
    internal static unsafe NativeLayouts.CharAllocator* AsCharHolderSet(NativeLayouts.CharHolder* self) { return (NativeLayouts.CharAllocator*)self; }
    /// <summary>
    /// Returns the holder's address as a CharBuffer, the type taken by the char slot helpers below.
    /// </summary>
    internal static unsafe NativeLayouts.CharBuffer* AsCharBuffer(NativeLayouts.CharHolder* self) { return (NativeLayouts.CharBuffer*)self; }
    /// <summary>
    /// Returns long.MaxValue. GetPointerAllocSize uses the same limit with a factor of 2.
    /// </summary>
    internal static unsafe ulong GetCharMaxCount(NativeLayouts.CharBuffer* _Al) { return 9223372036854775807; }
    internal static unsafe NativeLayouts.AllocatorBase3* AsAllocatorBase(NativeLayouts.AllocatorBaseHolder* self) { return (NativeLayouts.AllocatorBase3*)self; }
    /// <summary>
    /// Passes the same address, viewed as an 8-byte block, to jco and returns self for chaining.
    /// </summary>
    internal static unsafe NativeLayouts.HeaderLink* ResetHeaderLink(NativeLayouts.HeaderLink* self) { jco((NativeLayouts.NativeBlock8V28*)self); return self; }
    /// <summary>
    /// Writes _Pnode into the link's first slot. _Plist is not read.
    /// </summary>
    internal static unsafe NativeLayouts.HeaderLink* InitHeaderLink(NativeLayouts.HeaderLink* self, NativeLayouts.NativeBlock64V15* _Pnode, NativeLayouts.NativeBlock16V41* _Plist) { *(void**)self = _Pnode; return self; }
    /// <summary>
    /// Converts a node count into bytes at 64 per node and allocates that many. The result is owned
    /// by the caller.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock64V15* AllocateNodeBlock64(NativeLayouts.AllocatorBase3* self, ulong _Count) {
        // The multiply runs unchecked, so an oversized count wraps silently, and the following
        // test overwrites the wrapped value with ulong.MaxValue. The bound 288230376151711743 is
        // the largest count whose product fits (× 64 = 18446744073709551552). For example, _Count
        // 288230376151711744 would wrap to 0 and take the null path without this clamp.
        ulong _Size = _Count * 64; if (288230376151711743ul < _Count) { _Size = ulong.MaxValue; }
        void* p;
        // Requests of 4096 bytes or more go to jid, so a clamped ulong.MaxValue size always takes
        // this branch. Smaller non-zero requests go to @new, and zero returns null without calling
        // either. For example, 100 nodes give 6400 bytes and go to jid, while 10 nodes give 640
        // bytes and go to @new.
        if (_Size >= 4096) { p = jid(_Size); }
        else { p = (_Size != 0) ? @new(_Size) : null; }
        // FreeNodeBlock64 passes a fixed 64 to delete, so it matches a block allocated here with
        // _Count of 1.
        return (NativeLayouts.NativeBlock64V15*)p;
    }
    internal static unsafe NativeLayouts.NodeAllocator2* AsNodeAllocatorAlt(NativeLayouts.NodeAllocatorHolder* self) { return (NativeLayouts.NodeAllocator2*)self; }
    internal static unsafe NativeLayouts.PointerCell* ResetPointerCell(NativeLayouts.PointerCell* self) { jcu((NativeLayouts.NativeBlock8V30*)self); return self; }
    internal static unsafe NativeLayouts.PointerCell* InitPointerCell(NativeLayouts.PointerCell* self, NativeLayouts.NativeBlock48V17* _Pnode, NativeLayouts.NativeBlock16V43* _Plist) { *(void**)self = _Pnode; return self; }
    internal static unsafe NativeLayouts.NativeBlock48V17* AllocateNodeBlock48(NativeLayouts.NodeAllocator2* self, ulong _Count) {
        // 384307168202282325 is the largest count with count × 48 ≤ ulong.MaxValue. Above it, the
        // wrapped product is discarded and ulong.MaxValue forces the jid path.
        ulong _Size = _Count * 48; if (384307168202282325ul < _Count) { _Size = ulong.MaxValue; }
        void* p;
        if (_Size >= 4096) { p = jid(_Size); }
        else { p = (_Size != 0) ? @new(_Size) : null; }
        // Pair a single-node allocation with FreeNodeBlock48, which always passes 48 to delete.
        return (NativeLayouts.NativeBlock48V17*)p;
    }
    /// <summary>
    /// This method, AsEntryHolder and AsRecordHolderAlt all return their argument's address
    /// unchanged, typed as EntryAllocator.
    /// </summary>
    internal static unsafe NativeLayouts.EntryAllocator* AsRecordHolder(NativeLayouts.OzSource2* self) { return (NativeLayouts.EntryAllocator*)self; }
    internal static unsafe NativeLayouts.EntryAllocator* AsEntryHolder(NativeLayouts.NativeBlock24V113* self) { return (NativeLayouts.EntryAllocator*)self; }
    /// <summary>
    /// Has the same shape as InitHeaderLink but works on the raw 8-byte block type that
    /// ResetHeaderLink hands to jco. Only _Pnode is stored.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V28* InitChainLink(NativeLayouts.NativeBlock8V28* self, NativeLayouts.NativeBlock64V15* _Pnode, NativeLayouts.NativeBlock16V41* _Plist) { *(void**)self = _Pnode; return self; }
    /// <summary>
    /// Stores _Pnode in the first slot of the 8-byte block that ResetPointerCell passes to jcu.
    /// _Plist is not read.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V30* InitChainIterator(NativeLayouts.NativeBlock8V30* self, NativeLayouts.NativeBlock48V17* _Pnode, NativeLayouts.NativeBlock16V43* _Plist) { *(void**)self = _Pnode; return self; }
    internal static unsafe NativeLayouts.EntryAllocator* AsRecordHolderAlt(NativeLayouts.OzSource2* self) { return (NativeLayouts.EntryAllocator*)self; }
    /// <summary>
    /// Returns a pointer to the smaller of the two values, not a copy of the value. It picks _Right
    /// only when *_Right &lt; *_Left, so a tie returns _Left. For example, *_Left = 5 and *_Right =
    /// 3 return _Right, while both equal to 4 return _Left.
    /// </summary>
    internal static unsafe ulong* MaxUlongPointer(ulong* _Left, ulong* _Right) { return *_Right < *_Left ? _Right : _Left; }
    /// <summary>
    /// This helper and the two below return their argument unchanged, so a value can be passed
    /// through a typed reference without being copied.
    /// </summary>
    internal static unsafe NativeLayouts.ValueWrapperA* ReturnValueWrapperA(NativeLayouts.ValueWrapperA* _Val) { return _Val; }
    internal static unsafe NativeLayouts.ValueWrapperB* ReturnValueWrapperB(NativeLayouts.ValueWrapperB* _Val) { return _Val; }
    internal static unsafe NativeLayouts.ValueWrapperC* ReturnValueWrapperC(NativeLayouts.ValueWrapperC* _Val) { return _Val; }
    /// <summary>
    /// Passes _First, _Last and _Dest to jhi, with self reinterpreted as the vector3d allocator.
    /// The result is whatever jhi returns.
    /// </summary>
    internal static unsafe fmGeo.vector3d* CopyVector3dRange(NativeLayouts.Vector3dRangeHelper* self, fmGeo.vector3d* _First, fmGeo.vector3d* _Last, fmGeo.vector3d* _Dest) { return jhi(_First, _Last, _Dest, (NativeLayouts.Vector3dAllocator*)self); }
    /// <summary>
    /// Has the same shape for locString elements, forwarding to jhn with self viewed as the base
    /// locString allocator.
    /// </summary>
    internal static unsafe SylenixNative.locString* CopyLocStringRange(NativeLayouts.LocStringRangeHelper* self, SylenixNative.locString* _First, SylenixNative.locString* _Last, SylenixNative.locString* _Dest) { return jhn(_First, _Last, _Dest, (NativeLayouts.LocStringAllocatorBase*)self); }
    internal static unsafe SylenixNative.directory* ReturnDirectoryPtr(SylenixNative.directory* _Ptr) { return _Ptr; }
    /// <summary>
    /// Has the same shape for directory elements, forwarding to jhs.
    /// </summary>
    internal static unsafe SylenixNative.directory* CopyDirectoryRange(NativeLayouts.DirectoryRangeHelper* self, SylenixNative.directory* _First, SylenixNative.directory* _Last, SylenixNative.directory* _Dest) { return jhs(_First, _Last, _Dest, (NativeLayouts.DirectoryAllocator*)self); }
    internal static unsafe NativeLayouts.FhHolder* ReturnFhHolder(NativeLayouts.FhHolder* _Val) { return _Val; }
    internal static unsafe sbyte* ReturnSBytePtr(sbyte* _Ptr) { return _Ptr; }
    internal static unsafe char* ReturnCharPtr(char* _Ptr) { return _Ptr; }
    /// <summary>
    /// Has an empty body, so neither buffer is read or changed.
    /// </summary>
    internal static unsafe void ConstructCharPair(NativeLayouts.CharBuffer* _Left, NativeLayouts.CharBuffer* _Right) {}
    internal static unsafe char** ReturnCharPtrPtr(char** _Val) { return _Val; }
    /// <summary>
    /// The body is empty, so the char pointer held in the slot is left as it is and nothing it
    /// points to is released.
    /// </summary>
    internal static unsafe void DestroyCharPtrSlot(NativeLayouts.CharBuffer* allocator, char** _Ptr) {}
    /// <summary>
    /// Copies only the address held in source into _Ptr. The characters it points to are shared,
    /// not duplicated, and the allocator argument is not read.
    /// </summary>
    internal static unsafe void CopyCharPtrSlot(NativeLayouts.CharBuffer* allocator, char** _Ptr, char** source) { *_Ptr = *source; }
    internal static unsafe sbyte** ReturnSBytePtrPtr(sbyte** _Val) { return _Val; }
    /// <summary>
    /// Has an empty body, like DestroyCharPtrSlot, so the sbyte pointer in the slot stays as it
    /// was.
    /// </summary>
    internal static unsafe void DestroySBytePtrSlot(NativeLayouts.SBytePtrAllocator* allocator, sbyte** _Ptr) {}
    /// <summary>
    /// Copies the address only, so both slots then refer to the same bytes.
    /// </summary>
    internal static unsafe void CopySBytePtrSlot(NativeLayouts.SBytePtrAllocator* allocator, sbyte** _Ptr, sbyte** source) { *_Ptr = *source; }
    internal static unsafe void* AllocateBytes2(ulong _Bytes) {
        return (_Bytes >= 4096) ? jid(_Bytes) : (_Bytes != 0 ? @new(_Bytes) : null);
    }
    /// <summary>
    /// The size passed to delete is fixed at 64, one node. _Al is not read.
    /// </summary>
    internal static unsafe void FreeNodeBlock64(NativeLayouts.AllocatorBase3* _Al, NativeLayouts.NativeBlock64V15* _Ptr) { delete((void*)_Ptr, 64ul); }
    internal static unsafe NativeLayouts.NativeBlock16V41* ReturnNodeHeaderRef(NativeLayouts.NativeBlock16V41* _Val) { return _Val; }
    /// <summary>
    /// The size passed to delete is fixed at 48, one node. _Al is not read.
    /// </summary>
    internal static unsafe void FreeNodeBlock48(NativeLayouts.NodeAllocator2* _Al, NativeLayouts.NativeBlock48V17* _Ptr) { delete((void*)_Ptr, 48ul); }
    internal static unsafe NativeLayouts.NativeBlock16V43* ReturnListHeadRef(NativeLayouts.NativeBlock16V43* _Val) { return _Val; }
    internal static unsafe void DestroyVector3dRange(fmGeo.vector3d* _First, fmGeo.vector3d* _Last, NativeLayouts.Vector3dAllocator* _Al) {}
    /// <summary>
    /// Returns the byte size for n vector3d elements at 24 bytes each. The bound is tested before
    /// the multiply, so a wrapped product is never returned. For example, 10 gives 240, and
    /// 768614336404564651 gives ulong.MaxValue.
    /// </summary>
    internal static ulong GetVector3dAllocSize(ulong _Count) { return 768614336404564650ul >= _Count ? _Count * 24 : ulong.MaxValue; }
    /// <summary>
    /// Allocates 176 bytes per locString, so 2 gives 352. Any count above 104811045873349725
    /// returns ulong.MaxValue.
    /// </summary>
    internal static ulong GetLocStringAllocSize(ulong _Count) { return 104811045873349725ul >= _Count ? _Count * 176 : ulong.MaxValue; }
    /// <summary>
    /// Allocates 48 bytes per directory, with the same bound as GetDirectoryMaxCount. For example,
    /// 5 gives 240.
    /// </summary>
    internal static ulong GetDirectoryAllocSize(ulong _Count) { return 384307168202282325ul >= _Count ? _Count * 48 : ulong.MaxValue; }
    /// <summary>
    /// Allocates 2 bytes per element. The bound long.MaxValue keeps the largest real result at
    /// 18446744073709551614, one below the ulong.MaxValue returned for larger counts.
    /// </summary>
    internal static ulong GetPointerAllocSize(ulong _Count) { return 9223372036854775807ul >= _Count ? _Count * 2 : ulong.MaxValue; }
    internal static unsafe NativeLayouts.NativeBlock64V15** ReturnNodeBlockPtrPtr(NativeLayouts.NativeBlock64V15** _Val) { return _Val; }
    /// <summary>
    /// Copies only the node address into _Ptr and leaves the node itself untouched.
    /// </summary>
    internal static unsafe void CopyNodeBlockPtrSlot(NativeLayouts.AllocatorBase3* allocator, NativeLayouts.NativeBlock64V15** _Ptr, NativeLayouts.NativeBlock64V15** source) { *_Ptr = *source; }
    internal static unsafe NativeLayouts.NodeSource* ReturnNodeSourceRef(NativeLayouts.NodeSource* _Val) { return _Val; }
    internal static unsafe NativeLayouts.NativeBlock48V17** ReturnListNodePtrPtr(NativeLayouts.NativeBlock48V17** _Val) { return _Val; }
    /// <summary>
    /// Uses the same address-only copy for 48-byte list nodes. The allocator is not read.
    /// </summary>
    internal static unsafe void CopyListNodePtrSlot(NativeLayouts.NodeAllocator2* allocator, NativeLayouts.NativeBlock48V17** _Ptr, NativeLayouts.NativeBlock48V17** source) { *_Ptr = *source; }
    internal static unsafe NativeLayouts.ScStringHolder* ReturnScStringHolderRef(NativeLayouts.ScStringHolder* _Val) { return _Val; }
    /// <summary>
    /// Hands teardown of the string in _Ptr to obc. The allocator argument is not read, and unlike
    /// DestroyScStringAndFree, no memory is freed here.
    /// </summary>
    internal static unsafe void DestroyScStringHolder(NativeLayouts.NodeAllocator2* allocator, NativeLayouts.ScStringHolder* _Ptr) { obc((SylenixNative.scString*)_Ptr); }
    /// <summary>
    /// Swaps the two bytes through a temporary. Passing the same pointer twice leaves the byte
    /// unchanged.
    /// </summary>
    internal static unsafe void SwapSBytes(sbyte* _Left, sbyte* _Right) { sbyte _Tmp = *_Left; *_Left = *_Right; *_Right = _Tmp; }
    /// <summary>
    /// Allocates 64 bytes per node with the same bound as AllocateNodeBlock64, but tests the bound
    /// before multiplying. For example, 4 gives 256.
    /// </summary>
    internal static ulong GetNodeBlockAllocSize(ulong _Count) { return 288230376151711743ul >= _Count ? _Count * 64 : ulong.MaxValue; }
    /// <summary>
    /// Runs obc on the string first, then frees the 16-byte holder only when bit 0 of _Flags is
    /// set. Flags 1 or 3 free it; flags 0 or 2 do not. Self is returned in both cases, so after a
    /// freeing call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyScStringAndFree(NativeLayouts.ScStringHolder* self, uint _Flags) { obc((SylenixNative.scString*)self); if ((_Flags & 0x1) != 0) { delete((void*)self, 16ul); } return self; }
    /// <summary>
    /// Tears down without freeing, the same as DestroyScStringAndFree with bit 0 clear.
    /// </summary>
    internal static unsafe void DestroyScString(NativeLayouts.ScStringHolder* self) { obc((SylenixNative.scString*)self); }
    /// <summary>
    /// The result is marshalled as one byte. The body returns false for every entry without reading
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGenericValueIndexEmpty(SylenixNative.genericValue.GenericValueIndexEntry* self) { return false; }
    internal static unsafe NativeLayouts.NeHolder* ReturnNeRef(NativeLayouts.NeHolder* self) { return self; }
    internal static unsafe NativeLayouts.NcHolder* ReturnNcRef(NativeLayouts.NcHolder* self) { return self; }
    internal static unsafe NativeLayouts.NgHolder* ReturnNgRef(NativeLayouts.NgHolder* self) { return self; }
    internal static unsafe NativeLayouts.NativeBlock16V41* AsNodeHeaderRef(NativeLayouts.NodeHeaderBase* self) { return (NativeLayouts.NativeBlock16V41*)self; }
    /// <summary>
    /// Ignores self and returns the comparer it was given.
    /// </summary>
    internal static unsafe SylenixNative.lessScString* ReturnLessScStringRef(NativeLayouts.LessScStringMap* self, SylenixNative.lessScString* comparer) { return comparer; }
    /// <summary>
    /// Returns the same address with no offset, so the list allocator base and the list-head view
    /// coincide.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock16V43* AsListHeadRef(NativeLayouts.ListAllocatorBase* self) { return (NativeLayouts.NativeBlock16V43*)self; }
    internal static unsafe SylenixNative.lessScString* ReturnLessScStringSetRef(NativeLayouts.LessScStringSet* self, SylenixNative.lessScString* comparer) { return comparer; }
    internal static unsafe NativeLayouts.DirectoryAllocator* ReturnDirectoryAllocatorRef(NativeLayouts.DirectoryAllocator* self) { return self; }
    internal static unsafe NativeLayouts.CharBuffer* ReturnCharBufferRef(NativeLayouts.CharBuffer* self) { return self; }
    /// <summary>
    /// Returns the holder's address unchanged, typed as the 16-byte node-header block.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock16V41* AsNodeHeaderRefAlt(NativeLayouts.AllocatorBaseHolder* self) { return (NativeLayouts.NativeBlock16V41*)self; }
    internal static unsafe NativeLayouts.NativeBlock16V43* AsListHeadRefAlt(NativeLayouts.NodeAllocatorHolder* self) { return (NativeLayouts.NativeBlock16V43*)self; }
    internal static unsafe NativeLayouts.CharAllocator.BxtyHolderA* ReturnBxtyHolderARef(NativeLayouts.CharAllocator.BxtyHolderA* self) { return self; }
    internal static unsafe NativeLayouts.jt.BxtyHolderB* ReturnBxtyHolderBRef(NativeLayouts.jt.BxtyHolderB* self) { return self; }
    internal static unsafe NativeLayouts.AllocatorBase3* ReturnAllocatorBaseRef(NativeLayouts.AllocatorBase3* _Arg) { return _Arg; }
    internal static unsafe NativeLayouts.NodeAllocator2* ReturnNodeAllocatorRef(NativeLayouts.NodeAllocator2* _Arg) { return _Arg; }
    internal static unsafe fmGeo.vector3d* ReturnVector3dPtr(fmGeo.vector3d* _Ptr) { return _Ptr; }
    internal static unsafe NativeLayouts.Vector3dAllocator* ReturnVector3dAllocatorRef(NativeLayouts.Vector3dAllocator* _Arg) { return _Arg; }
    /// <summary>
    /// Reads the two stored addresses, subtracts them as 8-byte integers and divides by 24, the
    /// vector3d size used by GetVector3dAllocSize. For example, addresses 1000 and 1072 give 3.
    /// Integer division drops any remainder, and a _Last below _First gives a negative count.
    /// </summary>
    internal static unsafe long CountVector3dElements(fmGeo.vector3d** _First, fmGeo.vector3d** _Last) { return (*(long*)_Last - *(long*)_First) / 24L; }
    internal static unsafe SylenixNative.locString* ReturnLocStringPtr(SylenixNative.locString* _Ptr) { return _Ptr; }
    internal static unsafe NativeLayouts.LocStringAllocatorBase* ReturnLocStringAllocatorBaseRef(NativeLayouts.LocStringAllocatorBase* _Arg) { return _Arg; }
    /// <summary>
    /// Counts at 176 bytes per locString, so a 528-byte span gives 3.
    /// </summary>
    internal static unsafe long CountLocStringElements(SylenixNative.locString** _First, SylenixNative.locString** _Last) { return (*(long*)_Last - *(long*)_First) / 176L; }
    internal static unsafe SylenixNative.directory* ReturnDirectoryPtrAlt(SylenixNative.directory* _Ptr) { return _Ptr; }
    internal static unsafe NativeLayouts.DirectoryAllocator* ReturnDirectoryAllocatorAltRef(NativeLayouts.DirectoryAllocator* _Arg) { return _Arg; }
    /// <summary>
    /// Counts at 48 bytes per directory, so a 480-byte span gives 10.
    /// </summary>
    internal static unsafe long CountDirectoryElements(SylenixNative.directory** _First, SylenixNative.directory** _Last) { return (*(long*)_Last - *(long*)_First) / 48L; }
    internal static unsafe NativeLayouts.CharBuffer* ReturnCharAllocatorRef(NativeLayouts.CharBuffer* _Arg) { return _Arg; }
    internal static unsafe NativeLayouts.SBytePtrAllocator* ReturnSBytePtrAllocatorRef(NativeLayouts.SBytePtrAllocator* _Arg) { return _Arg; }
    internal static unsafe void ConstructCharPairWithTag(NativeLayouts.CharBuffer* left, NativeLayouts.CharBuffer* right, NativeLayouts.AllocTag tag) { }
    internal static unsafe char** ReturnCharPtrPtrRef(char** _Arg) { return _Arg; }
    internal static unsafe sbyte** ReturnSBytePtrPtrRef(sbyte** _Arg) { return _Arg; }
    internal static unsafe void DestroyNodeBlockPtrSlot(NativeLayouts.AllocatorBase3* allocator, NativeLayouts.NativeBlock64V15** _Ptr) {}
    internal static unsafe SylenixNative.lessScString* ReturnLessScStringPtr(SylenixNative.lessScString* _Arg) { return _Arg; }
    internal static unsafe void DestroyListNodePtrSlot(NativeLayouts.NodeAllocator2* allocator, NativeLayouts.NativeBlock48V17** _Ptr) {}
    internal static unsafe void DestroyVector3dRangeTagged(fmGeo.vector3d* first, fmGeo.vector3d* last, NativeLayouts.Vector3dAllocator* allocator, NativeLayouts.ConstructTag tag) { }
    internal static unsafe NativeLayouts.NativeBlock64V15** ReturnNodeBlockPtrPtrRef(NativeLayouts.NativeBlock64V15** _Arg) { return _Arg; }
    internal static unsafe NativeLayouts.NativeBlock48V17** ReturnListNodePtrPtrRef(NativeLayouts.NativeBlock48V17** _Arg) { return _Arg; }
    internal static unsafe sbyte* ReturnSBytePtrRef(sbyte* _Arg) { return _Arg; }
    internal static unsafe void DestroyQxHolder(NativeLayouts.NativeBlock24V62* self) { }
    /// <summary>
    /// Uses the same arithmetic as CountVector3dElements. The tag argument only selects this
    /// overload and is not read.
    /// </summary>
    internal static unsafe long CountVector3dElementsTagged(fmGeo.vector3d** _First, fmGeo.vector3d** _Last, NativeLayouts.random_access_iterator_tag tag) { return (*(long*)_Last - *(long*)_First) / 24L; }
    internal static unsafe fmGeo.vector3d* OffsetVector3dPtr(fmGeo.vector3d* _Src, long offset) { return _Src; }
    internal static unsafe NativeLayouts._Unused_parameter* ReturnUnusedParameter(NativeLayouts._Unused_parameter* self, NativeLayouts.ConstructTag* tag) { return self; }
    /// <summary>
    /// Stores _UIt into the iterator slot _It points to, replacing its previous position.
    /// </summary>
    internal static unsafe void SetVector3dIterator(fmGeo.vector3d** _It, fmGeo.vector3d* _UIt) { *_It = _UIt; }
    /// <summary>
    /// Uses the same 176-byte division as CountLocStringElements. The tag is not read.
    /// </summary>
    internal static unsafe long CountLocStringElementsTagged(SylenixNative.locString** _First, SylenixNative.locString** _Last, NativeLayouts.random_access_iterator_tag tag) { return (*(long*)_Last - *(long*)_First) / 176L; }
    internal static unsafe SylenixNative.locString* OffsetLocStringPtr(SylenixNative.locString* _Src, long offset) { return _Src; }
    internal static unsafe SylenixNative.locString* ReturnLocStringPtrAlt(SylenixNative.locString* _Ptr) { return _Ptr; }
    /// <summary>
    /// Overwrites the locString iterator's stored address with _UIt.
    /// </summary>
    internal static unsafe void SetLocStringIterator(SylenixNative.locString** _It, SylenixNative.locString* _UIt) { *_It = _UIt; }
    /// <summary>
    /// Uses the same 48-byte division as CountDirectoryElements, with the tag unused.
    /// </summary>
    internal static unsafe long CountDirectoryElementsTagged(SylenixNative.directory** _First, SylenixNative.directory** _Last, NativeLayouts.random_access_iterator_tag tag) { return (*(long*)_Last - *(long*)_First) / 48L; }
    internal static unsafe SylenixNative.directory* OffsetDirectoryPtr(SylenixNative.directory* _Src, long offset) { return _Src; }
    /// <summary>
    /// Overwrites the directory iterator's stored address with _UIt.
    /// </summary>
    internal static unsafe void SetDirectoryIterator(SylenixNative.directory** _It, SylenixNative.directory* _UIt) { *_It = _UIt; }
    /// <summary>
    /// Forwards to jlj with self viewed as a node header base. The copy and alloc tags only pick
    /// this overload and are not passed on.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock64V15* CreateNodeFromNodeSource(NativeLayouts.LessScStringMap* self, NativeLayouts.NodeSource* _Val, NativeLayouts.LessScStringMap._Copy_tag copyTag, NativeLayouts.AllocTag allocTag) { return jlj((NativeLayouts.NodeHeaderBase*)self, _Val); }
    /// <summary>
    /// Has the same shape for the set, forwarding self as a list allocator base and _Val to jlk.
    /// The tags are not passed on.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock48V17* CreateNodeFromScString(NativeLayouts.LessScStringSet* self, NativeLayouts.ScStringHolder* _Val, NativeLayouts.LessScStringSet._Copy_tag copyTag, NativeLayouts.AllocTag allocTag) { return jlk((NativeLayouts.ListAllocatorBase*)self, _Val); }
    internal static unsafe SylenixNative.Dimension* ReturnCvPtr(SylenixNative.Dimension* _Ptr) { return _Ptr; }
    internal static unsafe SylenixNative.Point* ReturnCtPtr(SylenixNative.Point* _Ptr) { return _Ptr; }
    internal static unsafe SylenixNative.Window* ReturnCuPtr(SylenixNative.Window* _Ptr) { return _Ptr; }
    /// <summary>
    /// Calls ima on the element in place. The allocator is not read, and the 176-byte storage stays
    /// allocated.
    /// </summary>
    internal static unsafe void DestroyLocStringSlot(NativeLayouts.LocStringAllocatorBase* allocator, SylenixNative.locString* _Ptr) { ima(_Ptr); }
    internal static unsafe NativeLayouts.EntryPtrHolder* ReturnEntryPtr(NativeLayouts.EntryPtrHolder* _Ptr) { return _Ptr; }
    /// <summary>
    /// Calls jkh on the entry. The tag-typed allocator argument is not read.
    /// </summary>
    internal static unsafe void DestroyEntrySlot(NativeLayouts.ConstructorTag* allocator, NativeLayouts.EntryPtrHolder* _Ptr) { jkh(_Ptr); }
    /// <summary>
    /// Runs ima, then frees 176 bytes only when bit 0 of _Flags is set. Self is returned either way
    /// and is stale after a freeing call.
    /// </summary>
    internal static unsafe void* DestroyLocStringAndFree(SylenixNative.locString* self, uint _Flags) { ima(self); if ((_Flags & 0x1) != 0) { delete((void*)self, 176ul); } return self; }
    /// <summary>
    /// Applies the same pattern to entries: jkh runs, then a 40-byte delete happens when bit 0 is
    /// set.
    /// </summary>
    internal static unsafe void* DestroyEntryAndFree(NativeLayouts.EntryPtrHolder* self, uint _Flags) { jkh(self); if ((_Flags & 0x1) != 0) { delete((void*)self, 40ul); } return self; }
    /// <summary>
    /// The result is marshalled as one byte. The body returns false for every entry without reading
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGenericValueKeyEmpty(SylenixNative.genericValue.GenericValueKeyEntry* self) { return false; }
    internal static unsafe fmGeo.vector3d* ReturnVector3dRef(fmGeo.vector3d* _Ptr) { return _Ptr; }
    internal static unsafe NativeLayouts._One_then_variadic_args_t* ReturnOneThenVariadicArg(NativeLayouts._One_then_variadic_args_t* _Arg) { return _Arg; }
    /// <summary>
    /// Reinterprets the header as the 64-byte allocator view and frees exactly one node through
    /// FreeNodeBlock64.
    /// </summary>
    internal static unsafe void FreeNodeHeader(NativeLayouts.NodeHeaderBase* self, NativeLayouts.NativeBlock64V15* _Pnode) { FreeNodeBlock64((NativeLayouts.AllocatorBase3*)self, _Pnode); }
    /// <summary>
    /// Frees exactly one 48-byte node through FreeNodeBlock48, with self viewed as the node
    /// allocator.
    /// </summary>
    internal static unsafe void FreeListNode(NativeLayouts.ListAllocatorBase* self, NativeLayouts.NativeBlock48V17* _Pnode) { FreeNodeBlock48((NativeLayouts.NodeAllocator2*)self, _Pnode); }
    internal static unsafe fmGeo.vector3d* ReturnVector3dArg(fmGeo.vector3d* _Arg) { return _Arg; }
    /// <summary>
    /// Builds a vector3d at _Ptr from source through obr. The allocator argument is not read.
    /// </summary>
    internal static unsafe void ConstructVector3dAt(NativeLayouts.Vector3dAllocator* allocator, fmGeo.vector3d* _Ptr, fmGeo.vector3d* source) { obr(_Ptr, source); }
    internal static unsafe SylenixNative.locString* ReturnLocStringArg(SylenixNative.locString* _Arg) { return _Arg; }
    /// <summary>
    /// Builds a locString at _Ptr from source through obq. The allocator is not read.
    /// </summary>
    internal static unsafe void ConstructLocStringAt(NativeLayouts.LocStringAllocatorBase* allocator, SylenixNative.locString* _Ptr, SylenixNative.locString* source) { obq(_Ptr, source); }
    internal static unsafe SylenixNative.directory* ReturnDirectoryArg(SylenixNative.directory* _Arg) { return _Arg; }
    internal static unsafe NativeLayouts.NodeSource* ReturnNodeSourceArg(NativeLayouts.NodeSource* _Arg) { return _Arg; }
    internal static unsafe NativeLayouts.ScStringHolder* ReturnScStringHolderArg(NativeLayouts.ScStringHolder* _Arg) { return _Arg; }
    /// <summary>
    /// Writes the flag value's low byte into the first byte of self. The cast runs unchecked, so
    /// any bits above the lowest eight are dropped. Self is returned for chaining.
    /// </summary>
    internal static unsafe SylenixNative.dataAccessFlags* SetDataAccessFlags(SylenixNative.dataAccessFlags* self, SylenixNative.dataAccessFlags.eFlags f) { *(sbyte*)self = (sbyte)f; return self; }
    internal static unsafe void ResetDataAccessFlags(SylenixNative.dataAccessFlags* self) { }
    /// <summary>
    /// Math.Atan(1) is π/4, so multiplying by 4 stores π in the shared field bbe. SetPiConstant,
    /// LoadCircleConstant and SetCircleConstant write the identical value, so calling any of them,
    /// repeatedly or in any order, leaves bbe the same.
    /// </summary>
    internal static void InitCircleConstant() { bbe = Math.Atan(1) * 4; }
    /// <summary>
    /// Passes the object to oar under the creator-base view with no offset applied.
    /// </summary>
    internal static unsafe void ReleaseUvCreator(Sylenix.Utils.UvManagedObject* self) { oar((Sylenix.Utils.managedObjectCreatorBase*)self); }
    /// <summary>
    /// Stores bits as the whole first byte, replacing every earlier flag rather than merging with
    /// them.
    /// </summary>
    internal static unsafe SylenixNative.FlagsHolder* SetFlagsHolderBits(SylenixNative.FlagsHolder* self, sbyte bits) { *(sbyte*)self = bits; return self; }
    /// <summary>
    /// Nulls the first pointer field only. Whatever it referenced is not released here, and the
    /// rest of the value is left as it was.
    /// </summary>
    internal static unsafe SylenixNative.genericValue* ClearGenericValue(SylenixNative.genericValue* self) { *(void**)self = null; return self; }
    internal static void SetPiConstant() { bbe = Math.Atan(1) * 4; }
    /// <summary>
    /// Returns the pointer in the first field without checking it. Call HasBlankGeometrySet first
    /// when it may be zero.
    /// </summary>
    internal static unsafe mellanor.blankGeometrySet* GetBlankGeometrySet(mellanor.blankGeometrySetPtr* self) { return *(mellanor.blankGeometrySet**)self; }
    /// <summary>
    /// True when the first 8 bytes are non-zero, that is, when the pointer field is set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBlankGeometrySet(mellanor.blankGeometrySetPtr* self) { return *(long*)self != 0L; }
    internal static unsafe void ReleaseVjCreator(Sylenix.Utils.VjManagedObject* self) { oar((Sylenix.Utils.managedObjectCreatorBase*)self); }
    /// <summary>
    /// Compares the two stored addresses as 8-byte integers. IsVkEqual returns the opposite result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVkNotEqual(NativeLayouts.NativeBlock8V122* self, NativeLayouts.NativeBlock8V122* _Right) { return *(long*)self != *(long*)_Right; }
    /// <summary>
    /// Dereferences the iterator's first field to get the Rectangle it currently points to.
    /// </summary>
    internal static unsafe SylenixNative.Rectangle* GetVlTarget(NativeLayouts.VlIterator* self) { return *(SylenixNative.Rectangle**)self; }
    /// <summary>
    /// Copies the first pointer of self into result and returns result. The caller gets an iterator
    /// positioned at that address, and self is not changed.
    /// </summary>
    internal static unsafe NativeLayouts.VlIterator* CopyVmToVl(NativeLayouts.VectorPairBase* self, NativeLayouts.VlIterator* result) { *(SylenixNative.Rectangle**)result = *(SylenixNative.Rectangle**)self; return result; }
    /// <summary>
    /// Passes the same address to joj.
    /// </summary>
    internal static unsafe void ResetVm(NativeLayouts.VectorPairBase* self) { joj(self); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVkEqual(NativeLayouts.NativeBlock8V122* self, NativeLayouts.NativeBlock8V122* _Right) { return *(long*)self == *(long*)_Right; }
    internal static unsafe SylenixNative.Rectangle* GetVkTarget(NativeLayouts.NativeBlock8V122* self) { return *(SylenixNative.Rectangle**)self; }
    /// <summary>
    /// Moves the stored address forward by 16 bytes in one step, for example from address 1000 to
    /// 1016. Self is returned so steps can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.VlIterator* AdvanceVl(NativeLayouts.VlIterator* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Stores _Parg as the position. _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.VlIterator* InitVlFromPointer(NativeLayouts.VlIterator* self, SylenixNative.Rectangle* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    /// <summary>
    /// This helper and its Alt twin expose the block's first 8 bytes as a Rectangle pointer slot.
    /// </summary>
    internal static unsafe SylenixNative.Rectangle** AsUxPtrPtr(NativeLayouts.NativeBlock24V79* self) { return (SylenixNative.Rectangle**)self; }
    internal static unsafe SylenixNative.Rectangle** AsUxPtrPtrAlt(NativeLayouts.NativeBlock24V79* self) { return (SylenixNative.Rectangle**)self; }
    internal static unsafe NativeLayouts.VtIterator* AsVtRef(NativeLayouts.NativeBlock24V79* self) { return (NativeLayouts.VtIterator*)self; }
    /// <summary>
    /// Returns the vector's address unchanged under the VtIterator view.
    /// </summary>
    internal static unsafe NativeLayouts.VtIterator* AsVtRefFromWa(NativeLayouts.WaVector* self) { return (NativeLayouts.VtIterator*)self; }
    internal static unsafe void NoOpVkCopy(NativeLayouts.NativeBlock8V122* self, NativeLayouts.NativeBlock8V122* _Right) { }
    /// <summary>
    /// Takes the same 16-byte step as AdvanceVl, but on the raw block type that IsVkEqual compares.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V122* AdvanceVk(NativeLayouts.NativeBlock8V122* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Writes _Parg into the first slot and leaves _Pvector unread.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V122* InitVkFromPointer(NativeLayouts.NativeBlock8V122* self, SylenixNative.Rectangle* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    internal static unsafe NativeLayouts.VtIterator* AsVtRefAlt(NativeLayouts.NativeBlock24V79* self) { return (NativeLayouts.VtIterator*)self; }
    internal static unsafe NativeLayouts.WbIterator* AsWbRef(NativeLayouts.NativeBlock24V79* self) { return (NativeLayouts.WbIterator*)self; }
    internal static unsafe void NoOpVs(NativeLayouts.NativeBlock24V79* self) { }
    /// <summary>
    /// Hands _First, _Last and self, viewed as a WbIterator, to jpe.
    /// </summary>
    internal static unsafe void ConstructUxRange(NativeLayouts.VectorPairBase* self, SylenixNative.Rectangle* _First, SylenixNative.Rectangle* _Last) { jpe(_First, _Last, (NativeLayouts.WbIterator*)self); }
    internal static unsafe NativeLayouts.VtIterator* AsVtRefAlt2(NativeLayouts.WaVector* self) { return (NativeLayouts.VtIterator*)self; }
    internal static unsafe NativeLayouts.WbIterator* AsWbRefFromWa(NativeLayouts.WaVector* self) { return (NativeLayouts.WbIterator*)self; }
    internal static unsafe NativeLayouts.VtIterator* ReturnVtRef(NativeLayouts.VtIterator* _Val) { return _Val; }
    internal static unsafe NativeLayouts.WbIterator* ReturnWbRef(NativeLayouts.WbIterator* self) { return self; }
    /// <summary>
    /// The result is marshalled as one byte. The body returns true for every handle without reading
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGenericValueHandlePresent(SylenixNative.genericValue.GenericValueHandle2* self) { return true; }
    internal static unsafe SylenixNative.Rectangle* ReturnUxPtr(SylenixNative.Rectangle* _Ptr) { return _Ptr; }
    internal static void LoadCircleConstant() { bbe = Math.Atan(1) * 4; }
    /// <summary>
    /// Returns the first field as a group-set pointer with no check. Pair it with
    /// HasBlankGeometryGroupSet when it may be zero.
    /// </summary>
    internal static unsafe mellanor.blankGeometryGroupSet* GetBlankGeometryGroupSet(mellanor.blankGeometryGroupSetPtr* self) { return *(mellanor.blankGeometryGroupSet**)self; }
    /// <summary>
    /// True when the stored 8-byte pointer is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBlankGeometryGroupSet(mellanor.blankGeometryGroupSetPtr* self) { return *(long*)self != 0L; }
    /// <summary>
    /// Passes the object to oar with no offset applied, the same as ReleaseUvCreator.
    /// </summary>
    internal static unsafe void ReleaseXeCreator(Sylenix.Utils.XeManagedObject* self) { oar((Sylenix.Utils.managedObjectCreatorBase*)self); }
    /// <summary>
    /// Compares stored addresses as 8-byte integers. IsXfEqual returns the opposite result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsXfNotEqual(NativeLayouts.NativeBlock8V123* self, NativeLayouts.NativeBlock8V123* _Right) { return *(long*)self != *(long*)_Right; }
    /// <summary>
    /// Reads the Pairing pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe SylenixNative.Pairing* GetXgTarget(NativeLayouts.XgIterator* self) { return *(SylenixNative.Pairing**)self; }
    /// <summary>
    /// Copies the first Pairing pointer of self into result, leaving self unchanged, and returns
    /// result.
    /// </summary>
    internal static unsafe NativeLayouts.XgIterator* CopyXhToXg(NativeLayouts.SetBase* self, NativeLayouts.XgIterator* result) { *(SylenixNative.Pairing**)result = *(SylenixNative.Pairing**)self; return result; }
    /// <summary>
    /// Passes self to jrb.
    /// </summary>
    internal static unsafe void ResetXh(NativeLayouts.SetBase* self) { jrb(self); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsXfEqual(NativeLayouts.NativeBlock8V123* self, NativeLayouts.NativeBlock8V123* _Right) { return *(long*)self == *(long*)_Right; }
    internal static unsafe SylenixNative.Pairing* GetXfTarget(NativeLayouts.NativeBlock8V123* self) { return *(SylenixNative.Pairing**)self; }
    /// <summary>
    /// Advances the stored address by 16 bytes per call, so three calls move it 48 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.XgIterator* AdvanceXg(NativeLayouts.XgIterator* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Stores _Parg and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.XgIterator* InitXgFromPointer(NativeLayouts.XgIterator* self, SylenixNative.Pairing* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    /// <summary>
    /// This helper and its Alt twin view the block's first 8 bytes as a Pairing pointer slot.
    /// </summary>
    internal static unsafe SylenixNative.Pairing** AsUzPtrPtr(NativeLayouts.NativeBlock24V80* self) { return (SylenixNative.Pairing**)self; }
    internal static unsafe SylenixNative.Pairing** AsUzPtrPtrAlt(NativeLayouts.NativeBlock24V80* self) { return (SylenixNative.Pairing**)self; }
    internal static unsafe NativeLayouts.XjIterator* AsXjRef(NativeLayouts.NativeBlock24V80* self) { return (NativeLayouts.XjIterator*)self; }
    internal static unsafe NativeLayouts.XjIterator* AsXjRefFromXk(NativeLayouts.XkVector* self) { return (NativeLayouts.XjIterator*)self; }
    internal static unsafe void NoOpXfCopy(NativeLayouts.NativeBlock8V123* self, NativeLayouts.NativeBlock8V123* _Right) { }
    /// <summary>
    /// Takes the same 16-byte step on the raw block type compared by IsXfEqual and IsXfNotEqual.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V123* AdvanceXf(NativeLayouts.NativeBlock8V123* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Writes _Parg into the first slot. _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V123* InitXfFromPointer(NativeLayouts.NativeBlock8V123* self, SylenixNative.Pairing* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    internal static unsafe NativeLayouts.XjIterator* AsXjRefAlt(NativeLayouts.NativeBlock24V80* self) { return (NativeLayouts.XjIterator*)self; }
    internal static unsafe NativeLayouts.XlIterator* AsXlRef(NativeLayouts.NativeBlock24V80* self) { return (NativeLayouts.XlIterator*)self; }
    internal static unsafe void NoOpXi(NativeLayouts.NativeBlock24V80* self) { }
    /// <summary>
    /// Forwards _First, _Last and self, viewed as an XlIterator, to jrp.
    /// </summary>
    internal static unsafe void ConstructUzRange(NativeLayouts.SetBase* self, SylenixNative.Pairing* _First, SylenixNative.Pairing* _Last) { jrp(_First, _Last, (NativeLayouts.XlIterator*)self); }
    internal static unsafe NativeLayouts.XjIterator* AsXjRefAlt2(NativeLayouts.XkVector* self) { return (NativeLayouts.XjIterator*)self; }
    internal static unsafe NativeLayouts.XlIterator* AsXlRefFromXk(NativeLayouts.XkVector* self) { return (NativeLayouts.XlIterator*)self; }
    internal static unsafe NativeLayouts.XjIterator* ReturnXjRef(NativeLayouts.XjIterator* _Val) { return _Val; }
    internal static unsafe NativeLayouts.XlIterator* ReturnXlRef(NativeLayouts.XlIterator* self) { return self; }
    internal static unsafe SylenixNative.Pairing* ReturnUzPtr(SylenixNative.Pairing* _Ptr) { return _Ptr; }
    /// <summary>
    /// Writes π into bbe with the same expression as InitCircleConstant.
    /// </summary>
    internal static void SetCircleConstant() { bbe = Math.Atan(1) * 4; }
    /// <summary>
    /// Returns the stored blankTypeSet pointer without a zero check. HasBlankTypeSet tests it.
    /// </summary>
    internal static unsafe mellanor.blankTypeSet* GetBlankTypeSet(mellanor.blankTypeSetPtr* self) { return *(mellanor.blankTypeSet**)self; }
    /// <summary>
    /// True when the first 8 bytes hold a non-zero address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBlankTypeSet(mellanor.blankTypeSetPtr* self) { return *(long*)self != 0L; }
    /// <summary>
    /// Passes the object to oar under the creator-base view, like the other Release helpers.
    /// </summary>
    internal static unsafe void ReleaseYeCreator(Sylenix.Utils.YeManagedObject* self) { oar((Sylenix.Utils.managedObjectCreatorBase*)self); }
    /// <summary>
    /// Compares stored addresses as 8-byte integers. IsYfEqual returns the opposite result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsYfNotEqual(NativeLayouts.NativeBlock8V124* self, NativeLayouts.NativeBlock8V124* _Right) { return *(long*)self != *(long*)_Right; }
    /// <summary>
    /// Reads the Coordinate pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe SylenixNative.Coordinate* GetYgTarget(NativeLayouts.YgIterator* self) { return *(SylenixNative.Coordinate**)self; }
    /// <summary>
    /// Passes self and the value pointer to jtf unchanged.
    /// </summary>
    internal static unsafe void InsertGenericValue(NativeLayouts.YiVector* self, SylenixNative.genericValue* _Val) { jtf(self, _Val); }
    /// <summary>
    /// Passes self to juy.
    /// </summary>
    internal static unsafe void EraseGenericValue(NativeLayouts.YiVector* self) { juy(self); }
    /// <summary>
    /// Copies the first Coordinate pointer of self into result and returns result.
    /// </summary>
    internal static unsafe NativeLayouts.YgIterator* CopyYjToYg(NativeLayouts.YjVector* self, NativeLayouts.YgIterator* result) { *(SylenixNative.Coordinate**)result = *(SylenixNative.Coordinate**)self; return result; }
    /// <summary>
    /// Passes self to jva.
    /// </summary>
    internal static unsafe void ResetYj(NativeLayouts.YjVector* self) { jva(self); }
    internal static unsafe NativeLayouts.YrIterator* AsYrRef(NativeLayouts.NativeBlock24V71* self) { return (NativeLayouts.YrIterator*)self; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsYfEqual(NativeLayouts.NativeBlock8V124* self, NativeLayouts.NativeBlock8V124* _Right) { return *(long*)self == *(long*)_Right; }
    internal static unsafe SylenixNative.Coordinate* GetYfTarget(NativeLayouts.NativeBlock8V124* self) { return *(SylenixNative.Coordinate**)self; }
    /// <summary>
    /// Advances the stored Coordinate address by 16 bytes and returns self.
    /// </summary>
    internal static unsafe NativeLayouts.YgIterator* AdvanceYg(NativeLayouts.YgIterator* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Stores _Parg as the position. _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.YgIterator* InitYgFromPointer(NativeLayouts.YgIterator* self, SylenixNative.Coordinate* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    /// <summary>
    /// This helper and its Alt twin expose the block's first 8 bytes as a Coordinate pointer slot.
    /// </summary>
    internal static unsafe SylenixNative.Coordinate** AsXpPtrPtr(NativeLayouts.NativeBlock24V81* self) { return (SylenixNative.Coordinate**)self; }
    internal static unsafe SylenixNative.Coordinate** AsXpPtrPtrAlt(NativeLayouts.NativeBlock24V81* self) { return (SylenixNative.Coordinate**)self; }
    internal static unsafe NativeLayouts.YtIterator* AsYtRef(NativeLayouts.NativeBlock24V81* self) { return (NativeLayouts.YtIterator*)self; }
    internal static unsafe void NoOpYiRange(NativeLayouts.YiVector* self, SylenixNative.genericValue* first, SylenixNative.genericValue* last) { }
    internal static unsafe NativeLayouts.YrIterator* AsYrRefFromZf(NativeLayouts.ZfVector* self) { return (NativeLayouts.YrIterator*)self; }
    /// <summary>
    /// Views the first 8 bytes of the block as a genericValue pointer slot.
    /// </summary>
    internal static unsafe SylenixNative.genericValue** AsGenericValuePtrPtr(NativeLayouts.NativeBlock24V71* self) { return (SylenixNative.genericValue**)self; }
    internal static unsafe NativeLayouts.ZgIterator* AsZgRef(NativeLayouts.NativeBlock24V71* self) { return (NativeLayouts.ZgIterator*)self; }
    internal static unsafe void NoOpYq(NativeLayouts.NativeBlock24V71* self) { }
    internal static unsafe NativeLayouts.YtIterator* AsYtRefFromZh(NativeLayouts.ZhVector* self) { return (NativeLayouts.YtIterator*)self; }
    internal static unsafe void NoOpYfCopy(NativeLayouts.NativeBlock8V124* self, NativeLayouts.NativeBlock8V124* _Right) { }
    /// <summary>
    /// Takes the same 16-byte step on the raw block type compared by IsYfEqual and IsYfNotEqual.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V124* AdvanceYf(NativeLayouts.NativeBlock8V124* self) { *(long*)self = *(long*)self + 16L; return self; }
    /// <summary>
    /// Writes _Parg into the first slot and leaves _Pvector unread.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V124* InitYfFromPointer(NativeLayouts.NativeBlock8V124* self, SylenixNative.Coordinate* _Parg, NativeLayouts._Container_base0* _Pvector) { *(void**)self = _Parg; return self; }
    /// <summary>
    /// There is no offset here, so the YtIterator and ZiIterator views of this block share its
    /// address.
    /// </summary>
    internal static unsafe NativeLayouts.YtIterator* AsYtRefAlt(NativeLayouts.NativeBlock24V81* self) { return (NativeLayouts.YtIterator*)self; }
    internal static unsafe NativeLayouts.ZiIterator* AsZiRef(NativeLayouts.NativeBlock24V81* self) { return (NativeLayouts.ZiIterator*)self; }
    internal static unsafe void NoOpYs(NativeLayouts.NativeBlock24V81* self) { }
}
