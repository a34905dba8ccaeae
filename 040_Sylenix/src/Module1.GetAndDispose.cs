internal partial class Module1
{
    /// <summary>
    /// Copies one record into another and returns the destination, so assignments can be chained.
    /// The string part at offset 0 goes to MoveAssignWideString with 0 and uint.MaxValue as its two
    /// range arguments. The Guid at offset 28 then goes to hzu.
    /// </summary>
    internal static unsafe NativeCore.objectInfo* AssignObjectRecord(NativeCore.objectInfo* d, NativeCore.objectInfo* rhs)
    {
        // When both pointers hold the same address, nothing is copied. Assigning a record to
        // itself would otherwise give both helpers the same memory as source and destination.
        if ((nint)d != (nint)rhs)
        {
            MoveAssignWideString((std.NativeStringBuffer*)d, (std.NativeStringBuffer*)rhs, 0u, uint.MaxValue);
            hzu((NativeCore.Guid*)((nint)d + 28), (NativeCore.Guid*)((nint)rhs + 28));
        }

        return d;
    }

    /// <summary>
    /// The string sits at offset 0 of the record, so the record address is reused unchanged as the
    /// string address.
    /// </summary>
    internal static unsafe NativeCore.@string* CastToNativeString(NativeCore.objectInfo* d)
    {
        return (NativeCore.@string*)d;
    }

    /// <summary>
    /// Returns the address of the Guid at offset 28 without reading it. Callers may write through
    /// the result.
    /// </summary>
    internal static unsafe NativeCore.Guid* GetGuidField(NativeCore.objectInfo* d)
    {
        return (NativeCore.Guid*)((nint)d + 28);
    }

    /// <summary>
    /// Empties, in place, the string stored at the start of the record. Afterwards offset 20 holds
    /// 7, offset 16 holds 0 and the first char is 0. A second call therefore finds a value below 8
    /// and frees nothing.
    /// </summary>
    internal static unsafe void ResetObjectRecord(NativeCore.objectInfo* d)
    {
        NativeCore.objectInfo* f = (NativeCore.objectInfo*)((nint)d + 20);
        // The word at offset 20 decides ownership. A value of 8 or more marks the first word as a
        // separately allocated block, which is deleted. A smaller value frees nothing. For
        // example, 20 frees the block and 5 leaves memory alone.
        if (8u <= (uint)(*(int*)f))
        {
            delete(*(int*)d);
        }

        *(int*)f = 7;
        *(int*)((nint)d + 16) = 0;
        *(short*)d = 0;
    }

    /// <summary>
    /// Returns the opposite of what ibx reports for the pair: true when ibx returns false, and
    /// false otherwise. The U1 marshalling passes the bool to native code as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MachineToolReferenceNotEquals(veltezo.machinetoolRef* d, veltezo.machinetoolRef* rhs)
    {
        int i;
        if (!ibx(d, rhs))
        {
            i = 1;
        }
        else
        {
            i = 0;
        }

        bool f = i != 0;
        return f;
    }

    /// <summary>
    /// Every DisposeCreator method in this class has this same body. It views the creator as a
    /// managedObjectCreatorBase and hands it to gpp, so each creator type must start with that base
    /// layout.
    /// </summary>
    internal static unsafe void DisposeCreatorOne(Sylenix.Utils.ManagedCreatorOne* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorTwo(Sylenix.Utils.ManagedCreatorTwo* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorThree(Sylenix.Utils.ManagedCreatorThree* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorFour(Sylenix.Utils.ManagedCreatorFour* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorFive(Sylenix.Utils.ManagedCreatorFive* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorSix(Sylenix.Utils.ManagedCreatorSix* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorSeven(Sylenix.Utils.ManagedCreatorSeven* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorEight(Sylenix.Utils.ManagedCreatorEight* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorNine(Sylenix.Utils.ManagedCreatorNine* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    /// <summary>
    /// Sets the begin word, the end word and the word at offset 8 to zero. ClearRawVector treats
    /// this as the empty state. Addresses are held as 32-bit ints throughout this class, so these
    /// offsets assume 4-byte pointers.
    /// </summary>
    internal static unsafe std.RawVector* InitRawVector(std.RawVector* d)
    {
        *(int*)d = 0;
        *(int*)((nint)d + 4) = 0;
        *(int*)((nint)d + 8) = 0;
        return d;
    }

    /// <summary>
    /// Releases the vector's buffer and returns the vector to the state InitRawVector produces.
    /// Zeroing all three words at the end makes a repeated call do nothing.
    /// </summary>
    internal static unsafe void ClearRawVector(std.RawVector* d)
    {
        // A zero begin word means no buffer is held, so gnv, enc and delete are all skipped.
        // Otherwise the order is: gnv first, then enc over the begin-to-end range, and only then
        // the block at begin is freed.
        if (*(int*)d != 0)
        {
            gnv((std._Container_base0*)d);
            enc(d, *(int*)d, *(int*)((nint)d + 4));
            delete(*(int*)d);
        }

        *(int*)d = 0;
        *(int*)((nint)d + 4) = 0;
        *(int*)((nint)d + 8) = 0;
    }

    /// <summary>
    /// Copies the begin word into the caller's iterator storage and returns that same storage.
    /// GetRawVectorLast does the same with the end word at offset 4, so together the two span the
    /// stored elements.
    /// </summary>
    internal static unsafe std.RawIterator* GetRawVectorFirst(std.RawVector* d, std.RawIterator* f)
    {
        *(int*)f = *(int*)d;
        return f;
    }

    internal static unsafe std.RawIterator* GetRawVectorLast(std.RawVector* d, std.RawIterator* f)
    {
        *(int*)f = *(int*)((nint)d + 4);
        return f;
    }

    /// <summary>
    /// Reads the 32-bit word at offset 4 and returns its value as an address. It does not return
    /// the address of the field itself.
    /// </summary>
    internal static unsafe veltezo.fixtureType* GetFixtureKind(NativeCore.ElementValue* d)
    {
        return (veltezo.fixtureType*)(*(int*)((nint)d + 4));
    }

    /// <summary>
    /// Returns true exactly when the word at offset 4 is nonzero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasLinkedElement(NativeCore.ElementPointer* d)
    {
        int i;
        if (*(int*)((nint)d + 4) != 0)
        {
            i = 1;
        }
        else
        {
            i = 0;
        }

        bool f = i != 0;
        return f;
    }

    /// <summary>
    /// Uses the same three-word layout as RawVector. ClearElementVector mirrors ClearRawVector,
    /// using ene where that method uses enc.
    /// </summary>
    internal static unsafe std.ElementVector2* InitElementVector(std.ElementVector2* d)
    {
        *(int*)d = 0;
        *(int*)((nint)d + 4) = 0;
        *(int*)((nint)d + 8) = 0;
        return d;
    }

    internal static unsafe void ClearElementVector(std.ElementVector2* d)
    {
        if (*(int*)d != 0)
        {
            gnv((std._Container_base0*)d);
            ene(d, *(int*)d, *(int*)((nint)d + 4));
            delete(*(int*)d);
        }

        *(int*)d = 0;
        *(int*)((nint)d + 4) = 0;
        *(int*)((nint)d + 8) = 0;
    }

    /// <summary>
    /// Gives the count of 8-byte elements as (end - begin) &gt;&gt; 3, because subtraction binds
    /// tighter than shift. For example, begin 0x1000 and end 0x1018 span 24 bytes, giving 3. An
    /// empty vector gives 0.
    /// </summary>
    internal static unsafe uint GetElementVectorSize(std.ElementVector2* d)
    {
        return (uint)(*(int*)((nint)d + 4) - *(int*)d >> 3);
    }

    /// <summary>
    /// Computes the address of element _Pos as begin + _Pos * 8, with no range check, so _Pos must
    /// be below GetElementVectorSize. For example, _Pos 2 with begin 0x1000 gives 0x1010.
    /// </summary>
    internal static unsafe NativeCore.ElementPointer* GetElementAt(std.ElementVector2* d, uint _Pos)
    {
        return (NativeCore.ElementPointer*)((int)(_Pos * 8u) + *(int*)d);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualElementIterator(std.ElementIterator* d, std.ElementIterator* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// The iterator's first word is the node address; it is returned as a pointer.
    /// </summary>
    internal static unsafe std.ElementNode* GetForwardIteratorRoot(std.ForwardIterator* d)
    {
        return (std.ElementNode*)(*(int*)d);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualForwardIterator(std.ForwardIterator* d, std.ForwardIterator* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the record address held in the iterator's first word.
    /// </summary>
    internal static unsafe NativeCore.objectInfo* GetConstIteratorRoot(std.ConstIterator* d)
    {
        return (NativeCore.objectInfo*)(*(int*)d);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualConstIterator(std.ConstIterator* d, std.ConstIterator* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualReadIterator(std.ReadIterator* d, std.ReadIterator* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// The iterator's single word is the element address, and it is returned unchanged.
    /// </summary>
    internal static unsafe NativeCore.ElementValue* GetIteratorValue(std.RawIterator* d)
    {
        return (NativeCore.ElementValue*)(*(int*)d);
    }

    /// <summary>
    /// Copies the head node address stored at offset 4 of the container into f, then returns f.
    /// </summary>
    internal static unsafe std.LinkedNodeRef* GetContainerHeadRef(std.LinkedContainer* d, std.LinkedNodeRef* f)
    {
        *(int*)f = *(int*)((nint)d + 4);
        return f;
    }

    /// <summary>
    /// The element count is stored at offset 8 and read directly; the nodes are not walked.
    /// </summary>
    internal static unsafe uint GetContainerSize(std.LinkedContainer* d)
    {
        return (uint)(*(int*)((nint)d + 8));
    }

    /// <summary>
    /// Dereferences the reference and adds 12, because a node's value starts 12 bytes in.
    /// GetListNodeValue uses the same offset.
    /// </summary>
    internal static unsafe NativeCore.ElementValue* GetLinkedNodeValueAddress(std.LinkedNodeRef* d)
    {
        return (NativeCore.ElementValue*)(*(int*)d + 12);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualLinkedNode(std.LinkedNodeRef* d, std.LinkedNodeRef* _Right)
    {
        // True when both references hold the same node address. IsNotEqualLinkedNode returns the
        // opposite.
        return (byte)(*(int*)d == *(int*)_Right ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualLinkedNode(std.LinkedNodeRef* d, std.LinkedNodeRef* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Deletes the block whose address is at offset 4. The word is not cleared, so each holder must
    /// be freed at most once.
    /// </summary>
    internal static unsafe void FreeBufferHolder(std.BufferHolder* d)
    {
        delete(*(int*)((nint)d + 4));
    }

    /// <summary>
    /// The node layout used by these accessors: link at 0, left at 4, right at 8, value at 12, and
    /// flag bytes at 20 and 21.
    /// </summary>
    internal static unsafe NativeCore.ElementValue* GetListNodeValue(std.tr._Node* _Pnode)
    {
        return (NativeCore.ElementValue*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// The count argument is ignored; the element block is deleted as a whole.
    /// </summary>
    internal static unsafe void DeallocateElement(std.ElementAllocator2* d, NativeCore.ElementPointer* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.tr._Node** GetListNodeLink(std.tr._Node* _Pnode)
    {
        return (std.tr._Node**)_Pnode;
    }

    internal static unsafe void DeallocateListNode(std.ListAllocator* d, std.tr._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Reads the head node address from offset 4 and adds 4, giving the head's slot at offset 4.
    /// GetListNodeLeft returns that same slot for any node.
    /// </summary>
    internal static unsafe std.tr._Node** GetContainerHeadLink(std.LinkedContainer* d)
    {
        return (std.tr._Node**)(*(int*)((nint)d + 4) + 4);
    }

    internal static unsafe sbyte* GetListNodeFlagA(std.tr._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    internal static unsafe sbyte* GetListNodeFlagB(std.tr._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    internal static unsafe std.tr._Node** GetListNodeLeft(std.tr._Node* _Pnode)
    {
        return (std.tr._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.tr._Node** GetListNodeRight(std.tr._Node* _Pnode)
    {
        return (std.tr._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Calls epm with the container viewed as a BufferHolder and the value. Its result, along with
    /// false, goes to eor, which fills f. The same f is returned.
    /// </summary>
    internal static unsafe std.InsertResult* InsertValueIntoContainer(std.LinkedContainer* d, std.InsertResult* f, NativeCore.ElementValue* _Val)
    {
        eor(d, f, epm((std.BufferHolder*)d, _Val), false);
        return f;
    }

    /// <summary>
    /// Passes the range, the destination, the helper object at offset 12 of the container, 0 and a
    /// default tag to epq, and returns epq's pointer. CopyElementRange and CopyNodeElementRange
    /// follow the same pattern with epr and eri.
    /// </summary>
    internal static unsafe NativeCore.RangeIterator* CopyRangeIntoContainer(std.JyContainer* d, NativeCore.RangeIterator* _First, NativeCore.RangeIterator* _Last, NativeCore.RangeIterator* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag f = default(std._Nonscalar_ptr_iterator_tag);
        return epq(_First, _Last, _Ptr, (std.NativeAssignableValue*)((nint)d + 12), 0, f);
    }

    internal static unsafe NativeCore.ElementPointer* CopyElementRange(std.ElementVector2* d, NativeCore.ElementPointer* _First, NativeCore.ElementPointer* _Last, NativeCore.ElementPointer* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag f = default(std._Nonscalar_ptr_iterator_tag);
        return epr(_First, _Last, _Ptr, (std.ElementAllocator2*)((nint)d + 12), 0, f);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe NativeCore.ElementValue* IdentityElementValue(NativeCore.ElementValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A small value holds the reference inline at offset 4, so ibw receives the address of that
    /// field. The owned variant below instead reads a pointer from offset 4.
    /// </summary>
    internal static unsafe void SetSmallMachineToolReference(NativeCore.genericValue.SmallValue* d, veltezo.machinetoolRef* v)
    {
        ibw((veltezo.machinetoolRef*)((nint)d + 4), v);
    }

    /// <summary>
    /// This method and ReadSmallMachineToolReference return the same inline address at offset 4.
    /// </summary>
    internal static unsafe veltezo.machinetoolRef* GetSmallMachineToolReference(NativeCore.genericValue.SmallValue* d)
    {
        return (veltezo.machinetoolRef*)((nint)d + 4);
    }

    internal static unsafe veltezo.machinetoolRef* ReadSmallMachineToolReference(NativeCore.genericValue.SmallValue* d)
    {
        return (veltezo.machinetoolRef*)((nint)d + 4);
    }

    /// <summary>
    /// Returns false for every input.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSmallValueEmpty(NativeCore.genericValue.SmallValue* d)
    {
        return false;
    }

    internal static unsafe void* GetSmallRawPointer(NativeCore.genericValue.SmallValue* d)
    {
        return (void*)((nint)d + 4);
    }

    internal static unsafe void* ReadSmallRawPointer(NativeCore.genericValue.SmallValue* d)
    {
        return (void*)((nint)d + 4);
    }

    /// <summary>
    /// An owned value keeps an address at offset 4. A zero address means nothing is held, and ibw
    /// is skipped.
    /// </summary>
    internal static unsafe void ReleaseOwnedMachineToolReference(NativeCore.genericValue.OwnedValue* d, veltezo.machinetoolRef* v)
    {
        uint f = (uint)(*(int*)((nint)d + 4));
        if (f != 0u)
        {
            ibw((veltezo.machinetoolRef*)f, v);
        }
    }

    /// <summary>
    /// Returns the stored address itself, which may be zero. ReadOwnedMachineToolReference and
    /// GetOwnedRawPointer return the same word.
    /// </summary>
    internal static unsafe veltezo.machinetoolRef* GetOwnedMachineToolReference(NativeCore.genericValue.OwnedValue* d)
    {
        return (veltezo.machinetoolRef*)(*(int*)((nint)d + 4));
    }

    internal static unsafe veltezo.machinetoolRef* ReadOwnedMachineToolReference(NativeCore.genericValue.OwnedValue* d)
    {
        return (veltezo.machinetoolRef*)(*(int*)((nint)d + 4));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsOwnedValueTrivial(NativeCore.genericValue.OwnedValue* d)
    {
        return true;
    }

    internal static unsafe void* GetOwnedRawPointer(NativeCore.genericValue.OwnedValue* d)
    {
        return (void*)(*(int*)((nint)d + 4));
    }

    internal static unsafe void* ReadOwnedRawPointer(NativeCore.genericValue.OwnedValue* d)
    {
        return (void*)(*(int*)((nint)d + 4));
    }

    /// <summary>
    /// Builds a value at _Pdest from _Src through epu. A null _Pdest skips epu but still counts as
    /// success. If epu throws, f stays false, so the finally block calls the two-argument delete
    /// with that address before the exception leaves.
    /// </summary>
    internal static unsafe void ConstructAtAddress(std.AllocatorBase* _Alval, NativeCore.ElementValue* _Pdest, NativeCore.ElementValue* _Src)
    {
        NativeCore.ElementValue* d = _Pdest;
        bool f = false;
        try
        {
            if (_Pdest != null)
            {
                epu(_Pdest, _Src);
            }
            f = true;
        }
        finally
        {
            if (!f)
            {
                delete((void*)d, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void DisposeCreatorTen(Sylenix.Utils.ManagedCreatorTen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualStateIterator(std.StateIterator* d, std.StateIterator* _Right)
    {
        return (byte)((byte)(*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Follows the same sequence as ClearRawVector, with eqr over the begin-to-end range, and ends
    /// in the zeroed three-word state.
    /// </summary>
    internal static unsafe void ClearBufferVector(std.BufferVector* d)
    {
        if (*(int*)d != 0)
        {
            gnv((std._Container_base0*)d);
            eqr(d, *(int*)d, *(int*)((nint)d + 4));
            delete(*(int*)d);
        }

        *(int*)d = 0;
        *(int*)((nint)d + 4) = 0;
        *(int*)((nint)d + 8) = 0;
    }

    internal static unsafe void FreeOwnedBuffer(std.OwnedBuffer* d)
    {
        delete(*(int*)((nint)d + 4));
    }

    /// <summary>
    /// The tree node layout used by these accessors: link at 0, left at 4, right at 8, string key
    /// at 12, and flag bytes at 40 and 41.
    /// </summary>
    internal static unsafe std.es._Node** GetTreeNodeLink(std.es._Node* _Pnode)
    {
        return (std.es._Node**)_Pnode;
    }

    internal static unsafe NativeCore.@string* GetTreeNodeKey(std.es._Node* _Pnode)
    {
        return (NativeCore.@string*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// The count argument is ignored; the node is deleted as a whole.
    /// </summary>
    internal static unsafe void DeallocateTreeNode(std.TreeAllocator* d, std.es._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void DeallocateNodeElement(std.NativeCopyableValue* d, NativeCore.EfValue* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe sbyte* GetTreeNodeFlagA(std.es._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 40);
    }

    internal static unsafe sbyte* GetTreeNodeFlagB(std.es._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 41);
    }

    internal static unsafe std.es._Node** GetTreeNodeLeft(std.es._Node* _Pnode)
    {
        return (std.es._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.es._Node** GetTreeNodeRight(std.es._Node* _Pnode)
    {
        return (std.es._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Frees every node reachable from _Rootnode until it meets a node whose byte at offset 41 is
    /// nonzero. That node stops the walk and is not freed. For each node, the subtree at offset 8
    /// is erased by recursion, the key is emptied and the node is deleted. Recursion follows
    /// offset-8 links, while offset-0 links are walked in the loop.
    /// </summary>
    internal static unsafe void EraseTree(std.TreeContainerBase* d, std.es._Node* _Rootnode)
    {
        std.es._Node* f = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 41) == 0)
        {
            do
            {
                EraseTree(d, (std.es._Node*)(*(int*)((nint)f + 8)));
                // The next node is read from offset 0 before the current node is deleted, because
                // its memory cannot be read afterwards.
                f = (std.es._Node*)(*(int*)f);
                NativeCore.@string* i = (NativeCore.@string*)((nint)_Rootnode + 12);
                NativeCore.@string* m = (NativeCore.@string*)((nint)i + 20);
                // Empties the key the same way ResetObjectRecord does. The key's own block is
                // freed only when the word at offset 20 of the string is 8 or more.
                if (8u <= (uint)(*(int*)m))
                {
                    delete(*(int*)i);
                }

                *(int*)m = 7;
                *(int*)((nint)i + 16) = 0;
                *(short*)i = 0;
                delete((void*)_Rootnode);
                // Example: A links at offset 0 to B, B links at offset 0 to the flagged node S,
                // and both offset-8 links point at S. The recursive calls on S return at once, A
                // and then B are freed, and the loop stops at S.
                _Rootnode = f;
            }
            while (*(sbyte*)((nint)f + 41) == 0);
        }
    }

    /// <summary>
    /// Reads the head address from offset 4 of the container and adds 4, giving the head node's
    /// left slot.
    /// </summary>
    internal static unsafe std.es._Node** GetTreeHeadLink(std.TreeContainerBase* d)
    {
        return (std.es._Node**)(*(int*)((nint)d + 4) + 4);
    }

    internal static unsafe NativeCore.EfValue* CopyNodeElementRange(std.BufferVector* d, NativeCore.EfValue* _First, NativeCore.EfValue* _Last, NativeCore.EfValue* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag f = default(std._Nonscalar_ptr_iterator_tag);
        return eri(_First, _Last, _Ptr, (std.NativeCopyableValue*)((nint)d + 12), 0, f);
    }

    internal static unsafe NativeCore.@string* IdentityNativeString(NativeCore.@string* _Val)
    {
        return _Val;
    }

    internal static unsafe void DisposeCreatorEleven(Sylenix.Utils.ManagedCreatorEleven* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorTwelve(Sylenix.Utils.ManagedCreatorTwelve* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    /// <summary>
    /// The five components are 32-bit words at offsets 4, 8, 12, 16 and 20, returned as uint. A
    /// negative stored int therefore comes back as a large value; the sign is kept separately at
    /// offset 24.
    /// </summary>
    internal static unsafe uint GetDurationComponentOne(NativeCore.timeduration* d)
    {
        return (uint)(*(int*)((nint)d + 4));
    }

    internal static unsafe uint GetDurationComponentTwo(NativeCore.timeduration* d)
    {
        return (uint)(*(int*)((nint)d + 8));
    }

    internal static unsafe uint GetDurationComponentThree(NativeCore.timeduration* d)
    {
        return (uint)(*(int*)((nint)d + 12));
    }

    internal static unsafe uint GetDurationComponentFour(NativeCore.timeduration* d)
    {
        return (uint)(*(int*)((nint)d + 16));
    }

    internal static unsafe uint GetDurationComponentFive(NativeCore.timeduration* d)
    {
        return (uint)(*(int*)((nint)d + 20));
    }

    /// <summary>
    /// A zero byte at offset 24 gives -1, and any other value gives +1. For example, byte 0 yields
    /// -1 and byte 1 yields 1.
    /// </summary>
    internal static unsafe int GetDurationSign(NativeCore.timeduration* d)
    {
        int f = 1;
        if (*(byte*)((nint)d + 24) == 0)
        {
            f = -f;
        }

        return f;
    }

    /// <summary>
    /// Passes the address of the word at offset 4 to gpu first and reads that word afterwards. The
    /// value returned is therefore whatever the word holds once gpu has run.
    /// </summary>
    internal static unsafe uint GetMachineApiObserverCount(Sylenix.Dental.MachineAPIObserver* d)
    {
        Sylenix.Dental.MachineAPIObserver* f = (Sylenix.Dental.MachineAPIObserver*)((nint)d + 4);
        gpu((uint*)f);
        return (uint)(*(int*)f);
    }

    /// <summary>
    /// Reads the 32-bit word that lies 4 bytes before the start of the observer.
    /// </summary>
    internal static unsafe uint GetMachineApiObserverRefs(Sylenix.Dental.MachineAPIObserver* d)
    {
        return (uint)(*(int*)((nint)d - 4));
    }

    /// <summary>
    /// Passes all event arguments unchanged to gpy, using the observer part that starts at offset
    /// 4.
    /// </summary>
    internal static unsafe void ForwardMachineApiEvent(Sylenix.Dental.MachineAPIObserver* d, int id, NativeCore.iRefObj* pSender,
      char* prop, NativeCore.iEventParams* pParams)
    {
        gpy((NativeCore.observer*)((nint)d + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// The handle slot is at offset 32. The Read result is the object whose event is raised, and
    /// the Get result is passed as the sender; both resolve the same handle. pParams is not read.
    /// </summary>
    internal static unsafe void OnMachineApiDataChanged(Sylenix.Dental.MachineAPIObserver* d, NativeCore.iRefObj* __unnamed000, char* __unnamed001, veltezo.machDataChangedParams* pParams)
    {
        Sylenix.Dental.MachineAPIObserver* f = (Sylenix.Dental.MachineAPIObserver*)((nint)d + 32);
        ReadMachineApiTarget((msclr.MachineApiHandle*)f).raise_MachineDataChanged(GetMachineApiTarget((msclr.MachineApiHandle*)f));
    }

    internal static unsafe uint GetMachineConnectObserverCount(Sylenix.Dental.MachineConnectObserver* d)
    {
        Sylenix.Dental.MachineConnectObserver* f = (Sylenix.Dental.MachineConnectObserver*)((nint)d + 4);
        gpu((uint*)f);
        return (uint)(*(int*)f);
    }

    internal static unsafe uint GetMachineConnectObserverRefs(Sylenix.Dental.MachineConnectObserver* d)
    {
        return (uint)(*(int*)((nint)d - 4));
    }

    internal static unsafe void ForwardMachineConnectEvent(Sylenix.Dental.MachineConnectObserver* d, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams)
    {
        gpy((NativeCore.observer*)((nint)d + 4), id, pSender, prop, pParams);
    }

    internal static unsafe void OnMachineConnectDataChanged(Sylenix.Dental.MachineConnectObserver* d, NativeCore.iRefObj* __unnamed000, char* __unnamed001, veltezo.machDataChangedParams* pParams)
    {
        Sylenix.Dental.MachineConnectObserver* f = (Sylenix.Dental.MachineConnectObserver*)((nint)d + 32);
        ReadMachineConnectTarget((msclr.MachineConnectHandle*)f).raise_MachineDataChanged(GetMachineConnectTarget((msclr.MachineConnectHandle*)f));
    }

    /// <summary>
    /// Reads the status int from offset 4 of pParams. It is cast through eMachineConnect to
    /// MachineConnect, so the number is passed on without any mapping.
    /// </summary>
    internal static unsafe void OnMachineConnectStatusChanged(Sylenix.Dental.MachineConnectObserver* d, NativeCore.iRefObj* __unnamed000, char* __unnamed001, veltezo.machStatusChangeParams* pParams)
    {
        Sylenix.Dental.MachineConnectObserver* f;
        veltezo.iMillMachineAPI.eMachineConnect i = (veltezo.iMillMachineAPI.eMachineConnect)(*(int*)((nint)pParams + 4));
        f = (Sylenix.Dental.MachineConnectObserver*)((nint)d + 32);
        ReadMachineConnectTarget((msclr.MachineConnectHandle*)f).raise_MachineStatusChanged(GetMachineConnectTarget((msclr.MachineConnectHandle*)f), (Sylenix.Dental.MachineConnect)i);
    }

    /// <summary>
    /// Frees the GCHandle stored as a 32-bit word and then zeroes the slot. Turning a zero IntPtr
    /// back into a GCHandle throws InvalidOperationException, so no Get or Read call may follow
    /// Free on the same slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeMachineApiHandle(msclr.MachineApiHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        i.Free();
        *(int*)d = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillMachineAPI GetMachineApiTarget(msclr.MachineApiHandle* d)
    {
        // Turns the stored word back into a GCHandle and casts its Target. A target of another
        // type throws InvalidCastException. ReadMachineApiTarget has the same body.
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillMachineAPI)i.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillMachineAPI ReadMachineApiTarget(msclr.MachineApiHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillMachineAPI)i.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeMachineConnectHandle(msclr.MachineConnectHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        i.Free();
        *(int*)d = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillMachineConnect GetMachineConnectTarget(msclr.MachineConnectHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillMachineConnect)i.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillMachineConnect ReadMachineConnectTarget(msclr.MachineConnectHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillMachineConnect)i.Target;
    }

    /// <summary>
    /// Writes 1 into the first byte and returns the same pointer.
    /// </summary>
    internal static unsafe NativeCore.dataAccessFlags* SetDataAccessDefault(NativeCore.dataAccessFlags* d)
    {
        *(sbyte*)d = 1;
        return d;
    }

    /// <summary>
    /// Returns the address stored in the first word, not the address of the wrapper.
    /// </summary>
    internal static unsafe veltezo.materialSet* GetMaterialSet(veltezo.materialSetPtr* d)
    {
        return (veltezo.materialSet*)(*(int*)d);
    }

    /// <summary>
    /// Returns the address of the field at offset 272 without dereferencing it.
    /// </summary>
    internal static unsafe NativeCore.restrictionFilter* GetNamedProfileRestrictionFilter(veltezo.namedProfile* d)
    {
        return (NativeCore.restrictionFilter*)((nint)d + 272);
    }

    internal static unsafe void DisposeCreatorThirteen(Sylenix.Utils.ManagedCreatorThirteen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorFourteen(Sylenix.Utils.ManagedCreatorFourteen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void DisposeCreatorFifteen(Sylenix.Utils.ManagedCreatorFifteen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe uint GetMillStrategyObserverCount(Sylenix.Dental.millstrategyObserver* d)
    {
        Sylenix.Dental.millstrategyObserver* f = (Sylenix.Dental.millstrategyObserver*)((nint)d + 4);
        gpu((uint*)f);
        return (uint)(*(int*)f);
    }

    internal static unsafe uint GetMillStrategyObserverRefs(Sylenix.Dental.millstrategyObserver* d)
    {
        return (uint)(*(int*)((nint)d - 4));
    }

    internal static unsafe void ForwardMillStrategyEvent(Sylenix.Dental.millstrategyObserver* d, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams)
    {
        gpy((NativeCore.observer*)((nint)d + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// Copies prop into a new managed string, reading up to its terminating null char, before the
    /// event is raised.
    /// </summary>
    internal static unsafe void OnPropertyInfoChanged(Sylenix.Dental.millstrategyObserver* d, NativeCore.iRefObj* __unnamed000, char* prop, veltezo.propertyInfoChangeParams* pParams)
    {
        Sylenix.Dental.millstrategyObserver* f = (Sylenix.Dental.millstrategyObserver*)((nint)d + 32);
        ReadMillStrategyTarget((msclr.MillStrategyHandle*)f).raise_PropertyInfoChanged(GetMillStrategyTarget((msclr.MillStrategyHandle*)f), new string(prop));
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeMillStrategyHandle(msclr.MillStrategyHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        i.Free();
        *(int*)d = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillStrategy GetMillStrategyTarget(msclr.MillStrategyHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillStrategy)i.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.MillStrategy ReadMillStrategyTarget(msclr.MillStrategyHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.MillStrategy)i.Target;
    }

    /// <summary>
    /// Passes both nodes to ihi as ElementBase pointers and returns the destination so assignments
    /// can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ElementNode* AssignFromValueHolder(std.ElementNode* d, std.ElementNode* f)
    {
        ihi((std.ElementBase*)d, (std.ElementBase*)f);
        return d;
    }

    /// <summary>
    /// Always resets the string at offset 4; the object itself is deleted only when bit 0 of f is
    /// set. For example, f = 1 frees it, while f = 0 or 2 only resets it. d is returned either way,
    /// so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyMillTemplateType(veltezo.millTemplateType* d, uint f)
    {
        ResetString((NativeCore.@string*)((nint)d + 4));
        if ((f & 1u) != 0u)
        {
            delete((void*)d);
        }

        return (void*)d;
    }

    /// <summary>
    /// Works like DestroyMillTemplateType, except the string to reset starts at offset 0 of the
    /// record.
    /// </summary>
    internal static unsafe void* DestroyObjectRecord(NativeCore.objectInfo* d, uint f)
    {
        ResetString((NativeCore.@string*)d);
        if ((f & 1u) != 0u)
        {
            delete((void*)d);
        }

        return (void*)d;
    }

    internal static unsafe void DisposeCreatorSixteen(Sylenix.Utils.ManagedCreatorSixteen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe uint GetModelCalcObserverCount(Sylenix.Dental.ModelCalculatorObserver* d)
    {
        Sylenix.Dental.ModelCalculatorObserver* f = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 4);
        gpu((uint*)f);
        return (uint)(*(int*)f);
    }

    internal static unsafe uint GetModelCalcObserverRefs(Sylenix.Dental.ModelCalculatorObserver* d)
    {
        return (uint)(*(int*)((nint)d - 4));
    }

    internal static unsafe void ForwardModelCalcEvent(Sylenix.Dental.ModelCalculatorObserver* d, int id, 
      NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams)
    {
        gpy((NativeCore.observer*)((nint)d + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// Maps the native status int at offset 4 of pParams to CalculationStatus before raising the
    /// event.
    /// </summary>
    internal static unsafe void OnCalculationStatusChanged(Sylenix.Dental.ModelCalculatorObserver* d, NativeCore.iRefObj* __unnamed000, 
      char* __unnamed001, veltezo.calcstatusChangeParams* pParams)
    {
        int f = *(int*)((nint)pParams + 4);
        Sylenix.Dental.ModelCalculatorObserver* i;
        Sylenix.Dental.CalculationStatus m, n;
        // The mapping is 0 to Started, 1 to Suspended and 2 to Finished. Any other value becomes
        // Aborted; for example, 5 or -1 gives Aborted.
        if (f == 0)
        {
            n = Sylenix.Dental.CalculationStatus.Started;
        }
        else
        {
            if (f == 1)
            {
                m = Sylenix.Dental.CalculationStatus.Suspended;
            }
            else if (f != 2)
            {
                m = Sylenix.Dental.CalculationStatus.Aborted;
            }
            else
            {
                m = Sylenix.Dental.CalculationStatus.Finished;
            }
            n = m;
        }
        i = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 32);
        ReadModelCalcTarget((msclr.ModelCalculatorHandle*)i).raise_CalculationStatusChanged(GetModelCalcTarget((msclr.ModelCalculatorHandle*)i), n);
    }

    /// <summary>
    /// Reads a status int from offset 4 of pParams and a file record starting at offset 8.
    /// </summary>
    internal static unsafe void OnNcCalculationStatusChanged(Sylenix.Dental.ModelCalculatorObserver* d, NativeCore.iRefObj* __unnamed000, 
      char* __unnamed001, veltezo.nccalcstatusChangeParams* pParams)
    {
        Sylenix.Dental.ModelCalculatorObserver* f;
        NativeCore.FileRecord* i;
        int m = *(int*)((nint)pParams + 4);
        i = (NativeCore.FileRecord*)((nint)pParams + 8);
        // exy receives the observer, the status and the record before anything is raised.
        exy(d, m, i);
        bool n;
        // The text comes from dng on the buffer at offset 4 of the record and is copied into a
        // managed string.
        string o = new string(dng((std.NativeStringBuffer*)((nint)i + 4)));
        int p;
        // Status 0 becomes false and any nonzero status becomes true; for example, 3 gives true.
        if (m == 0)
        {
            p = 0;
        }
        else
        {
            p = 1;
        }
        n = p != 0;
        f = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 32);
        ReadModelCalcTarget((msclr.ModelCalculatorHandle*)f).raise_NCCalculationStatusChanged(GetModelCalcTarget((msclr.ModelCalculatorHandle*)f), n, o);
    }

    /// <summary>
    /// The text pointer is at offset 4 of pParams. The bytes at offsets 8 and 9 each become a bool
    /// through a nonzero test.
    /// </summary>
    internal static unsafe void OnMessageOutput(Sylenix.Dental.ModelCalculatorObserver* d, NativeCore.iRefObj* __unnamed000, 
      char* __unnamed001, veltezo.msgOutParams* pParams)
    {
        Sylenix.Dental.ModelCalculatorObserver* f;
        string i = new string((char*)(*(int*)((nint)pParams + 4)));
        f = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 32);
        ReadModelCalcTarget((msclr.ModelCalculatorHandle*)f).raise_MessageOutput(GetModelCalcTarget((msclr.ModelCalculatorHandle*)f), i, *(byte*)((nint)pParams + 8) != 0, *(byte*)((nint)pParams + 9) != 0);
    }

    /// <summary>
    /// The ints at offsets 4 and 8 of pParams are passed in that order.
    /// </summary>
    internal static unsafe void OnProgressOutput(Sylenix.Dental.ModelCalculatorObserver* d, NativeCore.iRefObj* __unnamed000, 
      char* __unnamed001, veltezo.progressOutParams* pParams)
    {
        Sylenix.Dental.ModelCalculatorObserver* f = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 32);
        ReadModelCalcTarget((msclr.ModelCalculatorHandle*)f).raise_ProgressOutput(GetModelCalcTarget((msclr.ModelCalculatorHandle*)f), *(int*)((nint)pParams + 4), *(int*)((nint)pParams + 8));
    }

    /// <summary>
    /// The text is at offset 4 and the buttons value at offset 8. The handler's answer is written
    /// back as an int at offset 12 of pParams, so the native caller can read it after this returns.
    /// </summary>
    internal static unsafe void OnQuestionOutput(Sylenix.Dental.ModelCalculatorObserver* d, NativeCore.iRefObj* __unnamed000, 
      char* __unnamed001, veltezo.msgQuestionParams* pParams)
    {
        Sylenix.Dental.ModelCalculatorObserver* f;
        string i = new string((char*)(*(int*)((nint)pParams + 4)));
        f = (Sylenix.Dental.ModelCalculatorObserver*)((nint)d + 32);
        *(int*)((nint)pParams + 12) = (int)ReadModelCalcTarget((msclr.ModelCalculatorHandle*)f).raise_QuestionOutput(GetModelCalcTarget((msclr.ModelCalculatorHandle*)f), i, 
            (Sylenix.Dental.Buttons)(*(int*)((nint)pParams + 8)));
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeModelCalcHandle(msclr.ModelCalculatorHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        i.Free();
        *(int*)d = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.ModelCalculator GetModelCalcTarget(msclr.ModelCalculatorHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.ModelCalculator)i.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Sylenix.Dental.ModelCalculator ReadModelCalcTarget(msclr.ModelCalculatorHandle* d)
    {
        nint f = new System.IntPtr(*(int*)d);
        System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
        return (Sylenix.Dental.ModelCalculator)i.Target;
    }

    /// <summary>
    /// Returns the address stored at offset 4, not the address of that field.
    /// </summary>
    internal static unsafe veltezo.modelCalculator* GetModelCalculatorPointer(NativeCore.ModelCalculatorOwner* d)
    {
        return (veltezo.modelCalculator*)(*(int*)((nint)d + 4));
    }

    /// <summary>
    /// A wrapped value keeps a buffer address at offset 4. Zero means none is held, and ijq is
    /// skipped.
    /// </summary>
    internal static unsafe void ReleaseWrappedValue(NativeCore.genericValue.WrappedValue* d, std.WrappedBuffer* v)
    {
        uint f = (uint)(*(int*)((nint)d + 4));
        if (f != 0u)
        {
            ijq((std.WrappedBuffer*)f, v);
        }
    }

    /// <summary>
    /// Returns the stored address, which may be zero. ReadWrappedBuffer and both raw pointer
    /// readers return the same word.
    /// </summary>
    internal static unsafe std.WrappedBuffer* GetWrappedBuffer(NativeCore.genericValue.WrappedValue* d)
    {
        return (std.WrappedBuffer*)(*(int*)((nint)d + 4));
    }

    internal static unsafe std.WrappedBuffer* ReadWrappedBuffer(NativeCore.genericValue.WrappedValue* d)
    {
        return (std.WrappedBuffer*)(*(int*)((nint)d + 4));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsWrappedValueTrivial(NativeCore.genericValue.WrappedValue* d)
    {
        return true;
    }

    internal static unsafe void* GetWrappedRawPointer(NativeCore.genericValue.WrappedValue* d)
    {
        return (void*)(*(int*)((nint)d + 4));
    }

    internal static unsafe void* ReadWrappedRawPointer(NativeCore.genericValue.WrappedValue* d)
    {
        return (void*)(*(int*)((nint)d + 4));
    }

    internal static unsafe void DisposeCreatorSeventeen(Sylenix.Utils.ManagedCreatorSeventeen* d)
    {
        gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
    }
}
