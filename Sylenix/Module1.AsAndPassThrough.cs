using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using NativeLayouts;
using SylenixInterop;

internal unsafe partial class Module1
{
	/// <summary>
	/// Writes the element address _Parg into the first 8 bytes of the iterator and returns the same
	/// iterator so calls can be chained. _Pvector is not stored, so the iterator holds only an
	/// address, and comparing two iterators compares only those addresses.
	/// </summary>
	internal static Block8Slot13* InitVectorIterator(Block8Slot13* a, NativeBlock023* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	/// <summary>
	/// No memory is copied here. The returned pointer aliases a, so writes through either view show
	/// up in the other, and the result is only valid while a is.
	/// </summary>
	internal static MapLayout* AsVectorBase(Block24Slot21* a)
	{
		return (MapLayout*)a;
	}
	
	internal static TreeNodeLayout* AsVectorView(Block24Slot21* a)
	{
		return (TreeNodeLayout*)a;
	}
	
	internal static void ReleaseVectorView(Block24Slot21* a)
	{
	}
	
	/// <summary>
	/// Reinterprets the string block as the shared Layout24Block21 view, the same cast that
	/// AsStringBase performs.
	/// </summary>
	internal static Layout24Block21* AsVectorIteratorBase(StringBlock* a)
	{
		return (Layout24Block21*)a;
	}
	
	internal static void CopyIteratorAssign(Block8Slot12* a, Block8Slot12* _Right)
	{
	}
	
	/// <summary>
	/// Adds 16 bytes to the stored address, one element step for this iterator, so 0x1000 becomes
	/// 0x1010. There is no bounds check; only a comparison against an end iterator stops a walk.
	/// Returns a for chaining.
	/// </summary>
	internal static Block8Slot12* AdvanceIteratorBy16(Block8Slot12* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// Follows the same store-address pattern as InitVectorIterator, but for NativeBlock022
	/// elements.
	/// </summary>
	internal static Block8Slot12* InitIteratorFromEs(Block8Slot12* a, NativeBlock022* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout24Block21* AsListIteratorBase(Block24Slot20* a)
	{
		return (Layout24Block21*)a;
	}
	
	internal static ListNodeLayout* AsListView(Block24Slot20* a)
	{
		return (ListNodeLayout*)a;
	}
	
	internal static void ReleaseListView(Block24Slot20* a)
	{
	}
	
	/// <summary>
	/// Forwards to ConstructNodeRange with the destination moved to the last argument. The holder a
	/// is recast as a NodeLayout that receives the elements from _First to _Last.
	/// </summary>
	internal static void CopyRangeToNodes(NodeRangeHolder* a, NativeBlock029* _First, NativeBlock029* _Last)
	{
		ConstructNodeRange(_First, _Last, (NodeLayout*)a);
	}
	
	/// <summary>
	/// Same forwarding as CopyRangeToNodes, but the holder is recast as a ListNodeLayout and
	/// ConstructSlotRange is called.
	/// </summary>
	internal static void CopyRangeToSlots(SlotRangeHolder* a, NativeBlock022* _First, NativeBlock022* _Last)
	{
		ConstructSlotRange(_First, _Last, (ListNodeLayout*)a);
	}
	
	/// <summary>
	/// Same forwarding, with the holder recast as a TreeNodeLayout for ConstructBucketRange.
	/// </summary>
	internal static void CopyRangeToBuckets(BucketRangeHolder* a, NativeBlock023* _First, NativeBlock023* _Last)
	{
		ConstructBucketRange(_First, _Last, (TreeNodeLayout*)a);
	}
	
	internal static Layout24Block09* AsDequeBase(DequeBlock* a)
	{
		return (Layout24Block09*)a;
	}
	
	/// <summary>
	/// Treats the start of the block as a slot that holds a genericValue pointer. Dereferencing the
	/// result once gives the stored element pointer.
	/// </summary>
	internal static genericValue** AsGenericValueHandle(Block24Slot08* a)
	{
		return (genericValue**)a;
	}
	
	internal static Layout24Block09* AsDequeIteratorBase(Block24Slot08* a)
	{
		return (Layout24Block09*)a;
	}
	
	internal static Layout24Block23* AsSetBase(SetBlock* a)
	{
		return (Layout24Block23*)a;
	}
	
	internal static NodeLayout* AsSetNodeView(SetBlock* a)
	{
		return (NodeLayout*)a;
	}
	
	internal static MapLayout* AsMapBase(MapBlock* a)
	{
		return (MapLayout*)a;
	}
	
	internal static TreeNodeLayout* AsMapNodeView(MapBlock* a)
	{
		return (TreeNodeLayout*)a;
	}
	
	internal static Layout24Block21* AsStringBase(StringBlock* a)
	{
		return (Layout24Block21*)a;
	}
	
	internal static ListNodeLayout* AsStringView(StringBlock* a)
	{
		return (ListNodeLayout*)a;
	}
	
	internal static Layout24Block09* AsDequeView(DequeBlock* a)
	{
		return (Layout24Block09*)a;
	}
	
	/// <summary>
	/// Wraps ReadSetting and marshals the result as a one-byte boolean, so native callers see 0 or
	/// 1. The value pointer is passed straight through as the output location.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryReadSetting(veltezo.appGlobals* a, char* name, int* value)
	{
		return ReadSetting(a, name, value);
	}
	
	/// <summary>
	/// Returns the argument unchanged. There is no null check, so null comes back as null.
	/// </summary>
	internal static genericValue* PassThroughArg(genericValue* _Arg)
	{
		return _Arg;
	}
	
	internal static genericValue* PassThroughValue(genericValue* _Arg)
	{
		return _Arg;
	}
	
	internal static genericValue* PassThroughPtr(genericValue* _Ptr)
	{
		return _Ptr;
	}
	
	internal static Layout24Block23* PassThroughSetView(Layout24Block23* _Val)
	{
		return _Val;
	}
	
	internal static Layout24Block21* PassThroughStringView(Layout24Block21* _Val)
	{
		return _Val;
	}
	
	internal static MapLayout* PassThroughMapView(MapLayout* _Val)
	{
		return _Val;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAtEnd(genericValue.ValueRange* a)
	{
		return true;
	}
	
	/// <summary>
	/// Forwards to MoveElementRange with the allocator recast as a BufferAllocator.
	/// CopyRangeToDestEnd does the same move but returns the end pointer produced by
	/// MoveElementRangeEnd.
	/// </summary>
	internal static void CopyRangeToDest(ElementAllocator* a, genericValue* _First, genericValue* _Last, genericValue* _Dest)
	{
		MoveElementRange(_First, _Last, _Dest, (BufferAllocator*)a);
	}
	
	internal static genericValue* CopyRangeToDestEnd(ElementAllocator* a, genericValue* _First, genericValue* _Last, genericValue* _Dest)
	{
		return MoveElementRangeEnd(_First, _Last, _Dest, (BufferAllocator*)a);
	}
	
	/// <summary>
	/// Returns the largest count whose size at 8 bytes per element still fits in a ulong. This
	/// value times 8 is 2^64 - 8; one more would wrap to 0. AllocateBuffer and ClampAllocationBytes
	/// use the same limit.
	/// </summary>
	internal static ulong MaxAllocationCount(ElementAllocator* a)
	{
		return 2305843009213693951ul;
	}
	
	/// <summary>
	/// Turns an element count into a byte size at 8 bytes per element, then chooses an allocator
	/// based on that size.
	/// </summary>
	internal static genericValue* AllocateBuffer(BufferAllocator* a, ulong _Count)
	{
		// The multiply happens first. If it overflowed, the check below replaces the wrapped
		// result.
		ulong bytes = _Count * 8ul;
		// Counts above the limit saturate to ulong.MaxValue instead of wrapping. For example, a
		// count of 2^61 times 8 is 2^64, which would wrap to 0 and look like an empty request.
		if(2305843009213693951ul < _Count)
		{
			bytes = ulong.MaxValue;
		}
		
		void* block;
		// Sizes of 4096 bytes or more go to AllocateLargeBlock, and this includes the saturated
		// MaxValue. For example, 512 elements (4096 bytes) take this path, while 511 elements
		// (4088 bytes) use @new.
		if(bytes >= 4096ul)
		{
			block = AllocateLargeBlock(bytes);
		}
		else if(bytes != 0ul)
		{
			block = @new(bytes);
		}
		else
		{
			// A count of zero allocates nothing and returns null, so callers must accept a null
			// buffer for an empty range.
			block = null;
		}
		
		return (genericValue*)block;
	}
	
	internal static BufferAllocator* PassThroughBufferHandle(BufferAllocator* a)
	{
		return a;
	}
	
	internal static NodeLayout* PassThroughNodeHandle(NodeLayout* a)
	{
		return a;
	}
	
	internal static ListNodeLayout* PassThroughListHandle(ListNodeLayout* a)
	{
		return a;
	}
	
	internal static TreeNodeLayout* PassThroughTreeHandle(TreeNodeLayout* a)
	{
		return a;
	}
	
	/// <summary>
	/// Returns the same element limit as MaxAllocationCount, here reached through the
	/// BufferAllocator type.
	/// </summary>
	internal static ulong MaxBufferCount(BufferAllocator* a)
	{
		return 2305843009213693951ul;
	}
	
	internal static BufferAllocator* AsBufferBase(Block24Slot08* a)
	{
		return (BufferAllocator*)a;
	}
	
	/// <summary>
	/// The iterator tag parameter is not read. This behaves exactly like CopyRangeToDest.
	/// </summary>
	internal static void CopyRangeToDestTagged(ElementAllocator* a, genericValue* _First, genericValue* _Last, genericValue* _Dest, IteratorCategoryTag2 __unnamed003)
	{
		MoveElementRange(_First, _Last, _Dest, (BufferAllocator*)a);
	}
	
	internal static BufferAllocator* AsBufferView(DequeBlock* a)
	{
		return (BufferAllocator*)a;
	}
	
	/// <summary>
	/// Subtracts the two stored addresses and shifts the difference right by 3. Because &gt;&gt;
	/// binds more loosely than -, this divides the byte distance by 8, one per pointer-sized slot:
	/// addresses 0x2000 and 0x2028 give 40 &gt;&gt; 3 = 5. If _Last lies before _First the result
	/// is negative, and the arithmetic shift rounds toward negative infinity.
	/// </summary>
	internal static long CountElementsBetween(genericValue** _First, genericValue** _Last)
	{
		return *(long*)_Last - *(long*)_First >> 3;
	}
	
	/// <summary>
	/// Performs the same size arithmetic as AllocateBuffer without allocating. A count of 3 gives
	/// 24, and any count above the limit gives ulong.MaxValue.
	/// </summary>
	internal static ulong ClampAllocationBytes(ulong _Count)
	{
		ulong bytes = _Count * 8ul;
		if(2305843009213693951ul < _Count)
		{
			bytes = ulong.MaxValue;
		}
		
		return bytes;
	}
	
	/// <summary>
	/// Frees _Ptr through FreeElementBlock with a size argument of 0. The allocator parameter is
	/// not used.
	/// </summary>
	internal static void ReleaseBufferElement(BufferAllocator* __unnamed000, genericValue* _Ptr)
	{
		FreeElementBlock(_Ptr, 0u);
	}
	
	internal static NativeBlock029* PassThroughEvHandle(NativeBlock029* _Ptr)
	{
		return _Ptr;
	}
	
	internal static NativeBlock022* PassThroughEsHandle(NativeBlock022* _Ptr)
	{
		return _Ptr;
	}
	
	internal static NativeBlock023* PassThroughEuHandle(NativeBlock023* _Ptr)
	{
		return _Ptr;
	}
	
	internal static genericValue* PassThroughGenericHandle(genericValue* _Ptr)
	{
		return _Ptr;
	}
	
	/// <summary>
	/// Computes the same slot distance as CountElementsBetween. The random_access_iterator_tag only
	/// selects this overload.
	/// </summary>
	internal static long CountRandomAccessBetween(genericValue** _First, genericValue** _Last, random_access_iterator_tag __unnamed002)
	{
		return *(long*)_Last - *(long*)_First >> 3;
	}
	
	internal static genericValue* OffsetElementPointer(genericValue* _Src, long __unnamed001)
	{
		return _Src;
	}
	
	/// <summary>
	/// Overwrites the pointer held in the iterator slot in place. There is no return value, so the
	/// caller reads _It afterwards.
	/// </summary>
	internal static void SetIteratorPosition(genericValue** _It, genericValue* _UIt)
	{
		*_It = _UIt;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIteratorFinished(genericValue.ValueCursor* a)
	{
		return true;
	}
	
	internal static genericValue* PassThroughCurrent(genericValue* _Arg)
	{
		return _Arg;
	}
	
	/// <summary>
	/// Stores pi in the shared static PiValue: atan(1) is pi/4, and times 4 gives pi.
	/// InitPiConstantAlt4 and InitPiConstantBeta3 store the identical value, so the order in which
	/// they run does not change PiValue.
	/// </summary>
	internal static void InitPiConstant19()
	{
		PiValue = Math.Atan(1d) * 4d;
	}
	
	/// <summary>
	/// The first 8 bytes of colorSetPtr hold the colorSet address. This reads it without a check,
	/// so call HasColorSet first if the pointer may be empty.
	/// </summary>
	internal static veltezo.colorSet* GetColorSet(veltezo.colorSetPtr* a)
	{
		return *(veltezo.colorSet**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasColorSet(veltezo.colorSetPtr* a)
	{
		// Returns true when the stored address is non-zero, meaning a colorSet is attached. A null
		// address gives false.
		return *(long*)a != 0L;
	}
	
	internal static veltezo.blankColorSchemeSet* GetBlankColorSchemeSet(veltezo.blankColorSchemeSetPtr* a)
	{
		return *(veltezo.blankColorSchemeSet**)a;
	}
	
	/// <summary>
	/// Reads the same stored pointer as GetBlankColorSchemeSet, so both methods return the same
	/// address.
	/// </summary>
	internal static veltezo.blankColorSchemeSet* GetBlankColorSchemeSetCopy(veltezo.blankColorSchemeSetPtr* a)
	{
		return *(veltezo.blankColorSchemeSet**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasBlankColorSchemeSet(veltezo.blankColorSchemeSetPtr* a)
	{
		// Uses the same non-zero test as HasColorSet, applied to the blank colour scheme pointer.
		return *(long*)a != 0L;
	}
	
	/// <summary>
	/// Recasts the buffer as a managedObjectCreatorBase and passes it to FreeManagedObject, so the
	/// buffer must begin with that layout. ReleaseAwz and ReleaseBac do the same for their buffer
	/// types.
	/// </summary>
	internal static void ReleaseAwy(Sylenix.Utils.NativeBuffer05* a)
	{
		FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)a);
	}
	
	internal static void ReleaseAwz(Sylenix.Utils.NativeBuffer06* a)
	{
		FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)a);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualAxa(Block8Slot10* a, Block8Slot10* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	/// <summary>
	/// Returns the element pointer held by the iterator without a null or end check. Dereferencing
	/// the result at an end position reads past the range.
	/// </summary>
	internal static NativeBlock019* GetAxbTarget(Layout8Block44* a)
	{
		return *(NativeBlock019**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualAxc(Block8Slot11* a, Block8Slot11* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock020* GetAxdTarget(Layout8Block45* a)
	{
		return *(NativeBlock020**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualOe(Block8Slot16* a, Block8Slot16* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock033* GetAxeTarget(Layout8Block50* a)
	{
		return *(NativeBlock033**)a;
	}
	
	/// <summary>
	/// Copies the 8-byte address from the holder into b and returns b. The holder a keeps the same
	/// address, so afterwards both refer to the same element.
	/// </summary>
	internal static Layout8Block45* MoveAxfToAxd(ApoRangeHolder* a, Layout8Block45* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	/// <summary>
	/// Forwards to DestroyApoRange. DestroyOc and DestroyOd forward in the same way to the Er and
	/// Dw range destroyers.
	/// </summary>
	internal static void DestroyAxf(ApoRangeHolder* a)
	{
		DestroyApoRange(a);
	}
	
	internal static Layout8Block44* MoveOcToAxb(ErRangeHolder* a, Layout8Block44* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static void DestroyOc(ErRangeHolder* a)
	{
		DestroyErRange(a);
	}
	
	internal static Layout8Block50* MoveOdToAxe(DwRangeHolder* a, Layout8Block50* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static void DestroyOd(DwRangeHolder* a)
	{
		DestroyDwRange(a);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualAxa(Block8Slot10* a, Block8Slot10* _Right)
	{
		// Equality counterpart of IsNotEqualAxa. For the same pair of iterators the two methods
		// always return opposite results.
		return *(long*)a == *(long*)_Right;
	}
	
	internal static NativeBlock019* GetAxaTarget(Block8Slot10* a)
	{
		return *(NativeBlock019**)a;
	}
	
	/// <summary>
	/// Advances by 16 bytes like AdvanceIteratorBy16, here for the Layout8Block44 iterator that
	/// MoveOcToAxb fills.
	/// </summary>
	internal static Layout8Block44* AdvanceAxb(Layout8Block44* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// Stores the first element address for an Axb iterator. Together with AdvanceAxb and
	/// GetAxbTarget, this completes the walk over NativeBlock019 elements.
	/// </summary>
	internal static Layout8Block44* InitAxbFromEr(Layout8Block44* a, NativeBlock019* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	/// <summary>
	/// Reads the start of the block as an element pointer slot. AsErPointerView performs the
	/// identical cast.
	/// </summary>
	internal static NativeBlock019** AsErPointerBase(Block24Slot18* a)
	{
		return (NativeBlock019**)a;
	}
	
	internal static NativeBlock019** AsErPointerView(Block24Slot18* a)
	{
		return (NativeBlock019**)a;
	}
	
	internal static Layout24Block19* AsAfxView(Block24Slot18* a)
	{
		return (Layout24Block19*)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualAxc(Block8Slot11* a, Block8Slot11* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static NativeBlock020* GetAxcTarget(Block8Slot11* a)
	{
		return *(NativeBlock020**)a;
	}
	
	internal static Layout8Block45* AdvanceAxd(Layout8Block45* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Layout8Block45* InitAxdFromApo(Layout8Block45* a, NativeBlock020* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static NativeBlock020** AsApoPointerBase(Block24Slot19* a)
	{
		return (NativeBlock020**)a;
	}
	
	internal static NativeBlock020** AsApoPointerView(Block24Slot19* a)
	{
		return (NativeBlock020**)a;
	}
	
	internal static Layout24Block20* AsAxhView(Block24Slot19* a)
	{
		return (Layout24Block20*)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualOe(Block8Slot16* a, Block8Slot16* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static NativeBlock033* GetOeTarget(Block8Slot16* a)
	{
		return *(NativeBlock033**)a;
	}
	
	internal static Block8Slot16* InitOeFromDw(Block8Slot16* a, NativeBlock033* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout8Block50* AdvanceAxe(Layout8Block50* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Layout8Block50* InitAxeFromDw(Layout8Block50* a, NativeBlock033* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static NativeBlock033** AsDwPointerBase(Block24Slot24* a)
	{
		return (NativeBlock033**)a;
	}
	
	internal static NativeBlock033** AsDwPointerView(Block24Slot24* a)
	{
		return (NativeBlock033**)a;
	}
	
	internal static Layout24Block25* AsWxView(Block24Slot24* a)
	{
		return (Layout24Block25*)a;
	}
	
	internal static Layout24Block25* AsWxViewAlt(Block24Slot24* a)
	{
		return (Layout24Block25*)a;
	}
	
	/// <summary>
	/// Recasts the Er view block as Layout24Block19. AsAfxViewAlt below is the same cast.
	/// </summary>
	internal static Layout24Block19* AsAfxFromAfw(ErViewBlock* a)
	{
		return (Layout24Block19*)a;
	}
	
	internal static void CopyAxaAssign(Block8Slot10* a, Block8Slot10* _Right)
	{
	}
	
	internal static Block8Slot10* AdvanceAxa(Block8Slot10* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// Stores the address for the Axa iterator. It is stepped with AdvanceAxa and compared with
	/// IsEqualAxa or IsNotEqualAxa.
	/// </summary>
	internal static Block8Slot10* InitAxaFromEr(Block8Slot10* a, NativeBlock019* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout24Block19* AsAfxPointerView(Block24Slot18* a)
	{
		return (Layout24Block19*)a;
	}
	
	internal static ErNodeLayout* AsAawView(Block24Slot18* a)
	{
		return (ErNodeLayout*)a;
	}
	
	internal static void ReleaseSy(Block24Slot18* a)
	{
	}
	
	internal static Layout24Block20* AsAxhFromAxk(ApoViewBlock* a)
	{
		return (Layout24Block20*)a;
	}
	
	internal static void CopyAxcAssign(Block8Slot11* a, Block8Slot11* _Right)
	{
	}
	
	internal static Block8Slot11* AdvanceAxc(Block8Slot11* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Block8Slot11* InitAxcFromApo(Block8Slot11* a, NativeBlock020* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout24Block20* AsAxhPointerView(Block24Slot19* a)
	{
		return (Layout24Block20*)a;
	}
	
	internal static ApoNodeLayout* AsAxlView(Block24Slot19* a)
	{
		return (ApoNodeLayout*)a;
	}
	
	internal static void ReleaseAxg(Block24Slot19* a)
	{
	}
	
	internal static Layout24Block25* AsWxFromAcl(DwViewBlock* a)
	{
		return (Layout24Block25*)a;
	}
	
	internal static Layout24Block25* AsWxFromAclAlt(DwViewBlock* a)
	{
		return (Layout24Block25*)a;
	}
	
	internal static void CopyOeAssign(Block8Slot16* a, Block8Slot16* _Right)
	{
	}
	
	internal static Block8Slot16* AdvanceOe(Block8Slot16* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static DwNodeLayout* AsAcmView(Block24Slot24* a)
	{
		return (DwNodeLayout*)a;
	}
	
	internal static void ReleaseWw(Block24Slot24* a)
	{
	}
	
	/// <summary>
	/// Recasts the Apo holder as an ApoNodeLayout and fills it from _First to _Last through
	/// ConstructApoRange.
	/// </summary>
	internal static void CopyRangeToAxlNodes(ApoRangeHolder* a, NativeBlock020* _First, NativeBlock020* _Last)
	{
		ConstructApoRange(_First, _Last, (ApoNodeLayout*)a);
	}
	
	/// <summary>
	/// Same pattern as CopyRangeToAxlNodes, for Er elements through ConstructErRange.
	/// </summary>
	internal static void CopyRangeToAawNodes(ErRangeHolder* a, NativeBlock019* _First, NativeBlock019* _Last)
	{
		ConstructErRange(_First, _Last, (ErNodeLayout*)a);
	}
	
	/// <summary>
	/// Same pattern, for Dw elements through ConstructDwRange.
	/// </summary>
	internal static void CopyRangeToAcmNodes(DwRangeHolder* a, NativeBlock033* _First, NativeBlock033* _Last)
	{
		ConstructDwRange(_First, _Last, (DwNodeLayout*)a);
	}
	
	internal static Layout24Block19* AsAfxViewAlt(ErViewBlock* a)
	{
		return (Layout24Block19*)a;
	}
	
	internal static ErNodeLayout* AsAawFromAfw(ErViewBlock* a)
	{
		return (ErNodeLayout*)a;
	}
	
	internal static Layout24Block20* AsAxhViewAlt(ApoViewBlock* a)
	{
		return (Layout24Block20*)a;
	}
	
	internal static ApoNodeLayout* AsAxlFromAxk(ApoViewBlock* a)
	{
		return (ApoNodeLayout*)a;
	}
	
	internal static DwNodeLayout* AsAcmFromAcl(DwViewBlock* a)
	{
		return (DwNodeLayout*)a;
	}
	
	internal static Layout24Block20* PassThroughAxhHandle(Layout24Block20* _Val)
	{
		return _Val;
	}
	
	internal static Layout24Block19* PassThroughAfxHandle(Layout24Block19* _Val)
	{
		return _Val;
	}
	
	internal static Layout24Block25* PassThroughWxHandle(Layout24Block25* _Val)
	{
		return _Val;
	}
	
	internal static ApoNodeLayout* PassThroughAxlHandle(ApoNodeLayout* a)
	{
		return a;
	}
	
	internal static ErNodeLayout* PassThroughAawHandle(ErNodeLayout* a)
	{
		return a;
	}
	
	internal static DwNodeLayout* PassThroughAcmHandle(DwNodeLayout* a)
	{
		return a;
	}
	
	internal static NativeBlock020* PassThroughApoPointer(NativeBlock020* _Ptr)
	{
		return _Ptr;
	}
	
	internal static NativeBlock019* PassThroughErPointer(NativeBlock019* _Ptr)
	{
		return _Ptr;
	}
	
	internal static NativeBlock033* PassThroughDwPointer(NativeBlock033* _Ptr)
	{
		return _Ptr;
	}
	
	internal static void InitPiConstantAlt4()
	{
		PiValue = Math.Atan(1d) * 4d;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualAyh(Block8Slot08* a, Block8Slot08* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock010* GetAyiTarget(Layout8Block42* a)
	{
		return *(NativeBlock010**)a;
	}
	
	/// <summary>
	/// Copies the Atk holder's address into the Ayi iterator. The holder keeps its copy of the
	/// address.
	/// </summary>
	internal static Layout8Block42* MoveAydToAyi(AtkRangeHolder* a, Layout8Block42* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static void DestroyAyd(AtkRangeHolder* a)
	{
		DestroyAtkRange(a);
	}
	
	/// <summary>
	/// Clears every bit that is set in fl and keeps all other bits. For example, word 0b1010 with
	/// fl 0b0011 gives 0b1000. A zero fl leaves the word unchanged.
	/// </summary>
	internal static void ClearFlags(FlagWord* a, int fl)
	{
		*(int*)a = *(int*)a & ~fl;
	}
	
	/// <summary>
	/// ORs fl into the word, so 0b1010 with fl 0b0011 becomes 0b1011. Bits that are already set
	/// stay set.
	/// </summary>
	internal static void SetFlags(FlagWord* a, int fl)
	{
		*(int*)a = *(int*)a | fl;
	}
	
	/// <summary>
	/// Sets the bits of fl when b is true and clears them when b is false. The early return stops
	/// the clear from undoing a set.
	/// </summary>
	internal static void SetFlags(FlagWord* a, int fl, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		if(b)
		{
			*(int*)a = *(int*)a | fl;
			return;
		}
		
		*(int*)a = *(int*)a & ~fl;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualAyh(Block8Slot08* a, Block8Slot08* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static NativeBlock010* GetAyhTarget(Block8Slot08* a)
	{
		return *(NativeBlock010**)a;
	}
	
	internal static Layout8Block42* AdvanceAyi(Layout8Block42* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// Stores the address for the Ayi iterator. AdvanceAyi then steps it by 16 bytes.
	/// </summary>
	internal static Layout8Block42* InitAyiFromAtk(Layout8Block42* a, NativeBlock010* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static NativeBlock010** AsAtkPointerBase(Block24Slot16* a)
	{
		return (NativeBlock010**)a;
	}
	
	internal static NativeBlock010** AsAtkPointerView(Block24Slot16* a)
	{
		return (NativeBlock010**)a;
	}
	
	internal static Layout24Block17* AsAyrView(Block24Slot16* a)
	{
		return (Layout24Block17*)a;
	}
	
	internal static AtkNodeLayout* AsAysView(Block24Slot16* a)
	{
		return (AtkNodeLayout*)a;
	}
	
	/// <summary>
	/// Treats the start of the block as an ItemRecord pointer slot. Dereference the result once to
	/// get the stored record pointer.
	/// </summary>
	internal static ItemRecord** AsQoPointerBase(Block24Slot14* a)
	{
		return (ItemRecord**)a;
	}
	
	internal static Layout24Block15* AsAttView(Block24Slot14* a)
	{
		return (Layout24Block15*)a;
	}
	
	internal static Layout24Block17* AsAyrFromAzb(AtkViewBlock* a)
	{
		return (Layout24Block17*)a;
	}
	
	internal static AtkNodeLayout* AsAysFromAzb(AtkViewBlock* a)
	{
		return (AtkNodeLayout*)a;
	}
	
	internal static void CopyAyhAssign(Block8Slot08* a, Block8Slot08* _Right)
	{
	}
	
	internal static Block8Slot08* AdvanceAyh(Block8Slot08* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Block8Slot08* InitAyhFromAtk(Block8Slot08* a, NativeBlock010* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout24Block17* AsAyrViewAlt(Block24Slot16* a)
	{
		return (Layout24Block17*)a;
	}
	
	internal static void ReleaseAyq(Block24Slot16* a)
	{
	}
	
	/// <summary>
	/// Recasts the Atk holder as an AtkNodeLayout and fills it through ConstructAtkRange.
	/// </summary>
	internal static void CopyRangeToAysNodes(AtkRangeHolder* a, NativeBlock010* _First, NativeBlock010* _Last)
	{
		ConstructAtkRange(_First, _Last, (AtkNodeLayout*)a);
	}
	
	internal static Layout24Block15* AsAttFromAug(QoViewBlock* a)
	{
		return (Layout24Block15*)a;
	}
	
	internal static Layout24Block17* AsAyrFromAzbAlt(AtkViewBlock* a)
	{
		return (Layout24Block17*)a;
	}
	
	internal static Layout24Block17* PassThroughAyrHandle(Layout24Block17* _Val)
	{
		return _Val;
	}
	
	internal static NativeBlock010* PassThroughAtkPointer(NativeBlock010* _Ptr)
	{
		return _Ptr;
	}
	
	internal static AtkNodeLayout* PassThroughAysHandle(AtkNodeLayout* a)
	{
		return a;
	}
	
	internal static void InitPiConstantBeta3()
	{
		PiValue = Math.Atan(1d) * 4d;
	}
	
	internal static void ReleaseBac(Sylenix.Utils.NativeBuffer09* a)
	{
		FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)a);
	}
	
	/// <summary>
	/// Reads the first 8 bytes as a GCHandle IntPtr and returns the handle's target cast to
	/// BlankModel. A zero value makes GCHandle.FromIntPtr throw InvalidOperationException, a target
	/// of another type throws InvalidCastException, and a null target returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static Sylenix.Dental.BlankModel GetBlankModelFromHandle(msclr.BlankModelRoot* a)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
		return (Sylenix.Dental.BlankModel)handle.Target;
	}
	
	[SecuritySafeCritical]
	internal static Sylenix.Dental.BlankModel GetBlankModelFromHandleAlt(msclr.BlankModelRoot* a)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)a));
		return (Sylenix.Dental.BlankModel)handle.Target;
	}
	
	/// <summary>
	/// Allocates a new normal GCHandle for the object referenced by r's handle and writes its
	/// IntPtr into a. Afterwards a and r keep the same object alive through separate handles. The
	/// new handle belongs to a and must be freed separately, and any handle already stored in a is
	/// overwritten without being freed.
	/// </summary>
	internal static msclr.BlankModelRoot* CopyGcHandle(msclr.BlankModelRoot* a, msclr.BlankModelRoot* r)
	{
		GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*)r));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
		*(long*)a = (long)copy.ToPointer();
		return a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualBai(HandleIterator* a, HandleIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	/// <summary>
	/// Adds 16 bytes to the stored address. The result points 16 bytes into the current element
	/// rather than at its start.
	/// </summary>
	internal static NativeBlock096* GetBaiPlusOffset(HandleIterator* a)
	{
		return (NativeBlock096*)(*(long*)a + 16);
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNi(Layout8Block02* a, Layout8Block02* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock114* GetNiTarget(Layout8Block02* a)
	{
		return *(NativeBlock114**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNl(Block8Slot37* a, Block8Slot37* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock109* GetNlTarget(Block8Slot37* a)
	{
		return *(NativeBlock109**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNo(Block8Slot21* a, Block8Slot21* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock049* GetNoTarget(Block8Slot21* a)
	{
		return *(NativeBlock049**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNr(Layout8Block01* a, Layout8Block01* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock111* GetNrTarget(Layout8Block01* a)
	{
		return *(NativeBlock111**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNf(Block8Slot24* a, Block8Slot24* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock063* GetNfTarget(Block8Slot24* a)
	{
		return *(NativeBlock063**)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNh(Block8Slot31* a, Block8Slot31* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
	
	internal static NativeBlock078* GetNhTarget(Block8Slot31* a)
	{
		return *(NativeBlock078**)a;
	}
	
	/// <summary>
	/// Copies the source iterator's address into b. Every Move* method below follows the same
	/// one-slot copy and leaves its source unchanged.
	/// </summary>
	internal static Block8Slot24* MoveNeToNf(EjSourceIterator* a, Block8Slot24* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static Block8Slot31* MoveNgToNh(EiSourceIterator* a, Block8Slot31* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static Layout8Block71* MoveLcToNj(EkSourceIterator* a, Layout8Block71* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static Layout8Block69* MoveNkToNm(EhSourceIterator* a, Layout8Block69* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static Layout8Block55* MoveNnToNp(ElSourceIterator* a, Layout8Block55* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	internal static Layout8Block70* MoveNqToNt(StdRangeD* a, Layout8Block70* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualBai(HandleIterator* a, HandleIterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualNi(Layout8Block02* a, Layout8Block02* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static Layout8Block02* AdvanceNi(Layout8Block02* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// InitNiFromEk and InitNjFromEk store the same NativeBlock114 address into two different
	/// iterator layouts, so both start at the same element.
	/// </summary>
	internal static Layout8Block02* InitNiFromEk(Layout8Block02* a, NativeBlock114* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout8Block71* InitNjFromEk(Layout8Block71* a, NativeBlock114* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualNl(Block8Slot37* a, Block8Slot37* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static Block8Slot37* AdvanceNl(Block8Slot37* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	/// <summary>
	/// Stores a NativeBlock109 address for the Nl iterator. InitNmFromEh fills the Layout8Block69
	/// form with the same address.
	/// </summary>
	internal static Block8Slot37* InitNlFromEh(Block8Slot37* a, NativeBlock109* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout8Block69* InitNmFromEh(Layout8Block69* a, NativeBlock109* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	/// <summary>
	/// Reads the start of the block as a NativeBlock109 pointer slot. AsVhView gives the same
	/// memory as an EhVectorView.
	/// </summary>
	internal static NativeBlock109** AsEhPointerBase(Block24Slot46* a)
	{
		return (NativeBlock109**)a;
	}
	
	internal static EhVectorView* AsVhView(Block24Slot46* a)
	{
		return (EhVectorView*)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualNo(Block8Slot21* a, Block8Slot21* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	internal static Block8Slot21* AdvanceNo(Block8Slot21* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Block8Slot21* InitNoFromEl(Block8Slot21* a, NativeBlock049* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout8Block55* InitNpFromEl(Layout8Block55* a, NativeBlock049* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static NativeBlock049** AsElPointerBase(Block24Slot29* a)
	{
		return (NativeBlock049**)a;
	}
	
	internal static Layout24Block30* AsVjView(Block24Slot29* a)
	{
		return (Layout24Block30*)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualNr(Layout8Block01* a, Layout8Block01* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	/// <summary>
	/// Advances the Nr iterator by one 16-byte element. It is compared with IsEqualNr or
	/// IsNotEqualNr.
	/// </summary>
	internal static Layout8Block01* AdvanceNr(Layout8Block01* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Layout8Block01* InitNrFromEg(Layout8Block01* a, NativeBlock111* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static Layout8Block70* InitNtFromEg(Layout8Block70* a, NativeBlock111* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	internal static NativeBlock111** AsEgPointerBase(Block24Slot47* a)
	{
		return (NativeBlock111**)a;
	}
	
	internal static EgVectorView* AsVlView(Block24Slot47* a)
	{
		return (EgVectorView*)a;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEqualNf(Block8Slot24* a, Block8Slot24* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}
	
	/// <summary>
	/// Advances the Nf iterator by one 16-byte element. MoveNeToNf can copy a starting address into
	/// it.
	/// </summary>
	internal static Block8Slot24* AdvanceNf(Block8Slot24* a)
	{
		*(long*)a = *(long*)a + 16;
		return a;
	}
	
	internal static Block8Slot24* InitNfFromEj(Block8Slot24* a, NativeBlock063* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}
	
	/// <summary>
	/// Same comparison as IsNotEqualNh: true when the two stored addresses differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotEqualNhAlt(Block8Slot31* a, Block8Slot31* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}
}
