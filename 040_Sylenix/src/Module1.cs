internal partial class Module1
{
     /// <summary>
     /// Does nothing with either pointer. This two-argument overload is the one the finally blocks
     /// of CopyAssignStringAlloc and CopyAssignLocStringAlloc call, so in those methods a failed
     /// copy frees nothing and the exception just continues outward.
     /// </summary>
     internal static unsafe void delete(void* d, void* f)
    {
         return;
    }

     internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
    {
         // memmove counts bytes, so the character count is doubled to get a byte count: _N = 5
         // moves 10 bytes. Because memmove is used, _S1 and _S2 may overlap. The destination
         // pointer memmove returns is cast back to char*.
         return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
    }

     /// <summary>
     /// Does nothing with either pointer and returns at once.
     /// </summary>
     internal static unsafe void ReleaseIteratorBase(std._Iterator_base0* d, void* f)
    {
         return;
    }

    /// <summary>
    /// Writes the empty-string state into d before copying: capacity field at offset 20 set to 7,
    /// length at offset 16 set to 0, first character zeroed. It never reads d's old fields, so it
    /// suits storage that holds no string yet. cww then takes rhs from position 0 with the largest
    /// possible count, which selects the whole of rhs.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
     internal static unsafe NativeCore.@string* CopyAssignString(NativeCore.@string* d, NativeCore.@string* rhs)
    {
    *(int*)((nint)d + 20) = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
    // The empty state written above must come first, because cww works on d as an existing string
    // buffer.
    cww((NativeStringBuffer*)d, (NativeStringBuffer*)rhs, 0u, uint.MaxValue);
         return d;
    }

     internal static unsafe NativeCore.@string* CopyStringContents(NativeCore.@string* d, NativeCore.@string* rhs)
    {
    // Unlike CopyAssignString, this leaves d's current fields in place and lets cww overwrite
    // them, so d must already be a valid string.
    cww((NativeStringBuffer*)d, (NativeStringBuffer*)rhs, 0u, uint.MaxValue);
         return d;
    }

     internal static unsafe void ResetString(NativeCore.@string* d)
    {
    // The capacity field sits 20 bytes in. SetStringSizeAndTerminate shows the rule: at 8 or more,
    // the first word holds a pointer to separate character storage; below 8, the characters lie
    // inline from offset 0.
    NativeCore.@string* f = (NativeCore.@string*)((nint)d + 20);
         // Only a capacity of 8 or more means a separate buffer exists to release. Inline strings
         // skip the delete.
         if (8u <= (uint)(*(int*)f))
    {
    // Frees the out-of-line character buffer whose address is kept in the first word.
    delete(*(void**)d);
    }
    *(int*)f = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
         // On return d is an empty inline string: capacity 7, length 0 and a zero first character.
         // Calling it again takes the inline branch and changes nothing.
         return;
    }

     internal static unsafe void ResetEntryName(NativeCore.fsEntryName* d)
    {
    // Same layout and same steps as ResetString, applied to a name record: capacity at offset 20,
    // length at offset 16, characters or buffer pointer at offset 0.
    NativeCore.fsEntryName* f = (NativeCore.fsEntryName*)((nint)d + 20);
         if (8u <= (uint)(*(int*)f))
    {
    delete(*(void**)d);
    }
    *(int*)f = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
         return;
    }

     internal static unsafe void ResetDirectory(NativeCore.directory* d)
    {
    // The name string starts 4 bytes into the directory record. Its capacity field therefore lies
    // at record offset 24 and its length at offset 20.
    NativeCore.fsEntryName* f = (NativeCore.fsEntryName*)((nint)d + 4);
    NativeCore.fsEntryName* i = (NativeCore.fsEntryName*)((nint)f + 20);
         if (8u <= (uint)(*(int*)i))
    {
    delete(*(void**)f);
    }
    *(int*)i = 7;
    *(int*)((nint)f + 16) = 0;
    *(short*)f = 0;
         return;
    }

     internal static unsafe void ResetFsEntry(NativeCore.fsEntry* d)
    {
    // Same offsets as ResetDirectory: the string starts at offset 4 of the entry, with capacity 20
    // bytes further on.
    NativeCore.fsEntryName* f = (NativeCore.fsEntryName*)((nint)d + 4);
    NativeCore.fsEntryName* i = (NativeCore.fsEntryName*)((nint)f + 20);
         if (8u <= (uint)(*(int*)i))
    {
    delete(*(void**)f);
    }
    *(int*)i = 7;
    *(int*)((nint)f + 16) = 0;
    *(short*)f = 0;
         return;
    }

     internal static unsafe void FreeRawPointer(void* ptr)
    {
    // Passes the block to goj unchanged. The Allocate*Holder methods use this to release a block
    // that goi returned when construction throws.
    goj(ptr);
         return;
    }

     internal static unsafe void DestroyLocStringParams(NativeCore.locStringParams* d)
    {
    // Empties the entry vector that begins at offset 0 of the parameter block, running dbl on each
    // 32-byte element and then freeing its buffer.
    ClearEntryVector((EntryVector*)d);
         return;
    }

    /// <summary>
    /// Copies the 16-bit field at offset 0 directly, then hands rhs and d's string at offset 4 to
    /// cvg to fill that string.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
     internal static unsafe veltezo.partType* CopyAssignPartType(veltezo.partType* d, veltezo.partType* rhs)
    {
    *(ushort*)d = *(ushort*)rhs;
    cvg(rhs, (NativeCore.@string*)((nint)d + 4));
         return d;
    }

     internal static unsafe void ResetPartTypeString(veltezo.partType* d)
    {
    // Resets only the string member at offset 4. The 16-bit field at offset 0 keeps its value.
    NativeCore.@string* f = (NativeCore.@string*)((nint)d + 4);
    NativeCore.@string* i = (NativeCore.@string*)((nint)f + 20);
         if (8u <= (uint)(*(int*)i))
    {
    delete(*(void**)f);
    }
    *(int*)i = 7;
    *(int*)((nint)f + 16) = 0;
    *(short*)f = 0;
         return;
    }

     internal static unsafe void AssignPartTypeName(veltezo.partType* d, NativeCore.@string* rstr)
    {
    // Replaces the string at offset 4 with the whole of rstr, from position 0 with the largest
    // count, using the same cww call as the string copy methods.
    cww((NativeStringBuffer*)((nint)d + 4), (NativeStringBuffer*)rstr, 0u, uint.MaxValue);
         return;
    }

     internal static unsafe void ReleaseDataAccessFlags(NativeCore.dataAccessFlags* d)
    {
    }

    /// <summary>
    /// Reads the signed flag byte at offset 4 and reports whether bit 0 or bit 1 is set. A byte of
    /// 0x02 gives true; 0x04 gives false, because only the two lowest bits are tested.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasAnyLowFlag(NativeGeometry.universalPatch3d* d)
    {
    int f;
    sbyte i = *(sbyte*)((nint)d + 4);
         if ((i & 1) == 0 && (i & 2) == 0)
    {
    f = 0;
    }
         else
    {
    f = 1;
    }
         // f is only ever 0 or 1, so narrowing it to a byte keeps its value.
         return (byte)f != 0;
    }

    /// <summary>
    /// True when bit 0 (mask 1) of the flag byte at offset 4 is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasFlagBit1(NativeGeometry.universalPatch3d* d)
    {
    bool f = (*(sbyte*)((nint)d + 4) & 1) != 0;
         return f;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasFlagBit2(NativeGeometry.universalPatch3d* d)
    {
    // Masks bit 1 and shifts it down to 0 or 1. A flag byte of 6 gives (6 & 2) = 2, shifted to 1,
    // so the result is true.
    bool f = ((*(sbyte*)((nint)d + 4) & 2) >>> 1) != 0;
         return f;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasFlagBit4(NativeGeometry.universalPatch3d* d)
    {
    // A flag byte of 0x0C gives (0x0C & 4) = 4, shifted right by 2 to 1, so the result is true.
    bool f = ((*(sbyte*)((nint)d + 4) & 4) >>> 2) != 0;
         return f;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasFlagBit8(NativeGeometry.universalPatch3d* d)
    {
    // Isolates bit 3 (mask 8). Any byte from 8 through 15, for example, returns true.
    bool f = ((*(sbyte*)((nint)d + 4) & 8) >>> 3) != 0;
         return f;
    }

     internal static unsafe void DestroyUnexpectedError(NativeCore.unexpectedErrorException* d)
    {
    // Hands the object to cvi as a general exception. cvi reads no fields of its own here.
    cvi((NativeCore.exception*)d);
         return;
    }

     internal static unsafe void DestroyAndCondition(AndCondition* d)
    {
    // The And and Or variants both pass the object to gob through the shared logical-condition
    // pointer type.
    gob((NativeCore.conditions.logicalCondition*)d);
         return;
    }

     internal static unsafe void DestroyOrCondition(OrCondition* d)
    {
    gob((NativeCore.conditions.logicalCondition*)d);
         return;
    }

     internal static unsafe void ResetBasicString(NativeStringBuffer* d)
    {
         // Works straight on the raw buffer layout with no typed wrapper: capacity at 20, length
         // at 16, data or buffer pointer at 0.
         if (8u <= (uint)(*(int*)((nint)d + 20)))
    {
    delete(*(void**)d);
    }
    *(int*)((nint)d + 20) = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
         return;
    }

     internal static unsafe void ClearVectorStorage(ElementVector* d)
    {
         // A zero first pointer means no buffer was ever allocated, so only the three pointer
         // fields are zeroed.
         if (0 != *(int*)d)
    {
    // gnv receives the container before any element is touched.
    gnv((std._Container_base0*)d);
    // Elements run from the pointer at offset 0 to the one at offset 4 and are reset as 28-byte
    // strings. The allocator lives at offset 12.
    DestroyStringRange((NativeCore.@string*)*(int*)d, (NativeCore.@string*)*(int*)((nint)d + 4), (StringAllocator*)((nint)d + 12));
    // The buffer is freed only after every element's own storage has been released.
    delete(*(void**)d);
    }
    *(int*)d = 0;
    *(int*)((nint)d + 4) = 0;
    *(int*)((nint)d + 8) = 0;
         return;
    }

     /// <summary>
     /// Same order as ClearVectorStorage: gnv, release each element, free the buffer, zero the
     /// pointers. The elements here are 36-byte directory records handled by ClearFsEntryRange.
     /// </summary>
     internal static unsafe void ClearPointerVectorStorage(CollectionBase* d)
    {
         if (0 != *(int*)d)
    {
    gnv((std._Container_base0*)d);
         std._Nonscalar_ptr_iterator_tag f, i;
    f = i;
    // The iterator-tag value is passed through to ClearFsEntryRange, and the shown body of that
    // method never reads it.
    ClearFsEntryRange((NativeCore.directory*)*(int*)d, (NativeCore.directory*)*(int*)((nint)d + 4), (FsEntryAllocator*)((nint)d + 12), f);
    delete(*(void**)d);
    }
    *(int*)d = 0;
    *(int*)((nint)d + 4) = 0;
    *(int*)((nint)d + 8) = 0;
         return;
    }

     internal static unsafe void ClearEntryVectorWrapper(EntryVector* d)
    {
    // Forwards unchanged, so the effect is exactly that of ClearEntryVector.
    ClearEntryVector(d);
         return;
    }

     /// <summary>
     /// Stores the new length, then writes a zero character right after it. There is no check
     /// against capacity, so _Newsize must not exceed the capacity field at offset 20.
     /// </summary>
     internal static unsafe void SetStringSizeAndTerminate(NativeStringBuffer* d, uint _Newsize)
    {
    *(int*)((nint)d + 16) = (int)_Newsize;
         char* f;
         // With capacity 8 or more the characters live in the buffer whose address is in the first
         // word. Otherwise they start at d itself.
         if (8u <= (uint)(*(int*)((nint)d + 20)))
    {
    f = (char*)*(int*)d;
    }
         else
    {
    f = (char*)d;
    }
    *(short*)((nint)f + (_Newsize * 2u)) = 0;
         return;
    }

     internal static unsafe uint GetElementCount(ElementVector* d)
    {
         // The element count is the byte distance between the first pointer (offset 0) and the
         // last pointer (offset 4), divided by the 28-byte element size. For example, 0x1000 to
         // 0x1054 is 84 bytes, so 3 elements.
         return (uint)((*(int*)((nint)d + 4) - *(int*)d) / 28);
    }

     internal static unsafe void ReleaseVectorBuffer(ElementVector* d)
    {
         // Has the same body as ClearVectorStorage.
         if (0 != *(int*)d)
    {
    gnv((std._Container_base0*)d);
    DestroyStringRange((NativeCore.@string*)*(int*)d, (NativeCore.@string*)*(int*)((nint)d + 4), (StringAllocator*)((nint)d + 12));
    delete(*(void**)d);
    }
    *(int*)d = 0;
    *(int*)((nint)d + 4) = 0;
    *(int*)((nint)d + 8) = 0;
         return;
    }

     internal static unsafe void ClearEntryVector(EntryVector* d)
    {
         if (0 != *(int*)d)
    {
    // Called before the elements are walked, as in the other clear methods.
    gnv((std._Container_base0*)d);
    ElementNode* i;
    ElementNode* n = (ElementNode*)*(int*)((nint)d + 4);
    i = (ElementNode*)*(int*)d;
         // An empty range, where first equals last, goes straight to freeing the buffer.
         if (i != n)
    {
         do
    {
    dbl((ElementBase*)i);
    // Elements here are 32 bytes apart, unlike the 28-byte strings elsewhere.
    i = (ElementNode*)((nint)i + 32);
    }
         while (i != n);
    }
    delete(*(void**)d);
    }
    *(int*)d = 0;
    *(int*)((nint)d + 4) = 0;
    *(int*)((nint)d + 8) = 0;
         return;
    }

     internal static unsafe void ClearLocStringVector(LocStringContainer* d)
    {
         if (0 != *(int*)d)
    {
    gnv((std._Container_base0*)d);
         std._Nonscalar_ptr_iterator_tag f, i;
    f = i;
    czz((NativeCore.locString*)*(int*)d, (NativeCore.locString*)*(int*)((nint)d + 4), (LocStringAllocator*)((nint)d + 12), f);
    delete(*(void**)d);
    }
    *(int*)d = 0;
    *(int*)((nint)d + 4) = 0;
    *(int*)((nint)d + 8) = 0;
         return;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsNotEqualHandle(LocStringIterator* d, LocStringIterator* _Right)
    {
         // Compares only the first 32-bit word of each iterator. Returns true when they differ,
         // false when they match.
         return (sbyte)((*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

     internal static unsafe NativeCore.@string* UninitCopyStrings(ElementVector* d, StringIterator _First, StringIterator _Last, NativeCore.@string* _Ptr)
    {
    std._Nonscalar_ptr_iterator_tag f;
    StringIterator i = _Last;
    StringIterator n = _First;
    std._Nonscalar_ptr_iterator_tag m;
    f = m;
         // Passes the source range and destination start to dbc along with the allocator at offset
         // 12 of the vector. _First and _Last go through local copies.
         return dbc(n, i, _Ptr, (StringAllocator*)((nint)d + 12), f);
    }

     internal static unsafe NativeCore.locString* UninitCopyLocStrings(LocStringContainer* d, LocStringIterator _First, LocStringIterator _Last, NativeCore.locString* _Ptr)
    {
    std._Nonscalar_ptr_iterator_tag f;
    LocStringIterator i = _Last;
    LocStringIterator n = _First;
    std._Nonscalar_ptr_iterator_tag m;
    f = m;
         // The locString counterpart of UninitCopyStrings. It uses dbd and the allocator at offset
         // 12.
         return dbd(n, i, _Ptr, (LocStringAllocator*)((nint)d + 12), f);
    }

     internal static unsafe void DestroyStringRange(NativeCore.@string* _First, NativeCore.@string* _Last, StringAllocator* _Al)
    {
         // An empty range changes nothing.
         if (_First != _Last)
    {
         do
    {
         NativeCore.@string* d = _First;
    NativeCore.@string* f = (NativeCore.@string*)((nint)d + 20);
             // Each element is reset in place: a separate buffer is freed only when capacity is 8
             // or more, then the element becomes an empty inline string.
             if (8u <= (uint)(*(int*)f))
    {
    delete(*(void**)d);
    }
    *(int*)f = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
    // Steps 28 bytes per element. _Last must be reachable in whole 28-byte steps from _First, or
    // the loop never meets it.
    _First = (NativeCore.@string*)((nint)_First + 28);
    }
         while (_First != _Last);
    }
         return;
    }

     internal static unsafe void SwapSbytes(sbyte* _Left, sbyte* _Right)
    {
         // Swaps the two bytes through a temporary. When both pointers are the same, the byte is
         // left unchanged.
         sbyte _Tmp = *_Left;
    *_Left = *_Right;
    *_Right = _Tmp;
         return;
    }

     internal static unsafe NativeCore.genericValue.holderbase* AllocateStringHolder(StringHolder* d)
    {
         // goi is asked for 32 bytes before construction. m stays false until construction
         // returns.
         StringHolder* i = (StringHolder*)goi(32u);
         StringHolder* f;
         bool m = false;
         try
    {
         // If goi returned null, no construction happens and null is returned.
         if (null != i)
    {
    // Builds the holder in the new block from d through czu.
    f = czu(i, d);
    m = true;
         return (NativeCore.genericValue.holderbase*)f;
    }
    f = null;
    m = true;
    return (NativeCore.genericValue.holderbase*)f;
    }
    finally
    {
         // m is still false only when czu threw, so the unfinished block is handed back to
         // FreeRawPointer before the exception continues.
         if (!m)
    {
         void* n = i;
         FreeRawPointer(n);
    }
    }
    }

     internal static unsafe void SetHolderString(StringHolder* d, NativeCore.@string* v)
    {
    // The held string starts after a 4-byte header. The assignment takes all of v from position 0.
    cww((NativeStringBuffer*)((nint)d + 4), (NativeStringBuffer*)v, 0u, uint.MaxValue);
         return;
    }

     internal static unsafe NativeCore.@string* GetHolderString(StringHolder* d)
    {
         // Returns the address of the held string, not a copy of it.
         return (NativeCore.@string*)((nint)d + 4);
    }

     internal static unsafe NativeCore.@string* GetHolderStringPtr(StringHolder* d)
    {
         return (NativeCore.@string*)((nint)d + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsStringHolderEmpty(StringHolder* d)
    {
         // The expression is constant, so this always returns false whatever d holds.
         return 0 != 0;
    }

     internal static unsafe void* GetStringHolderRawPointer(StringHolder* d)
    {
         // The raw address matches GetHolderString: 4 bytes past the start of the holder.
         return (void*)((nint)d + 4);
    }

     internal static unsafe void* GetStringHolderRawAddress(StringHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe NativeCore.genericValue.holderbase* AllocatePartTypeHolder(PartTypeHolder* d)
    {
         // Same allocate, construct and free-on-failure pattern as AllocateStringHolder, with a
         // 36-byte block and czv as the constructor.
         PartTypeHolder* i = (PartTypeHolder*)goi(36u);
         PartTypeHolder* f;
         bool m = false;
         try
    {
         if (null != i)
    {
    f = czv(i, d);
    m = true;
         return (NativeCore.genericValue.holderbase*)f;
    }
    f = null;
    m = true;
    return (NativeCore.genericValue.holderbase*)f;
    }
    finally
    {
         // True only if czv threw before m was set, and then the block is released.
         if (!m)
    {
         void* n = i;
         FreeRawPointer(n);
    }
    }
    }

     internal static unsafe void SetHolderPartType(PartTypeHolder* d, veltezo.partType* v)
    {
    // cve receives the held value at offset 4 first and v second.
    cve((veltezo.partType*)((nint)d + 4), v);
         return;
    }

     internal static unsafe veltezo.partType* GetHolderPartType(PartTypeHolder* d)
    {
         return (veltezo.partType*)((nint)d + 4);
    }

     internal static unsafe veltezo.partType* GetHolderPartTypeRef(PartTypeHolder* d)
    {
         return (veltezo.partType*)((nint)d + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsPartTypeHolderEmpty(PartTypeHolder* d)
    {
         // Always false, like the other holder emptiness checks.
         return 0 != 0;
    }

     internal static unsafe void* GetPartTypeHolderRawPointer(PartTypeHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe void* GetPartTypeHolderRawAddress(PartTypeHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe NativeCore.genericValue.holderbase* AllocateEfHolder(EfHolder* d)
    {
         // A 12-byte block built by czw, with the same cleanup rule when construction throws.
         EfHolder* i = (EfHolder*)goi(12u);
         EfHolder* f;
         bool m = false;
         try
    {
         if (null != i)
    {
    f = czw(i, d);
    m = true;
         return (NativeCore.genericValue.holderbase*)f;
    }
    f = null;
    m = true;
    return (NativeCore.genericValue.holderbase*)f;
    }
    finally
    {
         if (!m)
    {
         void* n = i;
         FreeRawPointer(n);
    }
    }
    }

     internal static unsafe void SetHolderEf(EfHolder* d, EfValue* v)
    {
    // The value is assigned through czs into the field 4 bytes in.
    czs((EfValue*)((nint)d + 4), v);
         return;
    }

     internal static unsafe EfValue* GetHolderEf(EfHolder* d)
    {
         return (EfValue*)((nint)d + 4);
    }

     internal static unsafe EfValue* GetHolderEfRef(EfHolder* d)
    {
         return (EfValue*)((nint)d + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsEfHolderEmpty(EfHolder* d)
    {
         // The constant comparison means this always returns false.
         return 0 != 0;
    }

     internal static unsafe void* GetEfHolderRawPointer(EfHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe void* GetEfHolderRawAddress(EfHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe NativeCore.genericValue.holderbase* AllocateEgHolder(EgHolder* d)
    {
         // A 12-byte block built by czx. It is freed only if czx throws.
         EgHolder* i = (EgHolder*)goi(12u);
         EgHolder* f;
         bool m = false;
         try
    {
         if (null != i)
    {
    f = czx(i, d);
    m = true;
         return (NativeCore.genericValue.holderbase*)f;
    }
    f = null;
    m = true;
    return (NativeCore.genericValue.holderbase*)f;
    }
    finally
    {
         if (!m)
    {
         void* n = i;
         FreeRawPointer(n);
    }
    }
    }

     internal static unsafe void SetHolderEg(EgHolder* d, EgValue* v)
    {
    // czt receives the held value first and the new value second.
    czt((EgValue*)((nint)d + 4), v);
         return;
    }

     internal static unsafe EgValue* GetHolderEg(EgHolder* d)
    {
         return (EgValue*)((nint)d + 4);
    }

     internal static unsafe EgValue* GetHolderEgRef(EgHolder* d)
    {
         return (EgValue*)((nint)d + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsEgHolderEmpty(EgHolder* d)
    {
         // Always returns false.
         return 0 != 0;
    }

     internal static unsafe void* GetEgHolderRawPointer(EgHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe void* GetEgHolderRawAddress(EgHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     /// <summary>
     /// Walks records 36 bytes apart and resets only the name string at offset 4 of each. Its
     /// capacity field is read at record offset 24. The tag argument is never read.
     /// </summary>
     internal static unsafe void ClearFsEntryRange(NativeCore.directory* _First, NativeCore.directory* _Last, FsEntryAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
         if (_First != _Last)
    {
         do
    {
         NativeCore.directory* d = _First;
    NativeCore.fsEntryName* f = (NativeCore.fsEntryName*)((nint)d + 4);
    NativeCore.fsEntryName* i = (NativeCore.fsEntryName*)((nint)f + 20);
             if (8u <= (uint)(*(int*)i))
    {
    delete(*(void**)f);
    }
    *(int*)i = 7;
    *(int*)((nint)f + 16) = 0;
    *(short*)f = 0;
    // The stride must match the record size, or the loop can step past _Last and never stop.
    _First = (NativeCore.directory*)((nint)_First + 36);
    }
         while (_First != _Last);
    }
         return;
    }

     internal static unsafe void SetHolderDouble(DoubleHolder* d, double* v)
    {
    *(double*)((nint)d + 8) = *v;
         return;
    }

     internal static unsafe double* GetHolderDouble(DoubleHolder* d)
    {
         return (double*)((nint)d + 8);
    }

     internal static unsafe double* GetHolderDoubleRef(DoubleHolder* d)
    {
         return (double*)((nint)d + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsDoubleHolderEmpty(DoubleHolder* d)
    {
         // Always false, like every holder check shown here.
         return 0 != 0;
    }

     internal static unsafe void* GetDoubleHolderRawPointer(DoubleHolder* d)
    {
         return (void*)((nint)d + 8);
    }

     internal static unsafe void* GetDoubleHolderRawAddress(DoubleHolder* d)
    {
         return (void*)((nint)d + 8);
    }

     internal static unsafe void SetHolderMatrix(MatrixHolder* d, Matrix3dStorage* v)
    {
         // The matrix value starts at offset 8 of the holder.
         Matrix3dStorage* f = (Matrix3dStorage*)((nint)d + 8);
    // gou copies the matrix portion. The byte at offset 128 is copied on its own just below, so
    // both parts must be set to fully copy the value.
    gou((NativeGeometry.matrix3d*)f, (NativeGeometry.matrix3d*)v);
    *(byte*)((nint)f + 128) = *(byte*)((nint)v + 128);
         return;
    }

     internal static unsafe Matrix3dStorage* GetHolderMatrix(MatrixHolder* d)
    {
         return (Matrix3dStorage*)((nint)d + 8);
    }

     internal static unsafe Matrix3dStorage* GetHolderMatrixRef(MatrixHolder* d)
    {
         return (Matrix3dStorage*)((nint)d + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsMatrixHolderEmpty(MatrixHolder* d)
    {
         // Always returns false.
         return 0 != 0;
    }

     internal static unsafe void* GetMatrixHolderRawPointer(MatrixHolder* d)
    {
         return (void*)((nint)d + 8);
    }

     internal static unsafe void* GetMatrixHolderRawAddress(MatrixHolder* d)
    {
         return (void*)((nint)d + 8);
    }

     internal static unsafe FcHandle* ReadFirstIntInto(ElementVector* d, FcHandle* f)
    {
    *(int*)f = *(int*)d;
         return f;
    }

     internal static unsafe FcHandle* ReadSecondIntInto(ElementVector* d, FcHandle* f)
    {
    *(int*)f = *(int*)((nint)d + 4);
         return f;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsNotEqualStringIterator(StringIterator* d, StringIterator* _Right)
    {
         // Same first-word comparison as IsNotEqualHandle, but for string iterators.
         return (sbyte)((*(int*)d == *(int*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

     /// <summary>
     /// The allocator argument is never read. Only _Pdest is reset, with the same capacity-8 rule
     /// and the same empty state as ResetString.
     /// </summary>
     internal static unsafe void ResetStringAlloc(StringAllocator* _Alval, NativeCore.@string* _Pdest)
    {
         NativeCore.@string* d = (NativeCore.@string*)((nint)_Pdest + 20);
         if (8u <= (uint)(*(int*)d))
    {
    delete(*(void**)_Pdest);
    }
    *(int*)d = 7;
    *(int*)((nint)_Pdest + 16) = 0;
    *(short*)_Pdest = 0;
         return;
    }

     internal static unsafe void CopyAssignStringAlloc(StringAllocator* _Alval, NativeCore.@string* _Pdest, NativeCore.@string* _Src)
    {
         NativeCore.@string* d;
         void* f = (void*)_Pdest;
    d = _Pdest;
         bool i = false;
         try
    {
         // A null destination is allowed and makes the method return without doing anything.
         if (null == _Pdest)
    {
    i = true;
         return;
    }
    *(int*)((nint)_Pdest + 20) = 7;
    *(int*)((nint)_Pdest + 16) = 0;
    *(short*)_Pdest = 0;
    cww((NativeStringBuffer*)_Pdest, (NativeStringBuffer*)_Src, 0u, uint.MaxValue);
    i = true;
    return;
    }
    finally
    {
         // Reached with i false only when cww threw. The two-argument delete it calls returns
         // without acting.
         if (!i)
    {
    delete((void*)d, f);
    }
    }
    }

     internal static unsafe void CopyAssignLocStringAlloc(LocStringAllocator* _Alval, NativeCore.locString* _Pdest, NativeCore.locString* _Src)
    {
         NativeCore.locString* d;
         void* f = (void*)_Pdest;
    d = _Pdest;
         bool i = false;
         try
    {
         if (null == _Pdest)
    {
    i = true;
         return;
    }
    // Copies _Src into _Pdest through ecm. This only happens once a non-null destination is
    // confirmed.
    ecm(_Pdest, _Src);
    i = true;
    return;
    }
    finally
    {
         if (!i)
    {
    delete((void*)d, f);
    }
    }
    }

     internal static unsafe void* ResetStringAndFree(NativeCore.@string* d, uint f)
    {
    NativeCore.@string* i = (NativeCore.@string*)((nint)d + 20);
         if (8u <= (uint)(*(int*)i))
    {
    delete(*(void**)d);
    }
    *(int*)i = 7;
    *(int*)((nint)d + 16) = 0;
    *(short*)d = 0;
         // Bit 0 of f decides whether d's own block is freed after its contents are cleared. With
         // f = 1 it is freed; with f = 0 it is only reset. d is returned either way.
         if ((f & 1) != 0)
    {
    delete((void*)d);
    }
         return (void*)d;
    }

     internal static unsafe void* DestroyNodeAndFree(ElementNode* d, uint f)
    {
    // dbl always runs first. The block is freed only when bit 0 of f is set.
    dbl((ElementBase*)d);
         if ((f & 1) != 0)
    {
    delete((void*)d);
    }
         return (void*)d;
    }

     internal static unsafe void DestroyNode(ElementNode* d)
    {
    dbl((ElementBase*)d);
         return;
    }

     internal static unsafe NativeCore.searchPath* CopySearchPath(NativeCore.searchPath* d)
    {
    // Despite taking only d, this sets d up as an empty collection through InitEmptyCollection and
    // copies nothing into it.
    InitEmptyCollection((CollectionBase*)d);
         return d;
    }

     internal static unsafe void ClearSearchPath(NativeCore.searchPath* d)
    {
    // Releases every 36-byte directory record, frees the buffer, and zeroes all three pointers.
    ClearPointerVectorStorage((CollectionBase*)d);
         return;
    }

     internal static unsafe NativeCore.locString* GetExceptionLocString(NativeCore.exception* d)
    {
         // The locString sits 4 bytes into the exception, and its address is returned, not a copy.
         return (NativeCore.locString*)((nint)d + 4);
    }

     internal static unsafe void ReleaseManagedCreatorIb(ManagedCreatorIb* d)
    {
    // Passes the object to gpp as a managed object creator base. The Jt and Jw variants below do
    // the same.
    gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
         return;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
     internal static unsafe void FreeGcHandle(GcHandleWrapper* d)
    {
         // The handle value is stored as a 32-bit int at offset 0 and widened to a native integer
         // before conversion.
         nint f = new System.IntPtr(*(int*)d);
         System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
    // Once freed, the field is zeroed below. A second call would then convert IntPtr.Zero, which
    // GCHandle rejects with an exception, so the field must hold a live handle.
    i.Free();
    *(int*)d = 0;
         return;
    }

    [System.Security.SecuritySafeCritical]
     internal static unsafe object GetGcHandleTarget(GcHandleWrapper* d)
    {
         // Converts the stored int to a GCHandle without freeing it. The field must hold a live
         // handle, or the conversion throws.
         nint f = new System.IntPtr(*(int*)d);
         System.Runtime.InteropServices.GCHandle i = (System.Runtime.InteropServices.GCHandle)f;
         return i.Target;
    }

     internal static unsafe void SetRefObjPointer(RefObjHolder* d, NativeCore.iRefObj** v)
    {
    *(int*)((nint)d + 4) = *(int*)v;
         return;
    }

     internal static unsafe NativeCore.iRefObj** GetRefObjPointerRef(RefObjHolder* d)
    {
         return (NativeCore.iRefObj**)((nint)d + 4);
    }

     internal static unsafe NativeCore.iRefObj** GetRefObjPointerAddress(RefObjHolder* d)
    {
         return (NativeCore.iRefObj**)((nint)d + 4);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool IsRefObjHolderEmpty(RefObjHolder* d)
    {
         // Always returns false.
         return 0 != 0;
    }

     internal static unsafe void* GetRefObjHolderRawPointer(RefObjHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe void* GetRefObjHolderRawAddress(RefObjHolder* d)
    {
         return (void*)((nint)d + 4);
    }

     internal static unsafe FileRecord* CopyAssignFile(FileRecord* d, FileRecord* rhs)
    {
    // The string at offset 4 is overwritten in place, so d's string must already be valid. The
    // 16-bit field at offset 32 is copied after it.
    CopyStringContents((NativeCore.@string*)((nint)d + 4), (NativeCore.@string*)((nint)rhs + 4));
    *(ushort*)((nint)d + 32) = *(ushort*)((nint)rhs + 32);
         return d;
    }

     internal static unsafe uint GetRefObjRefCount(NativeCore.refObj* d)
    {
         NativeCore.refObj* f = (NativeCore.refObj*)((nint)d + 4);
    // gpu receives the counter at offset 4 before it is read, so the value returned is whatever is
    // stored there once gpu returns.
    gpu((uint*)f);
         return (uint)(*(int*)f);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool AreAnglesEqual(NativeCore.angle* d, NativeCore.angle* rhs)
    {
         int f;
         // gqe is skipped when gqd returns true. f becomes 1 if either holds.
         if (!(gqd(d, rhs) || gqe(d, rhs)))
    {
    f = 0;
    }
         else
    {
    f = 1;
    }
         int m;
         if ((byte)f == 0)
    {
    m = 1;
    }
         else
    {
    m = 0;
    }
         // The result is inverted: true only when both gqd and gqe returned false. If gqd is true,
         // the answer is false.
         return m != 0;
    }

     internal static unsafe uint GetPolylineVertexCount3d(NativeGeometry.polyline3d* d)
    {
         // Counts through GetElementCount on the point vector at offset 0 of the polyline.
         return GetElementCount((PointVector*)d);
    }

     internal static unsafe void ResetObserverEvents(NativeCore.observer* d)
    {
    ClearCmVector((ObserverBase*)((nint)d + 4));
         return;
    }

     internal static unsafe uint GetPolylineCount2d(NativeGeometry.polyline2d* d)
    {
         // The count comes from the entry list that starts at offset 0 of the polyline.
         return GetEntryCount((EntryList*)d);
    }

     internal static unsafe IntCell* CopyPolyline2dVertices(NativeGeometry.polyline2d* d, IntCell* f)
    {
    // Fills f through CopyFirstField and returns the same cell for chaining.
    CopyFirstField((EntryList*)d, f);
         return f;
    }

     internal static unsafe IntCell* CopyPolyline2dPoints(NativeGeometry.polyline2d* d, IntCell* f)
    {
    // Uses the second field of the entry list, through CopySecondField.
    CopySecondField((EntryList*)d, f);
         return f;
    }

     internal static unsafe void ClearFixtureTypeName(veltezo.fixtureTypeRef* d)
    {
    // Clears only the name string at offset 16. The 16 bytes before it are left unchanged.
    ResetString((NativeCore.@string*)((nint)d + 16));
         return;
    }

    [System.Runtime.CompilerServices.SpecialName]
     internal static unsafe veltezo.millTemplateType* CopyAssignMillTemplate(veltezo.millTemplateType* d, veltezo.millTemplateType* rhs)
    {
    *(int*)d = *(int*)rhs;
    // Copies the int at offset 0 directly, then passes rhs and d's string at offset 4 to deq.
    deq(rhs, (NativeCore.@string*)((nint)d + 4));
         return d;
    }

     internal static unsafe void ClearMillTemplateName(veltezo.millTemplateType* d)
    {
    // Only the string at offset 4 is reset. The int at offset 0 keeps its value.
    ResetString((NativeCore.@string*)((nint)d + 4));
         return;
    }

     internal static unsafe void ClearFileEntryName(FileRecord* d)
    {
         // The name lives at offset 4 and is reset with the ordinary string reset.
         NativeCore.fsEntryName* f = (NativeCore.fsEntryName*)((nint)d + 4);
    ResetString((NativeCore.@string*)f);
         return;
    }

     internal static unsafe uint GetNestedPartCount(veltezo.nestedPart* d)
    {
         // The vector read here begins 148 bytes into the nested part.
         return GetHandleCount((HandleVector*)((nint)d + 148));
    }

     internal static unsafe uint GetNestedPartSize(veltezo.nestedPart* d)
    {
         // A different vector, at offset 164, counted by GetIndexCount.
         return GetIndexCount((ConnectorVector*)((nint)d + 164));
    }

     internal static unsafe void ClearLsMachineTypeName(veltezo.lsMachineTypeRef* d)
    {
    // Same offset-16 string reset as ClearFixtureTypeName.
    ResetString((NativeCore.@string*)((nint)d + 16));
         return;
    }

     internal static unsafe NativeGeometry.matrix2d* ConvertMatrix3dToMatrix2d(NativeGeometry.matrix2d* d, NativeGeometry.matrix3d* m3d)
    {
    // grk prepares d before any element is written. Only six cells are filled below, so the rest
    // of d keeps what grk set.
    grk(d);
    *grl(d, 0, 0)= gri(m3d, 0, 0);
    *grl(d, 0, 1)= gri(m3d, 0, 1);
    *grl(d, 0, 2)= gri(m3d, 0, 3);
    *grl(d, 1, 0)= gri(m3d, 1, 0);
    *grl(d, 1, 1)= gri(m3d, 1, 1);
    *grl(d, 1, 2)= gri(m3d, 1, 3);
         return d;
    }

     internal static unsafe uint GetAutonestingRefCount(Sylenix.Dental.AutonestingObserver* d)
    {
         Sylenix.Dental.AutonestingObserver* f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 4);
    // Same pattern as GetRefObjRefCount: gpu gets the counter at offset 4 before its value is
    // read.
    gpu((uint*)f);
         return (uint)(*(int*)f);
    }

     internal static unsafe uint GetAutonestingPrevCount(Sylenix.Dental.AutonestingObserver* d)
    {
         // Reads the 32-bit value stored 4 bytes before d, so d must not be the start of its
         // allocation.
         return (uint)(*(int*)((nint)d - 4));
    }

     internal static unsafe void RaiseObserverEvent(Sylenix.Dental.AutonestingObserver* d, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams)
    {
    // Forwards the event unchanged to gpy, using the embedded object at offset 4.
    gpy((NativeCore.observer*)((nint)d + 4), id, pSender, prop, pParams);
         return;
    }

     internal static unsafe void DispatchNestingStatus(Sylenix.Dental.AutonestingObserver* d, NativeCore.iRefObj* sender, char* property, veltezo.neststatusChangeParams* pParams)
    {
    // The status code sits at offset 4 of the parameters. Only 0, 1 and 2 raise an event; any
    // other value returns without raising one.
    int i = *(int*)((nint)pParams + 4);
         switch (i)
    {
         case 0:
    {
    // The managed event source is reached through the wrapper at offset 32. It is passed both to
    // resolve the module and as the event sender.
    Sylenix.Dental.AutonestingObserver* f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 32);
    ResolveAutonestingModule((EventRaiserWrapper*)f).raise_NestingStatusChanged(GetAutonestingModule((EventRaiserWrapper*)f), Sylenix.Dental.NestingStatus.Started);
    break;
    }
         case 1:
    {
    Sylenix.Dental.AutonestingObserver* f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 32);
    ResolveAutonestingModule((EventRaiserWrapper*)f).raise_NestingStatusChanged(GetAutonestingModule((EventRaiserWrapper*)f), Sylenix.Dental.NestingStatus.Failure);
    break;
    }
         case 2:
    {
    Sylenix.Dental.AutonestingObserver* f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 32);
    ResolveAutonestingModule((EventRaiserWrapper*)f).raise_NestingStatusChanged(GetAutonestingModule((EventRaiserWrapper*)f), Sylenix.Dental.NestingStatus.Ended);
    break;
    }
    }
         return;
    }

     internal static unsafe void DispatchNestingMessage(Sylenix.Dental.AutonestingObserver* d, NativeCore.iRefObj* sender, char* property, veltezo.nestMsgOutParams* pParams)
    {
         // The char pointer at offset 4 is read up to its zero terminator. A null pointer gives an
         // empty managed string.
         string i = new string((char*)*(int*)((nint)pParams + 4));
    {
    Sylenix.Dental.AutonestingObserver* f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 32);
    ResolveAutonestingModule((EventRaiserWrapper*)f).raise_NestingMessageOutput(GetAutonestingModule((EventRaiserWrapper*)f), i);
    }
    }

     internal static unsafe void DispatchNestingResult(Sylenix.Dental.AutonestingObserver* d, NativeCore.iRefObj* sender, char* property, veltezo.nestResOutParams* pParams)
    {
         Sylenix.Dental.AutonestingObserver* f;
    f = (Sylenix.Dental.AutonestingObserver*)((nint)d + 32);
    // Forwards two doubles, at offsets 8 and 16, and an int at offset 24, in that order.
    ResolveAutonestingModule((EventRaiserWrapper*)f).raise_NestingResultOutput(GetAutonestingModule((EventRaiserWrapper*)f), *(double*)((nint)pParams + 8), *(double*)((nint)pParams + 16), *(int*)((nint)pParams + 24));
         return;
    }

     internal static unsafe void ReleaseManagedCreatorJt(ManagedCreatorJt* d)
    {
    // Same release path through gpp as ReleaseManagedCreatorIb.
    gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
         return;
    }

     internal static unsafe void ReleaseManagedCreatorJw(ManagedCreatorJw* d)
    {
    gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
         return;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasNonZeroInt4(DrElement* d)
    {
         int i;
         // Tests the int at offset 4. Any non-zero value gives true.
         if (0 != *(int*)((nint)d + 4))
    {
    i = 1;
    }
         else
    {
    i = 0;
    }
         return i != 0;
    }

     internal static unsafe EfValue* ResetEfInt(EfValue* d)
    {
    *(int*)((nint)d + 4) = 0;
         return d;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasEfValue(EfValue* d)
    {
         int i;
         // HasEfValue and HasJeValue both test the int at offset 4 against zero.
         if (0 != *(int*)((nint)d + 4))
    {
    i = 1;
    }
         else
    {
    i = 0;
    }
         return i != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
     internal static unsafe bool HasJeValue(JeValue* d)
    {
         int i;
         if (0 != *(int*)((nint)d + 4))
    {
    i = 1;
    }
         else
    {
    i = 0;
    }
         return i != 0;
    }

     internal static unsafe PointAndDirection3d* SetPointAndDirection3d(PointAndDirection3d* d, NativeGeometry.point3d* pnt, NativeGeometry.vector3d* dir)
    {
    // The point is written at offset 0 through gop. The direction goes 24 bytes further on through
    // goo, and d is returned for chaining.
    gop((NativeGeometry.point3d*)d, pnt);
    goo((NativeGeometry.vector3d*)((nint)d + 24), dir);
         return d;
    }
}
