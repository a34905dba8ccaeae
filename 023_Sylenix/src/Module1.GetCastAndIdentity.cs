/*
 * Gives managed code thin pointer-level helpers over native containers, iterators and value
 * holders laid out in unmanaged memory. Many helpers treat the first 64-bit word of a struct as a
 * raw element address: getters cast it to the element type, setters store a new address,
 * increments step it by 16 bytes, and equality tests compare the two words. Distance helpers
 * subtract two such words and divide by a fixed element stride of 16, 40 or 48 bytes. Two native
 * imports supply raw allocation and object-creator destruction, which the holder factories and the
 * FreeUnmanagedHandle methods build on. Several parameterless methods write π into the shared
 * PiValue field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Sylenix.Utils;
using NativeLayouts;

internal unsafe partial class Module1
{
    /// <summary>
    /// Native import that tears down an object-creator instance; every FreeUnmanagedHandle method
    /// below funnels its handle here after reinterpreting the pointer as managedObjectCreatorBase*,
    /// so each handle type must begin with that base layout.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(@"", EntryPoint = @"", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal static extern void DestroyObjectCreator(managedObjectCreatorBase* p0);
    /// <summary>
    /// Native import returning a raw block of the requested byte count; CreateGenericValue and
    /// CreateHolderBase use it for their 24-byte holders and test the result against null before
    /// constructing into it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(@"", EntryPoint = @"", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal static extern void* AllocateMemory(ulong p0);
    internal static SylenixNative.@string* ReturnStringPointer(SylenixNative.@string* _Arg) => _Arg;
    internal static void ResetRange(RangeCursor* _First, RangeCursor* _Last)
    {
    }
    /// <summary>
    /// Copies the 8-byte address stored at _UIt into the cursor, so afterwards the cursor's first
    /// word holds the same element pointer as the source iterator.
    /// </summary>
    internal static void AssignIterator(RangeCursor* _It, SylenixNative.Index** _UIt) => *(long*)_It = *(long*)_UIt;
    internal static void ResetIteratorRange(SylenixNative.Index** _First, SylenixNative.Index** _Last)
    {
    }
    internal static SylenixNative.Index* IdentityPointer(SylenixNative.Index* _Ptr) => _Ptr;
    internal static void ResetAllocatorRange(AllocatorBase2* first, AllocatorBase2* second, AllocTag tag)
    {
    }
    /// <summary>
    /// Counts 16-byte elements between two stored addresses: the byte difference is shifted right
    /// by 4, e.g. addresses 0x1000 and 0x1030 give 48 &gt;&gt; 4 = 3; a reversed pair gives a
    /// negative count.
    /// </summary>
    internal static long GetDistance16(SylenixNative.Index** _First, SylenixNative.Index** _Last) => *(long*)_Last - *(long*)_First >> 4;
    /// <summary>
    /// Counts 40-byte template entries between two stored addresses, e.g. a 120-byte gap yields 3;
    /// division truncates toward zero if the gap is not a multiple of 40.
    /// </summary>
    internal static long GetTemplateDistance(mellanor.millTemplateType** _First, mellanor.millTemplateType** _Last) => (*(long*)_Last - *(long*)_First) / 40L;
    /// <summary>
    /// Converts an element count into a byte size for 40-byte elements, saturating instead of
    /// wrapping on overflow.
    /// </summary>
    internal static ulong GetByteSizeForCount(ulong _Count)
    {
        // Multiplication may wrap for very large counts; the next step replaces such results.
        var _Size = _Count * 40ul;
        // The threshold is ulong.MaxValue / 40 rounded down, the largest count whose product still
        // fits; any larger count yields ulong.MaxValue, so an allocator receiving it fails rather
        // than getting a small wrapped size. A count of 3 passes through as 120.
        _Size = 461168601842738790ul < _Count ? 18446744073709551615ul : _Size;
        return _Size;
    }
    /// <summary>
    /// Same distance rule for 48-byte objectInfo entries: a 96-byte gap between the two stored
    /// addresses gives 2.
    /// </summary>
    internal static long GetObjectInfoDistance(SylenixNative.objectInfo** _First, SylenixNative.objectInfo** _Last) => (*(long*)_Last - *(long*)_First) / 48L;
    /// <summary>
    /// Distance for 40-byte EntryPtrHolder records, computed like the template distance above.
    /// </summary>
    internal static long GetRecordDistance(EntryPtrHolder** _First, EntryPtrHolder** _Last) => (*(long*)_Last - *(long*)_First) / 40L;
    /// <summary>
    /// Overwrites the store's first word with the iterator address itself, not with what the
    /// iterator points to.
    /// </summary>
    internal static void StoreIterator(IteratorStore* self, SylenixNative.Index* _It) => *(long*)self = (long)_It;
    internal static SylenixNative.Index* IdentityIterator(SylenixNative.Index* _Ptr) => _Ptr;
    internal static void ResetRangeWithAllocator(RangeCursor* first, RangeCursor* last, AllocTag tag)
    {
    }
    internal static void ResetIteratorRangeWithAllocator(SylenixNative.Index** first, SylenixNative.Index** last, AllocTag tag)
    {
    }
    /// <summary>
    /// Forwards the copy to CopyRangeCore, reinterpreting the container root as its allocator, so
    /// the container must start with the AllocatorBase2 layout; the return value is whatever the
    /// core reports as the destination end.
    /// </summary>
    internal static SylenixNative.Index* CopyRange(ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last, SylenixNative.Index* _Dest) => CopyRangeCore(_First, _Last, _Dest, (AllocatorBase2*)self);
    /// <summary>
    /// Tag-taking variant of the 16-byte distance; the tag only selects the overload and the
    /// arithmetic matches GetDistance16.
    /// </summary>
    internal static long GetIteratorDistance(SylenixNative.Index** _First, SylenixNative.Index** _Last, random_access_iterator_tag tag) => *(long*)_Last - *(long*)_First >> 4;
    internal static SylenixNative.Index* OffsetIterator(SylenixNative.Index* _Src, [In] long offset) => _Src;
    /// <summary>
    /// Stores a raw element address into the iterator slot; paired with the Offset helpers, whose
    /// result is written back through here.
    /// </summary>
    internal static void SetIterator(SylenixNative.Index** _It, SylenixNative.Index* _UIt) => *(long*)_It = (long)_UIt;
    internal static mellanor.millTemplateType* IdentityTemplate(mellanor.millTemplateType* _Ptr) => _Ptr;
    /// <summary>
    /// Tag-taking variant of the 40-byte template distance with identical arithmetic.
    /// </summary>
    internal static long GetTemplateIteratorDistance(mellanor.millTemplateType** _First, mellanor.millTemplateType** _Last, random_access_iterator_tag tag) => (*(long*)_Last - *(long*)_First) / 40L;
    internal static mellanor.millTemplateType* OffsetTemplate(mellanor.millTemplateType* _Src, [In] long offset) => _Src;
    internal static void SetTemplateIterator(mellanor.millTemplateType** _It, mellanor.millTemplateType* _UIt) => *(long*)_It = (long)_UIt;
    internal static SylenixNative.objectInfo* IdentityObjectInfo(SylenixNative.objectInfo* _Ptr) => _Ptr;
    /// <summary>
    /// Tag-taking variant of the 48-byte objectInfo distance.
    /// </summary>
    internal static long GetObjectInfoIteratorDistance(SylenixNative.objectInfo** _First, SylenixNative.objectInfo** _Last, random_access_iterator_tag tag) => (*(long*)_Last - *(long*)_First) / 48L;
    internal static SylenixNative.objectInfo* OffsetObjectInfo(SylenixNative.objectInfo* _Src, [In] long offset) => _Src;
    internal static void SetObjectInfoIterator(SylenixNative.objectInfo** _It, SylenixNative.objectInfo* _UIt) => *(long*)_It = (long)_UIt;
    internal static EntryPtrHolder* IdentityRecord(EntryPtrHolder* _Ptr) => _Ptr;
    /// <summary>
    /// Tag-taking variant of the 40-byte record distance.
    /// </summary>
    internal static long GetRecordIteratorDistance(EntryPtrHolder** _First, EntryPtrHolder** _Last, random_access_iterator_tag tag) => (*(long*)_Last - *(long*)_First) / 40L;
    internal static EntryPtrHolder* OffsetRecord(EntryPtrHolder* _Src, [In] long offset) => _Src;
    internal static void SetRecordIterator(EntryPtrHolder** _It, EntryPtrHolder* _UIt) => *(long*)_It = (long)_UIt;
    internal static SylenixNative.Index* IdentityIteratorArg(SylenixNative.Index* _Arg) => _Arg;
    internal static EntryPtrHolder* IdentityRecordArg(EntryPtrHolder* _Arg) => _Arg;
    /// <summary>
    /// Moves the stored address by _Off elements of 16 bytes, e.g. an offset of 3 adds 48 and a
    /// negative offset moves backward; no range check is made, so the caller keeps the result
    /// inside the sequence.
    /// </summary>
    internal static void AdvanceIterator(SylenixNative.Index** _Where, [In] long _Off) => *(long*)_Where += _Off * 16;
    /// <summary>
    /// Same 16-byte advance as AdvanceIterator; the tag only chooses this overload.
    /// </summary>
    internal static void AdvanceIteratorTagged(SylenixNative.Index** _Where, [In] long _Off, random_access_iterator_tag tag) => *(long*)_Where += _Off * 16;
    internal static SylenixNative.Index* IdentityIteratorTwo(SylenixNative.Index* _Arg) => _Arg;
    internal static EntryPtrHolder* IdentityRecordTwo(EntryPtrHolder* _Arg) => _Arg;
    /// <summary>
    /// The tag pointer only selects this overload and is not passed on; construction of the record
    /// range is done entirely by ConstructRecordRangeCore.
    /// </summary>
    internal static void ConstructRecordRange(ConstructorTag* tag, EntryPtrHolder* _Ptr, EntryPtrHolder* self) => ConstructRecordRangeCore(_Ptr, self);
    internal static SylenixNative.Index* IdentityIteratorThree(SylenixNative.Index* _Arg) => _Arg;
    /// <summary>
    /// The allocator argument is not forwarded; ConstructIteratorRangeCore receives only the two
    /// element pointers.
    /// </summary>
    internal static void ConstructIteratorRange(AllocatorBase2* allocator, SylenixNative.Index* _Ptr, SylenixNative.Index* self) => ConstructIteratorRangeCore(_Ptr, self);
    internal static mellanor.millTemplateType* IdentityTemplateArg(mellanor.millTemplateType* _Arg) => _Arg;
    internal static SylenixNative.objectInfo* IdentityObjectInfoArg(SylenixNative.objectInfo* _Arg) => _Arg;
    internal static EntryPtrHolder* IdentityRecordThree(EntryPtrHolder* _Arg) => _Arg;
    internal static void ConstructRecordRangeAlt(ConstructorTag* tag, EntryPtrHolder* _Ptr, EntryPtrHolder* self) => ConstructRecordRangeAltCore(_Ptr, self);
    /// <summary>
    /// Math.Atan(1.0) is π/4, so multiplying by 4 stores π in PiValue; the other InitializePi and
    /// ResetPiConstant methods write the same value, so the call order among them does not matter.
    /// </summary>
    internal static void InitializePi2() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Releases the handle through the native destroyer; the handle must not be used afterwards,
    /// and the same pattern repeats for handle types B through H.
    /// </summary>
    internal static void FreeUnmanagedHandleA(UnmanagedHandleA2* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    internal static void FreeUnmanagedHandleB(UnmanagedHandleB2* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    /// <summary>
    /// Always reports non-empty, whatever the holder contains.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEmptyHolder(SylenixNative.genericValue.EmptyCheckHolder* self) => false;
    internal static void ResetPiConstant() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Bitwise OR into the existing word, so set bits are kept: a word of 0b0101 with fl 0b0010
    /// becomes 0b0111.
    /// </summary>
    internal static void SetFlags(SylenixNative.FlagWord* self, uint fl) => *(int*)self |= (int)fl;
    /// <summary>
    /// Unlike SetFlags, overwrites every bit with the new value and returns the same pointer so
    /// calls can be chained.
    /// </summary>
    internal static SylenixNative.FlagWord* AssignFlags(SylenixNative.FlagWord* self, uint bits)
    {
        *(int*)self = (int)bits;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotMatchesString(FhHolder* _Left, [In] char* _Right) => !MatchesString(_Left, _Right) ? true : false;
    internal static void InitializePiThree() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Reads the stored 64-bit word as the set's address; a zero word yields a null pointer, so
    /// callers test HasPartInformationSet first.
    /// </summary>
    internal static mellanor.partInformationSet* GetPartInformationSet(mellanor.partInformationSetPtr* self) => (mellanor.partInformationSet*)*(long*)self;
    /// <summary>
    /// True exactly when the stored address word is non-zero; the intermediate int only carries
    /// that test into the bool result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasPartInformationSet(mellanor.partInformationSetPtr* self)
    {
        int num;
        if (*(long*)self != 0L)
            num = 1;
        else
            num = 0;
        return num != 0;
    }
    internal static void FreeUnmanagedHandleC(UnmanagedHandleC* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorA(ContainerIteratorA* self, ContainerIteratorA* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the element address held in the cell's first word, with no validity check.
    /// </summary>
    internal static SylenixNative.Beacon* GetTargetPointerA(IteratorCell* self) => (SylenixNative.Beacon*)*(long*)self;
    /// <summary>
    /// Copies only the range's first word (its begin address) into the result cell and returns that
    /// cell, so the cell then starts at the range's first element.
    /// </summary>
    internal static IteratorCell* CopySequenceRange(SequenceRangeA* self, IteratorCell* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    /// <summary>
    /// Delegates to ReleaseSequenceRange; the range should not be read afterwards without being
    /// reinitialised.
    /// </summary>
    internal static void ResetSequenceRange(SequenceRangeA* self) => ReleaseSequenceRange(self);
    /// <summary>
    /// Two iterators are equal when their stored addresses match; the NotEqual variant is its exact
    /// negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorA(ContainerIteratorA* self, ContainerIteratorA* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Beacon* GetIteratorTarget(ContainerIteratorA* self) => (SylenixNative.Beacon*)*(long*)self;
    /// <summary>
    /// Steps the cell forward one 16-byte element in place and returns it, so the call can be
    /// nested like a pre-increment.
    /// </summary>
    internal static IteratorCell* IncrementIterator(IteratorCell* self)
    {
        *(long*)self += 16L;
        return self;
    }
    /// <summary>
    /// Only _Parg is stored; the container argument is not read, so the cell carries no link back
    /// to its container.
    /// </summary>
    internal static IteratorCell* SetIteratorTarget(IteratorCell* self, SylenixNative.Beacon* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    /// <summary>
    /// Returns the block's own address reinterpreted as a slot holding a Beacon pointer, meaning
    /// the block's first field is that pointer.
    /// </summary>
    internal static SylenixNative.Beacon** GetTargetPointerRef(NativeBlock24V93* self) => (SylenixNative.Beacon**)self;
    internal static SylenixNative.Beacon** GetTargetPointerRefAlt(NativeBlock24V93* self) => (SylenixNative.Beacon**)self;
    /// <summary>
    /// Pure reinterpretation of the same address; no fields are read or copied, so the layouts must
    /// share a common prefix.
    /// </summary>
    internal static SequenceViewA* CastToSequenceViewA(NativeBlock24V93* self) => (SequenceViewA*)self;
    internal static SequenceViewA* CastToSequenceViewB(SequenceBaseB* self) => (SequenceViewA*)self;
    internal static void ResetIteratorPair(ContainerIteratorA* self, ContainerIteratorA* _Right)
    {
    }
    /// <summary>
    /// Same 16-byte in-place step as IncrementIterator, applied to the container iterator type.
    /// </summary>
    internal static ContainerIteratorA* IncrementIteratorAlt(ContainerIteratorA* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static ContainerIteratorA* SetIteratorTargetAlt(ContainerIteratorA* self, SylenixNative.Beacon* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static SequenceViewA* CastToSequenceViewC(NativeBlock24V93* self) => (SequenceViewA*)self;
    internal static SequenceSentinelA* CastToSequenceSentinel(NativeBlock24V93* self) => (SequenceSentinelA*)self;
    internal static void ResetSequenceIterator(NativeBlock24V93* self)
    {
    }
    /// <summary>
    /// Passes the range itself, viewed as its sentinel type, to InitializeSequenceRangeCore
    /// together with the first and last element addresses.
    /// </summary>
    internal static void InitializeSequenceRange(SequenceRangeA* self, SylenixNative.Beacon* _First, SylenixNative.Beacon* _Last) => InitializeSequenceRangeCore(_First, _Last, (SequenceSentinelA*)self);
    internal static SequenceViewA* CastToSequenceViewD(SequenceBaseB* self) => (SequenceViewA*)self;
    internal static SequenceSentinelA* CastToSequenceSentinelAlt(SequenceBaseB* self) => (SequenceSentinelA*)self;
    internal static SequenceViewA* IdentitySequenceView(SequenceViewA* _Val) => _Val;
    internal static SequenceSentinelA* IdentitySequenceSentinel(SequenceSentinelA* self) => self;
    internal static SylenixNative.Beacon* IdentityTargetPointer(SylenixNative.Beacon* _Ptr) => _Ptr;
    internal static void InitializePiFour() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Reads the stored address as the profile set; a zero word gives null, checked by
    /// HasSinterPinProfileSet.
    /// </summary>
    internal static mellanor.sinterPinProfileSet* GetSinterPinProfileSet(mellanor.sinterPinProfileSetPtr* self) => (mellanor.sinterPinProfileSet*)*(long*)self;
    /// <summary>
    /// Non-zero stored address means a profile set is present.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSinterPinProfileSet(mellanor.sinterPinProfileSetPtr* self)
    {
        int num;
        if (*(long*)self != 0L)
            num = 1;
        else
            num = 0;
        return num != 0;
    }
    internal static void FreeUnmanagedHandleD(UnmanagedHandleD* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorB(ContainerIteratorB* self, ContainerIteratorB* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the Lantern address from the cell's first word.
    /// </summary>
    internal static SylenixNative.Lantern* GetStateTargetA(StateCellB* self) => (SylenixNative.Lantern*)*(long*)self;
    /// <summary>
    /// Copies the range's begin address into the result cell, the same pattern as
    /// CopySequenceRange.
    /// </summary>
    internal static StateCellB* CopyStateRange(StateRangeB* self, StateCellB* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal static void ResetStateRange(StateRangeB* self) => ReleaseStateRange(self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorB(ContainerIteratorB* self, ContainerIteratorB* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Lantern* GetContainerTarget(ContainerIteratorB* self) => (SylenixNative.Lantern*)*(long*)self;
    /// <summary>
    /// Advances by one 16-byte Lantern element in place.
    /// </summary>
    internal static StateCellB* IncrementStateIterator(StateCellB* self)
    {
        *(long*)self += 16L;
        return self;
    }
    /// <summary>
    /// Stores _Parg as the new element address; the container argument is not read.
    /// </summary>
    internal static StateCellB* SetStateTarget(StateCellB* self, SylenixNative.Lantern* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static SylenixNative.Lantern** GetStateTargetRef(NativeBlock24V95* self) => (SylenixNative.Lantern**)self;
    internal static SylenixNative.Lantern** GetStateTargetRefAlt(NativeBlock24V95* self) => (SylenixNative.Lantern**)self;
    internal static StateViewB* CastToStateViewA(NativeBlock24V95* self) => (StateViewB*)self;
    internal static StateViewB* CastToStateViewB(StateBaseC* self) => (StateViewB*)self;
    internal static void ResetStatePair(ContainerIteratorB* self, ContainerIteratorB* _Right)
    {
    }
    internal static ContainerIteratorB* IncrementContainerIterator(ContainerIteratorB* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static ContainerIteratorB* SetContainerTarget(ContainerIteratorB* self, SylenixNative.Lantern* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static StateViewB* CastToStateViewC(NativeBlock24V95* self) => (StateViewB*)self;
    internal static StateSentinelB* CastToStateSentinel(NativeBlock24V95* self) => (StateSentinelB*)self;
    internal static void ResetStateSequence(NativeBlock24V95* self)
    {
    }
    /// <summary>
    /// Same initialisation pattern as InitializeSequenceRange, with the range viewed as a
    /// StateSentinelB.
    /// </summary>
    internal static void InitializeStateRange(StateRangeB* self, SylenixNative.Lantern* _First, SylenixNative.Lantern* _Last) => InitializeStateRangeCore(_First, _Last, (StateSentinelB*)self);
    internal static StateViewB* CastToStateViewD(StateBaseC* self) => (StateViewB*)self;
    internal static StateSentinelB* CastToStateSentinelAlt(StateBaseC* self) => (StateSentinelB*)self;
    internal static StateViewB* IdentityStateView(StateViewB* _Val) => _Val;
    internal static StateSentinelB* IdentityStateSentinel(StateSentinelB* self) => self;
    internal static SylenixNative.Lantern* IdentityStatePointer(SylenixNative.Lantern* _Ptr) => _Ptr;
    internal static void InitializePiFive() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Reads the tag profile set address; HasTagProfileSet guards against a zero word.
    /// </summary>
    internal static mellanor.tagProfileSet* GetTagProfileSet(mellanor.tagProfileSetPtr* self) => (mellanor.tagProfileSet*)*(long*)self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasTagProfileSet(mellanor.tagProfileSetPtr* self)
    {
        int num;
        if (*(long*)self != 0L)
            num = 1;
        else
            num = 0;
        return num != 0;
    }
    internal static void FreeUnmanagedHandleE(UnmanagedHandleE* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorC(ContainerIteratorC* self, ContainerIteratorC* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the Prism address held in the cell's first word.
    /// </summary>
    internal static SylenixNative.Prism* GetTargetAub(StateCellC* self) => (SylenixNative.Prism*)*(long*)self;
    /// <summary>
    /// Copies the range's begin address into the cell and returns the cell.
    /// </summary>
    internal static StateCellC* CopyStateRangeC(StateRangeC* self, StateCellC* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal static void ResetStateRangeC(StateRangeC* self) => ReleaseStateRangeC(self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorC(ContainerIteratorC* self, ContainerIteratorC* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Prism* GetAudTarget(ContainerIteratorC* self) => (SylenixNative.Prism*)*(long*)self;
    /// <summary>
    /// Advances by one 16-byte Prism element in place.
    /// </summary>
    internal static StateCellC* IncrementStateCellC(StateCellC* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static StateCellC* SetStateCellTarget(StateCellC* self, SylenixNative.Prism* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static SylenixNative.Prism** GetAugTargetRef(NativeBlock24V96* self) => (SylenixNative.Prism**)self;
    internal static SylenixNative.Prism** GetAugTargetRefAlt(NativeBlock24V96* self) => (SylenixNative.Prism**)self;
    internal static StateViewC* CastToAuhViewA(NativeBlock24V96* self) => (StateViewC*)self;
    internal static StateViewC* CastToAuhViewB(StateBaseE* self) => (StateViewC*)self;
    internal static void ResetAudPair(ContainerIteratorC* self, ContainerIteratorC* _Right)
    {
    }
    internal static ContainerIteratorC* IncrementAudIterator(ContainerIteratorC* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static ContainerIteratorC* SetAudTarget(ContainerIteratorC* self, SylenixNative.Prism* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static StateViewC* CastToAuhViewC(NativeBlock24V96* self) => (StateViewC*)self;
    internal static StateSentinelC* CastToAulSentinel(NativeBlock24V96* self) => (StateSentinelC*)self;
    internal static void ResetAugSequence(NativeBlock24V96* self)
    {
    }
    /// <summary>
    /// Initialises the range from first and last Prism addresses, passing the range reinterpreted
    /// as its sentinel.
    /// </summary>
    internal static void InitializeAufRange(StateRangeC* self, SylenixNative.Prism* _First, SylenixNative.Prism* _Last) => InitializeAufRangeCore(_First, _Last, (StateSentinelC*)self);
    internal static StateViewC* CastToAuhViewD(StateBaseE* self) => (StateViewC*)self;
    internal static StateSentinelC* CastToAulSentinelAlt(StateBaseE* self) => (StateSentinelC*)self;
    internal static StateViewC* IdentityAuhView(StateViewC* _Val) => _Val;
    internal static StateSentinelC* IdentityAulSentinel(StateSentinelC* self) => self;
    internal static SylenixNative.Prism* IdentityAubPointer(SylenixNative.Prism* _Ptr) => _Ptr;
    internal static void InitializePiSix() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Reads the tool set address; HasToolSet reports whether it is non-zero.
    /// </summary>
    internal static mellanor.toolSet* GetToolSet(mellanor.toolSetPtr* self) => (mellanor.toolSet*)*(long*)self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasToolSet(mellanor.toolSetPtr* self)
    {
        int num;
        if (*(long*)self != 0L)
            num = 1;
        else
            num = 0;
        return num != 0;
    }
    internal static void FreeUnmanagedHandleF(UnmanagedHandleF* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    /// <summary>
    /// Clears the polyline through the shared geometry routine, so the polyline must begin with the
    /// GeometryBase layout.
    /// </summary>
    internal static void ClearPolyline(fmGeo.polyline2d* self) => ClearGeometryCore((GeometryBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorD(ContainerIteratorD* self, ContainerIteratorD* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the Anvil address from the cell's first word.
    /// </summary>
    internal static SylenixNative.Anvil* GetAmhTarget(StateCellD* self) => (SylenixNative.Anvil*)*(long*)self;
    internal static StateCellD* CopyStateRangeD(StateRangeD* self, StateCellD* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal static void ResetStateRangeD(StateRangeD* self) => ReleaseStateRangeD(self);
    /// <summary>
    /// Same geometry clearing routine used by ClearPolyline, called without a cast.
    /// </summary>
    internal static void ClearGeometry(GeometryBase* self) => ClearGeometryCore(self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorD(ContainerIteratorD* self, ContainerIteratorD* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Anvil* GetAuvTarget(ContainerIteratorD* self) => (SylenixNative.Anvil*)*(long*)self;
    /// <summary>
    /// Advances by one 16-byte Anvil element in place.
    /// </summary>
    internal static StateCellD* IncrementAuwIterator(StateCellD* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static StateCellD* SetAuwTarget(StateCellD* self, SylenixNative.Anvil* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static SylenixNative.Anvil** GetAvbTargetRef(NativeBlock24V97* self) => (SylenixNative.Anvil**)self;
    internal static SylenixNative.Anvil** GetAvbTargetRefAlt(NativeBlock24V97* self) => (SylenixNative.Anvil**)self;
    internal static StateViewD* CastToAvcViewA(NativeBlock24V97* self) => (StateViewD*)self;
    /// <summary>
    /// The point block's first field is reinterpreted as a point2d pointer slot; GetPointRefAlt
    /// yields the identical address.
    /// </summary>
    internal static fmGeo.point2d** GetPointRef(NativeBlock24V104* self) => (fmGeo.point2d**)self;
    internal static fmGeo.point2d** GetPointRefAlt(NativeBlock24V104* self) => (fmGeo.point2d**)self;
    internal static PointView* CastToPointViewA(NativeBlock24V104* self) => (PointView*)self;
    internal static PointView* CastToPointViewB(NativeBlock24V104* self) => (PointView*)self;
    internal static StateViewD* CastToAvcViewB(StateBaseG* self) => (StateViewD*)self;
    internal static void ResetAuvPair(ContainerIteratorD* self, ContainerIteratorD* _Right)
    {
    }
    internal static ContainerIteratorD* IncrementAuvIterator(ContainerIteratorD* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static ContainerIteratorD* SetAuvTarget(ContainerIteratorD* self, SylenixNative.Anvil* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static StateViewD* CastToAvcViewC(NativeBlock24V97* self) => (StateViewD*)self;
    internal static StateViewE* CastToAvjView(NativeBlock24V97* self) => (StateViewE*)self;
    internal static void ResetAvbSequence(NativeBlock24V97* self)
    {
    }
    /// <summary>
    /// Unlike the other range initialisers, this one passes the range reinterpreted as StateViewE
    /// rather than as a sentinel type.
    /// </summary>
    internal static void InitializeAvaRange(StateRangeD* self, SylenixNative.Anvil* _First, SylenixNative.Anvil* _Last) => InitializeAvaRangeCore(_First, _Last, (StateViewE*)self);
    internal static PointView* CastToPointViewC(PointBaseB* self) => (PointView*)self;
    internal static PointView* CastToPointViewD(PointBaseB* self) => (PointView*)self;
    internal static AllocatorView* CastToAvmView(NativeBlock24V104* self) => (AllocatorView*)self;
    internal static void ResetPointSequence(NativeBlock24V104* self)
    {
    }
    internal static void ResetGeometryRange(GeometryBase* self, fmGeo.point2d* _First, fmGeo.point2d* _Last)
    {
    }
    internal static StateViewD* CastToAvcViewD(StateBaseG* self) => (StateViewD*)self;
    internal static StateViewE* CastToAvjViewB(StateBaseG* self) => (StateViewE*)self;
    internal static AllocatorView* CastToAvmViewB(PointBaseB* self) => (AllocatorView*)self;

    /// <summary>
    /// Creates a holder for value in freshly allocated native memory and writes the holder's
    /// address into the first word of self.
    /// </summary>
    internal static SylenixNative.genericValue* CreateGenericValue(SylenixNative.genericValue* self, SylenixNative.Anvil* value)
    {
        // 24 bytes is the block size passed for one GenericValueHolder; CreateHolderBase uses the
        // same size.
        var ptrHolder = (SylenixNative.genericValue.GenericValueHolder*)AllocateMemory(24ul);
        // The flag becomes true only once construction returns, letting the finally block tell
        // normal completion from an exception.
        bool flag = false;
        SylenixNative.genericValue.GenericValueHolder* created;
        try
        {
            // A null allocation skips construction and leaves created null, which is then stored
            // in self, so callers must handle an empty result.
            created = ptrHolder != null ? EmplaceHolder(ptrHolder, value) : null;
            flag = true;
        }
        finally
        {
            // Runs only when EmplaceHolder threw, freeing the raw block through FreeMemory so it
            // is not leaked while the exception propagates.
            if (!flag)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), ptrHolder);
        }
        *(long*)self = (long)created;
        return self;
    }
    internal static StateViewD* IdentityAvcView(StateViewD* _Val) => _Val;
    internal static void ResetPointRangeAllocator(fmGeo.point2d* _First, fmGeo.point2d* _Last, AllocatorView* _Al)
    {
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEmptyGenericHolder(SylenixNative.genericValue.GenericValueHolder* self) => false;

    /// <summary>
    /// Builds a second 24-byte holder from the existing one and returns it typed as holderbase*,
    /// leaving self unchanged.
    /// </summary>
    internal static SylenixNative.genericValue.holderbase* CreateHolderBase(SylenixNative.genericValue.GenericValueHolder* self)
    {
        var ptrHolder = (SylenixNative.genericValue.GenericValueHolder*)AllocateMemory(24ul);
        bool flag = false;
        SylenixNative.genericValue.GenericValueHolder* created;
        try
        {
            // The source holder itself is passed to EmplaceHolder as the construction argument; a
            // failed allocation returns null without constructing.
            created = ptrHolder != null ? EmplaceHolder(ptrHolder, self) : null;
            flag = true;
        }
        finally
        {
            // Frees the raw block when construction threw, the same cleanup as in
            // CreateGenericValue.
            if (!flag)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), ptrHolder);
        }
        // The new holder is returned as its base type, so GenericValueHolder must start with the
        // holderbase layout.
        return (SylenixNative.genericValue.holderbase*)created;
    }
    /// <summary>
    /// Always reports ready.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsReadyReadyHolder(SylenixNative.genericValue.ReadyHolder* self) => true;
    internal static StateViewE* IdentityAvjView(StateViewE* self) => self;
    internal static void ResetPointRangeWithDeleter(fmGeo.point2d* first, fmGeo.point2d* last, AllocatorView* allocator, ConstructTag tag)
    {
    }
    internal static SylenixNative.Anvil* IdentityAmhPointer(SylenixNative.Anvil* _Ptr) => _Ptr;
    internal static void InitializePiSeven() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Returns the first double stored in the point, read without any conversion.
    /// </summary>
    internal static double GetPoint3dValue(fmGeo.point3d* self) => *(double*)self;
    /// <summary>
    /// Element address is the polyline's stored base address plus idx × 16, e.g. idx 2 gives base +
    /// 32; idx is not checked against a length here, so the caller keeps it in range.
    /// </summary>
    internal static fmGeo.point2d* GetPolylinePointAt(fmGeo.polyline2d* self, ulong idx) => (fmGeo.point2d*)((long)(idx * 16ul) + *(long*)self);
    /// <summary>
    /// Reads the tool holder set address; HasToolHolderSet guards against a zero word.
    /// </summary>
    internal static mellanor.toolHolderSet* GetToolHolderSet(mellanor.toolHolderSetPtr* self) => (mellanor.toolHolderSet*)*(long*)self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasToolHolderSet(mellanor.toolHolderSetPtr* self)
    {
        int num;
        if (*(long*)self != 0L)
            num = 1;
        else
            num = 0;
        return num != 0;
    }
    internal static void FreeUnmanagedHandleG(UnmanagedHandleG* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorE(ContainerIteratorE* self, ContainerIteratorE* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the Lattice address from the cell's first word.
    /// </summary>
    internal static SylenixNative.Lattice* GetAkqTarget(StateCellE* self) => (SylenixNative.Lattice*)*(long*)self;
    internal static StateCellE* CopyStateRangeE(StateRangeE* self, StateCellE* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal static void ResetStateRangeE(StateRangeE* self) => ReleaseStateRangeE(self);
    /// <summary>
    /// Same 16-byte indexing as GetPolylinePointAt, applied to any GeometryBase-prefixed object.
    /// </summary>
    internal static fmGeo.point2d* GetGeometryPointAt(GeometryBase* self, ulong _Pos) => (fmGeo.point2d*)((long)(_Pos * 16ul) + *(long*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorE(ContainerIteratorE* self, ContainerIteratorE* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Lattice* GetAwdTarget(ContainerIteratorE* self) => (SylenixNative.Lattice*)*(long*)self;
    /// <summary>
    /// Advances by one 16-byte Lattice element in place.
    /// </summary>
    internal static StateCellE* IncrementAweIterator(StateCellE* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static StateCellE* SetAweTarget(StateCellE* self, SylenixNative.Lattice* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static SylenixNative.Lattice** GetAwgTargetRef(NativeBlock24V98* self) => (SylenixNative.Lattice**)self;
    internal static SylenixNative.Lattice** GetAwgTargetRefAlt(NativeBlock24V98* self) => (SylenixNative.Lattice**)self;
    internal static StateViewF* CastToAwhViewA(NativeBlock24V98* self) => (StateViewF*)self;
    internal static StateViewF* CastToAwhViewB(StateBaseI* self) => (StateViewF*)self;
    internal static void ResetAwdPair(ContainerIteratorE* self, ContainerIteratorE* _Right)
    {
    }
    internal static ContainerIteratorE* IncrementAwdIterator(ContainerIteratorE* self)
    {
        *(long*)self += 16L;
        return self;
    }
    internal static ContainerIteratorE* SetAwdTarget(ContainerIteratorE* self, SylenixNative.Lattice* _Parg, _Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }
    internal static StateViewF* CastToAwhViewC(NativeBlock24V98* self) => (StateViewF*)self;
    internal static StateSentinelD* CastToAwjSentinel(NativeBlock24V98* self) => (StateSentinelD*)self;
    internal static void ResetAwgSequence(NativeBlock24V98* self)
    {
    }
    /// <summary>
    /// Initialises the Lattice range from first and last addresses, passing the range viewed as
    /// StateSentinelD.
    /// </summary>
    internal static void InitializeAwfRange(StateRangeE* self, SylenixNative.Lattice* _First, SylenixNative.Lattice* _Last) => InitializeAwfRangeCore(_First, _Last, (StateSentinelD*)self);
    internal static StateViewF* CastToAwhViewD(StateBaseI* self) => (StateViewF*)self;
    internal static StateSentinelD* CastToAwjSentinelAlt(StateBaseI* self) => (StateSentinelD*)self;
    internal static StateViewF* IdentityAwhView(StateViewF* _Val) => _Val;
    internal static StateSentinelD* IdentityAwjSentinel(StateSentinelD* self) => self;
    internal static SylenixNative.Lattice* IdentityAkqPointer(SylenixNative.Lattice* _Ptr) => _Ptr;
    /// <summary>
    /// Returns the buffer's data address stored in its first word; a zero word yields null.
    /// </summary>
    internal static void* GetBinaryBufferData(SylenixNative.binaryBuffer* self) => (void*)*(long*)self;
    internal static void InitializePiEight() => PiValue = Math.Atan(1.0) * 4.0;
    /// <summary>
    /// Reads the user part type set address directly, with no presence check in this helper.
    /// </summary>
    internal static mellanor.userPartTypeSet* GetUserPartTypeSet(mellanor.userPartTypeSetPtr* self) => (mellanor.userPartTypeSet*)*(long*)self;
    internal static void FreeUnmanagedHandleH(UnmanagedHandleH* self) => DestroyObjectCreator((managedObjectCreatorBase*)self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorF(ContainerIteratorF* self, ContainerIteratorF* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Returns the Palette address from the value cell's first word.
    /// </summary>
    internal static SylenixNative.Palette* GetAayTarget(ValueCell* self) => (SylenixNative.Palette*)*(long*)self;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualContainerIteratorG(ContainerIteratorG* self, ContainerIteratorG* _Right) => *(long*)self == *(long*)_Right ? false : true;
    /// <summary>
    /// Reads the partType address held in the cell's first word.
    /// </summary>
    internal static fmdentalbase.partType* GetPartType(PartTypeCell* self) => (fmdentalbase.partType*)*(long*)self;
    internal static ValueCell* CopyValueRange(ValueRange* self, ValueCell* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    /// <summary>
    /// Delegates to SetValueRangeCore with the range and the Palette pointer unchanged.
    /// </summary>
    internal static void SetValueRange(ValueRange* self, SylenixNative.Palette* _Val) => SetValueRangeCore(self, _Val);
    internal static void ResetValueRange(ValueRange* self) => ReleaseValueRange(self);
    /// <summary>
    /// Copies the part type range's begin address into the result cell and returns the cell.
    /// </summary>
    internal static PartTypeCell* CopyPartTypeRange(PartTypeRange* self, PartTypeCell* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }
    internal static void ResetPartTypeRange(PartTypeRange* self) => ReleasePartTypeRange(self);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualContainerIteratorF(ContainerIteratorF* self, ContainerIteratorF* _Right) => *(long*)self != *(long*)_Right ? false : true;
    internal static SylenixNative.Palette* GetAwmTarget(ContainerIteratorF* self) => (SylenixNative.Palette*)*(long*)self;
    /// <summary>
    /// Advances the value cell by one 16-byte element in place, written as a read-add-store rather
    /// than the compound assignment used elsewhere.
    /// </summary>
    internal static ValueCell* IncrementValueCell(ValueCell* self)
    {
        *(long*)self = *(long*)self + 16;
        return self;
    }
}
