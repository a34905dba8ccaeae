/*
 * Provides unsafe helpers that work on native memory through raw pointers. Iterator-style wrappers
 * hold one 64-bit address. They are compared by raw value, advanced by a fixed byte stride per
 * element type, and read back as typed pointers. Allocation routines turn an element count into a
 * byte size, refuse counts that would overflow, and send the request to xpg or @new depending on
 * its size. Release routines run a per-type cleanup call and free a block of the same byte size
 * that the matching Advance stride uses. The only shared state is the field erv, which every
 * InitializePi variant sets to the same value, π.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Compares the two wrappers by the raw 64-bit word each holds, so two iterators are equal only
    /// when they hold the same address; nothing they point to is read.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord035* self, std.NativeWord035* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Moves the held address forward by 496 bytes, the byte size FreeItem deletes for one
    /// modelDatabaseManagerItem, so each call steps to the next item in a packed array. Example: a
    /// word holding 0x1000 becomes 0x11F0. The same wrapper is returned so calls can be chained.
    /// </summary>
    internal static unsafe std.NativeWord035* Advance(std.NativeWord035* self)
    {
        *(long*)self = *(long*)self + 496L;
        return self;
    }

    /// <summary>
    /// Reinterprets the stored 64-bit word as an item pointer. No null or range check is made, so a
    /// word past the end yields a pointer past the end.
    /// </summary>
    internal static unsafe veltezo.modelDatabaseManagerItem* GetPointer(std.NativeWord035* self)
    {
        return (veltezo.modelDatabaseManagerItem*)*(long*)self;
    }

    /// <summary>
    /// Stores the item address as the wrapper's only word. The _Pvector argument is not read, so no
    /// container is recorded.
    /// </summary>
    internal static unsafe std.NativeWord035* SetPointer(std.NativeWord035* self, veltezo.modelDatabaseManagerItem* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// The allocator view is the container's own address reinterpreted, so both pointers refer to
    /// the same memory.
    /// </summary>
    internal static unsafe std.AllocatorBase2* GetAllocator(std.VectorBase* self)
    {
        return (std.AllocatorBase2*)self;
    }

    internal static unsafe void OrphanRange(std.VectorBase* self, valmebex.Element* first, valmebex.Element* last)
    {
    }

    /// <summary>
    /// Returns 2^60 - 1, the largest count whose size at 16 bytes per element (count * 16) still
    /// fits in 64 bits; AllocateElements uses the same bound.
    /// </summary>
    internal static unsafe ulong MaxSize(std.VectorBase* self)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe std.ConditionAllocatorBase* GetConditionAllocator(std.NativeValue* self)
    {
        return (std.ConditionAllocatorBase*)self;
    }

    internal static unsafe void OrphanConditionRange(std.NativeValue* self, valmebex.conditions.condition** first, valmebex.conditions.condition** last)
    {
    }

    /// <summary>
    /// A null p is skipped entirely. Otherwise akzn runs on the item before its 496 bytes are
    /// handed to delete, and that order matters because the memory must still be valid while akzn
    /// uses it.
    /// </summary>
    internal static unsafe void FreeItem(valmebex.ElementAllocator* self, veltezo.modelDatabaseManagerItem* p)
    {
        if (p != null)
        {
            akzn(p);
            delete((void*)p, 496ul);
        }
    }

    internal static unsafe void VerifyCompatible(std.NativeWord025* self, std.NativeWord025* _Right)
    {
    }

    internal static unsafe void VerifyCompatible(std.NativeWord035* self, std.NativeWord035* _Right)
    {
    }

    internal static unsafe std.IteratorBase* GetIteratorBase(std.RangeBase* self)
    {
        return (std.IteratorBase*)self;
    }

    internal static unsafe std.AllocatorBase2* GetAllocator(std.NativeBlob95* self)
    {
        return (std.AllocatorBase2*)self;
    }

    internal static unsafe std.AllocatorBase2* GetAllocatorConst(std.VectorBase* self)
    {
        return (std.AllocatorBase2*)self;
    }

    /// <summary>
    /// Passes the range [_First, _Last), the destination, and self reinterpreted as its allocator
    /// on to aewz; nothing is returned.
    /// </summary>
    internal static unsafe void MoveElements(std.VectorBase* self, valmebex.Element* _First, valmebex.Element* _Last, valmebex.Element* _Dest)
    {
        aewz(_First, _Last, _Dest, (std.AllocatorBase2*)self);
    }

    internal static unsafe ulong MaxElementCount(std.AllocatorBase2* allocator)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe valmebex.Element* AllocateElements(std.AllocatorBase2* self, ulong _Count)
    {
        // Counts above 2^60 - 1 would make _Count * 16 wrap around 64 bits, so vyq is called for
        // them before any size is computed.
        if (_Count > 1152921504606846975ul)
        {
            vyq();
        }
        ulong byteCount = _Count * 16ul;
        void* memory;
        // Requests of 4096 bytes or more take the xpg route. Memory from here must be released
        // through the matching route, not through plain delete.
        if (byteCount >= 4096ul)
        {
            memory = xpg(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            // A zero-byte request allocates nothing, so callers must accept null as a valid empty
            // buffer.
            memory = null;
        }
        return (valmebex.Element*)memory;
    }

    internal static unsafe std.ConditionAllocatorBase* GetConditionAllocator(std.NativeBlob35* self)
    {
        return (std.ConditionAllocatorBase*)self;
    }

    internal static unsafe void DestroyConditions(std.NativeValue* self, valmebex.conditions.condition** _First, valmebex.conditions.condition** _Last)
    {
    }

    internal static unsafe std.IteratorBase* GetIteratorBase(std.NativeBlob110* self)
    {
        return (std.IteratorBase*)self;
    }

    internal static unsafe std.AllocatorBase2* GetAllocatorConst(std.NativeBlob95* self)
    {
        return (std.AllocatorBase2*)self;
    }

    /// <summary>
    /// Same as the untagged overload: the tag argument is not read, and aewz receives the same
    /// arguments.
    /// </summary>
    internal static unsafe void MoveElements(std.VectorBase* self, valmebex.Element* _First, valmebex.Element* _Last, valmebex.Element* _Dest, std.jr tag)
    {
        aewz(_First, _Last, _Dest, (std.AllocatorBase2*)self);
    }

    /// <summary>
    /// Forward, Move, Unfancy, AddressOf and PassThroughBase overloads all return their argument
    /// unchanged. They exist so call sites written against reference or fancy-pointer forms compile
    /// to plain pointer passing.
    /// </summary>
    internal static unsafe std.ForwardRef* Forward(std.ForwardRef* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ConstRef* Forward(std.ConstRef* _Val)
    {
        return _Val;
    }

    internal static unsafe valmebex.Element* Move(valmebex.Element* _Arg)
    {
        return _Arg;
    }

    internal static unsafe valmebex.Element* Forward(valmebex.Element* _Arg)
    {
        return _Arg;
    }

    internal static unsafe valmebex.Element* Unfancy(valmebex.Element* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe valmebex.conditions.condition** Move(valmebex.conditions.condition** _Arg)
    {
        return _Arg;
    }

    internal static unsafe valmebex.conditions.condition** Forward(valmebex.conditions.condition** _Arg)
    {
        return _Arg;
    }

    internal static unsafe valmebex.conditions.condition** Unfancy(valmebex.conditions.condition** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one 8-byte pointer value from value into the slot at _Ptr. The allocator argument is
    /// not read and no memory is allocated.
    /// </summary>
    internal static unsafe void ConstructCondition(std.ConditionAllocatorBase* allocator, valmebex.conditions.condition** _Ptr, valmebex.conditions.condition** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    internal static unsafe void DestroyConditionRange(valmebex.conditions.condition** _First, valmebex.conditions.condition** _Last, std.ConditionAllocatorBase* _Al)
    {
    }

    /// <summary>
    /// Reads the 8-byte word at _It and returns it as an element pointer, one level of indirection
    /// removed.
    /// </summary>
    internal static unsafe valmebex.Element* Dereference(valmebex.Element** _It)
    {
        return (valmebex.Element*)*(long*)_It;
    }

    /// <summary>
    /// Returns true for any input; self is never read.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTrue(valmebex.genericValue.GenericValueFlag* self)
    {
        return true;
    }

    internal static unsafe std.IteratorBase* PassThroughBase(std.IteratorBase* self)
    {
        return self;
    }

    /// <summary>
    /// Like MoveElements, but calls aeyr instead of aewz and returns its result. The result is
    /// typed as the element pointer in the destination range.
    /// </summary>
    internal static unsafe valmebex.Element* MoveElementsAndReturnEnd(std.VectorBase* self, valmebex.Element* _First, valmebex.Element* _Last, valmebex.Element* _Dest)
    {
        return aeyr(_First, _Last, _Dest, (std.AllocatorBase2*)self);
    }

    internal static unsafe std.AllocatorBase2* PassThroughBase(std.AllocatorBase2* self)
    {
        return self;
    }

    /// <summary>
    /// Discards the pointer aeys returns. MoveConditionsAndReturnEnd makes the identical call but
    /// hands that pointer back.
    /// </summary>
    internal static unsafe void MoveConditions(std.NativeValue* self, valmebex.conditions.condition** _First, valmebex.conditions.condition** _Last, valmebex.conditions.condition** _Dest)
    {
        aeys(_First, _Last, _Dest, (std.ConditionAllocatorBase*)self);
    }

    internal static unsafe valmebex.conditions.condition** MoveConditionsAndReturnEnd(std.NativeValue* self, valmebex.conditions.condition** _First, valmebex.conditions.condition** _Last, valmebex.conditions.condition** _Dest)
    {
        return aeys(_First, _Last, _Dest, (std.ConditionAllocatorBase*)self);
    }

    /// <summary>
    /// Returns 2^61 - 1, the largest count of 8-byte condition pointers whose byte size (count * 8)
    /// still fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxSize(std.NativeValue* self)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe valmebex.conditions.condition** AllocateConditions(std.ConditionAllocatorBase* self, ulong _Count)
    {
        // Guards the multiplication on the next lines from wrapping past 64 bits by calling vyq
        // for any count above 2^61 - 1.
        if (_Count > 2305843009213693951ul)
        {
            vyq();
        }
        ulong byteCount = _Count * 8ul;
        void* memory;
        // The same 4096-byte split as in AllocateElements applies here: big buffers go to xpg,
        // small nonzero ones to @new.
        if (byteCount >= 4096ul)
        {
            memory = xpg(byteCount);
        }
        else if (byteCount != 0ul)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (valmebex.conditions.condition**)memory;
    }

    internal static unsafe std.ConditionAllocatorBase* PassThroughBase(std.ConditionAllocatorBase* self)
    {
        return self;
    }

    internal static unsafe std.ConditionAllocatorBase* GetConditionAllocatorConst(std.NativeValue* self)
    {
        return (std.ConditionAllocatorBase*)self;
    }

    /// <summary>
    /// The tag argument is not read; the call is the same aeys call made by the untagged overload.
    /// </summary>
    internal static unsafe void MoveConditions(std.NativeValue* self, valmebex.conditions.condition** _First, valmebex.conditions.condition** _Last, valmebex.conditions.condition** _Dest, std.ju tag)
    {
        aeys(_First, _Last, _Dest, (std.ConditionAllocatorBase*)self);
    }

    internal static unsafe ulong MaxConditionCount(std.ConditionAllocatorBase* allocator)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe std.ConditionAllocatorBase* GetConditionAllocatorConst(std.NativeBlob35* self)
    {
        return (std.ConditionAllocatorBase*)self;
    }

    internal static unsafe void* ToVoidPointer(valmebex.Element* _It)
    {
        return (void*)_It;
    }

    internal static unsafe void* ToVoidPointer(valmebex.conditions.condition** _It)
    {
        return (void*)_It;
    }

    internal static unsafe veltezo.modelDatabaseManagerItem* Unfancy(veltezo.modelDatabaseManagerItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs akzn on the item in place without releasing its storage. Freeing the 496-byte block is
    /// left to FreeItem or the caller, and the allocator argument is not used.
    /// </summary>
    internal static unsafe void DestroyItem(std.IteratorBase* allocator, veltezo.modelDatabaseManagerItem* _Ptr)
    {
        akzn(_Ptr);
    }

    /// <summary>
    /// Runs aeuy on the element in place; the element's 16 bytes stay allocated.
    /// </summary>
    internal static unsafe void DestroyItem(std.AllocatorBase2* allocator, valmebex.Element* _Ptr)
    {
        aeuy(_Ptr);
    }

    /// <summary>
    /// Reads one pointer-sized word from the iterator slot, the same raw load as ReadCondition.
    /// </summary>
    internal static unsafe valmebex.conditions.condition** Dereference(valmebex.conditions.condition*** _It)
    {
        return (valmebex.conditions.condition**)*(long*)_It;
    }

    /// <summary>
    /// Cleans up with aeuy first, then frees 16 bytes only when bit 0 of flags is set. Example:
    /// flags 0 keeps the storage, while flags 1 or 3 free it, since other bits are ignored. The
    /// original address is returned in both cases, so it must not be used after a freeing call.
    /// </summary>
    internal static unsafe void* FreeElement(valmebex.Element* self, uint flags)
    {
        aeuy(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 16ul);
        }
        return (void*)self;
    }

    internal static unsafe void ReleaseProxy(std.ProxyBase* self)
    {
    }

    internal static unsafe valmebex.Element* AddressOf(valmebex.Element* _Arg)
    {
        return _Arg;
    }

    internal static unsafe valmebex.conditions.condition** ReadCondition(valmebex.conditions.condition*** _Val)
    {
        return (valmebex.conditions.condition**)*(long*)_Val;
    }

    /// <summary>
    /// Returns false for any input; self is not read.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFalse(valmebex.genericValue.GenericValueEmpty* self)
    {
        return false;
    }

    /// <summary>
    /// This placement-new form places nothing: it returns _Where as given and ignores size, so the
    /// caller constructs the object at that address.
    /// </summary>
    internal static unsafe void* @new(ulong size, void* _Where, cc.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, cc.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Sets erv to π, since Atan(1) is π/4 and four times that is about 3.14159. Every InitializePi
    /// variant writes the same value, so their order does not change erv.
    /// </summary>
    internal static void InitializePi2()
    {
        erv = Math.Atan(1d) * 4d;
    }

    /// <summary>
    /// Casts the specific creator to its managedObjectCreatorBase view at the same address and
    /// hands it to ajia.
    /// </summary>
    internal static unsafe void ReleaseCreator(Sylenix.Utils.czg* self)
    {
        ajia((Sylenix.Utils.managedObjectCreatorBase*)self);
    }

    internal static unsafe void* @new(ulong size, void* _Where, global::u.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, global::u.__clr_placement_new_t tag)
    {
    }

    internal static void InitializePi3()
    {
        erv = Math.Atan(1d) * 4d;
    }

    /// <summary>
    /// Reinterprets the pointer with no offset, so the point3d view starts at the first byte of the
    /// os object.
    /// </summary>
    internal static unsafe fmGeo.point3d* AsPoint3D(fmGeo.os* self)
    {
        return (fmGeo.point3d*)self;
    }

    internal static unsafe void* @new(ulong size, void* _Where, global::az.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, global::az.__clr_placement_new_t tag)
    {
    }

    internal static void InitializePi4()
    {
        erv = Math.Atan(1d) * 4d;
    }

    /// <summary>
    /// Loads the first 64-bit word of the wrapper as a slotDBData address.
    /// </summary>
    internal static unsafe veltezo.slotDBData* GetPointer(std.NativeWord114* self)
    {
        return (veltezo.slotDBData*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord042* self, std.NativeWord042* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Copies the container's first word, its start address, into the caller's result buffer and
    /// returns that buffer, so the caller supplies the storage for the returned iterator.
    /// </summary>
    internal static unsafe std.NativeWord114* GetBegin(std.SlotAllocator* self, std.NativeWord114* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Writes the raw address into the wrapper. The container argument is not read.
    /// </summary>
    internal static unsafe std.NativeWord114* SetPointer(std.NativeWord114* self, veltezo.slotDBData* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord042* self, std.NativeWord042* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Steps the held address by 40 bytes per slotDBData entry. Example: an address of 0x2000
    /// becomes 0x2028.
    /// </summary>
    internal static unsafe std.NativeWord042* Advance(std.NativeWord042* self)
    {
        *(long*)self = *(long*)self + 40L;
        return self;
    }

    internal static unsafe veltezo.slotDBData* GetPointer(std.NativeWord042* self)
    {
        return (veltezo.slotDBData*)*(long*)self;
    }

    internal static unsafe std.NativeWord042* SetPointer(std.NativeWord042* self, veltezo.slotDBData* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void VerifyCompatible(std.NativeWord042* self, std.NativeWord042* _Right)
    {
    }

    internal static unsafe std.bqy* Forward(std.bqy* _Val)
    {
        return _Val;
    }

    internal static unsafe void* @new(ulong size, void* _Where, global::cy.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, global::cy.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Inverts albd on the same pair, so it is true exactly when albd returns false for self and
    /// rhs.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualTimestamp(valmebex.timestamp* self, valmebex.timestamp* rhs)
    {
        return !albd(self, rhs);
    }

    /// <summary>
    /// Returns the timestamp's own address as a Date view with no offset, so the date part must sit
    /// at the start of the timestamp.
    /// </summary>
    internal static unsafe valmebex.Date* GetDate(valmebex.timestamp* self)
    {
        return (valmebex.Date*)self;
    }

    internal static void InitializePi5()
    {
        erv = Math.Atan(1d) * 4d;
    }

    /// <summary>
    /// Each GetFirstValue overload reads the first 4 bytes of its record as an int. The four record
    /// types are assumed to share that leading field.
    /// </summary>
    internal static unsafe int GetFirstValue(veltezo.blankInfoType* self)
    {
        return *(int*)self;
    }

    internal static unsafe int GetFirstValue(veltezo.fixtureslotInfoType* self)
    {
        return *(int*)self;
    }

    internal static unsafe int GetFirstValue(veltezo.toolInfoType* self)
    {
        return *(int*)self;
    }

    internal static unsafe int GetFirstValue(veltezo.partInfoType* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Both AsFileRecord overloads reinterpret the object's address with no offset. This is only
    /// meaningful when a FileRecord layout begins at byte 0.
    /// </summary>
    internal static unsafe valmebex.FileRecord* AsFileRecord(veltezo.ncInfo* self)
    {
        return (valmebex.FileRecord*)self;
    }

    internal static unsafe valmebex.FileRecord* AsFileRecord(veltezo.ncDatabaseManagerItem* self)
    {
        return (valmebex.FileRecord*)self;
    }

    /// <summary>
    /// Calls alar before any memory is released, then deletes 504 bytes only if bit 0 of flags is
    /// set. The same address is returned either way, matching the pattern of FreeElement and
    /// FreePartItem.
    /// </summary>
    internal static unsafe void* FreeNcItem(veltezo.ncDatabaseManagerItem* self, uint flags)
    {
        alar(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 504ul);
        }
        return (void*)self;
    }

    internal static unsafe veltezo.ncDatabaseManagerItem* GetPointer(std.NativeWord109* self)
    {
        return (veltezo.ncDatabaseManagerItem*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord036* self, std.NativeWord036* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Copies the container's first word into result; the returned iterator addresses the first
    /// ncDatabaseManagerItem.
    /// </summary>
    internal static unsafe std.NativeWord109* GetBegin(std.dbm* self, std.NativeWord109* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Forwards to afhe, which receives the container itself.
    /// </summary>
    internal static unsafe void Release(std.dbm* self)
    {
        afhe(self);
    }

    internal static unsafe veltezo.ncJobInfo* GetPointer(std.NativeWord110* self)
    {
        return (veltezo.ncJobInfo*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord037* self, std.NativeWord037* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe veltezo.fixtureslotInfoType* GetPointer(std.NativeWord107* self)
    {
        return (veltezo.fixtureslotInfoType*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord034* self, std.NativeWord034* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe veltezo.blankInfoType* GetPointer(std.NativeWord105* self)
    {
        return (veltezo.blankInfoType*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord031* self, std.NativeWord031* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe veltezo.partInfoType* GetPointer(std.NativeWord111* self)
    {
        return (veltezo.partInfoType*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord039* self, std.NativeWord039* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe std.NativeWord111* GetBegin(std.dbv* self, std.NativeWord111* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe void Release(std.dbv* self)
    {
        afhv(self);
    }

    internal static unsafe veltezo.toolPathInfo* GetPointer(std.NativeWord115* self)
    {
        return (veltezo.toolPathInfo*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord044* self, std.NativeWord044* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe std.NativeWord107* GetBegin(std.cnr* self, std.NativeWord107* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.NativeWord105* GetBegin(std.cns* self, std.NativeWord105* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.NativeWord110* GetBegin(std.cnt* self, std.NativeWord110* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Computes base + _Pos * 904 with no bounds check. Example: index 2 lands 1808 bytes past the
    /// start address held in the first word.
    /// </summary>
    internal static unsafe veltezo.toolPathInfo* ToolPathAt(std.OpaqueBlock24A* self, ulong _Pos)
    {
        return (veltezo.toolPathInfo*)((long)(_Pos * 904ul) + *(long*)self);
    }

    internal static unsafe std.NativeWord115* GetBegin(std.OpaqueBlock24A* self, std.NativeWord115* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.NativeWord109* SetPointer(std.NativeWord109* self, veltezo.ncDatabaseManagerItem* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    internal static unsafe std.NativeWord111* SetPointer(std.NativeWord111* self, veltezo.partInfoType* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    internal static unsafe std.NativeWord107* SetPointer(std.NativeWord107* self, veltezo.fixtureslotInfoType* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    internal static unsafe std.NativeWord105* SetPointer(std.NativeWord105* self, veltezo.blankInfoType* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    internal static unsafe std.NativeWord110* SetPointer(std.NativeWord110* self, veltezo.ncJobInfo* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    internal static unsafe std.NativeWord115* SetPointer(std.NativeWord115* self, veltezo.toolPathInfo* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord036* self, std.NativeWord036* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// The 504-byte stride equals the size FreeNcItem deletes, so each step moves by exactly one
    /// ncDatabaseManagerItem.
    /// </summary>
    internal static unsafe std.NativeWord036* Advance(std.NativeWord036* self)
    {
        *(long*)self = *(long*)self + 504L;
        return self;
    }

    internal static unsafe veltezo.ncDatabaseManagerItem* GetPointer(std.NativeWord036* self)
    {
        return (veltezo.ncDatabaseManagerItem*)*(long*)self;
    }

    internal static unsafe std.NativeWord036* SetPointer(std.NativeWord036* self, veltezo.ncDatabaseManagerItem* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord037* self, std.NativeWord037* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Advances by 136 bytes, one ncJobInfo record per step.
    /// </summary>
    internal static unsafe std.NativeWord037* Advance(std.NativeWord037* self)
    {
        *(long*)self = *(long*)self + 136L;
        return self;
    }

    internal static unsafe veltezo.ncJobInfo* GetPointer(std.NativeWord037* self)
    {
        return (veltezo.ncJobInfo*)*(long*)self;
    }

    internal static unsafe std.NativeWord037* SetPointer(std.NativeWord037* self, veltezo.ncJobInfo* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord034* self, std.NativeWord034* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Advances by 40 bytes per fixtureslotInfoType record.
    /// </summary>
    internal static unsafe std.NativeWord034* Advance(std.NativeWord034* self)
    {
        *(long*)self = *(long*)self + 40L;
        return self;
    }

    internal static unsafe veltezo.fixtureslotInfoType* GetPointer(std.NativeWord034* self)
    {
        return (veltezo.fixtureslotInfoType*)*(long*)self;
    }

    internal static unsafe std.NativeWord034* SetPointer(std.NativeWord034* self, veltezo.fixtureslotInfoType* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord031* self, std.NativeWord031* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Advances by 160 bytes per blankInfoType record.
    /// </summary>
    internal static unsafe std.NativeWord031* Advance(std.NativeWord031* self)
    {
        *(long*)self = *(long*)self + 160L;
        return self;
    }

    internal static unsafe veltezo.blankInfoType* GetPointer(std.NativeWord031* self)
    {
        return (veltezo.blankInfoType*)*(long*)self;
    }

    internal static unsafe std.NativeWord031* SetPointer(std.NativeWord031* self, veltezo.blankInfoType* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreEqual(std.NativeWord039* self, std.NativeWord039* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// The 288-byte stride matches the size FreePartItem deletes for one partInfoType.
    /// </summary>
    internal static unsafe std.NativeWord039* Advance(std.NativeWord039* self)
    {
        *(long*)self = *(long*)self + 288L;
        return self;
    }

    internal static unsafe veltezo.partInfoType* GetPointer(std.NativeWord039* self)
    {
        return (veltezo.partInfoType*)*(long*)self;
    }

    internal static unsafe std.NativeWord039* SetPointer(std.NativeWord039* self, veltezo.partInfoType* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Equality here, as in every AreEqual overload, compares raw addresses only, never the
    /// toolPathInfo contents.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualToolPath(std.NativeWord044* self, std.NativeWord044* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// The 904-byte stride matches ToolPathAt's multiplier, so stepping n times from begin reaches
    /// the same address as ToolPathAt(n).
    /// </summary>
    internal static unsafe std.NativeWord044* Advance(std.NativeWord044* self)
    {
        *(long*)self = *(long*)self + 904L;
        return self;
    }

    internal static unsafe veltezo.toolPathInfo* GetPointer(std.NativeWord044* self)
    {
        return (veltezo.toolPathInfo*)*(long*)self;
    }

    internal static unsafe std.NativeWord044* SetPointer(std.NativeWord044* self, veltezo.toolPathInfo* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void VerifyCompatible(std.NativeWord036* self, std.NativeWord036* _Right)
    {
    }

    /// <summary>
    /// The dbw allocator view shares the dbm container's address.
    /// </summary>
    internal static unsafe std.dbw* GetAllocator(std.dbm* self)
    {
        return (std.dbw*)self;
    }

    internal static unsafe void VerifyCompatible(std.NativeWord037* self, std.NativeWord037* _Right)
    {
    }

    internal static unsafe void VerifyCompatible(std.NativeWord034* self, std.NativeWord034* _Right)
    {
    }

    internal static unsafe void VerifyCompatible(std.NativeWord031* self, std.NativeWord031* _Right)
    {
    }

    internal static unsafe void VerifyCompatible(std.NativeWord039* self, std.NativeWord039* _Right)
    {
    }

    internal static unsafe std.dbx* GetAllocator(std.dbv* self)
    {
        return (std.dbx*)self;
    }

    internal static unsafe void VerifyCompatible(std.NativeWord044* self, std.NativeWord044* _Right)
    {
    }

    internal static unsafe std.dbw* GetAllocator(std.NativeBlob111* self)
    {
        return (std.dbw*)self;
    }

    internal static unsafe std.dbx* GetAllocator(std.NativeBlob113* self)
    {
        return (std.dbx*)self;
    }

    /// <summary>
    /// The result comes entirely from abiw applied to the two keys.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareKeys(std.lh* _Left, std.lh* _Right)
    {
        return abiw(_Left, _Right);
    }

    internal static unsafe std.dca* Forward(std.dca* _Val)
    {
        return _Val;
    }

    internal static unsafe std.dcb* Forward(std.dcb* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cpn* Forward(std.cpn* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cpo* Forward(std.cpo* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cpp* Forward(std.cpp* _Val)
    {
        return _Val;
    }

    internal static unsafe std.cpj* Forward(std.cpj* _Val)
    {
        return _Val;
    }

    internal static unsafe std.dbw* PassThroughBase(std.dbw* self)
    {
        return self;
    }

    internal static unsafe std.dbx* PassThroughBase(std.dbx* self)
    {
        return self;
    }

    internal static unsafe veltezo.ncDatabaseManagerItem* Unfancy(veltezo.ncDatabaseManagerItem* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs alar on the item in place; the allocator is not consulted and no memory is freed.
    /// </summary>
    internal static unsafe void DestroyItem(std.dbw* allocator, veltezo.ncDatabaseManagerItem* _Ptr)
    {
        alar(_Ptr);
    }

    internal static unsafe veltezo.partInfoType* Unfancy(veltezo.partInfoType* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs adck on the part in place; its 288 bytes stay allocated.
    /// </summary>
    internal static unsafe void DestroyItem(std.dbx* allocator, veltezo.partInfoType* _Ptr)
    {
        adck(_Ptr);
    }

    /// <summary>
    /// adck runs first, then the 288-byte block is deleted when flags bit 0 is set; flags 0 only
    /// runs cleanup.
    /// </summary>
    internal static unsafe void* FreePartItem(veltezo.partInfoType* self, uint flags)
    {
        adck(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 288ul);
        }
        return (void*)self;
    }

    internal static unsafe void* @new(ulong size, void* _Where, global::al.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* memory, void* place, global::al.__clr_placement_new_t tag)
    {
    }

    internal static void InitializePi()
    {
        erv = Math.Atan(1d) * 4d;
    }

    /// <summary>
    /// Initialisation goes through algg, which receives the target and the raw value v.
    /// </summary>
    internal static unsafe valmebex.angle* InitializeAngle(valmebex.angle* self, double v)
    {
        algg(self, v);
        return self;
    }

    /// <summary>
    /// Default construction is the valued form with 0, passed through algg.
    /// </summary>
    internal static unsafe valmebex.angle* InitializeAngle(valmebex.angle* self)
    {
        algg(self, 0d);
        return self;
    }

    /// <summary>
    /// Combines alge and algf with a short-circuit or, so algf runs only when alge returns false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLessOrEqualAngle(valmebex.angle* self, valmebex.angle* rhs)
    {
        return alge(self, rhs) || algf(self, rhs);
    }

    /// <summary>
    /// Defined as the exact negation of IsLessOrEqualAngle's expression, so for any pair one of the
    /// two methods is true and the other false.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsGreaterAngle(valmebex.angle* self, valmebex.angle* rhs)
    {
        return !(alge(self, rhs) || algf(self, rhs));
    }

    /// <summary>
    /// Reads the first double of each angle and stores the difference into result through algg.
    /// Example: 1.5 and 0.5 give algg(result, 1.0). self and rhs are only read.
    /// </summary>
    internal static unsafe valmebex.angle* SubtractAngle(valmebex.angle* self, valmebex.angle* result, valmebex.angle* rhs)
    {
        algg(result, *(double*)self - *(double*)rhs);
        return result;
    }

    /// <summary>
    /// Both GetX overloads read the first 8 bytes as the x component.
    /// </summary>
    internal static unsafe double GetX(fmGeo.vector3d* self)
    {
        return *(double*)self;
    }

    internal static unsafe double GetX(fmGeo.point3d* self)
    {
        return *(double*)self;
    }

    /// <summary>
    /// Returns base + idx * 16, one 16-byte point per step, with no bounds check. Example: index 3
    /// gives base + 48.
    /// </summary>
    internal static unsafe fmGeo.point2d* PolylinePointAt(fmGeo.polyline2d* self, ulong idx)
    {
        return (fmGeo.point2d*)((long)(idx * 16ul) + *(long*)self);
    }

    internal static unsafe std.NativeWord102* GetBegin(fmGeo.polyline2d* self, std.NativeWord102* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Resets self with ajhl, then copies rows 0 and 1 of the 3D matrix. Columns 0 and 1 keep their
    /// positions, and column 3 of the source goes into column 2 of the target, so the source's row
    /// 2 and column 2 are not copied.
    /// </summary>
    internal static unsafe fmGeo.matrix2d* AssignFromMatrix3D(fmGeo.matrix2d* self, fmGeo.matrix3d* m3d)
    {
        ajhl(self);
        *algu(self, 0u, 0u) = algy(m3d, 0u, 0u);
        *algu(self, 0u, 1u) = algy(m3d, 0u, 1u);
        *algu(self, 0u, 2u) = algy(m3d, 0u, 3u);
        *algu(self, 1u, 0u) = algy(m3d, 1u, 0u);
        *algu(self, 1u, 1u) = algy(m3d, 1u, 1u);
        *algu(self, 1u, 2u) = algy(m3d, 1u, 3u);
        return self;
    }

    /// <summary>
    /// Stores bits directly as the flag word's first 4 bytes and returns the same object.
    /// </summary>
    internal static unsafe veltezo.part.systemFlags* InitializeFlags(veltezo.part.systemFlags* self, int bits)
    {
        *(int*)self = bits;
        return self;
    }

    internal static unsafe void DestroyFlags(veltezo.part.systemFlags* self)
    {
    }

    /// <summary>
    /// Same pattern as the other ReleaseCreator: reinterpret as managedObjectCreatorBase and call
    /// ajia.
    /// </summary>
    internal static unsafe void ReleaseCreator(Sylenix.Utils.dcv* self)
    {
        ajia((Sylenix.Utils.managedObjectCreatorBase*)self);
    }

    internal static unsafe void DestroyFlags(veltezo.nestedPart.systemFlags* self)
    {
    }

    /// <summary>
    /// Job iterators compare by raw address, like the other wrappers.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.JobIteratorBase* self, std.JobIteratorBase* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe valmebex.Job* GetPointer(std.JobIteratorBase* self)
    {
        return (valmebex.Job*)*(long*)self;
    }

    /// <summary>
    /// A flag counts as set when its first 64-bit word is nonzero; a zero word means unset.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(valmebex.Flag* self)
    {
        return *(long*)self != 0L;
    }

    internal static unsafe void ResetFlag(valmebex.Flag* self)
    {
        afqk(self);
    }

    /// <summary>
    /// True when the held pointer is nonzero.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(std.PointerHolder* self)
    {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Each elementDescription occupies 88 bytes, so position 2 lies 176 bytes past the start held
    /// in the first word.
    /// </summary>
    internal static unsafe veltezo.partDescription.elementDescription* ElementAt(std.bbq* self, ulong _Pos)
    {
        return (veltezo.partDescription.elementDescription*)((long)(_Pos * 88ul) + *(long*)self);
    }

    internal static unsafe boost.exception_detail.error_info_container* GetPointer(boost.exception_detail.ErrorInfoHolder* self)
    {
        return (boost.exception_detail.error_info_container*)*(long*)self;
    }

    /// <summary>
    /// Passes the raw word held by x to afqu for self; x itself is not modified here.
    /// </summary>
    internal static unsafe boost.exception_detail.ErrorInfoHolder* AssignErrorInfo(boost.exception_detail.ErrorInfoHolder* self, boost.exception_detail.ErrorInfoHolder* x)
    {
        afqu(self, *(long*)x);
        return self;
    }

    /// <summary>
    /// Sets the holder's word to zero directly, with no call, so whatever it pointed to is not
    /// touched by this method.
    /// </summary>
    internal static unsafe boost.exception_detail.ErrorInfoHolder* ClearErrorInfo(boost.exception_detail.ErrorInfoHolder* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Delegates the store to afnu with the holder and the matrix.
    /// </summary>
    internal static unsafe void SetMatrix(std.MatrixHolder* self, fmGeo.matrix3d* _Val)
    {
        afnu(self, _Val);
    }

    internal static unsafe void ResetMatrix(std.MatrixHolder* self)
    {
        afqy(self);
    }

    /// <summary>
    /// Indexes 16-byte points from the base address in the holder's first word, with no bounds
    /// check.
    /// </summary>
    internal static unsafe valmebex.Point* PointAtIndex(std.PolylineHolder* self, ulong _Pos)
    {
        return (valmebex.Point*)((long)(_Pos * 16ul) + *(long*)self);
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.ListIteratorBase* self, std.ListIteratorBase* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Returns the held word as the Segment pointer.
    /// </summary>
    internal static unsafe valmebex.Segment* GetPointer(std.ListIteratorBase* self)
    {
        return (valmebex.Segment*)*(long*)self;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreNotEqual(std.NativeWord012* self, std.NativeWord012* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe valmebex.Vertex* GetPointer(std.NativeWord012* self)
    {
        return (valmebex.Vertex*)*(long*)self;
    }

    /// <summary>
    /// Copies the first word into result and returns result as the begin iterator.
    /// </summary>
    internal static unsafe std.NativeWord055* GetBegin(std.ComparableRef* self, std.NativeWord055* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Forwards to afrf with the holder itself.
    /// </summary>
    internal static unsafe void Release(std.ComparableRef* self)
    {
        afrf(self);
    }
}
