/*
 * Gives the partial Module1 class small unsafe helpers that treat native memory as typed element
 * arrays, plus a few unrelated utilities. An iterator here is an 8-byte slot holding an element
 * address. It is built by copying a container's first 8-byte field, moved by a fixed stride,
 * compared by address, and dereferenced to the element, with no check against any end position.
 * The strides are 16 bytes for the NativeBlock104 and NativeBlock120 walks, 0x1A0 for part status
 * items, and -8 for condition pointer slots. Container pointers are reinterpreted as views or
 * allocators by plain casts. Allocation, range destruction and range moves forward to other
 * Module1 routines. The remaining helpers manage GCHandle slots for PartStatusManager, test
 * nullable pointer wrappers, look up settings, release creators through FreeManagedObject and
 * write pi into dyw.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using fmdental;

partial class Module1
{
    /// <summary>
    /// Identity helper: the same address comes back without being read or checked, so a null input
    /// gives a null result.
    /// </summary>
    internal static unsafe partType* ReturnPartTypePointer(partType* _Ptr)
    {
        return _Ptr;
    }
    internal static void SetPiValue1()
    {
        // Atan(1) is pi/4, so times 4 gives pi to full double precision, about 3.141592653589793.
        // Every SetPiValue method writes the same value to the shared dyw, so calling any of them,
        // or calling one repeatedly, leaves the same result.
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The value is recomputed here rather than copied from dyw, so the result is correct even if
    /// no other SetPiValue method has run.
    /// </summary>
    internal static void SetPiValue2()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The cast only reinterprets the address. It relies on NativeBuffer52 having a
    /// managedObjectCreatorBase layout at its start, and nothing is copied or adjusted.
    /// </summary>
    internal static unsafe void DisposeCtnObject(Sylenix.Utils.NativeBuffer52* creator)
    {
        // Every Dispose*Object method treats its creator as the common managedObjectCreatorBase
        // and releases it through FreeManagedObject. The pointer must not be used afterwards.
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue3()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The cast is the same as in DisposeCtnObject, applied to a NativeBuffer53 creator.
    /// </summary>
    internal static unsafe void DisposeCucObject(Sylenix.Utils.NativeBuffer53* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue4()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The wrapper itself is dereferenced without a check, so pointer must address at least 8
    /// readable bytes even when the set it holds is null.
    /// </summary>
    internal static unsafe partInformationSet* GetPartInformationSet(partInformationSetPtr* pointer)
    {
        // Returns the stored pointer unchecked, which may be null. Use HasPartInformationSet
        // first.
        return *(partInformationSet**)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasPartInformationSet(partInformationSetPtr* pointer)
    {
        // Tests the stored 64-bit pointer for zero without dereferencing it. Check this before
        // GetPartInformationSet, which returns the raw pointer as is.
        return *(long*)pointer != 0 ? true : false;
    }
    /// <summary>
    /// Same release path as the other Dispose methods, here for a NativeBuffer54 creator.
    /// </summary>
    internal static unsafe void DisposeCuqObject(Sylenix.Utils.NativeBuffer54* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// The byte conversion and the comparison with zero add nothing beyond a plain inequality of
    /// the two 64-bit values. U1 marshaling hands the result to native callers as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(NativeLayouts.Block8Slot36* iterator, NativeLayouts.Block8Slot36* _Right)
    {
        // Iterators compare by the raw address in their first 8 bytes only, so two iterators into
        // different containers holding the same address compare equal.
        return (byte)(*(long*)iterator != *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// Reads the element address held in the iterator's first 8 bytes. Nothing compares it with an
    /// end position, so on an end iterator the result points just past the last element and must
    /// not be read.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock104* GetCurrentBlock(NativeLayouts.Layout8Block68* iterator)
    {
        return *(SylenixInterop.NativeBlock104**)iterator;
    }
    /// <summary>
    /// Builds a begin-style iterator by copying the vector's first 8-byte field into result. It is
    /// the same field that IncrementIterator later advances. Returning result lets the call be
    /// nested.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block68* CopyIteratorTo(NativeLayouts.cut* vector, NativeLayouts.Layout8Block68* result)
    {
        *(long*)result = *(long*)vector;
        return result;
    }
    /// <summary>
    /// The whole vector is handed to aglm, and nothing else in the vector is read or written here.
    /// </summary>
    internal static unsafe void DestroyVectorBuffer(NativeLayouts.cut* vector)
    {
        Module1.aglm(vector);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(NativeLayouts.Block8Slot36* iterator, NativeLayouts.Block8Slot36* _Right)
    {
        // Equality compares only the stored address, the same rule as IsNotEqualIterator.
        return (byte)(*(long*)iterator == *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// Same read as GetCurrentBlock but for the Block8Slot36 iterator layout, so both iterator
    /// layouts keep the address in their first 8 bytes.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock104* GetIteratorPointer(NativeLayouts.Block8Slot36* iterator)
    {
        return *(SylenixInterop.NativeBlock104**)iterator;
    }
    /// <summary>
    /// Advances by one 16-byte element, for example from 0x2000 to 0x2010. There is no bound check,
    /// so walking must stop when the iterator compares equal to the end.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block68* IncrementIterator(NativeLayouts.Layout8Block68* iterator)
    {
        *(long*)iterator = *(long*)iterator + 16;
        return iterator;
    }
    /// <summary>
    /// Only _Parg is stored. _Pvector is not read, so the iterator holds no link back to its
    /// container and cannot detect that the container was freed.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block68* SetIteratorPosition(NativeLayouts.Layout8Block68* iterator, SylenixInterop.NativeBlock104* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock104**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// The cast copies nothing, so the result aliases container and reads its first field as a
    /// NativeBlock104 pointer.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock104** AsBlockPointer(NativeLayouts.Block24Slot45* container)
    {
        return (SylenixInterop.NativeBlock104**)container;
    }
    /// <summary>
    /// Same cast as AsBlockPointer; the two are interchangeable.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock104** ViewAsBlockPointers(NativeLayouts.Block24Slot45* container)
    {
        return (SylenixInterop.NativeBlock104**)container;
    }
    /// <summary>
    /// A plain reinterpretation of the container address as a cuv view; no field is read.
    /// </summary>
    internal static unsafe NativeLayouts.cuv* ToIteratorView(NativeLayouts.Block24Slot45* container)
    {
        return (NativeLayouts.cuv*)container;
    }
    /// <summary>
    /// Reinterprets a cuy container as the same cuv view that ToIteratorView produces from
    /// Block24Slot45.
    /// </summary>
    internal static unsafe NativeLayouts.cuv* ToIteratorViewFromY(NativeLayouts.cuy* container)
    {
        return (NativeLayouts.cuv*)container;
    }
    /// <summary>
    /// The body is empty, so both iterators keep the addresses they already hold.
    /// </summary>
    internal static unsafe void NoOpIteratorAssign(NativeLayouts.Block8Slot36* iterator, NativeLayouts.Block8Slot36* _Right)
    {
    }
    /// <summary>
    /// Uses the same 16-byte stride as IncrementIterator, so the two iterator layouts over
    /// NativeBlock104 stay in step.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Slot36* AdvanceIteratorCursor(NativeLayouts.Block8Slot36* iterator)
    {
        *(long*)iterator = *(long*)iterator + 16;
        return iterator;
    }
    /// <summary>
    /// Stores _Parg as the cursor address and ignores _Pvector, as SetIteratorPosition does.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Slot36* SetIteratorCursor(NativeLayouts.Block8Slot36* iterator, SylenixInterop.NativeBlock104* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock104**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// Same cast as ToIteratorView from a Block24Slot45 container.
    /// </summary>
    internal static unsafe NativeLayouts.cuv* ViewAsIteratorCursor(NativeLayouts.Block24Slot45* container)
    {
        return (NativeLayouts.cuv*)container;
    }
    /// <summary>
    /// Gives the container's cuz allocator view, the type that DestroyRange passes to agmc.
    /// </summary>
    internal static unsafe NativeLayouts.cuz* ToContainerView(NativeLayouts.Block24Slot45* container)
    {
        return (NativeLayouts.cuz*)container;
    }
    /// <summary>
    /// The body is empty, so container is left exactly as it was.
    /// </summary>
    internal static unsafe void NoOpContainerReset(NativeLayouts.Block24Slot45* container)
    {
    }
    /// <summary>
    /// agmc receives the range and the vector's cuz view and does the destruction itself.
    /// </summary>
    internal static unsafe void DestroyRange(NativeLayouts.cut* vector, SylenixInterop.NativeBlock104* _First, SylenixInterop.NativeBlock104* _Last)
    {
        // The vector pointer is passed as its allocator view, so the range is destroyed using the
        // vector's own allocator. The storage itself is not released here.
        Module1.agmc(_First, _Last, (NativeLayouts.cuz*)vector);
    }
    /// <summary>
    /// Same reinterpretation as ToIteratorViewFromY.
    /// </summary>
    internal static unsafe NativeLayouts.cuv* ViewAsIteratorView(NativeLayouts.cuy* container)
    {
        return (NativeLayouts.cuv*)container;
    }
    /// <summary>
    /// The cuy container reinterpreted as the cuz allocator view; nothing is copied.
    /// </summary>
    internal static unsafe NativeLayouts.cuz* ToContainerViewY(NativeLayouts.cuy* container)
    {
        return (NativeLayouts.cuz*)container;
    }
    /// <summary>
    /// Identity helper for a cuv pointer; null passes through.
    /// </summary>
    internal static unsafe NativeLayouts.cuv* ReturnIteratorView(NativeLayouts.cuv* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Returns the cuz pointer unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.cuz* ReturnContainerView(NativeLayouts.cuz* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Returns the NativeBlock104 pointer unchanged; it is neither read nor checked.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock104* ReturnBlockPointer(SylenixInterop.NativeBlock104* _Ptr)
    {
        return _Ptr;
    }
    internal static void SetPiValue5()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// Releases a NativeBuffer55 creator through the common base, like the other Dispose methods.
    /// </summary>
    internal static unsafe void DisposeCvnObject(Sylenix.Utils.NativeBuffer55* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// Nothing is validated, so the masked value is returned even if elementType defines no member
    /// for it.
    /// </summary>
    internal static unsafe elementType GetElementType(partType* type)
    {
        // Only the low 12 bits of the first 16-bit field form the element type. The upper 4 bits
        // are masked off, so 0x1005 and 0x0005 give the same type.
        return (elementType)(*(ushort*)type & 0xFFF);
    }
    internal static void SetPiValue6()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The caller picks between destroy-only and destroy-and-free through bit 0 of flags; other
    /// bits are ignored.
    /// </summary>
    internal static unsafe void* DestroyPartStatusItem(partStatusManagerItem* item, uint flags)
    {
        // Runs the item's teardown through alll first. Only if bit 0 of flags is set is the
        // 0x1A0-byte storage then freed. With bit 0 clear the caller keeps ownership of the
        // memory, and the item is destroyed but not deallocated.
        Module1.alll(item);
        if ((flags & 1) != 0)
        {
            // The size passed here must equal the item stride used by the part-status iterators
            // (0x1A0). Changing one without the others breaks both walking and freeing.
            delete(item, 0x1A0);
        }
        // Returns the same address even after it has been freed when bit 0 was set, so callers
        // must not dereference it in that case.
        return item;
    }
    /// <summary>
    /// Address inequality for iterators over part status items, the same rule as the other iterator
    /// comparisons.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualItemIterator(NativeLayouts.Layout8Block30* iterator, NativeLayouts.Layout8Block30* _Right)
    {
        return (byte)(*(long*)iterator != *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// Returns the item address the iterator holds. AdvancePartStatusIterator moves it in
    /// 0x1A0-byte steps.
    /// </summary>
    internal static unsafe partStatusManagerItem* GetPartStatusItem(NativeLayouts.Layout8Block96* iterator)
    {
        return *(partStatusManagerItem**)iterator;
    }
    /// <summary>
    /// The cast throws InvalidCastException if the handle's target is another type. A null target
    /// yields null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.PartStatusManager GetStatusManagerFromHandle(cwh* handle)
    {
        // The handle slot holds a GCHandle stored as a raw 64-bit value. A zero or already-freed
        // slot makes FromIntPtr throw, so only call this on a slot filled by
        // AllocateStatusManagerHandle or CopyStatusManagerHandle.
        return (Sylenix.Dental.PartStatusManager)GCHandle.FromIntPtr(new System.IntPtr(*(long*)handle)).Target;
    }
    /// <summary>
    /// The body is identical to GetStatusManagerFromHandle, so the two can be swapped freely.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.PartStatusManager ReadStatusManagerHandle(cwh* handle)
    {
        // Same contract as GetStatusManagerFromHandle: the slot must hold a live GCHandle.
        return (Sylenix.Dental.PartStatusManager)GCHandle.FromIntPtr(new System.IntPtr(*(long*)handle)).Target;
    }
    /// <summary>
    /// Only the GCHandle is freed. The PartStatusManager stays alive while any other handle still
    /// refers to it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeStatusManagerHandle(cwh* handle)
    {
        // Frees the GCHandle so the manager can be collected, then zeroes the slot. The zero marks
        // the slot empty; calling this a second time on that zeroed slot makes FromIntPtr throw
        // rather than free twice.
        GCHandle.FromIntPtr(new System.IntPtr(*(long*)handle)).Free();
        *(long*)handle = 0L;
    }
    /// <summary>
    /// A second, separate GCHandle to the same target is allocated rather than the raw value being
    /// copied, so source and handle must each be freed. Any handle already in the destination slot
    /// is overwritten without being freed.
    /// </summary>
    internal static unsafe cwh* CopyStatusManagerHandle(cwh* handle, cwh* source)
    {
        *(void**)handle = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new System.IntPtr(*(long*)source)).Target)).ToPointer();
        return handle;
    }
    /// <summary>
    /// GCHandle.Alloc with no type gives a normal handle, which keeps manager reachable until
    /// FreeStatusManagerHandle frees it. An existing handle in the slot is overwritten without
    /// being freed.
    /// </summary>
    internal static unsafe cwh* AllocateStatusManagerHandle(cwh* handle, Sylenix.Dental.PartStatusManager manager)
    {
        *(void**)handle = GCHandle.ToIntPtr(GCHandle.Alloc(manager)).ToPointer();
        return handle;
    }
    /// <summary>
    /// Copies the vector's first 8-byte field, so the iterator starts at the first part status
    /// item.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block96* CopyPartStatusIterator(NativeLayouts.NativeBlockC* vector, NativeLayouts.Layout8Block96* result)
    {
        *(long*)result = *(long*)vector;
        return result;
    }
    /// <summary>
    /// The vector is handed to agqh, and no field of it is touched here.
    /// </summary>
    internal static unsafe void ResetPartStatusVector(NativeLayouts.NativeBlockC* vector)
    {
        Module1.agqh(vector);
    }
    /// <summary>
    /// Address equality, the counterpart of IsNotEqualItemIterator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualItemIterator(NativeLayouts.Layout8Block30* iterator, NativeLayouts.Layout8Block30* _Right)
    {
        return (byte)(*(long*)iterator == *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// Reads the item address from a Layout8Block30 iterator, as GetPartStatusItem does for
    /// Layout8Block96.
    /// </summary>
    internal static unsafe partStatusManagerItem* GetPartStatusItemFromIterator(NativeLayouts.Layout8Block30* iterator)
    {
        return *(partStatusManagerItem**)iterator;
    }
    /// <summary>
    /// One item is 0x1A0 (416) bytes, so 0x10000 becomes 0x101A0. This stride must match the size
    /// freed in DestroyPartStatusItem.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block96* AdvancePartStatusIterator(NativeLayouts.Layout8Block96* iterator)
    {
        *(long*)iterator = *(long*)iterator + 0x1A0;
        return iterator;
    }
    /// <summary>
    /// Stores _Parg as the current item and does not read _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block96* SetPartStatusIterator(NativeLayouts.Layout8Block96* iterator, partStatusManagerItem* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(partStatusManagerItem**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// The container address is reinterpreted so its first field reads as a partStatusManagerItem
    /// pointer.
    /// </summary>
    internal static unsafe partStatusManagerItem** AsPartStatusItemPointers(NativeLayouts.Block24Slot87* container)
    {
        return (partStatusManagerItem**)container;
    }
    /// <summary>
    /// Same cast as AsPartStatusItemPointers.
    /// </summary>
    internal static unsafe partStatusManagerItem** ViewAsPartStatusItemPointers(NativeLayouts.Block24Slot87* container)
    {
        return (partStatusManagerItem**)container;
    }
    /// <summary>
    /// Reinterprets the container as a cwq view without copying.
    /// </summary>
    internal static unsafe NativeLayouts.cwq* ToPartStatusView(NativeLayouts.Block24Slot87* container)
    {
        return (NativeLayouts.cwq*)container;
    }
    /// <summary>
    /// Steps back by one 8-byte slot, for example from 0x3010 to 0x3008. The iterator walks an
    /// array of condition pointers, not the condition objects.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block39* DecrementConditionIterator(NativeLayouts.Layout8Block39* iterator)
    {
        *(long*)iterator = *(long*)iterator + -8;
        return iterator;
    }
    /// <summary>
    /// Returns the slot address (condition**), not the condition. A second dereference gives the
    /// condition pointer.
    /// </summary>
    internal static unsafe SylenixInterop.conditions.condition** GetConditionPointer(NativeLayouts.Layout8Block39* iterator)
    {
        return *(SylenixInterop.conditions.condition***)iterator;
    }
    /// <summary>
    /// Only the first argument comes back; _Al is not read.
    /// </summary>
    internal static unsafe NativeLayouts.ConditionAllocator* ReturnAllocatorRef(NativeLayouts.ConditionAllocator* allocator, NativeLayouts.ConditionAllocator* _Al)
    {
        return allocator;
    }
    /// <summary>
    /// Copies the first 8 bytes of the NativeValueBlock, the same field that MoveConditionRange's
    /// allocator cast reads from.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block39* CopyConditionIterator(SylenixInterop.NativeValueBlock* source, NativeLayouts.Layout8Block39* result)
    {
        *(long*)result = *(long*)source;
        return result;
    }
    /// <summary>
    /// Reinterprets a cwt container as a cwq view.
    /// </summary>
    internal static unsafe NativeLayouts.cwq* ToPartStatusViewT(NativeLayouts.cwt* container)
    {
        return (NativeLayouts.cwq*)container;
    }
    /// <summary>
    /// The body is empty, so neither iterator changes.
    /// </summary>
    internal static unsafe void NoOpPartItemAssign(NativeLayouts.Layout8Block30* iterator, NativeLayouts.Layout8Block30* _Right)
    {
    }
    /// <summary>
    /// Same 0x1A0 stride as AdvancePartStatusIterator, for the Layout8Block30 iterator layout.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block30* AdvancePartItemIterator(NativeLayouts.Layout8Block30* iterator)
    {
        *(long*)iterator = *(long*)iterator + 0x1A0;
        return iterator;
    }
    /// <summary>
    /// Stores _Parg as the current item and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block30* SetPartItemIterator(NativeLayouts.Layout8Block30* iterator, partStatusManagerItem* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(partStatusManagerItem**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// Same cast as ToPartStatusView.
    /// </summary>
    internal static unsafe NativeLayouts.cwq* ViewAsPartStatusView(NativeLayouts.Block24Slot87* container)
    {
        return (NativeLayouts.cwq*)container;
    }
    /// <summary>
    /// Gives the cwu allocator view that DestroyPartStatusRange and ReleasePartStatusItem use.
    /// </summary>
    internal static unsafe NativeLayouts.cwu* ToPartStatusRange(NativeLayouts.Block24Slot87* container)
    {
        return (NativeLayouts.cwu*)container;
    }
    /// <summary>
    /// The body is empty; container is not modified.
    /// </summary>
    internal static unsafe void NoOpPartStatusReset(NativeLayouts.Block24Slot87* container)
    {
    }
    /// <summary>
    /// Same 8-byte backward step as DecrementConditionIterator, for the Block8Slot03 layout.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Slot03* DecrementConditionCursor(NativeLayouts.Block8Slot03* iterator)
    {
        *(long*)iterator = *(long*)iterator + -8;
        return iterator;
    }
    /// <summary>
    /// Returns the slot address held by the cursor; the condition itself is one more dereference
    /// away.
    /// </summary>
    internal static unsafe SylenixInterop.conditions.condition** GetConditionCursorPointer(NativeLayouts.Block8Slot03* iterator)
    {
        return *(SylenixInterop.conditions.condition***)iterator;
    }
    /// <summary>
    /// Stores the condition slot address and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block39* SetConditionIterator(NativeLayouts.Layout8Block39* iterator, SylenixInterop.conditions.condition** _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.conditions.condition***)iterator = _Parg;
        return iterator;
    }
    internal static unsafe void DestroyPartStatusRange(NativeLayouts.NativeBlockC* vector, partStatusManagerItem* _First, partStatusManagerItem* _Last)
    {
        // The elements in [_First, _Last) are destroyed through the vector's allocator view. The
        // storage itself is not released here.
        Module1.agrf(_First, _Last, (NativeLayouts.cwu*)vector);
    }
    /// <summary>
    /// Same cast as ToPartStatusViewT.
    /// </summary>
    internal static unsafe NativeLayouts.cwq* ViewAsPartStatusQueue(NativeLayouts.cwt* container)
    {
        return (NativeLayouts.cwq*)container;
    }
    /// <summary>
    /// The cwt container reinterpreted as the cwu allocator view.
    /// </summary>
    internal static unsafe NativeLayouts.cwu* ToPartStatusRangeT(NativeLayouts.cwt* container)
    {
        return (NativeLayouts.cwu*)container;
    }
    /// <summary>
    /// Stores _Parg into a Block8Slot03 cursor; _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.Block8Slot03* SetConditionCursor(NativeLayouts.Block8Slot03* iterator, SylenixInterop.conditions.condition** _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.conditions.condition***)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// The NativeValueBlock is reinterpreted as the condition allocator, and agrl's result is
    /// returned unchanged.
    /// </summary>
    internal static unsafe SylenixInterop.conditions.condition** MoveConditionRange(SylenixInterop.NativeValueBlock* allocator, SylenixInterop.conditions.condition** _First, SylenixInterop.conditions.condition** _Last, SylenixInterop.conditions.condition** _Dest)
    {
        return Module1.agrl(_First, _Last, _Dest, (NativeLayouts.ConditionAllocator*)allocator);
    }
    /// <summary>
    /// Identity helper for a cwq pointer.
    /// </summary>
    internal static unsafe NativeLayouts.cwq* ReturnPartStatusIterator(NativeLayouts.cwq* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Returns _Val unchanged; nothing is read through it.
    /// </summary>
    internal static unsafe NativeLayouts.Layout24Block03* ReturnAllocatorMarker(NativeLayouts.Layout24Block03* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Returns the cwu pointer unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.cwu* ReturnPartStatusRange(NativeLayouts.cwu* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.ConditionAllocator* ReturnAllocatorArg(NativeLayouts.ConditionAllocator* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Address equality on condition cursors; both sides are read as 64-bit values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualConditionIterator(NativeLayouts.Block8Slot03* iterator, NativeLayouts.Block8Slot03* _Right)
    {
        return (byte)(*(long*)iterator == *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// The body is empty, so both cursors keep their addresses.
    /// </summary>
    internal static unsafe void NoOpConditionAssign(NativeLayouts.Block8Slot03* iterator, NativeLayouts.Block8Slot03* _Right)
    {
    }
    /// <summary>
    /// first and last are not read. Only the tag pointer is returned.
    /// </summary>
    internal static unsafe NativeLayouts._Really_trivial_ptr_iterator_tag* ReturnTrivialIteratorTag(NativeLayouts._Really_trivial_ptr_iterator_tag* tag, SylenixInterop.conditions.condition*** first, SylenixInterop.conditions.condition*** last)
    {
        return tag;
    }
    /// <summary>
    /// Identity helper for a part status item pointer.
    /// </summary>
    internal static unsafe partStatusManagerItem* ReturnPartStatusItemPointer(partStatusManagerItem* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// The item stays allocated afterwards, so its storage must still be released by the owning
    /// container.
    /// </summary>
    internal static unsafe void ReleasePartStatusItem(NativeLayouts.cwu* allocator, partStatusManagerItem* _Ptr)
    {
        // Runs the same teardown as DestroyPartStatusItem but never frees the memory; the
        // allocator argument is unused.
        Module1.alll(_Ptr);
    }
    internal static void SetPiValue7()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// Releases a NativeBuffer57 creator through the common base.
    /// </summary>
    internal static unsafe void DisposeCxkObject(Sylenix.Utils.NativeBuffer57* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue8()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static void SetPiValue9()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static void SetPiValue10()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static unsafe void DisposeCyzObject(Sylenix.Utils.NativeBuffer58* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// The vector and a pointer to the value go straight to agtw. Whether the value is copied or
    /// moved is decided there.
    /// </summary>
    internal static unsafe void InsertElementValue(NativeLayouts.nq* vector, SylenixInterop.NativeBlock111* _Val)
    {
        Module1.agtw(vector, _Val);
    }
    /// <summary>
    /// The body is empty, so first and last are never read and the vector is unchanged.
    /// </summary>
    internal static unsafe void NoOpElementRangeAssign(NativeLayouts.nq* vector, SylenixInterop.NativeBlock111* first, SylenixInterop.NativeBlock111* last)
    {
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock111* ReturnElementArg(SylenixInterop.NativeBlock111* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The vector is reinterpreted as its csj allocator and passed to aguu. Unlike
    /// MoveElementRangeResult, no result comes back.
    /// </summary>
    internal static unsafe void MoveElementRange(NativeLayouts.nq* vector, SylenixInterop.NativeBlock111* _First, SylenixInterop.NativeBlock111* _Last, SylenixInterop.NativeBlock111* _Dest)
    {
        Module1.aguu(_First, _Last, _Dest, (NativeLayouts.csj*)vector);
    }
    /// <summary>
    /// Calls agus rather than aguu and returns the pointer it produces.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock111* MoveElementRangeResult(NativeLayouts.nq* vector, SylenixInterop.NativeBlock111* _First, SylenixInterop.NativeBlock111* _Last, SylenixInterop.NativeBlock111* _Dest)
    {
        return Module1.agus(_First, _Last, _Dest, (NativeLayouts.csj*)vector);
    }
    internal static unsafe ulong GetElementMaxSize(NativeLayouts.nq* vector)
    {
        // 2^60 - 1 is ulong.MaxValue / 16, the largest element count whose 16-byte total still
        // fits in 64 bits. It must stay equal to the cap checked in AllocateElements.
        return (ulong)1152921504606846975;
    }
    internal static unsafe SylenixInterop.NativeBlock111* AllocateElements(NativeLayouts.csj* allocator, ulong _Count)
    {
        // Byte size is count times the 16-byte element stride. For example, 3 elements give 48
        // bytes and 256 elements give 4096 bytes.
        ulong bytes = _Count * 0x10;
        // Any count above 2^60 - 1 would wrap the 64-bit multiply. The size is pinned to
        // ulong.MaxValue so the allocator is asked for an impossible amount instead of a wrapped,
        // too-small one. 2^60 - 1 is ulong.MaxValue divided by 16, the largest count whose byte
        // size still fits.
        if (_Count > (ulong)1152921504606846975)
        {
            bytes = ulong.MaxValue;
        }
        void* ptr;
        // Requests of 4096 bytes or more go through xzx and smaller ones through new. Memory from
        // the two paths must be released along the matching path, so this threshold has to agree
        // with the deallocation side.
        if (bytes >= 0x1000)
        {
            ptr = Module1.xzx(bytes);
        }
        else if (bytes != 0)
        {
            ptr = Module1.@new(bytes);
        }
        else
        {
            // A count of zero allocates nothing and yields null. Callers must treat null as a
            // valid empty buffer here, not as a failure.
            ptr = null;
        }
        return (SylenixInterop.NativeBlock111*)ptr;
    }
    internal static unsafe ulong GetElementAllocatorMaxSize(NativeLayouts.csj* allocator)
    {
        // Must match the count cap in AllocateElements; see there for how 2^60 - 1 follows from
        // the 16-byte stride.
        return (ulong)1152921504606846975;
    }
    /// <summary>
    /// Reinterprets the Block24Slot47 container as the csj allocator passed to AllocateElements.
    /// </summary>
    internal static unsafe NativeLayouts.csj* ViewAsElementAllocator(NativeLayouts.Block24Slot47* container)
    {
        return (NativeLayouts.csj*)container;
    }
    /// <summary>
    /// The tag is not read, so this makes the same aguu call as MoveElementRange.
    /// </summary>
    internal static unsafe void MoveElementRangeTagged(NativeLayouts.nq* vector, SylenixInterop.NativeBlock111* _First, SylenixInterop.NativeBlock111* _Last, SylenixInterop.NativeBlock111* _Dest, NativeLayouts.IteratorCategoryTag2 tag)
    {
        Module1.aguu(_First, _Last, _Dest, (NativeLayouts.csj*)vector);
    }
    /// <summary>
    /// Reinterprets an abx container as the same csj allocator view.
    /// </summary>
    internal static unsafe NativeLayouts.csj* ViewAsElementAllocatorAbx(NativeLayouts.abx* container)
    {
        return (NativeLayouts.csj*)container;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetBoolSetting(SylenixInterop.genericSet* settings, SylenixInterop.scString* name, bool* value)
    {
        // A missing name yields null and is reported as not found, leaving *value untouched. A
        // present entry reports whatever xxz returns, so a name that exists with an unreadable
        // value also returns false.
        SylenixInterop.genericValue* ptr = Module1.ajnz(settings, name);
        bool found;
        if (ptr != null)
        {
            found = Module1.xxz(ptr, value);
        }
        else
        {
            found = false;
        }
        // The conditional only restates found. U1 marshaling returns it as one byte.
        return found ? true : false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetDoubleSetting(SylenixInterop.genericSet* settings, SylenixInterop.scString* name, double* value)
    {
        // Same lookup rule as TryGetBoolSetting. *value is written only through zgy, and only when
        // the name exists.
        SylenixInterop.genericValue* ptr = Module1.ajnz(settings, name);
        bool found;
        if (ptr != null)
        {
            found = Module1.zgy(ptr, value);
        }
        else
        {
            found = false;
        }
        // Returns found unchanged, marshaled as one byte.
        return found ? true : false;
    }
    internal static unsafe long CountElementsBetween(SylenixInterop.NativeBlock111** _First, SylenixInterop.NativeBlock111** _Last)
    {
        // The byte distance is shifted right by 4 to count 16-byte elements. For example,
        // addresses 0x1000 and 0x1040 give 0x40 >> 4 = 4. Because the shift is arithmetic, a
        // reversed range gives a negative count.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    internal static unsafe SylenixInterop.NativeBlock111* ReturnElementPointer(SylenixInterop.NativeBlock111* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// The tag parameter is never read.
    /// </summary>
    internal static unsafe long CountElementsRandomAccess(SylenixInterop.NativeBlock111** _First, SylenixInterop.NativeBlock111** _Last, NativeLayouts.random_access_iterator_tag tag)
    {
        // Same as CountElementsBetween: byte distance / 16, negative if the range is reversed.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    internal static unsafe SylenixInterop.NativeBlock111* ReturnAdvancedElement(SylenixInterop.NativeBlock111* _Src, long offset)
    {
        // The offset is ignored and the source pointer comes back unchanged, so no advancing
        // happens here.
        return _Src;
    }
    /// <summary>
    /// Writes through _It, so the caller's own pointer variable is replaced by _UIt.
    /// </summary>
    internal static unsafe void SetElementIterator(SylenixInterop.NativeBlock111** _It, SylenixInterop.NativeBlock111* _UIt)
    {
        *_It = _UIt;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock111* ReturnElementValue(SylenixInterop.NativeBlock111* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock111* ReturnElementRef(SylenixInterop.NativeBlock111* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock111* ReturnElementHandle(SylenixInterop.NativeBlock111* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The allocator is not read, and abfq receives the slot and the value.
    /// </summary>
    internal static unsafe void DestroyElementAt(NativeLayouts.csj* allocator, SylenixInterop.NativeBlock111* _Ptr, SylenixInterop.NativeBlock111* value)
    {
        Module1.abfq(_Ptr, value);
    }
    internal static void SetPiValue11()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static byte GetSmallBlockSize()
    {
        // The size is fixed at 64; nothing here reads it from configuration.
        return 64;
    }
    /// <summary>
    /// Releases a NativeBuffer59 creator through the common base.
    /// </summary>
    internal static unsafe void DisposeCznObject(Sylenix.Utils.NativeBuffer59* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static unsafe void DisposeCzoObject(Sylenix.Utils.NativeBuffer50* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static unsafe void DisposeCzpObject(Sylenix.Utils.NativeBuffer10* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// The czq creator is reinterpreted as the common base and released.
    /// </summary>
    internal static unsafe void DisposeCzqObject(Sylenix.Utils.czq* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue12()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// The dal creator goes through the same release path.
    /// </summary>
    internal static unsafe void DisposeDalObject(Sylenix.Utils.dal* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// Copies the ne vector's first 8-byte field into result, so the iterator starts at its first
    /// NativeBlock063 element.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block58* CopyEjIteratorBlock(NativeLayouts.ne* vector, NativeLayouts.Layout8Block58* result)
    {
        *(long*)result = *(long*)vector;
        return result;
    }
    /// <summary>
    /// The value pointer is handed to agym together with the vector.
    /// </summary>
    internal static unsafe void AddEjElement(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* _Val)
    {
        Module1.agym(vector, _Val);
    }
    /// <summary>
    /// The ne vector goes straight to agzr, and nothing else is touched here.
    /// </summary>
    internal static unsafe void ClearEjContainer(NativeLayouts.ne* vector)
    {
        Module1.agzr(vector);
    }
    /// <summary>
    /// Copies the ng vector's first 8-byte field into result, so the iterator starts at its first
    /// NativeBlock078 element.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block63* CopyEiIteratorBlock(NativeLayouts.ng* vector, NativeLayouts.Layout8Block63* result)
    {
        *(long*)result = *(long*)vector;
        return result;
    }
    /// <summary>
    /// The value pointer is handed to agyr together with the vector.
    /// </summary>
    internal static unsafe void AddEiElement(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* _Val)
    {
        Module1.agyr(vector, _Val);
    }
    /// <summary>
    /// The ng vector is passed to agzu.
    /// </summary>
    internal static unsafe void ClearEiContainer(NativeLayouts.ng* vector)
    {
        Module1.agzu(vector);
    }
    /// <summary>
    /// Stores _Parg as the iterator address; _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block58* SetEjIterator(NativeLayouts.Layout8Block58* iterator, SylenixInterop.NativeBlock063* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock063**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// Reads the container's first field as a NativeBlock063 pointer; the cast copies nothing.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock063** ViewAsEjPointer(NativeLayouts.Block24Slot32* container)
    {
        return (SylenixInterop.NativeBlock063**)container;
    }
    internal static unsafe NativeLayouts.Layout24Block33* ViewAsEjView(NativeLayouts.Block24Slot32* container)
    {
        return (NativeLayouts.Layout24Block33*)container;
    }
    /// <summary>
    /// Gives the daq allocator view, the type that AllocateEjElements takes.
    /// </summary>
    internal static unsafe NativeLayouts.daq* ToEjDaqView(NativeLayouts.Block24Slot32* container)
    {
        return (NativeLayouts.daq*)container;
    }
    /// <summary>
    /// Stores _Parg into the ng-side iterator and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block63* SetEiIterator(NativeLayouts.Layout8Block63* iterator, SylenixInterop.NativeBlock078* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock078**)iterator = _Parg;
        return iterator;
    }
    internal static unsafe SylenixInterop.NativeBlock078** ViewAsEiPointer(NativeLayouts.Block24Slot39* container)
    {
        return (SylenixInterop.NativeBlock078**)container;
    }
    internal static unsafe NativeLayouts.vr* ViewAsEiView(NativeLayouts.Block24Slot39* container)
    {
        return (NativeLayouts.vr*)container;
    }
    /// <summary>
    /// Gives the dar allocator view used by AllocateEiElements and the Ei range helpers.
    /// </summary>
    internal static unsafe NativeLayouts.dar* ToEiDarView(NativeLayouts.Block24Slot39* container)
    {
        return (NativeLayouts.dar*)container;
    }
    /// <summary>
    /// The body is empty; the range is not read and the vector is unchanged.
    /// </summary>
    internal static unsafe void NoOpEjRangeAssign(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* first, SylenixInterop.NativeBlock063* last)
    {
    }
    /// <summary>
    /// The body is empty, as in NoOpEjRangeAssign.
    /// </summary>
    internal static unsafe void NoOpEiRangeAssign(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* first, SylenixInterop.NativeBlock078* last)
    {
    }
    internal static unsafe NativeLayouts.Layout24Block33* ViewAsEjVectorView(NativeLayouts.aca* container)
    {
        return (NativeLayouts.Layout24Block33*)container;
    }
    internal static unsafe NativeLayouts.daq* ToEjAllocatorView(NativeLayouts.aca* container)
    {
        return (NativeLayouts.daq*)container;
    }
    /// <summary>
    /// The body is empty; the container is not modified.
    /// </summary>
    internal static unsafe void NoOpEjContainerReset(NativeLayouts.Block24Slot32* container)
    {
    }
    internal static unsafe NativeLayouts.vr* ViewAsEiVectorView(NativeLayouts.acb* container)
    {
        return (NativeLayouts.vr*)container;
    }
    internal static unsafe NativeLayouts.dar* ToEiAllocatorView(NativeLayouts.acb* container)
    {
        return (NativeLayouts.dar*)container;
    }
    internal static unsafe void NoOpEiContainerReset(NativeLayouts.Block24Slot39* container)
    {
    }
    /// <summary>
    /// ahbb destroys the elements using the ne vector viewed as its daq allocator. The storage is
    /// not released here.
    /// </summary>
    internal static unsafe void DestroyEjRange(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* _First, SylenixInterop.NativeBlock063* _Last)
    {
        Module1.ahbb(_First, _Last, (NativeLayouts.daq*)vector);
    }
    /// <summary>
    /// ahbc destroys the range using the ng vector viewed as its dar allocator.
    /// </summary>
    internal static unsafe void DestroyEiRange(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* _First, SylenixInterop.NativeBlock078* _Last)
    {
        Module1.ahbc(_First, _Last, (NativeLayouts.dar*)vector);
    }
    internal static unsafe NativeLayouts.Layout24Block33* ReturnEjViewPointer(NativeLayouts.Layout24Block33* _Val)
    {
        return _Val;
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjArg(SylenixInterop.NativeBlock063* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjPtr(SylenixInterop.NativeBlock063* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe NativeLayouts.vr* ReturnEiViewPointer(NativeLayouts.vr* _Val)
    {
        return _Val;
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiArg(SylenixInterop.NativeBlock078* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiPtr(SylenixInterop.NativeBlock078* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// ahci performs the move with the daq view, and no result is returned.
    /// </summary>
    internal static unsafe void MoveEjRange(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* _First, SylenixInterop.NativeBlock063* _Last, SylenixInterop.NativeBlock063* _Dest)
    {
        Module1.ahci(_First, _Last, _Dest, (NativeLayouts.daq*)vector);
    }
    /// <summary>
    /// Calls ahce instead of ahci and returns its pointer.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock063* MoveEjRangeResult(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* _First, SylenixInterop.NativeBlock063* _Last, SylenixInterop.NativeBlock063* _Dest)
    {
        return Module1.ahce(_First, _Last, _Dest, (NativeLayouts.daq*)vector);
    }
    internal static unsafe ulong GetEjMaxSize(NativeLayouts.ne* vector)
    {
        // Must match the count cap in AllocateEjElements, which is 2^60 - 1 for a 16-byte stride.
        return (ulong)1152921504606846975;
    }
    internal static unsafe SylenixInterop.NativeBlock063* AllocateEjElements(NativeLayouts.daq* allocator, ulong _Count)
    {
        // Same sizing rule as AllocateElements, with a 16-byte stride: count times 16, pinned to
        // ulong.MaxValue above 2^60 - 1 so the multiply cannot wrap.
        ulong bytes = _Count * 0x10;
        if (_Count > (ulong)1152921504606846975)
        {
            bytes = ulong.MaxValue;
        }
        void* ptr;
        // At 4096 bytes or more xzx is used, below that new, and zero bytes give null. The release
        // side must follow the same split.
        if (bytes >= 0x1000)
        {
            ptr = Module1.xzx(bytes);
        }
        else if (bytes != 0)
        {
            ptr = Module1.@new(bytes);
        }
        else
        {
            ptr = null;
        }
        return (SylenixInterop.NativeBlock063*)ptr;
    }
    internal static unsafe NativeLayouts.daq* ReturnEjAllocator(NativeLayouts.daq* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// ahcj performs the move with the dar view, and nothing is returned.
    /// </summary>
    internal static unsafe void MoveEiRange(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* _First, SylenixInterop.NativeBlock078* _Last, SylenixInterop.NativeBlock078* _Dest)
    {
        Module1.ahcj(_First, _Last, _Dest, (NativeLayouts.dar*)vector);
    }
    /// <summary>
    /// Calls ahcg and returns the pointer it produces.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock078* MoveEiRangeResult(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* _First, SylenixInterop.NativeBlock078* _Last, SylenixInterop.NativeBlock078* _Dest)
    {
        return Module1.ahcg(_First, _Last, _Dest, (NativeLayouts.dar*)vector);
    }
    internal static unsafe ulong GetEiMaxSize(NativeLayouts.ng* vector)
    {
        // Must match the count cap in AllocateEiElements, which is 2^60 - 1 for a 16-byte stride.
        return (ulong)1152921504606846975;
    }
    internal static unsafe SylenixInterop.NativeBlock078* AllocateEiElements(NativeLayouts.dar* allocator, ulong _Count)
    {
        // Same sizing rule as the other allocators, with a 16-byte stride. For example, 10
        // elements give 160 bytes, and counts above 2^60 - 1 are pinned to ulong.MaxValue.
        ulong bytes = _Count * 0x10;
        if (_Count > (ulong)1152921504606846975)
        {
            bytes = ulong.MaxValue;
        }
        void* ptr;
        // At 4096 bytes or more xzx is used, below that new, and zero bytes give null. The release
        // side must follow the same split.
        if (bytes >= 0x1000)
        {
            ptr = Module1.xzx(bytes);
        }
        else if (bytes != 0)
        {
            ptr = Module1.@new(bytes);
        }
        else
        {
            ptr = null;
        }
        return (SylenixInterop.NativeBlock078*)ptr;
    }
    internal static unsafe NativeLayouts.dar* ReturnEiAllocator(NativeLayouts.dar* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Equals GetEjMaxSize, the count above which AllocateEjElements pins the byte size to
    /// ulong.MaxValue.
    /// </summary>
    internal static unsafe ulong GetEjAllocatorMaxSize(NativeLayouts.daq* allocator)
    {
        return (ulong)1152921504606846975;
    }
    internal static unsafe NativeLayouts.daq* ViewAsEjAllocator(NativeLayouts.Block24Slot32* container)
    {
        return (NativeLayouts.daq*)container;
    }
    /// <summary>
    /// Equals GetEiMaxSize and the cap tested in AllocateEiElements.
    /// </summary>
    internal static unsafe ulong GetEiAllocatorMaxSize(NativeLayouts.dar* allocator)
    {
        return (ulong)1152921504606846975;
    }
    internal static unsafe NativeLayouts.dar* ViewAsEiAllocator(NativeLayouts.Block24Slot39* container)
    {
        return (NativeLayouts.dar*)container;
    }
    /// <summary>
    /// The tag is ignored; this is the same ahci call as MoveEjRange.
    /// </summary>
    internal static unsafe void MoveEjRangeTagged(NativeLayouts.ne* vector, SylenixInterop.NativeBlock063* _First, SylenixInterop.NativeBlock063* _Last, SylenixInterop.NativeBlock063* _Dest, NativeLayouts.IteratorCategoryTag2 tag)
    {
        Module1.ahci(_First, _Last, _Dest, (NativeLayouts.daq*)vector);
    }
    /// <summary>
    /// The tag is ignored; this is the same ahcj call as MoveEiRange.
    /// </summary>
    internal static unsafe void MoveEiRangeTagged(NativeLayouts.ng* vector, SylenixInterop.NativeBlock078* _First, SylenixInterop.NativeBlock078* _Last, SylenixInterop.NativeBlock078* _Dest, NativeLayouts.IteratorCategoryTag2 tag)
    {
        Module1.ahcj(_First, _Last, _Dest, (NativeLayouts.dar*)vector);
    }
    internal static unsafe NativeLayouts.daq* ViewAsEjAllocatorAca(NativeLayouts.aca* container)
    {
        return (NativeLayouts.daq*)container;
    }
    internal static unsafe NativeLayouts.dar* ViewAsEiAllocatorAcb(NativeLayouts.acb* container)
    {
        return (NativeLayouts.dar*)container;
    }
    internal static unsafe long CountEjBetween(SylenixInterop.NativeBlock063** _First, SylenixInterop.NativeBlock063** _Last)
    {
        // Byte distance / 16. For example, a 160-byte span is 10 elements.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    /// <summary>
    /// For example, 0x500 to 0x5A0 is 0xA0 bytes, and 0xA0 &gt;&gt; 4 gives 10 elements.
    /// </summary>
    internal static unsafe long CountEiBetween(SylenixInterop.NativeBlock078** _First, SylenixInterop.NativeBlock078** _Last)
    {
        // Byte distance / 16, the same stride as AllocateEiElements.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjPointer(SylenixInterop.NativeBlock063* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe long CountEjRandomAccess(SylenixInterop.NativeBlock063** _First, SylenixInterop.NativeBlock063** _Last, NativeLayouts.random_access_iterator_tag tag)
    {
        // Byte distance / 16.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    /// <summary>
    /// As with ReturnAdvancedElement, offset is unused.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock063* ReturnAdvancedEj(SylenixInterop.NativeBlock063* _Src, long offset)
    {
        // The offset is ignored and the source pointer is returned unchanged.
        return _Src;
    }
    /// <summary>
    /// Replaces the caller's pointer variable with _UIt.
    /// </summary>
    internal static unsafe void SetEjIteratorPosition(SylenixInterop.NativeBlock063** _It, SylenixInterop.NativeBlock063* _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiPointer(SylenixInterop.NativeBlock078* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe long CountEiRandomAccess(SylenixInterop.NativeBlock078** _First, SylenixInterop.NativeBlock078** _Last, NativeLayouts.random_access_iterator_tag tag)
    {
        // Byte distance / 16.
        return (*(long*)_Last - *(long*)_First >> 4);
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnAdvancedEi(SylenixInterop.NativeBlock078* _Src, long offset)
    {
        // The offset is ignored and the source pointer is returned unchanged.
        return _Src;
    }
    /// <summary>
    /// Replaces the caller's pointer variable with _UIt.
    /// </summary>
    internal static unsafe void SetEiIteratorPosition(SylenixInterop.NativeBlock078** _It, SylenixInterop.NativeBlock078* _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjArgument(SylenixInterop.NativeBlock063* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiArgument(SylenixInterop.NativeBlock078* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjValue(SylenixInterop.NativeBlock063* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiValue(SylenixInterop.NativeBlock078* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixInterop.NativeBlock063* ReturnEjRef(SylenixInterop.NativeBlock063* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// xmw receives the slot and the value. The allocator argument is not read.
    /// </summary>
    internal static unsafe void DestroyEjAt(NativeLayouts.daq* allocator, SylenixInterop.NativeBlock063* _Ptr, SylenixInterop.NativeBlock063* value)
    {
        Module1.xmw(_Ptr, value);
    }
    internal static unsafe SylenixInterop.NativeBlock078* ReturnEiRef(SylenixInterop.NativeBlock078* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// ahea receives the slot and the value; allocator is not read.
    /// </summary>
    internal static unsafe void DestroyEiAt(NativeLayouts.dar* allocator, SylenixInterop.NativeBlock078* _Ptr, SylenixInterop.NativeBlock078* value)
    {
        Module1.ahea(_Ptr, value);
    }
    internal static void SetPiValue13()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static void SetPiValue14()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static void SetPiValue15()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// Releases the dcm creator through the common base.
    /// </summary>
    internal static unsafe void DisposeDcmObject(Sylenix.Utils.dcm* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue16()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    /// <summary>
    /// Releases the dcz creator through the common base.
    /// </summary>
    internal static unsafe void DisposeDczObject(Sylenix.Utils.dcz* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    internal static void SetPiValue17()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static unsafe sinterFrameProfileSet* GetSinterFrameProfileSet(sinterFrameProfileSetPtr* pointer)
    {
        // Returns the stored pointer unchecked, which may be null. Use HasSinterFrameProfileSet
        // first.
        return *(sinterFrameProfileSet**)pointer;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSinterFrameProfileSet(sinterFrameProfileSetPtr* pointer)
    {
        // Null test on the stored pointer. Check it before GetSinterFrameProfileSet uses the set.
        return *(long*)pointer != 0 ? true : false;
    }
    /// <summary>
    /// Releases the ddk creator through the common base.
    /// </summary>
    internal static unsafe void DisposeDdkObject(Sylenix.Utils.ddk* creator)
    {
        Module1.FreeManagedObject((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }
    /// <summary>
    /// Address inequality on profile cursors; both sides are read as 64-bit values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualProfileIterator(NativeLayouts.Layout8Block03* iterator, NativeLayouts.Layout8Block03* _Right)
    {
        return (byte)(*(long*)iterator != *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    /// <summary>
    /// Returns the NativeBlock120 address held in the iterator, without an end check.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock120* GetProfileIteratorTarget(NativeLayouts.Layout8Block72* iterator)
    {
        return *(SylenixInterop.NativeBlock120**)iterator;
    }
    /// <summary>
    /// Copies the ddn vector's first 8-byte field, so the iterator starts at the first profile
    /// block.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block72* CopyProfileIteratorTo(NativeLayouts.ddn* vector, NativeLayouts.Layout8Block72* result)
    {
        *(long*)result = *(long*)vector;
        return result;
    }
    /// <summary>
    /// The vector is passed whole to ahhh.
    /// </summary>
    internal static unsafe void ClearProfileContainer(NativeLayouts.ddn* vector)
    {
        Module1.ahhh(vector);
    }
    /// <summary>
    /// Address equality, the counterpart of IsNotEqualProfileIterator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualProfileIterator(NativeLayouts.Layout8Block03* iterator, NativeLayouts.Layout8Block03* _Right)
    {
        return (byte)(*(long*)iterator == *(long*)_Right ? 1 : 0) !=0 ? true : false;
    }
    internal static unsafe SylenixInterop.NativeBlock120* GetProfileIteratorPointer(NativeLayouts.Layout8Block03* iterator)
    {
        return *(SylenixInterop.NativeBlock120**)iterator;
    }
    /// <summary>
    /// Steps one 16-byte NativeBlock120 element, for example from 0x4000 to 0x4010.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block72* AdvanceProfileIterator(NativeLayouts.Layout8Block72* iterator)
    {
        *(long*)iterator = *(long*)iterator + 16;
        return iterator;
    }
    /// <summary>
    /// Stores _Parg and ignores _Pvector, as the other setters do.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block72* SetProfileIterator(NativeLayouts.Layout8Block72* iterator, SylenixInterop.NativeBlock120* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock120**)iterator = _Parg;
        return iterator;
    }
    /// <summary>
    /// Reads the container's first field as a NativeBlock120 pointer; ViewAsProfileBlocks does the
    /// same cast.
    /// </summary>
    internal static unsafe SylenixInterop.NativeBlock120** ViewAsProfilePointer(NativeLayouts.Block24Slot50* container)
    {
        return (SylenixInterop.NativeBlock120**)container;
    }
    internal static unsafe SylenixInterop.NativeBlock120** ViewAsProfileBlocks(NativeLayouts.Block24Slot50* container)
    {
        return (SylenixInterop.NativeBlock120**)container;
    }
    /// <summary>
    /// Reinterprets the container as a ddp view without copying.
    /// </summary>
    internal static unsafe NativeLayouts.ddp* ToProfileView(NativeLayouts.Block24Slot50* container)
    {
        return (NativeLayouts.ddp*)container;
    }
    internal static unsafe NativeLayouts.ddp* ToProfileViewDds(NativeLayouts.dds* container)
    {
        return (NativeLayouts.ddp*)container;
    }
    /// <summary>
    /// The body is empty; both cursors stay as they were.
    /// </summary>
    internal static unsafe void NoOpProfileAssign(NativeLayouts.Layout8Block03* iterator, NativeLayouts.Layout8Block03* _Right)
    {
    }
    /// <summary>
    /// Same 16-byte stride as AdvanceProfileIterator, for the Layout8Block03 cursor.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block03* AdvanceProfileCursor(NativeLayouts.Layout8Block03* iterator)
    {
        *(long*)iterator = *(long*)iterator + 16;
        return iterator;
    }
    /// <summary>
    /// Stores _Parg into the cursor and does not read _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block03* SetProfileCursor(NativeLayouts.Layout8Block03* iterator, SylenixInterop.NativeBlock120* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixInterop.NativeBlock120**)iterator = _Parg;
        return iterator;
    }
    internal static unsafe NativeLayouts.ddp* ViewAsProfileRange(NativeLayouts.Block24Slot50* container)
    {
        return (NativeLayouts.ddp*)container;
    }
    /// <summary>
    /// Gives the ddt allocator view passed to ahhy by DestroyProfileRange.
    /// </summary>
    internal static unsafe NativeLayouts.ddt* ToProfileAllocatorView(NativeLayouts.Block24Slot50* container)
    {
        return (NativeLayouts.ddt*)container;
    }
    /// <summary>
    /// The body is empty; container is left unchanged.
    /// </summary>
    internal static unsafe void NoOpProfileReset(NativeLayouts.Block24Slot50* container)
    {
    }
    /// <summary>
    /// ahhy destroys [_First, _Last) with the ddn vector viewed as its ddt allocator. The storage
    /// is not freed here.
    /// </summary>
    internal static unsafe void DestroyProfileRange(NativeLayouts.ddn* vector, SylenixInterop.NativeBlock120* _First, SylenixInterop.NativeBlock120* _Last)
    {
        Module1.ahhy(_First, _Last, (NativeLayouts.ddt*)vector);
    }
    internal static unsafe NativeLayouts.ddp* ViewAsProfileSet(NativeLayouts.dds* container)
    {
        return (NativeLayouts.ddp*)container;
    }
    /// <summary>
    /// Reinterprets a dds container as the ddt allocator view.
    /// </summary>
    internal static unsafe NativeLayouts.ddt* ToProfileAllocatorViewDds(NativeLayouts.dds* container)
    {
        return (NativeLayouts.ddt*)container;
    }
    internal static unsafe NativeLayouts.ddp* ReturnProfileViewPointer(NativeLayouts.ddp* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Returns the ddt pointer unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.ddt* ReturnProfileAllocatorPointer(NativeLayouts.ddt* allocator)
    {
        return allocator;
    }
    internal static unsafe SylenixInterop.NativeBlock120* ReturnProfilePointer(SylenixInterop.NativeBlock120* _Ptr)
    {
        return _Ptr;
    }
    internal static void SetPiValue18()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static void SetPiValue19()
    {
        Module1.dyw = Math.Atan(1d) * 4d;
    }
    internal static unsafe fmGeo.matrix3d* GetPartMatrix(part* dentalPart, fmGeo.matrix3d* result)
    {
        // Copies the matrix from ajma into the caller-supplied result and returns it. The caller
        // owns result's storage.
        Module1.ajqi(result, Module1.ajma(dentalPart));
        return result;
    }
    internal static unsafe fmGeo.matrix3d* GetPartTransform(part* dentalPart, fmGeo.matrix3d* result)
    {
        // Same as GetPartMatrix, but the source matrix comes from alrw instead of ajma.
        Module1.ajqi(result, Module1.alrw(dentalPart));
        // Returning result lets callers nest the call.
        return result;
    }
}
