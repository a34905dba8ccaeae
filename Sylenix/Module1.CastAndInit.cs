/*
 * Helpers that treat native memory as contiguous arrays of fixed-size records. An iterator or
 * cursor keeps the raw address of its current record in its first 8 bytes. Init stores a start
 * address, Advance adds the record size, Get reads the address back, and the equality tests
 * compare addresses. Allocators turn an element count into a byte size and choose AllocateLarge,
 * @new or null. Destroy and Delete helpers run a record's destructor and can free its byte size.
 * Casts reinterpret one address as another view, and several InitPiConstant variants all write the
 * shared static Pi.
 */
using SylenixInterop;
using static SylenixInterop.conditions;
using static SylenixInterop.genericValue;
using veltezo;
using static veltezo.partDescription;
using fmGeo;
using NativeLayouts;
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;
using boost.exception_detail;
internal partial class Module1
{
    /// <summary>
    /// Compares the 8-byte addresses stored at the start of both iterators. The result is true only
    /// when both refer to the same element, so an end iterator matches only a cursor advanced
    /// exactly onto it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsElementIteratorEqual(Layout8Block15* self,Layout8Block15* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }
    /// <summary>
    /// Returns the element address held in the iterator's first 8 bytes. Nothing checks range or
    /// null here, so the caller must not read through an end position.
    /// </summary>
    internal unsafe static ConditionValue* GetElementIteratorPointer(Layout8Block15* self)
    {
        return (ConditionValue*)*(long*)self;
    }
    /// <summary>
    /// Moves forward one element by adding 24 bytes to the stored address, the same per-element
    /// size AllocateElements multiplies by. For example, a stored 1000 becomes 1024. Returns self
    /// so calls can be chained.
    /// </summary>
    internal unsafe static Layout8Block83* AdvanceElementCursor(Layout8Block83* self)
    {
        *(long*)self += 24L;
        return self;
    }
    /// <summary>
    /// Makes the cursor point at _Parg. _Pvector is neither stored nor read, so the cursor keeps no
    /// link back to its container.
    /// </summary>
    internal unsafe static Layout8Block83* InitElementCursor(Layout8Block83* self,ConditionValue* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    /// <summary>
    /// Reinterprets the same address as another view. No bytes are copied, so writes through the
    /// returned pointer change the original block. The other Cast helpers in this class follow the
    /// same pattern.
    /// </summary>
    internal unsafe static ConditionValue** CastToElementPointers(Block24Slot64* self)
    {
        return (ConditionValue**)self;
    }
    internal unsafe static ConditionValue** CastToElementPointersView(Block24Slot64* self)
    {
        return (ConditionValue**)self;
    }
    internal unsafe static RandomAccessView* CastToRandomAccessView(Block24Slot64* self)
    {
        return (RandomAccessView*)self;
    }

    internal unsafe static ElementAllocator* CastToElementAllocatorView(Block24Slot64* self)
    {
        return (ElementAllocator*)self;
    }

    internal unsafe static ConditionAllocator* CastToConditionAllocatorView(Block24Slot02* self)
    {
        return (ConditionAllocator*)self;
    }

    internal unsafe static void ClearConditionRange(NativeValueBlock* self,condition **first,condition **last)
    {
    }

    internal unsafe static void ClearElementRange(ConditionVectorProxy* self,ConditionValue* first,ConditionValue* last)
    {
    }

    /// <summary>
    /// Largest element count whose byte size, at 24 bytes each, still fits in a 64-bit unsigned
    /// value: 768614336404564650 × 24 is 18446744073709551600, just under ulong.MaxValue.
    /// AllocateElements and GetAllocatorMaxSize use the same limit.
    /// </summary>
    internal unsafe static ulong GetElementRangeMaxSize(ConditionVectorProxy* self)
    {
        return 768614336404564650uL;
    }

    internal unsafe static ModelItemVectorProxy* CastToModelItemView(ModelItemBlock* self)
    {
        return (ModelItemVectorProxy*)self;
    }

    internal unsafe static void AssignModelItemIterator(Layout8Block25* self,Layout8Block25* _Right)
    {
    }

    /// <summary>
    /// Steps one model item forward by adding 496 bytes, the same size DestroyModelDatabaseItem
    /// passes to delete. The cursor stride and the record size must change together.
    /// </summary>
    internal unsafe static Layout8Block25* AdvanceModelItemIterator(Layout8Block25* self)
    {
        *(long*)self += 496L;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the current position and ignores _Pvector.
    /// </summary>
    internal unsafe static Layout8Block25* InitModelItemIterator(Layout8Block25* self,modelDatabaseManagerItem* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static ModelItemVectorProxy* CastToModelItemViewFromRange(Block24Slot81* self)
    {
        return (ModelItemVectorProxy*)self;
    }

    internal unsafe static ModelItemAllocator* CastToModelItemAllocator(Block24Slot81* self)
    {
        return (ModelItemAllocator*)self;
    }
    internal unsafe static void ClearModelItemRange(Block24Slot81* self)
    {
    }

    internal unsafe static RandomAccessView* CastToRandomAccessViewFromItems(ItemPointerBlock* self)
    {
        return (RandomAccessView*)self;
    }

    internal unsafe static ElementAllocator* CastToAllocatorFromItems(ItemPointerBlock* self)
    {
        return (ElementAllocator*)self;
    }
    internal unsafe static void AssignElementIterator(Layout8Block15* self,Layout8Block15* _Right)
    {
    }
    internal unsafe static Layout8Block15* AdvanceElementIterator(Layout8Block15* self)
    {
        *(long*)self += 24L;
        return self;
    }

    internal unsafe static Layout8Block15* InitElementIterator(Layout8Block15* self,ConditionValue* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Returns the same 24-byte-element count limit as GetElementRangeMaxSize; the allocator
    /// argument is not read.
    /// </summary>
    internal unsafe static ulong GetAllocatorMaxSize(ElementAllocator* allocator)
    {
        return 768614336404564650uL;
    }

    internal unsafe static RandomAccessView* CastToRandomAccessViewAlt(Block24Slot64* self)
    {
        return (RandomAccessView*)self;
    }

    internal unsafe static ElementAllocator* CastToAllocatorViewAlt(Block24Slot64* self)
    {
        return (ElementAllocator*)self;
    }

    internal unsafe static void ClearElementPointerBlock(Block24Slot64* self)
    {
    }

    internal unsafe static ConditionAllocator* CastToConditionAllocatorFromBlock(ConditionBlock* self)
    {
        return (ConditionAllocator*)self;
    }

    internal unsafe static condition ***CastToConditionPointerArray(Block24Slot02* self)
    {
        return (condition***)self;
    }

    internal unsafe static Layout24Block03* CastToConditionView(Block24Slot02* self)
    {
        return (Layout24Block03*)self;
    }

    internal unsafe static void ClearConditionPointerBlock(Block24Slot02* self)
    {
    }

    internal unsafe static void ReserveConditionRange(NativeValueBlock* self,condition **_First,condition **_Last)
    {
    }

    /// <summary>
    /// Passes the whole range to DestroyModelItemRange, with self reinterpreted as the model item
    /// allocator.
    /// </summary>
    internal unsafe static void CopyModelItemRange(ModelItemIteratorSource* self,modelDatabaseManagerItem* _First,modelDatabaseManagerItem* _Last)
    {
        DestroyModelItemRange(_First,_Last,(ModelItemAllocator*)self);
    }

    /// <summary>
    /// Passes the range to DestroyElementRange, with self reinterpreted as the element allocator.
    /// </summary>
    internal unsafe static void CopyElementRange(ConditionVectorProxy* self,ConditionValue* _First,ConditionValue* _Last)
    {
        DestroyElementRange(_First,_Last,(ElementAllocator*)self);
    }
    /// <summary>
    /// Delegates to MoveElementsCore with self reinterpreted as the element allocator.
    /// MoveElementRangeTagged does the same, ignoring its tag.
    /// </summary>
    internal unsafe static void MoveElementRange(ConditionVectorProxy* self,ConditionValue* _First,ConditionValue* _Last,ConditionValue* _Dest)
    {
        MoveElementsCore(_First,_Last,_Dest,(ElementAllocator*)self);
    }
    internal unsafe static ConditionValue* AllocateElements(ElementAllocator* self,ulong _Count)
    {
        // This product wraps around for very large counts, which is why the limit test below
        // checks _Count rather than size.
        ulong size = _Count * 24uL;
        void* block;
        // A count above 768614336404564650 would need more than 64 bits of bytes. Such counts
        // request ulong.MaxValue from AllocateLarge instead of a wrapped, too-small size.
        if (768614336404564650uL < _Count)
        {
            block = AllocateLarge(ulong.MaxValue);
        }
        else if (size >= 4096uL)
        {
            // Requests of 4096 bytes or more go through AllocateLarge. A count of 171 (4104 bytes)
            // lands here, while 170 (4080 bytes) goes to @new.
            block = AllocateLarge(size);
        }
        else if (size != 0uL)
        {
            block = @new(size);
        }
        else
        {
            // A zero count allocates nothing and yields null, so callers must accept a null base
            // for an empty range.
            block = null;
        }
        return (ConditionValue*)block;
    }
    /// <summary>
    /// Destroys and frees a single model item and ignores a null pointer. The destructor runs
    /// first, then 496 bytes are handed to delete, so p must not be used afterwards.
    /// </summary>
    internal unsafe static void DestroyModelDatabaseItem(ModelItemDeallocator* self,modelDatabaseManagerItem* p)
    {
        if (p != null)
        {
            DestructModelDatabaseItem(p);
            delete(p,496uL);
        }
    }
    internal unsafe static ModelItemVectorProxy* CastToModelItemViewAlt(ModelItemBlock* self)
    {
        return (ModelItemVectorProxy*)self;
    }
    internal unsafe static ModelItemAllocator* CastToModelItemAllocatorAlt(ModelItemBlock* self)
    {
        return (ModelItemAllocator*)self;
    }

    internal unsafe static RandomAccessView* CastToRandomAccessViewFromBlock(ItemPointerBlock* self)
    {
        return (RandomAccessView*)self;
    }

    internal unsafe static ElementAllocator* CastToAllocatorFromBlock(ItemPointerBlock* self)
    {
        return (ElementAllocator*)self;
    }

    internal unsafe static Layout24Block03* CastToConditionViewFromBlock(ConditionBlock* self)
    {
        return (Layout24Block03*)self;
    }

    internal unsafe static condition ***CastToConditionPointerArrayAlt(Block24Slot02* self)
    {
        return (condition***)self;
    }

    internal unsafe static Layout24Block03* CastToConditionViewAlt(Block24Slot02* self)
    {
        return (Layout24Block03*)self;
    }
    internal unsafe static void MoveElementRangeTagged(ConditionVectorProxy* self,ConditionValue* _First,ConditionValue* _Last,ConditionValue* _Dest,IteratorCategoryTag2 tag)
    {
        MoveElementsCore(_First,_Last,_Dest,(ElementAllocator*)self);
    }

    internal unsafe static Layout24Block03* CastToConditionViewFromBlockAlt(ConditionBlock* self)
    {
        return (Layout24Block03*)self;
    }

    /// <summary>
    /// Identity helper that returns its argument unchanged; the other PassThrough helpers behave
    /// the same way.
    /// </summary>
    internal unsafe static condition **PassThroughConditionArg(condition **_Arg)
    {
        return _Arg;
    }

    internal unsafe static condition **PassThroughConditionArgAlt(condition **_Arg)
    {
        return _Arg;
    }

    internal unsafe static condition **PassThroughConditionPointer(condition **_Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the 8-byte pointer stored at value into _Ptr. The allocator argument is not read.
    /// </summary>
    internal unsafe static void AssignConditionPointer(ConditionAllocator* allocator,condition **_Ptr,condition **value)
    {
        *(long*)_Ptr = *(long*)value;
    }
    internal unsafe static ModelItemVectorProxy* PassThroughModelItemView(ModelItemVectorProxy* _Val)
    {
        return _Val;
    }
    internal unsafe static RandomAccessView* PassThroughRandomAccessView(RandomAccessView* _Val)
    {
        return _Val;
    }

    internal unsafe static ConditionValue* PassThroughElement(ConditionValue* _Arg)
    {
        return _Arg;
    }

    internal unsafe static ConditionValue* PassThroughElementAlt(ConditionValue* _Arg)
    {
        return _Arg;
    }

    internal unsafe static ConditionValue* PassThroughElementPointer(ConditionValue* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies through CopyConditionValue rather than a raw byte copy, so whatever that routine does
    /// per field applies here. The allocator is not consulted.
    /// </summary>
    internal unsafe static void AssignElement(ElementAllocator* allocator,ConditionValue* _Ptr,ConditionValue* value)
    {
        CopyConditionValue(_Ptr,value);
    }

    internal unsafe static void DestroyConditionRange(condition **_First,condition **_Last,ConditionAllocator* _Al)
    {
    }

    /// <summary>
    /// Both arguments point at slots that hold element addresses. The byte distance between those
    /// stored addresses is divided by the 24-byte element size. For example, 1000 and 1072 give 72
    /// / 24 = 3. Integer division truncates, and _Last before _First gives a negative count.
    /// </summary>
    internal unsafe static long CountElementsBetween(ConditionValue **_First,ConditionValue **_Last)
    {
        return (*(long*)_Last - *(long*)_First) / 24L;
    }

    /// <summary>
    /// Returns a constant without reading its argument; IsValueTypeNonTrivial returns the opposite
    /// constant.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValueTypeTrivial(ValueTypeTrait* self)
    {
        return true;
    }
    /// <summary>
    /// Delegates the pointer copy to CopyConditionPointers, with self reinterpreted as the
    /// condition allocator. The Return and Tagged variants call the same routine; only
    /// CopyConditionRangeReturn passes back its result.
    /// </summary>
    internal unsafe static void CopyConditionRange(NativeValueBlock* self,condition **_First,condition **_Last,condition **_Dest)
    {
        CopyConditionPointers(_First,_Last,_Dest,(ConditionAllocator*)self);
    }
    internal unsafe static condition **CopyConditionRangeReturn(NativeValueBlock* self,condition **_First,condition **_Last,condition **_Dest)
    {
        return CopyConditionPointers(_First,_Last,_Dest,(ConditionAllocator*)self);
    }

    /// <summary>
    /// Largest count of 8-byte entries whose byte size fits in 64 bits: 2^61 − 1, and
    /// 2305843009213693951 × 8 is 18446744073709551608. AllocateConditions and
    /// GetConditionAllocatorMaxSize share this limit.
    /// </summary>
    internal unsafe static ulong GetConditionRangeMaxSize(NativeValueBlock* self)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static condition **AllocateConditions(ConditionAllocator* self,ulong _Count)
    {
        ulong size = _Count * 8uL;
        void* block;
        // The count is tested before size is used, because the 8× product wraps for counts above
        // this limit. Those counts request ulong.MaxValue instead.
        if (2305843009213693951uL < _Count)
        {
            block = AllocateLarge(ulong.MaxValue);
        }
        else if (size >= 4096uL)
        {
            block = AllocateLarge(size);
        }
        else if (size != 0uL)
        {
            block = @new(size);
        }
        else
        {
            block = null;
        }
        return (condition**)block;
    }

    internal unsafe static ConditionAllocator* PassThroughConditionAllocator(ConditionAllocator* self)
    {
        return self;
    }
    internal unsafe static ModelItemAllocator* PassThroughModelItemAllocator(ModelItemAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Returns CopyElementsCore's result, with self reinterpreted as the element allocator.
    /// </summary>
    internal unsafe static ConditionValue* CopyElementRangeReturn(ConditionVectorProxy* self,ConditionValue* _First,ConditionValue* _Last,ConditionValue* _Dest)
    {
        return CopyElementsCore(_First,_Last,_Dest,(ElementAllocator*)self);
    }

    internal unsafe static ElementAllocator* PassThroughElementAllocator(ElementAllocator* self)
    {
        return self;
    }

    internal unsafe static ulong GetConditionAllocatorMaxSize(ConditionAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static ConditionAllocator* CastToConditionAllocatorAlt(Block24Slot02* self)
    {
        return (ConditionAllocator*)self;
    }
    internal unsafe static void CopyConditionRangeTagged(NativeValueBlock* self,condition **_First,condition **_Last,condition **_Dest,IteratorCategoryTag tag)
    {
        CopyConditionPointers(_First,_Last,_Dest,(ConditionAllocator*)self);
    }

    internal unsafe static ConditionAllocator* CastToConditionAllocatorFromBlockAlt(ConditionBlock* self)
    {
        return (ConditionAllocator*)self;
    }

    internal unsafe static void NoOpConditionRangeTagged(condition **first,condition **last,ConditionAllocator* allocator,IteratorCategoryTag tag)
    {
    }
    internal unsafe static ConditionValue* PassThroughElementPointerAlt(ConditionValue* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// Same computation as CountElementsBetween; the tag argument only selects this overload and is
    /// not read.
    /// </summary>
    internal unsafe static long CountElementsTagged(ConditionValue **_First,ConditionValue **_Last,random_access_iterator_tag tag)
    {
        return (*(long*)_Last - *(long*)_First) / 24L;
    }

    internal unsafe static ConditionValue* AdvanceElementPointer(ConditionValue* _Src,long offset)
    {
        return _Src;
    }

    /// <summary>
    /// Writes the address _UIt into the slot _It points at, so the caller's iterator afterwards
    /// refers to _UIt.
    /// </summary>
    internal unsafe static void AssignElementPointer(ConditionValue **_It,ConditionValue* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    /// <summary>
    /// Counts condition pointers between two stored addresses at 8 bytes each. For example, 1000
    /// and 1032 give 4.
    /// </summary>
    internal unsafe static long CountConditionPointersBetween(condition ***_First,condition ***_Last)
    {
        return (*(long*)_Last - *(long*)_First) / 8;
    }

    internal unsafe static modelDatabaseManagerItem* PassThroughModelDatabaseItem(modelDatabaseManagerItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs only the destructor and frees nothing. The storage stays with the caller, unlike
    /// DestroyModelDatabaseItem, which also calls delete.
    /// </summary>
    internal unsafe static void DestroyModelItemAllocated(ModelItemAllocator* allocator,modelDatabaseManagerItem* _Ptr)
    {
        DestructModelDatabaseItem(_Ptr);
    }

    internal unsafe static condition **PassThroughConditionPointerAlt(condition **_Ptr)
    {
        return _Ptr;
    }

    internal unsafe static long CountConditionPointersTagged(condition ***_First,condition ***_Last,random_access_iterator_tag tag)
    {
        return (*(long*)_Last - *(long*)_First) / 8;
    }

    internal unsafe static condition **AdvanceConditionPointer(condition **_Src,long offset)
    {
        return _Src;
    }

    /// <summary>
    /// Returns self; first and last are not read.
    /// </summary>
    internal unsafe static _Really_trivial_ptr_iterator_tag *PassThroughTrivialTag(_Really_trivial_ptr_iterator_tag* self,condition ***first,condition ***last)
    {
        return self;
    }

    /// <summary>
    /// Stores the address _UIt into the slot _It points at.
    /// </summary>
    internal unsafe static void AssignConditionPointerRef(condition ***_It,condition **_UIt)
    {
        *(long*)_It = (long)_UIt;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValueTypeNonTrivial(ValueTypeNegativeTrait* self)
    {
        return false;
    }


    internal unsafe static ConditionValue* PassThroughElementAltTwo(ConditionValue* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void AssignElementAlt(ElementAllocator* allocator,ConditionValue* _Ptr,ConditionValue* value)
    {
        CopyConditionValue(_Ptr,value);
    }
    /// <summary>
    /// Atan(1) is π/4, so multiplying by 4 gives π. The other InitPiConstant variants write the
    /// same value to the shared Pi, so calling any of them, in any order, leaves Pi identical.
    /// </summary>
    internal static void InitPiConstant()
    {
        Pi = Math.Atan(1.0) * 4.0;
    }
    
    /// <summary>
    /// Passes the buffer address to FreeManagedObject, reinterpreted as managedObjectCreatorBase.
    /// </summary>
    internal unsafe static void DisposeCommand(NativeBuffer47* self)
    {
        FreeManagedObject((managedObjectCreatorBase*)self);
    }
    internal static void InitPiConstantAlt()
    {
        Pi = Math.Atan(1.0) * 4.0;
    }
    
    internal unsafe static point3d* CastToPoint3D(PointQuantity* self)
    {
        return (point3d*)self;
    }
    /// <summary>
    /// Negates AreTimestampsEqual, so any pair that routine treats as equal is reported false here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsTimestampNotEqual(timestamp* self,timestamp* rhs)
    {
        return AreTimestampsEqual(self,rhs) == false;
    }

    internal unsafe static DateValue* CastToDate(timestamp* self)
    {
        return (DateValue*)self;
    }
    internal static void InitPiConstantThird()
    {
        Pi = Math.Atan(1.0) * 4.0;
    }
    
    /// <summary>
    /// Reads the record's leading 32-bit int; the fixture slot, tool and part variants below read
    /// the same position of their own types.
    /// </summary>
    internal unsafe static int GetBlankInfoValue(blankInfoType* self)
    {
        return *(int*)self;
    }

    internal unsafe static int GetFixtureSlotInfoValue(fixtureslotInfoType* self)
    {
        return *(int*)self;
    }

    internal unsafe static int GetToolInfoValue(toolInfoType* self)
    {
        return *(int*)self;
    }

    internal unsafe static int GetPartInfoValue(partInfoType* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Reinterprets the same address as a FileHandle; no data is copied.
    /// </summary>
    internal unsafe static FileHandle* CastToFileFromNcInfo(ncInfo* self)
    {
        return (FileHandle*)self;
    }

    internal unsafe static FileHandle* CastToFileFromNcItem(ncDatabaseManagerItem* self)
    {
        return (FileHandle*)self;
    }
    /// <summary>
    /// The destructor always runs, and bit 0 of flags additionally frees the 504-byte record. Flags
    /// 1 or 3 free it; 0 or 2 only destruct. Self is returned even after the free, so only the
    /// address value may be used then.
    /// </summary>
    internal unsafe static void* DeleteNcDatabaseItem(ncDatabaseManagerItem* self,uint flags)
    {
        DestructNcDatabaseItem(self);
        if ((flags & 1u) != 0u)
        {
            delete(self,504uL);
        }
        return self;
    }
    /// <summary>
    /// The ternary yields 1 for equal addresses, so comparing it with 0 is true only when the
    /// addresses differ. This is the inverse of IsNcDatabaseItemEqual; the other NotEqual helpers
    /// use the same pattern.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNcDatabaseItemNotEqual(Layout8Block26* self,Layout8Block26* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    /// <summary>
    /// Reads the item address from the cursor's first 8 bytes.
    /// </summary>
    internal unsafe static ncDatabaseManagerItem* GetNcDatabaseItem(Layout8Block93* self)
    {
        return (ncDatabaseManagerItem*)*(long*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPartIteratorNotEqual(Layout8Block29* self,Layout8Block29* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    internal unsafe static partInfoType* GetPartInfo(Layout8Block95* self)
    {
        return (partInfoType*)*(long*)self;
    }

    /// <summary>
    /// Copies the range's first 8 bytes, the address of its first item, into result, producing a
    /// cursor at the start. Self is unchanged.
    /// </summary>
    internal unsafe static Layout8Block93* CopyNcDatabaseCursor(NcDatabaseItemRange* self,Layout8Block93* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    /// <summary>
    /// Release of the range is left entirely to ReleaseNcDatabaseItemRange.
    /// </summary>
    internal unsafe static void DestroyNcDatabaseRange(NcDatabaseItemRange* self)
    {
        ReleaseNcDatabaseItemRange(self);
    }

    internal unsafe static Layout8Block95* CopyPartCursor(NativeBlockB* self,Layout8Block95* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal unsafe static void DestroyPartRange(NativeBlockB* self)
    {
        ReleasePartItemRange(self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsFixtureSlotIteratorNotEqual(Layout8Block24* self,Layout8Block24* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    internal unsafe static fixtureslotInfoType* GetFixtureSlotInfo(Layout8Block91* self)
    {
        return (fixtureslotInfoType*)*(long*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBlankIteratorNotEqual(Layout8Block21* self,Layout8Block21* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    internal unsafe static blankInfoType* GetBlankInfo(Layout8Block89* self)
    {
        return (blankInfoType*)*(long*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNcJobIteratorNotEqual(Layout8Block27* self,Layout8Block27* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    internal unsafe static ncJobInfo* GetNcJobInfo(Layout8Block94* self)
    {
        return (ncJobInfo*)*(long*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsToolPathIteratorNotEqual(Layout8Block32* self,Layout8Block32* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    internal unsafe static toolPathInfo* GetToolPathInfo(Layout8Block98* self)
    {
        return (toolPathInfo*)*(long*)self;
    }

    /// <summary>
    /// Copies the leading 8-byte address of self into result as a job cursor.
    /// </summary>
    internal unsafe static Layout8Block94* CopyNcJobCursor(ToolPathCopySource* self,Layout8Block94* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Reads the base address from self's first 8 bytes and adds _Pos × 904. For example, _Pos 2
    /// gives base + 1808. _Pos is not compared with any length here, so the caller must keep it in
    /// range.
    /// </summary>
    internal unsafe static toolPathInfo* GetToolPathAt(NativeBlockE* self,ulong _Pos)
    {
        return (toolPathInfo*)((long)(_Pos * 904uL) + *(long*)self);
    }

    /// <summary>
    /// Yields a cursor at the same base address GetToolPathAt indexes from.
    /// </summary>
    internal unsafe static Layout8Block98* CopyToolPathCursor(NativeBlockE* self,Layout8Block98* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal unsafe static Layout8Block91* CopyFixtureSlotCursor(FixtureSlotBlock* self,Layout8Block91* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal unsafe static Layout8Block89* CopyBlankCursor(BlankBlock* self,Layout8Block89* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNcDatabaseItemEqual(Layout8Block26* self,Layout8Block26* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static ncDatabaseManagerItem* GetNcDatabaseItemFromIterator(Layout8Block26* self)
    {
        return (ncDatabaseManagerItem*)*(long*)self;
    }

    /// <summary>
    /// Steps one item by 504 bytes, the same size DeleteNcDatabaseItem passes to delete.
    /// </summary>
    internal unsafe static Layout8Block93* AdvanceNcDatabaseCursor(Layout8Block93* self)
    {
        *(long*)self += 504L;
        return self;
    }

    internal unsafe static Layout8Block93* InitNcDatabaseCursor(Layout8Block93* self,ncDatabaseManagerItem* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static ncDatabaseManagerItem **CastToNcDatabaseItemArray(Block24Slot82* self)
    {
        return (ncDatabaseManagerItem**)self;
    }

    internal unsafe static ncDatabaseManagerItem **CastToNcDatabaseItemArrayAlt(Block24Slot82* self)
    {
        return (ncDatabaseManagerItem**)self;
    }

    internal unsafe static NcDatabaseItemView* CastToNcDatabaseItemView(Block24Slot82* self)
    {
        return (NcDatabaseItemView*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPartIteratorEqual(Layout8Block29* self,Layout8Block29* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static partInfoType* GetPartInfoFromIterator(Layout8Block29* self)
    {
        return (partInfoType*)*(long*)self;
    }

    /// <summary>
    /// Steps by 288 bytes, the record size DeletePartInfo frees.
    /// </summary>
    internal unsafe static Layout8Block95* AdvancePartCursor(Layout8Block95* self)
    {
        *(long*)self += 288L;
        return self;
    }

    internal unsafe static Layout8Block95* InitPartCursor(Layout8Block95* self,partInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static partInfoType **CastToPartInfoArray(Block24Slot86* self)
    {
        return (partInfoType**)self;
    }

    internal unsafe static PartView* CastToPartView(Block24Slot86* self)
    {
        return (PartView*)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsFixtureSlotIteratorEqual(Layout8Block24* self,Layout8Block24* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static fixtureslotInfoType* GetFixtureSlotInfoFromIterator(Layout8Block24* self)
    {
        return (fixtureslotInfoType*)*(long*)self;
    }

    /// <summary>
    /// Steps by 40 bytes per fixture slot record, the same stride AdvanceFixtureSlotIterator uses.
    /// </summary>
    internal unsafe static Layout8Block91* AdvanceFixtureSlotCursor(Layout8Block91* self)
    {
        *(long*)self += 40L;
        return self;
    }

    internal unsafe static Layout8Block91* InitFixtureSlotCursor(Layout8Block91* self,fixtureslotInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBlankIteratorEqual(Layout8Block21* self,Layout8Block21* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static blankInfoType* GetBlankInfoFromIterator(Layout8Block21* self)
    {
        return (blankInfoType*)*(long*)self;
    }

    /// <summary>
    /// Steps by 160 bytes per blank record; for example, 1000 becomes 1160.
    /// </summary>
    internal unsafe static Layout8Block89* AdvanceBlankCursor(Layout8Block89* self)
    {
        *(long*)self += 160L;
        return self;
    }

    internal unsafe static Layout8Block89* InitBlankCursor(Layout8Block89* self,blankInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNcJobIteratorEqual(Layout8Block27* self,Layout8Block27* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static ncJobInfo* GetNcJobInfoFromIterator(Layout8Block27* self)
    {
        return (ncJobInfo*)*(long*)self;
    }

    /// <summary>
    /// Steps by 136 bytes per job record, matching AdvanceNcJobIterator.
    /// </summary>
    internal unsafe static Layout8Block94* AdvanceNcJobCursor(Layout8Block94* self)
    {
        *(long*)self += 136L;
        return self;
    }

    internal unsafe static Layout8Block94* InitNcJobCursor(Layout8Block94* self,ncJobInfo* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsToolPathIteratorEqual(Layout8Block32* self,Layout8Block32* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static toolPathInfo* GetToolPathInfoFromIterator(Layout8Block32* self)
    {
        return (toolPathInfo*)*(long*)self;
    }

    /// <summary>
    /// Steps by 904 bytes, the stride GetToolPathAt uses for indexing, so sequential and indexed
    /// access reach the same records.
    /// </summary>
    internal unsafe static Layout8Block98* AdvanceToolPathCursor(Layout8Block98* self)
    {
        *(long*)self += 904L;
        return self;
    }

    internal unsafe static Layout8Block98* InitToolPathCursor(Layout8Block98* self,toolPathInfo* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static NcDatabaseItemView* CastToNcDatabaseItemViewFromRange(NcDatabaseRange* self)
    {
        return (NcDatabaseItemView*)self;
    }
    internal unsafe static void AssignNcDatabaseItemIterator(Layout8Block26* self,Layout8Block26* _Right)
    {
    }

    /// <summary>
    /// Iterator counterpart of AdvanceNcDatabaseCursor; both must keep the 504-byte stride.
    /// </summary>
    internal unsafe static Layout8Block26* AdvanceNcDatabaseItemIterator(Layout8Block26* self)
    {
        *(long*)self += 504L;
        return self;
    }

    internal unsafe static Layout8Block26* InitNcDatabaseItemIterator(Layout8Block26* self,ncDatabaseManagerItem* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static NcDatabaseItemView* CastToNcDatabaseItemViewAlt(Block24Slot82* self)
    {
        return (NcDatabaseItemView*)self;
    }

    internal unsafe static NcDatabaseAllocator* CastToNcDatabaseAllocator(Block24Slot82* self)
    {
        return (NcDatabaseAllocator*)self;
    }
    internal unsafe static void ClearNcDatabaseBlock(Block24Slot82* self)
    {
    }

    internal unsafe static PartView* CastToPartViewFromRange(PartRangeView* self)
    {
        return (PartView*)self;
    }
    internal unsafe static void AssignPartIterator(Layout8Block29* self,Layout8Block29* _Right)
    {
    }

    internal unsafe static Layout8Block29* AdvancePartIterator(Layout8Block29* self)
    {
        *(long*)self += 288L;
        return self;
    }

    internal unsafe static Layout8Block29* InitPartIterator(Layout8Block29* self,partInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static PartAllocator* CastToPartAllocator(Block24Slot86* self)
    {
        return (PartAllocator*)self;
    }
    internal unsafe static void ClearPartBlock(Block24Slot86* self)
    {
    }

    /// <summary>
    /// Passes the range to DestroyNcDatabaseItemRange, with self reinterpreted as the allocator.
    /// </summary>
    internal unsafe static void CopyNcDatabaseRange(NcDatabaseItemRange* self,ncDatabaseManagerItem* _First,ncDatabaseManagerItem* _Last)
    {
        DestroyNcDatabaseItemRange(_First,_Last,(NcDatabaseAllocator*)self);
    }

    /// <summary>
    /// Passes the range to DestroyPartInfoRange, with self reinterpreted as the part allocator.
    /// </summary>
    internal unsafe static void CopyPartRange(NativeBlockB* self,partInfoType* _First,partInfoType* _Last)
    {
        DestroyPartInfoRange(_First,_Last,(PartAllocator*)self);
    }
    internal unsafe static void AssignFixtureSlotIterator(Layout8Block24* self,Layout8Block24* _Right)
    {
    }

    internal unsafe static Layout8Block24* AdvanceFixtureSlotIterator(Layout8Block24* self)
    {
        *(long*)self += 40L;
        return self;
    }

    internal unsafe static Layout8Block24* InitFixtureSlotIterator(Layout8Block24* self,fixtureslotInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal unsafe static void AssignBlankIterator(Layout8Block21* self,Layout8Block21* _Right)
    {
    }

    internal unsafe static Layout8Block21* AdvanceBlankIterator(Layout8Block21* self)
    {
        *(long*)self += 160L;
        return self;
    }

    internal unsafe static Layout8Block21* InitBlankIterator(Layout8Block21* self,blankInfoType* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal unsafe static void AssignNcJobIterator(Layout8Block27* self,Layout8Block27* _Right)
    {
    }

    internal unsafe static Layout8Block27* AdvanceNcJobIterator(Layout8Block27* self)
    {
        *(long*)self += 136L;
        return self;
    }

    internal unsafe static Layout8Block27* InitNcJobIterator(Layout8Block27* self,ncJobInfo* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal unsafe static void AssignToolPathIterator(Layout8Block32* self,Layout8Block32* _Right)
    {
    }

    internal unsafe static Layout8Block32* AdvanceToolPathIterator(Layout8Block32* self)
    {
        *(long*)self += 904L;
        return self;
    }

    internal unsafe static Layout8Block32* InitToolPathIterator(Layout8Block32* self,toolPathInfo* _Parg,_Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static NcDatabaseItemView* CastToNcDatabaseItemViewFromRangeAlt(NcDatabaseRange* self)
    {
        return (NcDatabaseItemView*)self;
    }

    internal unsafe static NcDatabaseAllocator* CastToNcDatabaseAllocatorFromRange(NcDatabaseRange* self)
    {
        return (NcDatabaseAllocator*)self;
    }

    internal unsafe static PartAllocator* CastToPartAllocatorFromRange(PartRangeView* self)
    {
        return (PartAllocator*)self;
    }

    internal unsafe static partInfoType **CastToPartInfoArrayAlt(Block24Slot86* self)
    {
        return (partInfoType**)self;
    }
    
    internal unsafe static PartView* CastToPartViewAlt(Block24Slot86* self)
    {
        return (PartView*)self;
    }

    internal unsafe static PartView* CastToPartViewFromRangeAlt(PartRangeView* self)
    {
        return (PartView*)self;
    }
    /// <summary>
    /// Equality is decided entirely by AreCharIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsIoStreamEqual(CharIterator* _Left,CharIterator* _Right)
    {
        return AreCharIteratorsEqual(_Left,_Right);
    }
    internal unsafe static NcDatabaseItemView* PassThroughNcDatabaseView(NcDatabaseItemView* _Val)
    {
        return _Val;
    }

    internal unsafe static PartView* PassThroughPartView(PartView* _Val)
    {
        return _Val;
    }


    internal unsafe static PartAllocatorView* PassThroughPartAllocatorView(PartAllocatorView* _Val)
    {
        return _Val;
    }

    internal unsafe static NcJobAllocatorView* PassThroughNcJobAllocatorView(NcJobAllocatorView* _Val)
    {
        return _Val;
    }


    internal unsafe static BlankAllocatorView* PassThroughBlankAllocatorView(BlankAllocatorView* _Val)
    {
        return _Val;
    }

    internal unsafe static FixtureSlotAllocatorView* PassThroughFixtureSlotAllocatorView(FixtureSlotAllocatorView* _Val)
    {
        return _Val;
    }

    internal unsafe static NcDatabaseAllocator* PassThroughNcDatabaseAllocator(NcDatabaseAllocator* self)
    {
        return self;
    }

    internal unsafe static PartAllocator* PassThroughPartAllocator(PartAllocator* self)
    {
        return self;
    }

    internal unsafe static ncDatabaseManagerItem* PassThroughNcDatabaseItem(ncDatabaseManagerItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs the destructor only; the item's storage is not freed here.
    /// </summary>
    internal unsafe static void DestroyNcDatabaseItemAllocated(NcDatabaseAllocator* allocator,ncDatabaseManagerItem* _Ptr)
    {
        DestructNcDatabaseItem(_Ptr);
    }

    internal unsafe static partInfoType* PassThroughPartInfo(partInfoType* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void DestroyPartInfoAllocated(PartAllocator* allocator,partInfoType* _Ptr)
    {
        DestructPartInfo(_Ptr);
    }
    /// <summary>
    /// Same scheme as DeleteNcDatabaseItem for a 288-byte part record. The destructor always runs,
    /// and delete runs only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeletePartInfo(partInfoType* self,uint flags)
    {
        DestructPartInfo(self);
        if ((flags & 1u) != 0u)
        {
            delete(self,288uL);
        }
        return self;
    }

    internal static void InitPiConstantFourth()
    {
        Pi = Math.Atan(1.0) * 4.0;
    }
    
    /// <summary>
    /// Stores v through SetAngleValue rather than a raw write, so any handling in that routine
    /// applies here too.
    /// </summary>
    internal unsafe static angle* InitAngle(angle* self,double v)
    {
        SetAngleValue(self,v);
        return self;
    }
    /// <summary>
    /// A default-constructed angle holds 0.0, also set through SetAngleValue.
    /// </summary>
    internal unsafe static angle* InitAngle(angle* self)
    {
        SetAngleValue(self,0.0);
        return self;
    }

    /// <summary>
    /// Reads the leading double of self and rhs and stores self − rhs into result through
    /// SetAngleValue. For example, 1.5 and 0.5 give 1.0. Self and rhs are not modified.
    /// </summary>
    internal unsafe static angle* SubtractAngles(angle* self,angle* result,angle* rhs)
    {
        SetAngleValue(result,*(double*)self - *(double*)rhs);
        return result;
    }

    /// <summary>
    /// Returns the first 8 bytes read as a double; GetPoint3DValue does the same for a point.
    /// </summary>
    internal unsafe static double GetVector3DValue(vector3d* self)
    {
        return *(double*)self;
    }

    internal unsafe static double GetPoint3DValue(point3d* self)
    {
        return *(double*)self;
    }

    /// <summary>
    /// Points are 16 bytes apart from the base address in self's first 8 bytes. For example, idx 3
    /// gives base + 48. idx is not checked against any length.
    /// </summary>
    internal unsafe static point2d* GetPoint2DAt(polyline2d* self,ulong idx)
    {
        return (point2d*)((long)(idx * 16uL) + *(long*)self);
    }
    /// <summary>
    /// Passes the buffer address to FreeManagedObject, reinterpreted as managedObjectCreatorBase.
    /// </summary>
    internal unsafe static void DisposeCountedObject(NativeBuffer49* self)
    {
        FreeManagedObject((managedObjectCreatorBase*)self);
    }
    /// <summary>
    /// True when the leading 8-byte value is not zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCountWrapperNonZero(CountWrapper* self)
    {
        return *(long*)self != 0;
    }

    /// <summary>
    /// The holder's first 8 bytes are the container pointer, which may be zero after
    /// ClearExceptionInfo.
    /// </summary>
    internal unsafe static error_info_container* GetErrorInfoContainer(ExceptionInfoHolder* self)
    {
        return (error_info_container*)*(long*)self;
    }

    /// <summary>
    /// Passes x's stored container pointer to AdoptErrorInfo for self. x itself is not written
    /// here.
    /// </summary>
    internal unsafe static ExceptionInfoHolder* AssignExceptionInfo(ExceptionInfoHolder* self,ExceptionInfoHolder* x)
    {
        AdoptErrorInfo(self,(error_info_container*)*(long*)x);
        return self;
    }

    /// <summary>
    /// Zeroes the stored pointer without any call on the container, so any release must happen
    /// elsewhere.
    /// </summary>
    internal unsafe static ExceptionInfoHolder* ClearExceptionInfo(ExceptionInfoHolder* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Element descriptions are 88 bytes apart from the base address in self's first 8 bytes. For
    /// example, _Pos 2 gives base + 176. No bounds check is made.
    /// </summary>
    internal unsafe static elementDescription* GetElementDescriptionAt(NativeBlockA* self,ulong _Pos)
    {
        return (elementDescription*)((long)(_Pos * 88uL) + *(long*)self);
    }
    /// <summary>
    /// Storing is left to StoreMeasureValue, and clearing to ResetMeasureValue below.
    /// </summary>
    internal unsafe static void AssignMeasureValue(MeasureValueSlot* self,MeasureValue* _Val)
    {
        StoreMeasureValue(self,_Val);
    }

    internal unsafe static void ClearMeasureValue(MeasureValueSlot* self)
    {
        ResetMeasureValue(self);
    }

    /// <summary>
    /// True only when the two stored 8-byte addresses differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsListIteratorNotEqual(Block8Slot17* self,Block8Slot17* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0;
    }

    /// <summary>
    /// Reads the address in the first 8 bytes and returns it as a NativeBlock034 pointer.
    /// </summary>
    internal unsafe static NativeBlock034* GetFcValue(Block8Slot17* self)
    {
        return (NativeBlock034*)*(long*)self;
    }
}
