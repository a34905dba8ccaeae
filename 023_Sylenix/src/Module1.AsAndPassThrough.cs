internal unsafe partial class Module1
{
    /// <summary>
    /// Releases a native block given both its address and its size in bytes. DeallocateNode is the
    /// caller shown here, and it always passes a size of 64.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern void delete(void* p0, ulong p1);
    /// <summary>
    /// Takes a pointer reinterpreted as managedObjectCreatorBase. ReleaseUnmanagedObject and
    /// ReleaseUnmanagedObjectAlt both reach it, whichever handle type they start from.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl), System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged), System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern void oar(Sylenix.Utils.managedObjectCreatorBase* p0);
    /// <summary>
    /// Compares only the first eight bytes of each handle, read as a 64-bit integer, so two handles
    /// differ exactly when their stored node addresses differ. It always returns the opposite of
    /// IsSameNodeHandle, which reads the same field.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDifferentHandle(NativeLayouts.ListNodeHandle* self, NativeLayouts.ListNodeHandle* _Right)
    {
        return !(*(long*)(self) == *(long*)(_Right));
    }
    /// <summary>
    /// Reads the node address held in the handle's first word and adds 32 bytes to it. For a node
    /// at 0x2000 the string sits at 0x2020. Nodes are 64-byte blocks (see AllocateNodes and
    /// DeallocateNode), so this offset falls inside the node. A handle holding zero gives address
    /// 32, not null, so the handle must refer to a live node. ReadStringPtrOffset performs the
    /// identical calculation.
    /// </summary>
    internal static unsafe SylenixNative.@string* ReadStringPtrAt(NativeLayouts.ListNodeHandle* self)
    {
        return (SylenixNative.@string*)(*(byte**)(self) + 32);
    }
    /// <summary>
    /// Copies the single 64-bit word of the source into result and returns result so calls can be
    /// chained. Result must point at eight writable bytes.
    /// </summary>
    internal static unsafe NativeLayouts.ListNodeHandle* CopyHandleFrom(NativeLayouts.ListNodeSource* self, NativeLayouts.ListNodeHandle* result)
    {
        *(long*)(result) = *(long*)(self);
        return result;
    }
    /// <summary>
    /// Same one-word copy as CopyHandleFrom. The vector's first word becomes the cursor's position.
    /// </summary>
    internal static unsafe NativeLayouts.NodeCursor* CopyIteratorFrom(NativeLayouts.VectorBase* self, NativeLayouts.NodeCursor* result)
    {
        *(long*)(result) = *(long*)(self);
        return result;
    }
    /// <summary>
    /// Forwards the vector and the value unchanged to mgf, adding no checks of its own.
    /// </summary>
    internal static unsafe void AssignElement(NativeLayouts.VectorBase* self, SylenixNative.Tracker* _Val)
    {
        mgf(self, _Val);
    }
    /// <summary>
    /// Forwards to mhe. Any clearing logic lives there.
    /// </summary>
    internal static unsafe void ClearContainer(NativeLayouts.VectorBase* self)
    {
        mhe(self);
    }
    /// <summary>
    /// Returns its argument unchanged, with no copy and no null check. The other PassThrough
    /// methods further down follow the same pattern for their own pointer types.
    /// </summary>
    internal static unsafe SylenixNative.@string* PassThroughString(SylenixNative.@string* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Equality on the first 64-bit word only. Two handles are the same when they hold the same
    /// address.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameHandle(NativeLayouts.NativeBlock8V133* self, NativeLayouts.NativeBlock8V133* _Right)
    {
        return *(long*)(self) == *(long*)(_Right);
    }
    /// <summary>
    /// Reads the handle's first word as a Tracker pointer. It performs one dereference, and a zero
    /// word comes back as null.
    /// </summary>
    internal static unsafe SylenixNative.Tracker* ReadHeadPointer(NativeLayouts.NativeBlock8V133* self)
    {
        return *(SylenixNative.Tracker**)(self);
    }
    /// <summary>
    /// Moves the stored address forward by 16 bytes, one Tracker element, since AllocateElements
    /// sizes elements at 16 bytes. For example, 0x1000 becomes 0x1010. It returns the same cursor
    /// so the step can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.NodeCursor* AdvanceNodeLink(NativeLayouts.NodeCursor* self)
    {
        *(long*)(self) = *(long*)(self) + 16;
        return self;
    }
    /// <summary>
    /// Stores only _Parg into the cursor's first word. The container pointer is not recorded, so
    /// the cursor holds no link back to the vector it came from.
    /// </summary>
    internal static unsafe NativeLayouts.NodeCursor* InitNodeAt(NativeLayouts.NodeCursor* self, SylenixNative.Tracker* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Tracker**)(self) = _Parg;
        return self;
    }
    /// <summary>
    /// A pure reinterpretation of the same address. Nothing is read or moved, so the result aliases
    /// self and stays valid only as long as self does.
    /// </summary>
    internal static unsafe SylenixNative.Tracker** AsElementPtrSlot(NativeLayouts.NativeBlock24V90* self)
    {
        return (SylenixNative.Tracker**)(self);
    }
    internal static unsafe SylenixNative.Tracker** AsElementPtrSlotAlt(NativeLayouts.NativeBlock24V90* self)
    {
        return (SylenixNative.Tracker**)(self);
    }
    /// <summary>
    /// Reinterprets the block as a LinkHandle at the same address. No field is read.
    /// </summary>
    internal static unsafe NativeLayouts.LinkHandle* AsLinkHandle(NativeLayouts.NativeBlock24V90* self)
    {
        return (NativeLayouts.LinkHandle*)(self);
    }
    internal static unsafe NativeLayouts.BufferHandle* AsBufferHandle(NativeLayouts.NativeBlock24V90* self)
    {
        return (NativeLayouts.BufferHandle*)(self);
    }
    /// <summary>
    /// Same first-word comparison as IsSameHandle, applied to list node handles.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameNodeHandle(NativeLayouts.ListNodeHandle* self, NativeLayouts.ListNodeHandle* _Right)
    {
        return *(long*)(self) == *(long*)(_Right);
    }
    /// <summary>
    /// Passes the handle, reinterpreted as NativeBlock8V25, to mhp, then returns the original
    /// pointer so calls can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.ListNodeHandle* ResetNodeHandle(NativeLayouts.ListNodeHandle* self)
    {
        mhp(((NativeLayouts.NativeBlock8V25*)(self)));
        return self;
    }
    /// <summary>
    /// Same calculation as ReadStringPtrAt: the node address plus 32 bytes.
    /// </summary>
    internal static unsafe SylenixNative.@string* ReadStringPtrOffset(NativeLayouts.ListNodeHandle* self)
    {
        return (SylenixNative.@string*)(*(byte**)(self) + 32);
    }
    /// <summary>
    /// Writes the node pointer into the handle's first word. The list argument is not stored, so
    /// the handle carries only the node address.
    /// </summary>
    internal static unsafe NativeLayouts.ListNodeHandle* BindNodeHandle(NativeLayouts.ListNodeHandle* self, NativeLayouts.NativeBlock64V12* _Pnode, NativeLayouts.NativeBlock16V38* _Plist)
    {
        *(NativeLayouts.NativeBlock64V12**)(self) = _Pnode;
        return self;
    }
    /// <summary>
    /// Reads self's first word as a pointer to a node slot and returns that slot's address. This is
    /// one level of dereference, not two.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock64V12** ReadListHead(NativeLayouts.NativeBlock16V38* self)
    {
        return *(NativeLayouts.NativeBlock64V12***)(self);
    }
    internal static unsafe NativeLayouts.NativeBlock16V38* AsListHandle(NativeLayouts.ListHolder* self)
    {
        return (NativeLayouts.NativeBlock16V38*)(self);
    }
    internal static unsafe NativeLayouts.NativeBlock16V38* AsListHandleAlt(NativeLayouts.ListHolder* self)
    {
        return (NativeLayouts.NativeBlock16V38*)(self);
    }
    /// <summary>
    /// Takes the node pointer from the holder's first word and passes it to DeallocateNode, which
    /// releases 64 bytes with delete. The first word keeps its old value afterwards, so it must not
    /// be dereferenced again.
    /// </summary>
    internal static unsafe void FreeNodeBlock(NativeLayouts.ListHolder* self)
    {
        DeallocateNode(((NativeLayouts.Allocator*)(self)), *(NativeLayouts.NativeBlock64V12**)(self));
    }
    internal static unsafe void ReserveRange(NativeLayouts.VectorBase* self, SylenixNative.Tracker* first, SylenixNative.Tracker* last)
    { }
    internal static unsafe NativeLayouts.LinkHandle* AsLinkHandleFromAon(NativeLayouts.RangeHolder* self)
    {
        return (NativeLayouts.LinkHandle*)(self);
    }
    internal static unsafe NativeLayouts.BufferHandle* AsBufferHandleFromAon(NativeLayouts.RangeHolder* self)
    {
        return (NativeLayouts.BufferHandle*)(self);
    }
    internal static unsafe void NoOpAssignHandle(NativeLayouts.NativeBlock8V133* self, NativeLayouts.NativeBlock8V133* _Right)
    { }
    /// <summary>
    /// Advances the stored address by 16 bytes, the same step as AdvanceNodeLink.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V133* AdvanceHandle(NativeLayouts.NativeBlock8V133* self)
    {
        *(long*)(self) = *(long*)(self) + 16;
        return self;
    }
    /// <summary>
    /// Stores only the element pointer; the container argument is not kept.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V133* BindHandle(NativeLayouts.NativeBlock8V133* self, SylenixNative.Tracker* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Tracker**)(self) = _Parg;
        return self;
    }
    internal static unsafe NativeLayouts.LinkHandle* AsLinkHandleAlt2(NativeLayouts.NativeBlock24V90* self)
    {
        return (NativeLayouts.LinkHandle*)(self);
    }
    internal static unsafe void NoOpReset(NativeLayouts.NativeBlock24V90* self)
    { }
    /// <summary>
    /// Reinterprets the map node handle as MapNodeBase2. The address is unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.MapNodeBase2* AsMapNodeHandle(NativeLayouts.MapNodeHandle* self)
    {
        return (NativeLayouts.MapNodeBase2*)(self);
    }
    internal static unsafe NativeLayouts.MapNodeBase2* AsMapNodeHandleAlt(NativeLayouts.MapNodeHandle* self)
    {
        return (NativeLayouts.MapNodeBase2*)(self);
    }
    /// <summary>
    /// Reinterpretation only. The map node's address is used as a list handle, whose first word
    /// GetListHeadSlot and GetListSentinelSlot then read.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock16V38* AsListFromMapNode(NativeLayouts.MapNodeBase2* self)
    {
        return (NativeLayouts.NativeBlock16V38*)(self);
    }
    internal static unsafe NativeLayouts.NativeBlock16V38* AsListFromMapNodeAlt(NativeLayouts.MapNodeBase2* self)
    {
        return (NativeLayouts.NativeBlock16V38*)(self);
    }
    /// <summary>
    /// Writes the node pointer into the first word, the same shape as BindNodeHandle.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V25* BindTreeNode(NativeLayouts.NativeBlock8V25* self, NativeLayouts.NativeBlock64V12* _Pnode, NativeLayouts.NativeBlock16V38* _Plist)
    {
        *(NativeLayouts.NativeBlock64V12**)(self) = _Pnode;
        return self;
    }
    /// <summary>
    /// Frees the node that is passed in, not one read from the holder. The size is always 64, set
    /// by DeallocateNode.
    /// </summary>
    internal static unsafe void FreeNodeAt(NativeLayouts.ListHolder* self, NativeLayouts.NativeBlock64V12* _Pnode)
    {
        DeallocateNode(((NativeLayouts.Allocator*)(self)), _Pnode);
    }
    /// <summary>
    /// Passes the two range bounds and self, reinterpreted as BufferHandle, to miw.
    /// </summary>
    internal static unsafe void CopyRangeToBuffer(NativeLayouts.VectorBase* self, SylenixNative.Tracker* _First, SylenixNative.Tracker* _Last)
    {
        miw(_First, _Last, ((NativeLayouts.BufferHandle*)(self)));
    }
    internal static unsafe NativeLayouts.LinkHandle* AsLinkHandleAlt3(NativeLayouts.RangeHolder* self)
    {
        return (NativeLayouts.LinkHandle*)(self);
    }
    internal static unsafe NativeLayouts.Allocator* AsAllocatorHandle(NativeLayouts.ListHolder* self)
    {
        return (NativeLayouts.Allocator*)(self);
    }
    /// <summary>
    /// Replaces the holder's first word with the address returned by mif(self), stored as a 64-bit
    /// integer.
    /// </summary>
    internal static unsafe void ResetToBase(NativeLayouts.ListHolder* self)
    {
        *(long*)(self) = (long)mif(self);
    }
    internal static unsafe NativeLayouts.Allocator* AsAllocatorFromMapNode(NativeLayouts.MapNodeBase2* self)
    {
        return (NativeLayouts.Allocator*)(self);
    }
    /// <summary>
    /// Reads the node address from the first word and returns the address 16 bytes into that node.
    /// For a node at 0x3000 this is 0x3010, while GetListHeadSlot gives 0x3008. Both return slot
    /// addresses, not their contents, so writing through them changes the node itself.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock64V12** GetListSentinelSlot(NativeLayouts.NativeBlock16V38* self)
    {
        return (NativeLayouts.NativeBlock64V12**)(*(byte**)(self) + 16);
    }
    internal static unsafe NativeLayouts.NativeBlock64V12** GetListHeadSlot(NativeLayouts.NativeBlock16V38* self)
    {
        return (NativeLayouts.NativeBlock64V12**)(*(byte**)(self) + 8);
    }
    /// <summary>
    /// Each node is 64 bytes. The threshold 288230376151711743 is ulong.MaxValue / 64, the largest
    /// count whose product still fits in 64 bits. Past it the product wraps: a count of 2^58
    /// multiplies to 0. The size is therefore forced to ulong.MaxValue so the request cannot shrink
    /// to a small or zero size.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock64V12* AllocateNodes(NativeLayouts.Allocator* self, ulong _Count)
    {
        ulong size = _Count * 64;
        if (288230376151711743 < _Count)
            size = ulong.MaxValue;
        void* block;
        // Requests of 4096 bytes or more go to jid, 1 to 4095 bytes go to @new, and 0 returns null
        // without any call. For example, 3 nodes is 192 bytes and goes to @new, while 100 nodes is
        // 6400 bytes and goes to jid.
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (NativeLayouts.NativeBlock64V12*)(block);
    }
    internal static unsafe NativeLayouts.NativeBlock16V38* PassThroughListHandle(NativeLayouts.NativeBlock16V38* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeLayouts.LinkHandle* PassThroughLinkHandle(NativeLayouts.LinkHandle* _Val)
    {
        return _Val;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughElement(SylenixNative.Tracker* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughPointer(SylenixNative.Tracker* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe SylenixNative.@string* PassThroughStringPtr(SylenixNative.@string* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Always calls delete with 64, the size of one node from AllocateNodes, whatever allocator is
    /// passed.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeLayouts.Allocator* _Al, NativeLayouts.NativeBlock64V12* _Ptr)
    {
        delete(_Ptr, (ulong)64);
    }
    internal static unsafe SylenixNative.@string* PassThroughStringAlt(SylenixNative.@string* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeLayouts.NativeBlock64V12** PassThroughNodeSlot(NativeLayouts.NativeBlock64V12** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Copies the 64-bit pointer value from value into _Ptr. Only the slot contents change; the
    /// nodes they point to are untouched.
    /// </summary>
    internal static unsafe void CopyNodeSlot(NativeLayouts.Allocator* allocator, NativeLayouts.NativeBlock64V12** _Ptr, NativeLayouts.NativeBlock64V12** value)
    {
        *(long*)(_Ptr) = *(long*)(value);
    }
    /// <summary>
    /// Forwards the bounds, destination and self as BufferHandle to mju, which returns nothing.
    /// CopyRangeEnd below makes the same kind of call to mjs and returns the pointer it gives back.
    /// </summary>
    internal static unsafe void CopyRangeTo(NativeLayouts.VectorBase* self, SylenixNative.Tracker* _First, SylenixNative.Tracker* _Last, SylenixNative.Tracker* _Dest)
    {
        mju(_First, _Last, _Dest, ((NativeLayouts.BufferHandle*)(self)));
    }
    internal static unsafe SylenixNative.Tracker* CopyRangeEnd(NativeLayouts.VectorBase* self, SylenixNative.Tracker* _First, SylenixNative.Tracker* _Last, SylenixNative.Tracker* _Dest)
    {
        return mjs(_First, _Last, _Dest, ((NativeLayouts.BufferHandle*)(self)));
    }
    /// <summary>
    /// 1152921504606846975 is ulong.MaxValue / 16, the same bound AllocateElements uses to catch a
    /// count × 16 that would overflow.
    /// </summary>
    internal static unsafe ulong MaxElementCount(NativeLayouts.VectorBase* self)
    {
        return 1152921504606846975;
    }
    internal static unsafe SylenixNative.Tracker* AllocateElements(NativeLayouts.BufferHandle* self, ulong _Count)
    {
        ulong size = _Count * 16;
        if (1152921504606846975 < _Count)
            size = ulong.MaxValue;
        void* block;
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (SylenixNative.Tracker*)(block);
    }
    internal static unsafe NativeLayouts.BufferHandle* PassThroughBuffer(NativeLayouts.BufferHandle* self)
    {
        return self;
    }
    /// <summary>
    /// Returns the same bound as MaxElementCount, so both limits agree on the 16-byte element size.
    /// </summary>
    internal static unsafe ulong MaxBufferCount(NativeLayouts.BufferHandle* allocator)
    {
        return 1152921504606846975;
    }
    internal static unsafe NativeLayouts.BufferHandle* AsBufferHandleAlt(NativeLayouts.NativeBlock24V90* self)
    {
        return (NativeLayouts.BufferHandle*)(self);
    }
    /// <summary>
    /// The tag does not affect the call. It reaches mju exactly as CopyRangeTo does.
    /// </summary>
    internal static unsafe void CopyRangeToWithTag(NativeLayouts.VectorBase* self, SylenixNative.Tracker* _First, SylenixNative.Tracker* _Last, SylenixNative.Tracker* _Dest, NativeLayouts.AllocTag tag)
    {
        mju(_First, _Last, _Dest, ((NativeLayouts.BufferHandle*)(self)));
    }
    internal static unsafe NativeLayouts.BufferHandle* AsBufferHandleAlt2(NativeLayouts.RangeHolder* self)
    {
        return (NativeLayouts.BufferHandle*)(self);
    }
    internal static unsafe void NoOpDeallocateSlot(NativeLayouts.Allocator* allocator, NativeLayouts.NativeBlock64V12** _Ptr)
    { }
    internal static unsafe NativeLayouts.IteratorBase* PassThroughIterator(NativeLayouts.IteratorBase* _Arg)
    {
        return _Arg;
    }
    internal static unsafe NativeLayouts.NativeBlock64V12** PassThroughNodeSlotAlt(NativeLayouts.NativeBlock64V12** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Reads the addresses held in both slots, subtracts them, and shifts right by 4 to divide by
    /// the 16-byte element size. For example, 0x1030 − 0x1000 = 48 gives 3. The shift is on a
    /// signed long, so reversed bounds give a negative count: −48 becomes −3.
    /// </summary>
    internal static unsafe long CountElementsBetween(SylenixNative.Tracker** _First, SylenixNative.Tracker** _Last)
    {
        return (*(long*)(_Last) - *(long*)(_First)) >> 4;
    }
    internal static unsafe NativeLayouts.Allocator* PassThroughAllocator(NativeLayouts.Allocator* self)
    {
        return self;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughElementAlt(SylenixNative.Tracker* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// Same arithmetic as CountElementsBetween. The tag takes no part in the result.
    /// </summary>
    internal static unsafe long CountElementsBetweenTagged(SylenixNative.Tracker** _First, SylenixNative.Tracker** _Last, NativeLayouts.random_access_iterator_tag tag)
    {
        return (*(long*)(_Last) - *(long*)(_First)) >> 4;
    }
    internal static unsafe SylenixNative.Tracker* AdvanceElement(SylenixNative.Tracker* _Src, long offset)
    {
        return _Src;
    }
    /// <summary>
    /// Writes the new element address into the iterator's slot, replacing whatever position it
    /// held.
    /// </summary>
    internal static unsafe void AssignIteratorPosition(SylenixNative.Tracker** _It, SylenixNative.Tracker* _UIt)
    {
        *_It = _UIt;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughElementB(SylenixNative.Tracker* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughElementC(SylenixNative.Tracker* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.Tracker* PassThroughElementD(SylenixNative.Tracker* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Forwards destination and source to mkr. The allocator argument is not passed on.
    /// </summary>
    internal static unsafe void ConstructElementAt(NativeLayouts.BufferHandle* allocator, SylenixNative.Tracker* _Ptr, SylenixNative.Tracker* value)
    {
        mkr(_Ptr, value);
    }
    /// <summary>
    /// atan(1) is π/4, so multiplying by 4 yields π in double precision, computed at run time and
    /// stored in bbe.
    /// </summary>
    internal static void InitializePi()
    {
        bbe = (System.Math.Atan(1) * 4);
    }
    /// <summary>
    /// Shifts the first 32-bit word right by one and keeps the low bit. With flags 6 (binary 110),
    /// this returns true and HasFlagBitZero returns false. With flags 3, both return true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasFlagBitOne(mellanor.millTemplateType* self)
    {
        return ((*(uint*)(self) >> 1 & 1) != 0);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasFlagBitZero(mellanor.millTemplateType* self)
    {
        return ((*(uint*)(self) & 1) != 0);
    }
    /// <summary>
    /// Returns the whole first 32-bit word, so callers can test bits beyond the two read above.
    /// </summary>
    internal static unsafe uint ReadTemplateFlags(mellanor.millTemplateType* self)
    {
        return *(uint*)(self);
    }
    /// <summary>
    /// Returns the stored pointer without checking it, so an empty entry comes back as null.
    /// HasNamedProfileSet tests that same word for zero.
    /// </summary>
    internal static unsafe mellanor.namedProfileSet* GetNamedProfileSet(mellanor.namedProfileSetPtr* self)
    {
        return *(mellanor.namedProfileSet**)(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasNamedProfileSet(mellanor.namedProfileSetPtr* self)
    {
        return (*(long*)(self) != 0);
    }
    /// <summary>
    /// Same pattern as GetNamedProfileSet, with HasDefaultProfileSet as the matching zero test.
    /// </summary>
    internal static unsafe mellanor.namedProfileDefaultSet* GetDefaultProfileSet(mellanor.namedProfileDefaultSetPtr* self)
    {
        return *(mellanor.namedProfileDefaultSet**)(self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasDefaultProfileSet(mellanor.namedProfileDefaultSetPtr* self)
    {
        return (*(long*)(self) != 0);
    }
    /// <summary>
    /// Reads the first word as a materialSet pointer. A zero word yields null.
    /// </summary>
    internal static unsafe mellanor.materialSet* GetMaterialSet(mellanor.materialSetPtr* self)
    {
        return *(mellanor.materialSet**)(self);
    }
    /// <summary>
    /// Both UnmanagedHandleA and UnmanagedHandleB are reinterpreted as managedObjectCreatorBase at
    /// the same address and passed to oar.
    /// </summary>
    internal static unsafe void ReleaseUnmanagedObject(Sylenix.Utils.UnmanagedHandleA* self)
    {
        oar(((Sylenix.Utils.managedObjectCreatorBase*)(self)));
    }
    internal static unsafe void ReleaseUnmanagedObjectAlt(Sylenix.Utils.UnmanagedHandleB* self)
    {
        oar(((Sylenix.Utils.managedObjectCreatorBase*)(self)));
    }
    /// <summary>
    /// First-word inequality on iterator stores. It always returns the opposite of IsSameIterator.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDifferentIterator(NativeLayouts.IteratorStore* self, NativeLayouts.IteratorStore* _Right)
    {
        return !(*(long*)(self) == *(long*)(_Right));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameIterator(NativeLayouts.IteratorStore* self, NativeLayouts.IteratorStore* _Right)
    {
        return *(long*)(self) == *(long*)(_Right);
    }
    /// <summary>
    /// Reads the current target address. No bounds or null check is made.
    /// </summary>
    internal static unsafe SylenixNative.Index* ReadIteratorTarget(NativeLayouts.IteratorStore* self)
    {
        return *(SylenixNative.Index**)(self);
    }
    internal static unsafe SylenixNative.Index* ReadReverseTarget(NativeLayouts.RangeCursor* self)
    {
        return *(SylenixNative.Index**)(self);
    }
    /// <summary>
    /// Turns the stored 64-bit value into an IntPtr, converts that to a GCHandle, and casts its
    /// Target. A zero value, as left by FreeStrategyHandle, makes the conversion throw
    /// InvalidOperationException. A target of another type makes the cast throw
    /// InvalidCastException. A null target returns null.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe Sylenix.DentalDB.MillStrategy GetMillStrategyFromHandle(msclr.StrategyHandle* self)
    {
        return ((Sylenix.DentalDB.MillStrategy)(((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(long*)(self))))).Target);
    }
    /// <summary>
    /// Same conversion and failure cases as GetMillStrategyFromHandle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal static unsafe Sylenix.DentalDB.MillStrategy GetMillStrategyFromHandleAlt(msclr.StrategyHandle* self)
    {
        return ((Sylenix.DentalDB.MillStrategy)(((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(long*)(self))))).Target);
    }
    /// <summary>
    /// Frees the handle first and only then zeroes the word. Zeroing first would lose the handle
    /// value needed for Free. Once zeroed, a second Free or Get on this word throws instead of
    /// touching a released slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal static unsafe void FreeStrategyHandle(msclr.StrategyHandle* self)
    {
        ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(long*)(self)))).Free();
        *(long*)(self) = 0;
    }
    /// <summary>
    /// Allocates a new normal GCHandle to other's target, so self and other then own separate
    /// handles and each needs its own FreeStrategyHandle. Any handle already in self is overwritten
    /// here, not freed. If other holds zero, the conversion throws before self is written.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static unsafe msclr.StrategyHandle* AssignStrategyHandle(msclr.StrategyHandle* self, msclr.StrategyHandle* other)
    {
        *(long*)(self) = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(long*)(other)))).Target))).ToInt64();
        return self;
    }
    /// <summary>
    /// GCHandle.Alloc keeps the strategy object reachable until the handle is freed. A null
    /// strategy still yields a valid handle, and GetMillStrategyFromHandle then returns null. Any
    /// previous value in self is overwritten.
    /// </summary>
    internal static unsafe msclr.StrategyHandle* SetStrategyHandle(msclr.StrategyHandle* self, Sylenix.DentalDB.MillStrategy strategy)
    {
        *(long*)(self) = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(strategy))).ToInt64();
        return self;
    }
    /// <summary>
    /// Copies the container's first word into the iterator, giving it the same starting address.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorStore* CopyIteratorFromContainer(NativeLayouts.ContainerRoot* self, NativeLayouts.IteratorStore* result)
    {
        *(long*)(result) = *(long*)(self);
        return result;
    }
    internal static unsafe NativeLayouts.RangeCursor* CopyReverseIteratorFromContainer(NativeLayouts.ContainerRoot* self, NativeLayouts.RangeCursor* result)
    {
        *(long*)(result) = *(long*)(self);
        return result;
    }
    /// <summary>
    /// Forwards the value to mnv without checks.
    /// </summary>
    internal static unsafe void AddContainerValue(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _Val)
    {
        mnv(self, _Val);
    }
    /// <summary>
    /// Forwards to mrj, which performs the reset.
    /// </summary>
    internal static unsafe void ResetContainerStorage(NativeLayouts.ContainerRoot* self)
    {
        mrj(self);
    }
    /// <summary>
    /// First-word inequality on tree node handles.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDifferentNode(NativeLayouts.TreeNode* self, NativeLayouts.TreeNode* _Right)
    {
        return !(*(long*)(self) == *(long*)(_Right));
    }
    /// <summary>
    /// Returns the Journal pointer stored in the first word.
    /// </summary>
    internal static unsafe SylenixNative.Journal* ReadNodeValue(NativeLayouts.TreeNode* self)
    {
        return *(SylenixNative.Journal**)(self);
    }
    /// <summary>
    /// Copies one 64-bit word from source to target and returns the target.
    /// </summary>
    internal static unsafe NativeLayouts.TreeNodeTarget* CopyTreeNodeSourceToTarget(NativeLayouts.TreeNodeSource* self, NativeLayouts.TreeNodeTarget* result)
    {
        *(long*)(result) = *(long*)(self);
        return result;
    }
    /// <summary>
    /// Adds _Pos × 40 to the base address in the first word, matching the 40-byte elements of
    /// AllocateTemplates. Position 3 lands 120 bytes in. There is no bounds check, so _Pos must be
    /// below the container's element count.
    /// </summary>
    internal static unsafe mellanor.millTemplateType* GetTemplateAt(NativeLayouts.TemplateContainer* self, ulong _Pos)
    {
        return (mellanor.millTemplateType*)(*(byte**)(self) + _Pos * 40);
    }
    /// <summary>
    /// Forwards to mpm.
    /// </summary>
    internal static unsafe void SetTemplateAt(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* _Val)
    {
        mpm(self, _Val);
    }
    /// <summary>
    /// Forwards to msd.
    /// </summary>
    internal static unsafe void ClearTemplates(NativeLayouts.TemplateContainer* self)
    {
        msd(self);
    }
    /// <summary>
    /// Returns only the bits present in both the word and the mask. A word of 0x0F with mask 0x06
    /// gives 0x06.
    /// </summary>
    internal static unsafe uint ReadMaskedFlags(SylenixNative.FlagWord* self, uint mask)
    {
        return *(uint*)(self) & mask;
    }
    /// <summary>
    /// True when any bit of fl is set, not only when all of them are. A word of 0x04 with fl 0x06
    /// returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasFlags(SylenixNative.FlagWord* self, uint fl)
    {
        return ((*(uint*)(self) & (uint)fl) != 0);
    }
    /// <summary>
    /// Forwards to mpt.
    /// </summary>
    internal static unsafe void StoreObjectInfo(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* _Val)
    {
        mpt(self, _Val);
    }
    /// <summary>
    /// Forwards to msg.
    /// </summary>
    internal static unsafe void ClearObjectInfos(NativeLayouts.ObjectInfoContainer* self)
    {
        msg(self);
    }
    /// <summary>
    /// Forwards to mpy unchanged.
    /// </summary>
    internal static unsafe void StoreOzValue(NativeLayouts.OzContainer* self, NativeLayouts.EntryPtrHolder* _Val)
    {
        mpy(self, _Val);
    }
    /// <summary>
    /// Reads the first word as a string pointer.
    /// </summary>
    internal static unsafe SylenixNative.@string* ReadStringHandle(NativeLayouts.StringHolder* self)
    {
        return *(SylenixNative.@string**)(self);
    }
    /// <summary>
    /// Calls msm with 0 as its second argument.
    /// </summary>
    internal static unsafe void ClearFhStorage(NativeLayouts.FhHolder* self)
    {
        msm(self, 0);
    }
    internal static unsafe void NoOpAssignIterator(NativeLayouts.IteratorStore* self, NativeLayouts.IteratorStore* _Right)
    { }
    /// <summary>
    /// Moves forward 16 bytes, one Index element, matching the 16-byte size in AllocateTargets.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorStore* AdvanceIterator(NativeLayouts.IteratorStore* self)
    {
        *(long*)(self) = *(long*)(self) + 16;
        return self;
    }
    internal static unsafe NativeLayouts.IteratorStore* BindIterator(NativeLayouts.IteratorStore* self, SylenixNative.Index* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Index**)(self) = _Parg;
        return self;
    }
    /// <summary>
    /// Also adds 16, moving the address upward exactly like AdvanceIterator.
    /// </summary>
    internal static unsafe NativeLayouts.RangeCursor* AdvanceReverseIterator(NativeLayouts.RangeCursor* self)
    {
        *(long*)(self) = *(long*)(self) + 16;
        return self;
    }
    /// <summary>
    /// Stores only the target pointer; the container is not kept.
    /// </summary>
    internal static unsafe NativeLayouts.RangeCursor* BindReverseIterator(NativeLayouts.RangeCursor* self, SylenixNative.Index* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Index**)(self) = _Parg;
        return self;
    }
    /// <summary>
    /// Reinterprets the block's start as an Index pointer slot. Nothing is read.
    /// </summary>
    internal static unsafe SylenixNative.Index** AsTargetPtrSlot(NativeLayouts.NativeBlock24V92* self)
    {
        return (SylenixNative.Index**)(self);
    }
    internal static unsafe SylenixNative.Index** AsTargetPtrSlotAlt(NativeLayouts.NativeBlock24V92* self)
    {
        return (SylenixNative.Index**)(self);
    }
    /// <summary>
    /// Same address, viewed as FirstHandle.
    /// </summary>
    internal static unsafe NativeLayouts.FirstHandle* AsFirstHandle(NativeLayouts.NativeBlock24V92* self)
    {
        return (NativeLayouts.FirstHandle*)(self);
    }
    internal static unsafe NativeLayouts.FirstHandle* AsFirstHandleAlt(NativeLayouts.NativeBlock24V92* self)
    {
        return (NativeLayouts.FirstHandle*)(self);
    }
    /// <summary>
    /// Same address, viewed as AllocatorBase2, the type the Index allocation and copy helpers
    /// expect.
    /// </summary>
    internal static unsafe NativeLayouts.AllocatorBase2* AsSecondHandle(NativeLayouts.NativeBlock24V92* self)
    {
        return (NativeLayouts.AllocatorBase2*)(self);
    }
    internal static unsafe NativeLayouts.AllocatorBase2* AsSecondHandleAlt(NativeLayouts.NativeBlock24V92* self)
    {
        return (NativeLayouts.AllocatorBase2*)(self);
    }
    internal static unsafe void NoOpResetSecond(NativeLayouts.NativeBlock24V92* self, NativeLayouts.AllocatorBase2* _Al)
    { }
    /// <summary>
    /// Views the block's start as a slot holding a template pointer.
    /// </summary>
    internal static unsafe mellanor.millTemplateType** AsTemplateSlot(NativeLayouts.NativeBlock24V111* self)
    {
        return (mellanor.millTemplateType**)(self);
    }
    internal static unsafe mellanor.millTemplateType** AsTemplateSlotAlt(NativeLayouts.NativeBlock24V111* self)
    {
        return (mellanor.millTemplateType**)(self);
    }
    /// <summary>
    /// Same address, viewed as TemplateBuffer for the template allocation and copy helpers.
    /// </summary>
    internal static unsafe NativeLayouts.TemplateBuffer* AsTemplateBuffer(NativeLayouts.NativeBlock24V111* self)
    {
        return (NativeLayouts.TemplateBuffer*)(self);
    }
    internal static unsafe void NoOpRangeInsert(NativeLayouts.ContainerRoot* self, SylenixNative.Index* first, SylenixNative.Index* last)
    { }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameNode(NativeLayouts.TreeNode* self, NativeLayouts.TreeNode* _Right)
    {
        return *(long*)(self) == *(long*)(_Right);
    }
    internal static unsafe NativeLayouts.TreeNode* AdvanceNode(NativeLayouts.TreeNode* self)
    {
        *(long*)(self) = *(long*)(self) + 16;
        return self;
    }
    internal static unsafe NativeLayouts.TreeNode* BindNode(NativeLayouts.TreeNode* self, SylenixNative.Journal* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Journal**)(self) = _Parg;
        return self;
    }
    internal static unsafe NativeLayouts.TreeNodeTarget* BindNodeTarget(NativeLayouts.TreeNodeTarget* self, SylenixNative.Journal* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Journal**)(self) = _Parg;
        return self;
    }
    /// <summary>
    /// Views the block's start as a slot holding a Journal pointer.
    /// </summary>
    internal static unsafe SylenixNative.Journal** AsNodeValueSlot(NativeLayouts.NativeBlock24V91* self)
    {
        return (SylenixNative.Journal**)(self);
    }
    internal static unsafe NativeLayouts.NodeHandleValue* AsNodeHandle(NativeLayouts.NativeBlock24V91* self)
    {
        return (NativeLayouts.NodeHandleValue*)(self);
    }
    /// <summary>
    /// Same address, viewed as ObjectInfoBuffer.
    /// </summary>
    internal static unsafe NativeLayouts.ObjectInfoBuffer* AsObjectInfoHandle(NativeLayouts.NativeBlock24V74* self)
    {
        return (NativeLayouts.ObjectInfoBuffer*)(self);
    }
    internal static unsafe void NoOpTemplateRange(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* first, mellanor.millTemplateType* last)
    { }
    internal static unsafe void NoOpObjectInfoRange(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* first, SylenixNative.objectInfo* last)
    { }
    internal static unsafe void NoOpOzRange(NativeLayouts.OzContainer* self, NativeLayouts.EntryPtrHolder* first, NativeLayouts.EntryPtrHolder* last)
    { }
    /// <summary>
    /// Reads the first word as a string pointer. A zero word returns null.
    /// </summary>
    internal static unsafe SylenixNative.@string* ReadIdString(NativeLayouts.IdHolder* self)
    {
        return *(SylenixNative.@string**)(self);
    }
    /// <summary>
    /// Reinterpretation only. The pair source's address is viewed as FirstHandle.
    /// </summary>
    internal static unsafe NativeLayouts.FirstHandle* AsFirstHandleFromAqr(NativeLayouts.PairSource* self)
    {
        return (NativeLayouts.FirstHandle*)(self);
    }
    internal static unsafe NativeLayouts.FirstHandle* AsFirstHandleFromAqrAlt(NativeLayouts.PairSource* self)
    {
        return (NativeLayouts.FirstHandle*)(self);
    }
    internal static unsafe NativeLayouts.AllocatorBase2* AsSecondHandleFromAqr(NativeLayouts.PairSource* self)
    {
        return (NativeLayouts.AllocatorBase2*)(self);
    }
    internal static unsafe NativeLayouts.AllocatorBase2* AsSecondHandleFromAqrAlt(NativeLayouts.PairSource* self)
    {
        return (NativeLayouts.AllocatorBase2*)(self);
    }
    internal static unsafe void NoOpResetFirst(NativeLayouts.NativeBlock24V92* self)
    { }
    internal static unsafe NativeLayouts.TemplateBuffer* AsTemplateBufferFromAqs(NativeLayouts.AqsHolder* self)
    {
        return (NativeLayouts.TemplateBuffer*)(self);
    }
    internal static unsafe NativeLayouts.AqtHandle* AsAqtFromTemplateSlot(NativeLayouts.NativeBlock24V111* self)
    {
        return (NativeLayouts.AqtHandle*)(self);
    }
    internal static unsafe NativeLayouts.AqtHandle* AsAqtFromTemplateSlotAlt(NativeLayouts.NativeBlock24V111* self)
    {
        return (NativeLayouts.AqtHandle*)(self);
    }
    internal static unsafe void NoOpResetTemplateSlot(NativeLayouts.NativeBlock24V111* self)
    { }
    /// <summary>
    /// Passes the bounds and self, reinterpreted as AllocatorBase2, to mvi.
    /// </summary>
    internal static unsafe void AssignRangeToContainer(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last)
    {
        mvi(_First, _Last, ((NativeLayouts.AllocatorBase2*)(self)));
    }
    internal static unsafe NativeLayouts.NodeHandleValue* AsNodeHandleFromAfb(NativeLayouts.AfbHandle* self)
    {
        return (NativeLayouts.NodeHandleValue*)(self);
    }
    internal static unsafe void NoOpAssignNode(NativeLayouts.TreeNode* self, NativeLayouts.TreeNode* _Right)
    { }
    internal static unsafe NativeLayouts.ObjectInfoBuffer* AsObjectInfoHandleAlt(NativeLayouts.ObjectInfoSource* self)
    {
        return (NativeLayouts.ObjectInfoBuffer*)(self);
    }
    /// <summary>
    /// Views the block's start as an objectInfo pointer slot.
    /// </summary>
    internal static unsafe SylenixNative.objectInfo** AsObjectInfoSlot(NativeLayouts.NativeBlock24V74* self)
    {
        return (SylenixNative.objectInfo**)(self);
    }
    internal static unsafe NativeLayouts.ObjectInfoEnd* AsObjectInfoEndHandle(NativeLayouts.NativeBlock24V74* self)
    {
        return (NativeLayouts.ObjectInfoEnd*)(self);
    }
    internal static unsafe void NoOpResetObjectInfos(NativeLayouts.NativeBlock24V74* self)
    { }
    /// <summary>
    /// Forwards the bounds and self as TemplateBuffer to mvj.
    /// </summary>
    internal static unsafe void CopyTemplateRange(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* _First, mellanor.millTemplateType* _Last)
    {
        mvj(_First, _Last, ((NativeLayouts.TemplateBuffer*)(self)));
    }
    /// <summary>
    /// Forwards the bounds and self as ObjectInfoBuffer to mvk.
    /// </summary>
    internal static unsafe void CopyObjectInfoRange(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* _First, SylenixNative.objectInfo* _Last)
    {
        mvk(_First, _Last, ((NativeLayouts.ObjectInfoBuffer*)(self)));
    }
    internal static unsafe NativeLayouts.AqtHandle* AsAqtFromAqs(NativeLayouts.AqsHolder* self)
    {
        return (NativeLayouts.AqtHandle*)(self);
    }
    internal static unsafe NativeLayouts.AqtHandle* AsAqtFromAqsAlt(NativeLayouts.AqsHolder* self)
    {
        return (NativeLayouts.AqtHandle*)(self);
    }
    internal static unsafe NativeLayouts.ObjectInfoEnd* AsEndHandleFromAqy(NativeLayouts.ObjectInfoSource* self)
    {
        return (NativeLayouts.ObjectInfoEnd*)(self);
    }
    internal static unsafe SylenixNative.objectInfo** AsObjectInfoSlotAlt(NativeLayouts.NativeBlock24V74* self)
    {
        return (SylenixNative.objectInfo**)(self);
    }
    internal static unsafe NativeLayouts.ObjectInfoEnd* AsEndHandleAlt(NativeLayouts.NativeBlock24V74* self)
    {
        return (NativeLayouts.ObjectInfoEnd*)(self);
    }
    internal static unsafe NativeLayouts.ObjectInfoEnd* AsEndHandleAlt2(NativeLayouts.ObjectInfoSource* self)
    {
        return (NativeLayouts.ObjectInfoEnd*)(self);
    }
    /// <summary>
    /// Reads the cursor's current Index address with no check.
    /// </summary>
    internal static unsafe SylenixNative.Index* ReadReverseIteratorTarget(NativeLayouts.RangeCursor* _It)
    {
        return *(SylenixNative.Index**)(_It);
    }
    internal static unsafe NativeLayouts.FirstHandle* PassThroughFirstHandle(NativeLayouts.FirstHandle* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeLayouts.FirstHandle* PassThroughFirstHandleAlt(NativeLayouts.FirstHandle* _Val)
    {
        return _Val;
    }
    internal static unsafe NativeLayouts.ContainerRoot* PassThroughContainer(NativeLayouts.ContainerRoot* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Builds an empty forward_iterator_tag value so that myk receives one, then forwards the range
    /// to it.
    /// </summary>
    internal static unsafe void AssignRangeForward(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last)
    {
        NativeLayouts.forward_iterator_tag tag = default(NativeLayouts.forward_iterator_tag);
        myk(self, _First, _Last, tag);
    }
    internal static unsafe SylenixNative.Index* PassThroughTarget(SylenixNative.Index* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.Index* PassThroughTargetAlt(SylenixNative.Index* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe NativeLayouts.NodeHandleValue* PassThroughNodeHandle(NativeLayouts.NodeHandleValue* _Val)
    {
        return _Val;
    }
    internal static unsafe mellanor.millTemplateType* PassThroughTemplate(mellanor.millTemplateType* _Arg)
    {
        return _Arg;
    }
    internal static unsafe mellanor.millTemplateType* PassThroughTemplateAlt(mellanor.millTemplateType* _Arg)
    {
        return _Arg;
    }
    internal static unsafe mellanor.millTemplateType* PassThroughTemplatePtr(mellanor.millTemplateType* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe SylenixNative.objectInfo* PassThroughObjectInfo(SylenixNative.objectInfo* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.objectInfo* PassThroughObjectInfoAlt(SylenixNative.objectInfo* _Arg)
    {
        return _Arg;
    }
    internal static unsafe SylenixNative.objectInfo* PassThroughObjectInfoPtr(SylenixNative.objectInfo* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe NativeLayouts.EntryPtrHolder* PassThroughOz(NativeLayouts.EntryPtrHolder* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Forwards destination and source to mvl. The tag pointer is not passed on.
    /// </summary>
    internal static unsafe void ConstructOzAt(NativeLayouts.ConstructorTag* allocator, NativeLayouts.EntryPtrHolder* _Ptr, NativeLayouts.EntryPtrHolder* value)
    {
        mvl(_Ptr, value);
    }
    internal static unsafe void NoOpSwapSecond(NativeLayouts.AllocatorBase2* _Left, NativeLayouts.AllocatorBase2* _Right)
    { }
    internal static unsafe SylenixNative.Index* ReadReverseIteratorValue(NativeLayouts.RangeCursor* self)
    {
        return *(SylenixNative.Index**)(self);
    }
    /// <summary>
    /// Calls myx, which returns nothing. CopyRangeToContainerEnd below makes the same call shape to
    /// myo and returns its pointer.
    /// </summary>
    internal static unsafe void CopyRangeToContainer(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last, SylenixNative.Index* _Dest)
    {
        myx(_First, _Last, _Dest, ((NativeLayouts.AllocatorBase2*)(self)));
    }
    internal static unsafe SylenixNative.Index* CopyRangeToContainerEnd(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last, SylenixNative.Index* _Dest)
    {
        return myo(_First, _Last, _Dest, ((NativeLayouts.AllocatorBase2*)(self)));
    }
    /// <summary>
    /// ulong.MaxValue / 16, the overflow bound that AllocateTargets also uses.
    /// </summary>
    internal static unsafe ulong MaxContainerCount(NativeLayouts.ContainerRoot* self)
    {
        return 1152921504606846975;
    }
    internal static unsafe SylenixNative.Index* AllocateTargets(NativeLayouts.AllocatorBase2* self, ulong _Count)
    {
        ulong size = _Count * 16;
        if (1152921504606846975 < _Count)
            size = ulong.MaxValue;
        void* block;
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (SylenixNative.Index*)(block);
    }
    internal static unsafe NativeLayouts.AllocatorBase2* PassThroughSecond(NativeLayouts.AllocatorBase2* self)
    {
        return self;
    }
    /// <summary>
    /// Forwards to myy, with self viewed as TemplateBuffer.
    /// </summary>
    internal static unsafe void CopyTemplateRangeTo(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* _First, mellanor.millTemplateType* _Last, mellanor.millTemplateType* _Dest)
    {
        myy(_First, _Last, _Dest, ((NativeLayouts.TemplateBuffer*)(self)));
    }
    internal static unsafe mellanor.millTemplateType* CopyTemplateRangeToEnd(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* _First, mellanor.millTemplateType* _Last, mellanor.millTemplateType* _Dest)
    {
        return myq(_First, _Last, _Dest, ((NativeLayouts.TemplateBuffer*)(self)));
    }
    /// <summary>
    /// 461168601842738790 is ulong.MaxValue / 40 rounded down, the largest template count whose
    /// byte size fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxTemplateCount(NativeLayouts.TemplateContainer* self)
    {
        return 461168601842738790;
    }
    internal static unsafe mellanor.millTemplateType* AllocateTemplates(NativeLayouts.TemplateBuffer* self, ulong _Count)
    {
        ulong size = _Count * 40;
        if (461168601842738790 < _Count)
            size = ulong.MaxValue;
        void* block;
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (mellanor.millTemplateType*)(block);
    }
    internal static unsafe NativeLayouts.TemplateBuffer* PassThroughTemplateBuffer(NativeLayouts.TemplateBuffer* self)
    {
        return self;
    }
    /// <summary>
    /// Forwards to myz, with self viewed as ObjectInfoBuffer.
    /// </summary>
    internal static unsafe void CopyObjectInfoRangeTo(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* _First, SylenixNative.objectInfo* _Last, SylenixNative.objectInfo* _Dest)
    {
        myz(_First, _Last, _Dest, ((NativeLayouts.ObjectInfoBuffer*)(self)));
    }
    internal static unsafe SylenixNative.objectInfo* CopyObjectInfoRangeToEnd(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* _First, SylenixNative.objectInfo* _Last, SylenixNative.objectInfo* _Dest)
    {
        return myt(_First, _Last, _Dest, ((NativeLayouts.ObjectInfoBuffer*)(self)));
    }
    /// <summary>
    /// 384307168202282325 is ulong.MaxValue / 48 rounded down, matching the 48-byte objectInfo
    /// size.
    /// </summary>
    internal static unsafe ulong MaxObjectInfoCount(NativeLayouts.ObjectInfoContainer* self)
    {
        return 384307168202282325;
    }
    internal static unsafe SylenixNative.objectInfo* AllocateObjectInfos(NativeLayouts.ObjectInfoBuffer* self, ulong _Count)
    {
        ulong size = _Count * 48;
        if (384307168202282325 < _Count)
            size = ulong.MaxValue;
        void* block;
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (SylenixNative.objectInfo*)(block);
    }
    internal static unsafe NativeLayouts.ObjectInfoBuffer* PassThroughObjectInfoBuffer(NativeLayouts.ObjectInfoBuffer* self)
    {
        return self;
    }
    /// <summary>
    /// Forwards to mza, with self viewed as ConstructorTag.
    /// </summary>
    internal static unsafe void CopyOzRangeTo(NativeLayouts.OzContainer* self, NativeLayouts.EntryPtrHolder* _First, NativeLayouts.EntryPtrHolder* _Last, NativeLayouts.EntryPtrHolder* _Dest)
    {
        mza(_First, _Last, _Dest, ((NativeLayouts.ConstructorTag*)(self)));
    }
    internal static unsafe NativeLayouts.EntryPtrHolder* CopyOzRangeToEnd(NativeLayouts.OzContainer* self, NativeLayouts.EntryPtrHolder* _First, NativeLayouts.EntryPtrHolder* _Last, NativeLayouts.EntryPtrHolder* _Dest)
    {
        return myv(_First, _Last, _Dest, ((NativeLayouts.ConstructorTag*)(self)));
    }
    /// <summary>
    /// Same bound as MaxTemplateCount, because these entries are also 40 bytes.
    /// </summary>
    internal static unsafe ulong MaxOzCount(NativeLayouts.OzContainer* self)
    {
        return 461168601842738790;
    }
    /// <summary>
    /// Uses 40 bytes per entry with the same routing as AllocateTemplates. A count of 0 returns
    /// null without calling either allocator.
    /// </summary>
    internal static unsafe NativeLayouts.EntryPtrHolder* AllocateOz(NativeLayouts.ConstructorTag* self, ulong _Count)
    {
        ulong size = _Count * 40;
        if (461168601842738790 < _Count)
            size = ulong.MaxValue;
        void* block;
        if (size >= 4096)
            block = jid(size);
        else if (size != 0)
            block = @new(size);
        else
            block = null;
        return (NativeLayouts.EntryPtrHolder*)(block);
    }
    internal static unsafe NativeLayouts.ConstructorTag* PassThroughOzBuffer(NativeLayouts.ConstructorTag* self)
    {
        return self;
    }
    /// <summary>
    /// Same 16-byte bound as MaxContainerCount, so container and allocator limits agree.
    /// </summary>
    internal static unsafe ulong MaxSecondCount(NativeLayouts.AllocatorBase2* allocator)
    {
        return 1152921504606846975;
    }
    internal static unsafe NativeLayouts.TemplateBuffer* AsTemplateBufferAlt(NativeLayouts.NativeBlock24V111* self)
    {
        return (NativeLayouts.TemplateBuffer*)(self);
    }
    /// <summary>
    /// The tag does not change the call; it reaches myx like CopyRangeToContainer.
    /// </summary>
    internal static unsafe void CopyRangeToContainerTagged(NativeLayouts.ContainerRoot* self, SylenixNative.Index* _First, SylenixNative.Index* _Last, SylenixNative.Index* _Dest, NativeLayouts.AllocTag tag)
    {
        myx(_First, _Last, _Dest, ((NativeLayouts.AllocatorBase2*)(self)));
    }
    /// <summary>
    /// Same bound as MaxObjectInfoCount.
    /// </summary>
    internal static unsafe ulong MaxObjectInfoBufferCount(NativeLayouts.ObjectInfoBuffer* allocator)
    {
        return 384307168202282325;
    }
    internal static unsafe NativeLayouts.ObjectInfoBuffer* AsObjectInfoHandleAlt2(NativeLayouts.NativeBlock24V74* self)
    {
        return (NativeLayouts.ObjectInfoBuffer*)(self);
    }
    /// <summary>
    /// Same bound as MaxTemplateCount.
    /// </summary>
    internal static unsafe ulong MaxTemplateBufferCount(NativeLayouts.TemplateBuffer* allocator)
    {
        return 461168601842738790;
    }
    /// <summary>
    /// The tag does not change the call; it reaches myy like CopyTemplateRangeTo.
    /// </summary>
    internal static unsafe void CopyTemplateRangeToTagged(NativeLayouts.TemplateContainer* self, mellanor.millTemplateType* _First, mellanor.millTemplateType* _Last, mellanor.millTemplateType* _Dest, NativeLayouts.AllocTag tag)
    {
        myy(_First, _Last, _Dest, ((NativeLayouts.TemplateBuffer*)(self)));
    }
    /// <summary>
    /// The tag does not change the call; it reaches myz like CopyObjectInfoRangeTo.
    /// </summary>
    internal static unsafe void CopyObjectInfoRangeToTagged(NativeLayouts.ObjectInfoContainer* self, SylenixNative.objectInfo* _First, SylenixNative.objectInfo* _Last, SylenixNative.objectInfo* _Dest, NativeLayouts.AllocTag tag)
    {
        myz(_First, _Last, _Dest, ((NativeLayouts.ObjectInfoBuffer*)(self)));
    }
    /// <summary>
    /// Same 40-byte bound as MaxOzCount.
    /// </summary>
    internal static unsafe ulong MaxOzBufferCount(NativeLayouts.ConstructorTag* allocator)
    {
        return 461168601842738790;
    }
    internal static unsafe NativeLayouts.ConstructorTag* AsOzBufferFromMj(NativeLayouts.NativeBlock24V113* self)
    {
        return (NativeLayouts.ConstructorTag*)(self);
    }
    /// <summary>
    /// The tag does not change the call; it reaches mza like CopyOzRangeTo.
    /// </summary>
    internal static unsafe void CopyOzRangeToTagged(NativeLayouts.OzContainer* self, NativeLayouts.EntryPtrHolder* _First, NativeLayouts.EntryPtrHolder* _Last, NativeLayouts.EntryPtrHolder* _Dest, NativeLayouts.AllocTag tag)
    {
        mza(_First, _Last, _Dest, ((NativeLayouts.ConstructorTag*)(self)));
    }
    internal static unsafe NativeLayouts.TemplateBuffer* AsTemplateBufferFromAqsAlt(NativeLayouts.AqsHolder* self)
    {
        return (NativeLayouts.TemplateBuffer*)(self);
    }
    internal static unsafe NativeLayouts.ObjectInfoBuffer* AsObjectInfoHandleFromAqy(NativeLayouts.ObjectInfoSource* self)
    {
        return (NativeLayouts.ObjectInfoBuffer*)(self);
    }
    internal static unsafe NativeLayouts.ConstructorTag* AsOzBufferFromPz(NativeLayouts.OzSource2* self)
    {
        return (NativeLayouts.ConstructorTag*)(self);
    }
    /// <summary>
    /// Returns the pointer exactly as given.
    /// </summary>
    internal static unsafe a.BkType* PassThroughBk(a.BkType* _Arg)
    {
        return _Arg;
    }
    internal static unsafe a.ChType* PassThroughCh(a.ChType* _Arg)
    {
        return _Arg;
    }
}
