/*
 * Gives managed code direct access to native memory layouts. Addresses are stored and read as
 * 32-bit ints throughout. Vectors are three address words followed by an allocator at offset 12.
 * Observers and transforms carry an embedded counter. Native observers hold a GCHandle slot at
 * offset 32 that leads back to a managed object. Typed value holders keep their payload at offset
 * 4, or 8 for points and vectors. Every vector clear follows one order: orphan iterators, destroy
 * the used range, free the block, then zero all three words.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Performs no search. It copies the elements in [_First, _Last) into uninitialized storage
    /// starting at _Ptr through UninitializedCopyJe and returns whatever pointer that call returns.
    /// The allocator passed on is the block 12 bytes into the vector, just after its three address
    /// words.
    /// </summary>
    internal unsafe static NativeCore.JeValue* LowerBoundElementPointer(std.NativeCopyableResource* vector, NativeCore.JeValue* _First, NativeCore.JeValue* _Last, NativeCore.JeValue* _Ptr) {
        // Only the type of this default-constructed tag matters to the callee; it carries no data.
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyJe(_First, _Last, _Ptr, (std.NativeAssignableToken*) ((nint) vector + 12), 0, tag);
    }

    /// <summary>
    /// Same copy pattern as LowerBoundElementPointer, for matrix3d elements, with the allocator
    /// taken from offset 12 of the matrix vector.
    /// </summary>
    internal unsafe static NativeGeometry.matrix3d* LowerBoundMatrix3d(std.Matrix3dVector* vector, NativeGeometry.matrix3d* _First, NativeGeometry.matrix3d* _Last, NativeGeometry.matrix3d* _Ptr) {
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyMatrix3d(_First, _Last, _Ptr, (std.NativeAssignableHandle*) ((nint) vector + 12), 0, tag);
    }

    /// <summary>
    /// Same copy pattern again, for LaElement records, passing the allocator block at offset 12 of
    /// the vector.
    /// </summary>
    internal unsafe static NativeCore.LaElement* LowerBoundRecord(std.YzVector* vector, NativeCore.LaElement* _First, NativeCore.LaElement* _Last, NativeCore.LaElement* _Ptr) {
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyLa(_First, _Last, _Ptr, (std.NativeAssignJ*) ((nint) vector + 12), 0, tag);
    }

    /// <summary>
    /// Copy-constructs a matrix3d from _Src into the memory at _Pdest. A null destination makes the
    /// method return at once without touching _Src.
    /// </summary>
    internal unsafe static void CopyConstructMatrix3dGuarded(std.NativeAssignableHandle* _Alval, NativeGeometry.matrix3d* _Pdest, NativeGeometry.matrix3d* _Src) {
        // Kept separately so the cleanup in finally still has the original destination address.
        var destination = _Pdest;
        var constructed = false;

        if (_Pdest == null)
            return;

        // The flag is set only after ConstructMatrix3dCopy returns, so finally can tell a
        // completed copy from one that threw.
        try {
            ConstructMatrix3dCopy(_Pdest, _Src);
            constructed = true;
        }

        finally {
            // On an exception the destination memory is handed to delete and the exception keeps
            // propagating. On success finally does nothing and the constructed matrix stays in
            // place for the caller.
            if (! constructed)
                delete((void*) destination, (void*) _Pdest);
        }
    }

    /// <summary>
    /// Increments the 32-bit counter that sits 4 bytes into the observer, via IncrementRefCount. It
    /// then returns the counter as read after the increment, so a counter at 2 yields 3. The cast
    /// to the observer type only addresses that word.
    /// </summary>
    internal unsafe static uint GetMessagesObserverRefCount(Sylenix.Dental.objectMessagesObserver* observer) {
        var count = (Sylenix.Dental.objectMessagesObserver*) ((nint) observer + 4);
        IncrementRefCount((uint*) count);
        return (uint) (*(int*) count);
    }

    /// <summary>
    /// Reads the 32-bit word just before the observer's address, at observer - 4, and returns it
    /// unsigned without changing it. A stored -1 comes back as 4294967295.
    /// </summary>
    internal unsafe static uint GetMessagesObserverHeaderCount(Sylenix.Dental.objectMessagesObserver* observer) {
        return (uint) (*(int*) ((nint) observer - 4));
    }

    /// <summary>
    /// Passes the event unchanged to NotifyObserver, using the observer part that begins 4 bytes
    /// into this object.
    /// </summary>
    internal unsafe static void ForwardMessagesObserverEvent(Sylenix.Dental.objectMessagesObserver* observer, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        NotifyObserver((NativeCore.observer*) ((nint) observer + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// Both the object whose MessagesChanged fires and the sender argument come from the one
    /// GCHandle in the slot at offset 32. The event therefore reports the managed ObjectMessages as
    /// its own sender. After FreeMessagesHandle has zeroed the slot, converting that zero value to
    /// a GCHandle throws InvalidOperationException.
    /// </summary>
    internal unsafe static void OnMessagesChanged(Sylenix.Dental.objectMessagesObserver* observer, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        var handle = (msclr.MessagesHandle*) ((nint) observer + 32);
        GetMessagesHandleTarget(handle).raise_MessagesChanged(GetMessagesTarget(handle));
    }

    internal unsafe static void ReleaseZgCreator(Sylenix.Utils.ZgCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static std.ObserverBase* InitializeCmVector(std.ObserverBase* vector) {
        *(int*) vector = 0;
        *(int*) ((nint) vector + 4) = 0;
        *(int*) ((nint) vector + 8) = 0;
        return vector;
    }

    internal unsafe static void ClearCmVector(std.ObserverBase* vector) {
        if (*(int*) vector != 0) {
            OrphanAllIterators((std._Container_base0*) vector);
            DestroyCmRange(vector, *(int*) vector, *(int*) ((nint) vector + 4));
            delete((void*) *(int*) vector);
        }

        *(int*) vector = 0;
        *(int*) ((nint) vector + 4) = 0;
        *(int*) ((nint) vector + 8) = 0;
    }

    /// <summary>
    /// Frees the GCHandle stored in the slot's first word, then writes zero back so the slot no
    /// longer names the released handle. A second call reads zero and throws
    /// InvalidOperationException during the conversion, before Free is reached.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeMessagesHandle(msclr.MessagesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        // Once freed, the managed ObjectMessages is no longer kept alive by this slot.
        gcHandle.Free();
        *(int*) handle = 0;
    }

    /// <summary>
    /// Resolves the slot's handle to its target and casts it to ObjectMessages. A target of another
    /// type makes the cast throw InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.ObjectMessages GetMessagesTarget(msclr.MessagesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.ObjectMessages) gcHandle.Target;
    }

    /// <summary>
    /// Does the same steps as GetMessagesTarget on the same slot, so both return the same object.
    /// OnMessagesChanged calls one for the event source and one for the sender.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.ObjectMessages GetMessagesHandleTarget(msclr.MessagesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.ObjectMessages) gcHandle.Target;
    }

    /// <summary>
    /// Selection counterpart of GetMessagesObserverRefCount: it increments the counter 4 bytes in
    /// and returns the value after the increment.
    /// </summary>
    internal unsafe static uint GetSelectionObserverRefCount(Sylenix.Dental.objectSelectionObserver* observer) {
        var count = (Sylenix.Dental.objectSelectionObserver*) ((nint) observer + 4);
        IncrementRefCount((uint*) count);
        return (uint) (*(int*) count);
    }

    /// <summary>
    /// Reads the word at observer - 4 and leaves it unchanged.
    /// </summary>
    internal unsafe static uint GetSelectionObserverHeaderCount(Sylenix.Dental.objectSelectionObserver* observer) {
        return (uint) (*(int*) ((nint) observer - 4));
    }

    /// <summary>
    /// Forwards to NotifyObserver through the observer part 4 bytes into the selection observer.
    /// </summary>
    internal unsafe static void ForwardSelectionObserverEvent(Sylenix.Dental.objectSelectionObserver* observer, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        NotifyObserver((NativeCore.observer*) ((nint) observer + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// Raises Cleared on the ObjectSelection reached through the GCHandle at offset 32, passing
    /// that same object as sender.
    /// </summary>
    internal unsafe static void OnSelectionCleared(Sylenix.Dental.objectSelectionObserver* observer, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        var handle = (msclr.SelectionHandle*) ((nint) observer + 32);
        GetSelectionHandleTarget(handle).raise_Cleared(GetSelectionTarget(handle));
    }

    /// <summary>
    /// Follows the same path as OnSelectionCleared but raises Changed.
    /// </summary>
    internal unsafe static void OnSelectionChanged(Sylenix.Dental.objectSelectionObserver* observer, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        var handle = (msclr.SelectionHandle*) ((nint) observer + 32);
        GetSelectionHandleTarget(handle).raise_Changed(GetSelectionTarget(handle));
    }

    /// <summary>
    /// Frees the selection GCHandle and zeroes the slot. Like FreeMessagesHandle, a repeated call
    /// throws when it converts the zero value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeSelectionHandle(msclr.SelectionHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        gcHandle.Free();
        *(int*) handle = 0;
    }

    /// <summary>
    /// Casts the selection handle's target to ObjectSelection. It throws InvalidOperationException
    /// when the slot holds zero.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.ObjectSelection GetSelectionTarget(msclr.SelectionHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.ObjectSelection) gcHandle.Target;
    }

    /// <summary>
    /// Identical to GetSelectionTarget, so both methods yield the same object.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.ObjectSelection GetSelectionHandleTarget(msclr.SelectionHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.ObjectSelection) gcHandle.Target;
    }

    /// <summary>
    /// The counter here is at offset 8 (4 + 4) of the transform, not 4. The method increments it
    /// and returns the value read after the increment.
    /// </summary>
    internal unsafe static uint GetSetPartTrafoRefCount(veltezo.setPartBaseTrafo* trafo) {
        var count = (NativeCore.refObj*) ((nint) trafo + 4 + 4);
        IncrementRefCount((uint*) count);
        return (uint) (*(int*) count);
    }

    /// <summary>
    /// Reads the same word at offset 8 that GetSetPartTrafoRefCount increments, without changing
    /// it. After one RefCount call on a counter of 1, it returns 2.
    /// </summary>
    internal unsafe static uint GetSetPartTrafoStamp(veltezo.setPartBaseTrafo* trafo) {
        return (uint) (*(int*) ((nint) trafo + 8));
    }

    /// <summary>
    /// Same increment-and-read of the word at offset 8, for the multiply transform.
    /// </summary>
    internal unsafe static uint GetMultiplyTrafoRefCount(veltezo.multiplyWithPartBaseTrafo* trafo) {
        var count = (NativeCore.refObj*) ((nint) trafo + 4 + 4);
        IncrementRefCount((uint*) count);
        return (uint) (*(int*) count);
    }

    /// <summary>
    /// Reads the word at offset 8 without incrementing it; this is the same word the RefCount
    /// method above changes.
    /// </summary>
    internal unsafe static uint GetMultiplyTrafoStamp(veltezo.multiplyWithPartBaseTrafo* trafo) {
        return (uint) (*(int*) ((nint) trafo + 8));
    }

    /// <summary>
    /// Casts to the shared creator base and destroys it through DestroyManagedObjectCreator, like
    /// the other Release...Creator methods.
    /// </summary>
    internal unsafe static void ReleaseZlCreator(Sylenix.Utils.ZlCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Frees the element block only when the start word is nonzero. Iterators are orphaned first,
    /// then the elements from start to the end word at offset 4 are destroyed, then the block is
    /// deleted. The three words are zeroed in every case, so a second call only rewrites zeros.
    /// </summary>
    internal unsafe static void ClearDtVector(std.DtList* list) {
        if (*(int*) list != 0) {
            // Orphaning comes before destruction so that registered iterators are detached before
            // the storage they point into is released.
            OrphanAllIterators((std._Container_base0*) list);
            DestroyDtRange(list, *(int*) list, *(int*) ((nint) list + 4));
            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// Copies the start address into caller-supplied iterator storage and returns that storage. For
    /// an empty or cleared vector this is zero, which equals the end iterator.
    /// </summary>
    internal unsafe static std.DtIterator* GetDtBegin(std.DtList* list, std.DtIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// Copies the end-of-used-elements address at offset 4 into the iterator.
    /// </summary>
    internal unsafe static std.DtIterator* GetDtEnd(std.DtList* list, std.DtIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    /// <summary>
    /// Same clear order as ClearDtVector, with elements destroyed by DestroyDzRange.
    /// </summary>
    internal unsafe static void ClearDzVector(std.DzList* list) {
        if (*(int*) list != 0) {
            OrphanAllIterators((std._Container_base0*) list);
            DestroyDzRange(list, *(int*) list, *(int*) ((nint) list + 4));
            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// Writes the start address into the caller's iterator and returns the iterator.
    /// </summary>
    internal unsafe static std.DzIterator* GetDzBegin(std.DzList* list, std.DzIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// Writes the end address from offset 4 into the caller's iterator.
    /// </summary>
    internal unsafe static std.DzIterator* GetDzEnd(std.DzList* list, std.DzIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    /// <summary>
    /// Begin for this list: the start word copied into the iterator.
    /// </summary>
    internal unsafe static std.EcIterator* GetEcBegin(std.EcList* list, std.EcIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// End for this list: the word at offset 4 copied into the iterator.
    /// </summary>
    internal unsafe static std.EcIterator* GetEcEnd(std.EcList* list, std.EcIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    /// <summary>
    /// Returns true when the two iterators hold different addresses, so it acts as an inequality
    /// test. Begin and end of an empty vector give false, which ends a loop at once. U1 marshals
    /// the result as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsDv(std.DtConstIterator* left, std.DtConstIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Same address inequality test as EqualsDv, for the other iterator type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsEb(std.DzConstIterator* left, std.DzConstIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Same clear order as the other vectors, but the elements are destroyed through
    /// DestroyPartTypeRange. That call receives the start and end pointers, the allocator at offset
    /// 12 and a default tag.
    /// </summary>
    internal unsafe static void ClearZmVector(std.PartTypeList* list) {
        if (*(int*) list != 0) {
            OrphanAllIterators((std._Container_base0*) list);
            var tag = default(std._Nonscalar_ptr_iterator_tag);
            DestroyPartTypeRange((veltezo.partType*) *(int*) list, (veltezo.partType*) *(int*) ((nint) list + 4), (std.NativeAssignL*) ((nint) list + 12), tag);
            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// True when the two iterators hold different addresses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsZo(std.ZoIterator* left, std.ZoIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Returns the element address held in the iterator's first word. No range check is made, so an
    /// end iterator yields the one-past-end address.
    /// </summary>
    internal unsafe static NativeCore.BcElement* GetDvPointer(std.DtConstIterator* iterator) {
        return *(NativeCore.BcElement**) iterator;
    }

    /// <summary>
    /// Reads the element address stored in the iterator's first word.
    /// </summary>
    internal unsafe static NativeCore.ExElement* GetEbPointer(std.DzConstIterator* iterator) {
        return *(NativeCore.ExElement**) iterator;
    }

    /// <summary>
    /// Frees the block with delete. The element count and the allocator are not consulted.
    /// </summary>
    internal unsafe static void DeallocateBc(std.NativeAssignK* allocator, NativeCore.BcElement* _Ptr, uint count) {
        delete((void*) _Ptr);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool MatchesWideString(std.NativeStringBuffer* _Left, char* _Right) {
        var end = _Right;

        // The scan runs only when the first unit is nonzero, so an empty _Right leaves end equal
        // to _Right and a count of 0.
        if (*(short*) _Right != 0) 
            do 
                end = (char*) ((nint) end + 2);
            while (*(short*) end != 0);

        // The byte distance is halved to count 2-byte units. For "AB" the scan stops 4 bytes past
        // the start, so count is 2.
        var count = (uint) (int) ((nint) end - (nint) _Right >> 1);
        return CompareCString(_Left, 0u, (uint) (*(int*) ((nint) _Left + 16)), _Right, count) != 0;
    }

    /// <summary>
    /// Walks the range in 32-byte steps. For each element it releases the string that begins 4
    /// bytes in and resets that string to empty; nothing else in the element is touched. An empty
    /// range, where _First equals _Last, does nothing.
    /// </summary>
    internal unsafe static void DestroyPartTypeRange(veltezo.partType* _First, veltezo.partType* _Last, std.NativeAssignL* _Al, std._Nonscalar_ptr_iterator_tag tag) {
        if ((nint) _First != (nint) _Last) 
            do {
                var text = (NativeCore.@string*) ((nint) _First + 4);
                // The string's layout as used here: the first 16 bytes hold inline characters or a
                // heap pointer, offset 16 holds the length, and offset 20 holds the word tested
                // below.
                var capacity = (NativeCore.@string*) ((nint) text + 20);

                // A value of 8 or more means the first word is a heap buffer pointer that must be
                // deleted. Below 8 the characters are inline and there is nothing to free.
                if (8u <= (uint) (*(int*) capacity))
                    delete((void*) *(int*) text);

                *(int*) capacity = 7;
                *(int*) ((nint) text + 16) = 0;
                *(short*) text = 0;
                // Steps by the 32-byte element size. _Last must be reached exactly by these steps
                // for the loop to stop.
                _First = (veltezo.partType*) ((nint) _First + 32);
            }
            while ((nint) _First != (nint) _Last);
    }

    /// <summary>
    /// Destroys the creator through its managedObjectCreatorBase view.
    /// </summary>
    internal unsafe static void ReleaseZwCreator(Sylenix.Utils.ZwCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static void ReleaseZyCreator(Sylenix.Utils.ZyCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static void ReleaseAacCreator(Sylenix.Utils.AacCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Zeroes the three address words, leaving an empty part status vector, and returns the same
    /// pointer so it can be used in an expression.
    /// </summary>
    internal unsafe static std.PartStatusList* InitializeAafVector(std.PartStatusList* list) {
        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
        return list;
    }

    /// <summary>
    /// Delegates entirely to ClearPartStatusVector, which leaves all three words zero.
    /// </summary>
    internal unsafe static void DisposeAafVector(std.PartStatusList* list) {
        ClearPartStatusVector(list);
    }

    /// <summary>
    /// Begin iterator: the start word copied into caller storage.
    /// </summary>
    internal unsafe static std.PartStatusIterator* GetAafBegin(std.PartStatusList* list, std.PartStatusIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// End iterator: the word at offset 4 copied into caller storage.
    /// </summary>
    internal unsafe static std.PartStatusIterator* GetAafEnd(std.PartStatusList* list, std.PartStatusIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    internal unsafe static uint GetAafCount(std.PartStatusList* list) {
        // The count is the byte span between start and end divided by the 304-byte item size. A
        // start of 0x1000 and an end of 0x1260 span 608 bytes, giving 2. An empty or cleared
        // vector gives 0.
        return (uint) ((*(int*) ((nint) list + 4) - *(int*) list) / 304);
    }

    /// <summary>
    /// Returns the item address stored in the iterator.
    /// </summary>
    internal unsafe static veltezo.partStatusManagerItem* GetPartStatusItem(std.PartStatusIterator* iterator) {
        return *(veltezo.partStatusManagerItem**) iterator;
    }

    /// <summary>
    /// True when the iterators hold different addresses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsAah(std.AahIterator* left, std.AahIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Unlike the other clears, this one destroys the items itself. It calls DestroyPartStatusItem
    /// on each 304-byte item from start to end, then frees the block and zeroes the three words.
    /// </summary>
    internal unsafe static void ClearPartStatusVector(std.PartStatusList* list) {
        if (*(int*) list != 0) {
            OrphanAllIterators((std._Container_base0*) list);
            // The end is read once before the loop, so the bound stays fixed while items are
            // destroyed.
            var end = *(veltezo.partStatusManagerItem**) ((nint) list + 4);
            var item = *(veltezo.partStatusManagerItem**) list;

            if ((nint) item != (nint) end) 
                do {
                    DestroyPartStatusItem(item);
                    // Advances by the 304-byte item size, the same size GetAafCount divides by.
                    item = (veltezo.partStatusManagerItem*) ((nint) item + 304);
                }
                while ((nint) item != (nint) end);

            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// Destroys the creator through its managedObjectCreatorBase view.
    /// </summary>
    internal unsafe static void ReleaseAaiCreator(Sylenix.Utils.AaiCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static void ReleaseAalCreator(Sylenix.Utils.AalCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Copies [_First, _Last) into raw storage at _Ptr through UninitializedCopyBcRange, using the
    /// allocator 12 bytes into the list, and returns that call's pointer.
    /// </summary>
    internal unsafe static NativeCore.BcElement* UninitializedCopyBc(std.DtList* list, NativeCore.BcElement* _First, NativeCore.BcElement* _Last, NativeCore.BcElement* _Ptr) {
        var tag = default(std._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyBcRange(_First, _Last, _Ptr, (std.NativeAssignK*) ((nint) list + 12), 0, tag);
    }

    internal unsafe static void ReleaseAamCreator(Sylenix.Utils.AamCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static void ReleaseAanCreator(Sylenix.Utils.AanCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    internal unsafe static void ReleaseAaoCreator(Sylenix.Utils.AaoCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Destroys the creator through DestroyManagedObjectCreator after casting it to the shared
    /// base.
    /// </summary>
    internal unsafe static void ReleaseIhCreator(Sylenix.Utils.IhCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Increments the counter 4 bytes into the properties observer and returns its value after the
    /// increment.
    /// </summary>
    internal unsafe static uint GetPropertiesObserverRefCount(Sylenix.Dental.propertiesObserver* observer) {
        var count = (Sylenix.Dental.propertiesObserver*) ((nint) observer + 4);
        IncrementRefCount((uint*) count);
        return (uint) (*(int*) count);
    }

    /// <summary>
    /// Reads the word at observer - 4 without modifying it.
    /// </summary>
    internal unsafe static uint GetPropertiesObserverHeaderCount(Sylenix.Dental.propertiesObserver* observer) {
        return (uint) (*(int*) ((nint) observer - 4));
    }

    /// <summary>
    /// Forwards the event to NotifyObserver through the observer part at offset 4.
    /// </summary>
    internal unsafe static void ForwardPropertiesObserverEvent(Sylenix.Dental.propertiesObserver* observer, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams) {
        NotifyObserver((NativeCore.observer*) ((nint) observer + 4), id, pSender, prop, pParams);
    }

    /// <summary>
    /// Raises PropertyInfoChanged on the Properties object reached through the GCHandle at offset
    /// 32, passing it as sender along with a managed copy of prop. new string(char*) copies up to
    /// the terminating zero, and a null prop yields an empty string.
    /// </summary>
    internal unsafe static void OnPropertyInfoChanged(Sylenix.Dental.propertiesObserver* observer, NativeCore.iRefObj* pSender, char* prop, veltezo.propertyInfoChangeParams* pParams) {
        var handle = (msclr.PropertiesHandle*) ((nint) observer + 32);
        GetPropertiesHandleTarget(handle).raise_PropertyInfoChanged(GetPropertiesTarget(handle), new string(prop));
    }

    /// <summary>
    /// Frees the properties GCHandle and zeroes the slot, so later target lookups on this slot
    /// throw InvalidOperationException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreePropertiesHandle(msclr.PropertiesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        gcHandle.Free();
        *(int*) handle = 0;
    }

    /// <summary>
    /// Casts the handle target to Properties; a target of another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.Properties GetPropertiesTarget(msclr.PropertiesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.Properties) gcHandle.Target;
    }

    /// <summary>
    /// Same lookup as GetPropertiesTarget on the same slot, returning the same object.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Sylenix.Dental.Properties GetPropertiesHandleTarget(msclr.PropertiesHandle* handle) {
        var pointer = new System.IntPtr(*(int*) handle);
        var gcHandle = (System.Runtime.InteropServices.GCHandle) pointer;
        return (Sylenix.Dental.Properties) gcHandle.Target;
    }

    /// <summary>
    /// Allocates 12 bytes and builds an MaHolder around value in them. It stores the holder's
    /// address in the first word of target and returns target. If AllocateRaw returns null, a null
    /// holder is stored instead of constructing anything.
    /// </summary>
    internal unsafe static NativeCore.genericValue* CreateGenericValueHolder(NativeCore.genericValue* target, NativeCore.ma* value) {
        var memory = (NativeCore.genericValue.MaHolder*) AllocateRaw(12u);
        var constructed = false;
        NativeCore.genericValue.MaHolder* holder;

        try {
            if (memory != null)
                holder = ConstructMaHolder(memory, value);
            else
                holder = null;

            // Set only after construction finishes, so finally can tell whether ConstructMaHolder
            // threw.
            constructed = true;
        }

        finally {
            // When construction throws, the raw block is passed to FreeRawPointer through the
            // unwind helper, so the allocation is released. target keeps its old contents, because
            // the store below is never reached.
            if (! constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>) (&FreeRawPointer), (void*) memory);
        }

        *(NativeCore.genericValue.MaHolder**) target = holder;
        return target;
    }

    /// <summary>
    /// Writes *v into the payload, which starts 4 bytes into the holder; the first 4 bytes are left
    /// alone.
    /// </summary>
    internal unsafe static void SetShortValue(NativeCore.genericValue.ShortHolder* holder, short* v) {
        *(short*) ((nint) holder + 4) = *v;
    }

    /// <summary>
    /// Returns the payload address, so callers can both read and write through it; it stays valid
    /// only while the holder exists.
    /// </summary>
    internal unsafe static short* GetShortRef(NativeCore.genericValue.ShortHolder* holder) {
        return (short*) ((nint) holder + 4);
    }

    /// <summary>
    /// Returns the same address as GetShortRef.
    /// </summary>
    internal unsafe static short* GetShortRaw(NativeCore.genericValue.ShortHolder* holder) {
        return (short*) ((nint) holder + 4);
    }

    /// <summary>
    /// Returns a constant false, so a short holder is never reported empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsShortEmpty(NativeCore.genericValue.ShortHolder* holder) {
        return false;
    }

    /// <summary>
    /// Untyped form of the same payload address at offset 4.
    /// </summary>
    internal unsafe static void* GetShortAddress(NativeCore.genericValue.ShortHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Returns the same untyped address as GetShortAddress.
    /// </summary>
    internal unsafe static void* GetShortAddressRaw(NativeCore.genericValue.ShortHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Stores *v in the 4-byte payload at offset 4.
    /// </summary>
    internal unsafe static void SetIntValue(NativeCore.genericValue.IntHolder* holder, int* v) {
        *(int*) ((nint) holder + 4) = *v;
    }

    /// <summary>
    /// Ref and Raw both return the payload address at offset 4.
    /// </summary>
    internal unsafe static int* GetIntRef(NativeCore.genericValue.IntHolder* holder) {
        return (int*) ((nint) holder + 4);
    }

    internal unsafe static int* GetIntRaw(NativeCore.genericValue.IntHolder* holder) {
        return (int*) ((nint) holder + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsIntEmpty(NativeCore.genericValue.IntHolder* holder) {
        return false;
    }

    /// <summary>
    /// Untyped payload address; the Raw variant below returns the same address.
    /// </summary>
    internal unsafe static void* GetIntAddress(NativeCore.genericValue.IntHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetIntAddressRaw(NativeCore.genericValue.IntHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Same layout as the int holder: payload at offset 4, written directly.
    /// </summary>
    internal unsafe static void SetIntAltValue(NativeCore.genericValue.IntAltHolder* holder, int* v) {
        *(int*) ((nint) holder + 4) = *v;
    }

    internal unsafe static int* GetIntAltRef(NativeCore.genericValue.IntAltHolder* holder) {
        return (int*) ((nint) holder + 4);
    }

    internal unsafe static int* GetIntAltRaw(NativeCore.genericValue.IntAltHolder* holder) {
        return (int*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false, as for the other holders.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsIntAltEmpty(NativeCore.genericValue.IntAltHolder* holder) {
        return false;
    }

    internal unsafe static void* GetIntAltAddress(NativeCore.genericValue.IntAltHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetIntAltAddressRaw(NativeCore.genericValue.IntAltHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Stores a 2-byte value at offset 4.
    /// </summary>
    internal unsafe static void SetUshortValue(NativeCore.genericValue.UshortHolder* holder, ushort* v) {
        *(ushort*) ((nint) holder + 4) = *v;
    }

    internal unsafe static ushort* GetUshortRef(NativeCore.genericValue.UshortHolder* holder) {
        return (ushort*) ((nint) holder + 4);
    }

    internal unsafe static ushort* GetUshortRaw(NativeCore.genericValue.UshortHolder* holder) {
        return (ushort*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsUshortEmpty(NativeCore.genericValue.UshortHolder* holder) {
        return false;
    }

    internal unsafe static void* GetUshortAddress(NativeCore.genericValue.UshortHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetUshortAddressRaw(NativeCore.genericValue.UshortHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Copies the value as a raw 32-bit pattern, so every uint, including values above
    /// int.MaxValue, is stored unchanged.
    /// </summary>
    internal unsafe static void SetUintValue(NativeCore.genericValue.UintHolder* holder, uint* v) {
        *(int*) ((nint) holder + 4) = *(int*) v;
    }

    internal unsafe static uint* GetUintRef(NativeCore.genericValue.UintHolder* holder) {
        return (uint*) ((nint) holder + 4);
    }

    internal unsafe static uint* GetUintRaw(NativeCore.genericValue.UintHolder* holder) {
        return (uint*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsUintEmpty(NativeCore.genericValue.UintHolder* holder) {
        return false;
    }

    internal unsafe static void* GetUintAddress(NativeCore.genericValue.UintHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetUintAddressRaw(NativeCore.genericValue.UintHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Same raw 32-bit copy into offset 4 as SetUintValue.
    /// </summary>
    internal unsafe static void SetUint2Value(NativeCore.genericValue.Uint2Holder* holder, uint* v) {
        *(int*) ((nint) holder + 4) = *(int*) v;
    }

    internal unsafe static uint* GetUint2Ref(NativeCore.genericValue.Uint2Holder* holder) {
        return (uint*) ((nint) holder + 4);
    }

    internal unsafe static uint* GetUint2Raw(NativeCore.genericValue.Uint2Holder* holder) {
        return (uint*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsUint2Empty(NativeCore.genericValue.Uint2Holder* holder) {
        return false;
    }

    internal unsafe static void* GetUint2Address(NativeCore.genericValue.Uint2Holder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetUint2AddressRaw(NativeCore.genericValue.Uint2Holder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Stores the float at offset 4.
    /// </summary>
    internal unsafe static void SetFloatValue(NativeCore.genericValue.FloatHolder* holder, float* v) {
        *(float*) ((nint) holder + 4) = *v;
    }

    internal unsafe static float* GetFloatRef(NativeCore.genericValue.FloatHolder* holder) {
        return (float*) ((nint) holder + 4);
    }

    internal unsafe static float* GetFloatRaw(NativeCore.genericValue.FloatHolder* holder) {
        return (float*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsFloatEmpty(NativeCore.genericValue.FloatHolder* holder) {
        return false;
    }

    internal unsafe static void* GetFloatAddress(NativeCore.genericValue.FloatHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetFloatAddressRaw(NativeCore.genericValue.FloatHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Copies through AssignRgbColor into the payload at offset 4, rather than with a plain store.
    /// </summary>
    internal unsafe static void SetRgbColorValue(NativeCore.genericValue.RgbColorHolder* holder, NativeCore.rgbColor* v) {
        AssignRgbColor((NativeCore.rgbColor*) ((nint) holder + 4), v);
    }

    internal unsafe static NativeCore.rgbColor* GetRgbColorRef(NativeCore.genericValue.RgbColorHolder* holder) {
        return (NativeCore.rgbColor*) ((nint) holder + 4);
    }

    internal unsafe static NativeCore.rgbColor* GetRgbColorRaw(NativeCore.genericValue.RgbColorHolder* holder) {
        return (NativeCore.rgbColor*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsRgbColorEmpty(NativeCore.genericValue.RgbColorHolder* holder) {
        return false;
    }

    internal unsafe static void* GetRgbColorAddress(NativeCore.genericValue.RgbColorHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetRgbColorAddressRaw(NativeCore.genericValue.RgbColorHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Point3d and Vector3d holders keep their payload at offset 8, not 4. Every Set, Ref, Raw and
    /// address method for these two types uses 8, and mixing in offset 4 would read the wrong
    /// bytes.
    /// </summary>
    internal unsafe static void SetPoint3dValue(NativeCore.genericValue.Point3dHolder* holder, NativeGeometry.point3d* v) {
        AssignPoint3d((NativeGeometry.point3d*) ((nint) holder + 8), v);
    }

    internal unsafe static NativeGeometry.point3d* GetPoint3dRef(NativeCore.genericValue.Point3dHolder* holder) {
        return (NativeGeometry.point3d*) ((nint) holder + 8);
    }

    internal unsafe static NativeGeometry.point3d* GetPoint3dRaw(NativeCore.genericValue.Point3dHolder* holder) {
        return (NativeGeometry.point3d*) ((nint) holder + 8);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsPoint3dEmpty(NativeCore.genericValue.Point3dHolder* holder) {
        return false;
    }

    internal unsafe static void* GetPoint3dAddress(NativeCore.genericValue.Point3dHolder* holder) {
        return (void*) ((nint) holder + 8);
    }

    internal unsafe static void* GetPoint3dAddressRaw(NativeCore.genericValue.Point3dHolder* holder) {
        return (void*) ((nint) holder + 8);
    }

    /// <summary>
    /// Assigns through AssignVector3d into the payload at offset 8.
    /// </summary>
    internal unsafe static void SetVector3dValue(NativeCore.genericValue.Vector3dHolder* holder, NativeGeometry.vector3d* v) {
        AssignVector3d((NativeGeometry.vector3d*) ((nint) holder + 8), v);
    }

    internal unsafe static NativeGeometry.vector3d* GetVector3dRef(NativeCore.genericValue.Vector3dHolder* holder) {
        return (NativeGeometry.vector3d*) ((nint) holder + 8);
    }

    internal unsafe static NativeGeometry.vector3d* GetVector3dRaw(NativeCore.genericValue.Vector3dHolder* holder) {
        return (NativeGeometry.vector3d*) ((nint) holder + 8);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsVector3dEmpty(NativeCore.genericValue.Vector3dHolder* holder) {
        return false;
    }

    internal unsafe static void* GetVector3dAddress(NativeCore.genericValue.Vector3dHolder* holder) {
        return (void*) ((nint) holder + 8);
    }

    internal unsafe static void* GetVector3dAddressRaw(NativeCore.genericValue.Vector3dHolder* holder) {
        return (void*) ((nint) holder + 8);
    }

    /// <summary>
    /// Builds a new 12-byte MaHolder copied from source and returns it as a holderbase pointer.
    /// Failure handling matches CreateGenericValueHolder: a null allocation returns null, and a
    /// throwing constructor frees the block before the exception continues.
    /// </summary>
    internal unsafe static NativeCore.genericValue.holderbase* CreateHolderBase(NativeCore.genericValue.MaHolder* source) {
        var memory = (NativeCore.genericValue.MaHolder*) AllocateRaw(12u);
        var constructed = false;
        NativeCore.genericValue.MaHolder* holder;

        try {
            if (memory != null)
                holder = ConstructMaHolder(memory, source);
            else
                holder = null;

            constructed = true;
        }

        finally {
            // Frees the raw block only if ConstructMaHolder threw.
            if (! constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>) (&FreeRawPointer), (void*) memory);
        }

        return (NativeCore.genericValue.holderbase*) holder;
    }

    /// <summary>
    /// Assigns through AssignMa into the payload at offset 4.
    /// </summary>
    internal unsafe static void SetMaValue(NativeCore.genericValue.MaHolder* holder, NativeCore.ma* v) {
        AssignMa((NativeCore.ma*) ((nint) holder + 4), v);
    }

    internal unsafe static NativeCore.ma* GetMaRef(NativeCore.genericValue.MaHolder* holder) {
        return (NativeCore.ma*) ((nint) holder + 4);
    }

    internal unsafe static NativeCore.ma* GetMaRaw(NativeCore.genericValue.MaHolder* holder) {
        return (NativeCore.ma*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsMaEmpty(NativeCore.genericValue.MaHolder* holder) {
        return false;
    }

    internal unsafe static void* GetMaAddress(NativeCore.genericValue.MaHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetMaAddressRaw(NativeCore.genericValue.MaHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Assigns through AssignWx into the buffer that begins 4 bytes into the holder.
    /// </summary>
    internal unsafe static void SetWxValue(NativeCore.genericValue.WxHolder* holder, std.WrappedBuffer* v) {
        AssignWx((std.WrappedBuffer*) ((nint) holder + 4), v);
    }

    internal unsafe static std.WrappedBuffer* GetWxRef(NativeCore.genericValue.WxHolder* holder) {
        return (std.WrappedBuffer*) ((nint) holder + 4);
    }

    internal unsafe static std.WrappedBuffer* GetWxRaw(NativeCore.genericValue.WxHolder* holder) {
        return (std.WrappedBuffer*) ((nint) holder + 4);
    }

    /// <summary>
    /// Constant false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IsWxEmpty(NativeCore.genericValue.WxHolder* holder) {
        return false;
    }

    internal unsafe static void* GetWxAddress(NativeCore.genericValue.WxHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    internal unsafe static void* GetWxAddressRaw(NativeCore.genericValue.WxHolder* holder) {
        return (void*) ((nint) holder + 4);
    }

    /// <summary>
    /// Destroys the creator through its managedObjectCreatorBase view.
    /// </summary>
    internal unsafe static void ReleaseAbxCreator(Sylenix.Utils.AbxCreator* creator) {
        DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase*) creator);
    }

    /// <summary>
    /// Same clear order as the other vectors, destroying elements via DestroyDkRange before freeing
    /// the block and zeroing the words.
    /// </summary>
    internal unsafe static void ClearDkVector(std.NativePlaneList* list) {
        if (*(int*) list != 0) {
            OrphanAllIterators((std._Container_base0*) list);
            DestroyDkRange(list, *(int*) list, *(int*) ((nint) list + 4));
            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// Begin iterator for the plane list: the start word copied into caller storage.
    /// </summary>
    internal unsafe static std.PlaneListIterator* GetDkBegin(std.NativePlaneList* list, std.PlaneListIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// End iterator: the word at offset 4.
    /// </summary>
    internal unsafe static std.PlaneListIterator* GetDkEnd(std.NativePlaneList* list, std.PlaneListIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    /// <summary>
    /// Same clear order, with elements destroyed via DestroyDmRange.
    /// </summary>
    internal unsafe static void ClearDmVector(std.NativeCornerList* list) {
        if (*(int*) list != 0) {
            OrphanAllIterators((std._Container_base0*) list);
            DestroyDmRange(list, *(int*) list, *(int*) ((nint) list + 4));
            delete((void*) *(int*) list);
        }

        *(int*) list = 0;
        *(int*) ((nint) list + 4) = 0;
        *(int*) ((nint) list + 8) = 0;
    }

    /// <summary>
    /// Begin iterator for the corner list.
    /// </summary>
    internal unsafe static std.CornerListIterator* GetDmBegin(std.NativeCornerList* list, std.CornerListIterator* iterator) {
        *(int*) iterator = *(int*) list;
        return iterator;
    }

    /// <summary>
    /// End iterator for the corner list, taken from offset 4.
    /// </summary>
    internal unsafe static std.CornerListIterator* GetDmEnd(std.NativeCornerList* list, std.CornerListIterator* iterator) {
        *(int*) iterator = *(int*) ((nint) list + 4);
        return iterator;
    }

    /// <summary>
    /// Returns the NativeMillBoundary address held in the iterator; an end iterator yields the
    /// one-past-end address.
    /// </summary>
    internal unsafe static NativeCore.NativeMillBoundary* GetDlPointer(std.PlaneListIterator* iterator) {
        return *(NativeCore.NativeMillBoundary**) iterator;
    }

    /// <summary>
    /// True when the two plane list iterators hold different addresses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsDl(std.PlaneListIterator* left, std.PlaneListIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Returns the corner address held in the iterator.
    /// </summary>
    internal unsafe static NativeCore.NativeImplantInterfaceCorner* GetDnPointer(std.CornerListIterator* iterator) {
        return *(NativeCore.NativeImplantInterfaceCorner**) iterator;
    }

    /// <summary>
    /// True when the two corner list iterators hold different addresses.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool EqualsDn(std.CornerListIterator* left, std.CornerListIterator* _Right) {
        return *(int*) left != *(int*) _Right;
    }

    /// <summary>
    /// Frees the block with delete; the count and the allocator are not consulted.
    /// </summary>
    internal unsafe static void DeallocateEu(std.MillBoundaryAllocator* allocator, NativeCore.NativeMillBoundary* _Ptr, uint count) {
        delete((void*) _Ptr);
    }

    /// <summary>
    /// Frees the corner block with delete regardless of count.
    /// </summary>
    internal unsafe static void DeallocateEv(std.ImplantCornerAllocator* allocator, NativeCore.NativeImplantInterfaceCorner* _Ptr, uint count) {
        delete((void*) _Ptr);
    }
}
