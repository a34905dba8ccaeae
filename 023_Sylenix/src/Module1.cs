/*
 * Static unsafe helpers that work on native memory through raw pointers, mostly by reinterpreting
 * one layout pointer as another at the same address. Iterator-style helpers keep an element
 * address in the first 8 bytes of a slot, and they store, compare, read and advance it by a fixed
 * stride (16 or 48 bytes). Range and assignment helpers only reorder arguments and cast the
 * container pointer before forwarding to other Module1 members such as jzm, kdl or kzk. Sizing
 * helpers cap counts of 8-byte elements so byte sizes never wrap. Another group keeps a managed
 * ComponentAdminApp alive through a GCHandle stored in a native slot, and that slot must be filled
 * before it is read and freed only once. The InitPiFor* methods all write the same value into the
 * shared static field bbe.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    internal static unsafe void CopyRange(NativeLayouts.YjVector* d, SylenixNative.Coordinate* _First, SylenixNative.Coordinate* _Last)
    {
        // The container pointer is passed last and reinterpreted as ZiIterator; the range bounds
        // go to jxf unchanged.
        jxf(_First, _Last, (NativeLayouts.ZiIterator*)d);
    }

    internal static unsafe NativeLayouts.ZgIterator* ToBaseIterator(NativeLayouts.ZfVector* d)
    {
        // Only the pointer type changes, so the result aliases d and is usable only while d's
        // memory is.
        return (NativeLayouts.ZgIterator*)d;
    }

    internal static unsafe SylenixNative.genericValue** ToGenericValuePtrPtr(NativeLayouts.NativeBlock24V71* d)
    {
        return (SylenixNative.genericValue**)d;
    }

    internal static unsafe NativeLayouts.ZgIterator* ToIteratorBase(NativeLayouts.NativeBlock24V71* d)
    {
        return (NativeLayouts.ZgIterator*)d;
    }

    internal static unsafe NativeLayouts.YtIterator* ToYtPointer(NativeLayouts.ZhVector* d)
    {
        return (NativeLayouts.YtIterator*)d;
    }

    internal static unsafe NativeLayouts.ZiIterator* ToZiPointer(NativeLayouts.ZhVector* d)
    {
        return (NativeLayouts.ZiIterator*)d;
    }

    internal static unsafe NativeLayouts.ZgIterator* ToZgPointer(NativeLayouts.ZfVector* d)
    {
        return (NativeLayouts.ZgIterator*)d;
    }

    internal static unsafe bool TryReadSetting(veltezo.appGlobals* d, char* name, int* value)
    {
        // Both the bool result and anything written through value come from jzg.
        return jzg(d, name, value);
    }

    internal static unsafe SylenixNative.genericValue* PassThroughValue(SylenixNative.genericValue* _Arg)
    {
        return _Arg;
    }

    internal static unsafe SylenixNative.genericValue* PassThroughArg(SylenixNative.genericValue* _Arg)
    {
        return _Arg;
    }

    internal static unsafe SylenixNative.genericValue* PassThroughPtr(SylenixNative.genericValue* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe NativeLayouts.YtIterator* PassThroughYt(NativeLayouts.YtIterator* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeLayouts.FhHolder* PassThroughFh(NativeLayouts.FhHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.CharBuffer* PassThroughMv(NativeLayouts.CharBuffer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.CharAllocator* PassThroughJs(NativeLayouts.CharAllocator* _Val)
    {
        return _Val;
    }

    internal static unsafe bool AlwaysValidXx(SylenixNative.genericValue.xx* d)
    {
        return true;
    }

    internal static unsafe bool AlwaysValidXw(SylenixNative.genericValue.xw* d)
    {
        return true;
    }

    internal static unsafe void CopyRangeForward(NativeLayouts.YiVector* d, SylenixNative.genericValue* _First, SylenixNative.genericValue* _Last, SylenixNative.genericValue* _Dest)
    {
        // Same call as CopyRangeWithTag, with the YiVector reinterpreted as the YrIterator that
        // jzm expects.
        jzm(_First, _Last, _Dest, (NativeLayouts.YrIterator*)d);
    }

    internal static unsafe SylenixNative.genericValue* CopyRangeForwardResult(NativeLayouts.YiVector* d, SylenixNative.genericValue* _First, SylenixNative.genericValue* _Last, SylenixNative.genericValue* _Dest)
    {
        // Unlike CopyRangeForward, this returns jzj's pointer, which the caller can use as the end
        // of the written range.
        return jzj(_First, _Last, _Dest, (NativeLayouts.YrIterator*)d);
    }

    internal static unsafe ulong MaxElementCount(NativeLayouts.YiVector* d)
    {
        // 2305843009213693951 is ulong.MaxValue / 8 (2^61 - 1), the largest count of 8-byte
        // elements whose byte size fits in a ulong; MaxAllocatorSize, AllocateElements and
        // ByteSizeForCount use the same limit.
        return 2305843009213693951uL;
    }

    internal static unsafe SylenixNative.genericValue* AllocateElements(NativeLayouts.YrIterator* d, ulong _Count)
    {
        // The product is computed before the range check and can wrap for huge counts; the check
        // below replaces a wrapped value.
        ulong num = _Count * 8u;
        // Counts above the limit saturate to ulong.MaxValue instead of wrapping; for example 2^61
        // elements would wrap to 0 bytes, which would otherwise read as an empty request.
        if (2305843009213693951uL < _Count)
        {
            num = ulong.MaxValue;
        }

        void* ptr;
        // Requests of 4096 bytes or more (count 512 or above) go to jid and smaller nonzero ones
        // to @new; for example 600 elements gives 4800 bytes through jid, while 10 elements gives
        // 80 bytes through @new.
        if (num >= 4096u)
        {
            ptr = jid(num);
        }
        else if (num != 0)
        {
            ptr = @new(num);
        }
        else
        {
            // A zero count allocates nothing and returns null, so callers must accept null for an
            // empty range.
            ptr = null;
        }

        return (SylenixNative.genericValue*)ptr;
    }

    internal static unsafe NativeLayouts.YrIterator* AsAllocatorPtr(NativeLayouts.YrIterator* d)
    {
        return d;
    }

    internal static unsafe NativeLayouts.ZiIterator* AsZiPtr(NativeLayouts.ZiIterator* d)
    {
        return d;
    }

    internal static unsafe ulong MaxAllocatorSize(NativeLayouts.YrIterator* A_0)
    {
        // The parameter is ignored; the limit is the same 8-byte element cap as MaxElementCount.
        return 2305843009213693951uL;
    }

    internal static unsafe NativeLayouts.YrIterator* ToAllocatorPtr(NativeLayouts.NativeBlock24V71* d)
    {
        return (NativeLayouts.YrIterator*)d;
    }

    internal static unsafe void CopyRangeWithTag(NativeLayouts.YiVector* d, SylenixNative.genericValue* _First, SylenixNative.genericValue* _Last, SylenixNative.genericValue* _Dest, NativeLayouts.AllocTag _Alloc)
    {
        // The _Alloc tag does not reach jzm, so this behaves like CopyRangeForward.
        jzm(_First, _Last, _Dest, (NativeLayouts.YrIterator*)d);
    }

    internal static unsafe NativeLayouts.YrIterator* ToAllocatorPtrFromZf(NativeLayouts.ZfVector* d)
    {
        return (NativeLayouts.YrIterator*)d;
    }

    internal static unsafe long CountElementsBetween(SylenixNative.genericValue** _First, SylenixNative.genericValue** _Last)
    {
        // Each argument points at a slot holding an address; the byte difference shifted right by
        // 3 divides by the 8-byte element size, so slots holding 0x1000 and 0x1040 give 64 bytes,
        // or 8 elements.
        return (*(long*)_Last - *(long*)_First) >> 3;
    }

    internal static ulong ByteSizeForCount(ulong _Count)
    {
        // The multiplication may wrap; the comparison below decides whether this product is
        // returned.
        ulong result = _Count * 8u;
        ulong result2;
        // For example, a count of 3 returns 24, while a count of 2^61 exceeds the cap and returns
        // ulong.MaxValue so a later allocation request cannot look small.
        if (2305843009213693951uL >= _Count)
        {
            result2 = result;
        }
        else
        {
            result2 = ulong.MaxValue;
        }

        return result2;
    }

    internal static unsafe bool NeverValidYa(SylenixNative.genericValue.ya* d)
    {
        return false;
    }

    internal static unsafe bool NeverValidXz(SylenixNative.genericValue.xz* d)
    {
        return false;
    }

    internal static unsafe void DeallocateElement(NativeLayouts.YrIterator* __unnamed000, SylenixNative.genericValue* _Ptr)
    {
        // Only _Ptr and a zero second argument reach kaz; the allocator pointer is not used.
        kaz(_Ptr, 0u);
    }

    internal static unsafe SylenixNative.Coordinate* PassThroughXp(SylenixNative.Coordinate* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe SylenixNative.genericValue* PassThroughGenericValue(SylenixNative.genericValue* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe long CountIteratorDistance(SylenixNative.genericValue** _First, SylenixNative.genericValue** _Last, NativeLayouts.random_access_iterator_tag _Iter_cat)
    {
        // Computes the same distance as CountElementsBetween; the tag argument only selects this
        // overload and is not read.
        return (*(long*)_Last - *(long*)_First) >> 3;
    }

    internal static unsafe SylenixNative.genericValue* OffsetGenericValue(SylenixNative.genericValue* _Src, long _Off)
    {
        return _Src;
    }

    /// <summary>
    /// Overwrites the address held in the iterator slot so it points at _UIt.
    /// </summary>
    internal static unsafe void AssignIterator(SylenixNative.genericValue** _It, SylenixNative.genericValue* _UIt)
    {
        *_It = _UIt;
    }

    internal static unsafe bool AlwaysValidYc(SylenixNative.genericValue.yc* d)
    {
        return true;
    }

    internal static unsafe SylenixNative.genericValue* PassThroughGenericArg(SylenixNative.genericValue* _Arg)
    {
        return _Arg;
    }

    internal static void InitPiForCategories()
    {
        // Math.Atan(1.0) is pi/4, so multiplying by 4 yields pi; 4f is widened to double, so the
        // product is computed in double. InitPiForColors, InitPiForUnits, InitPiForParts,
        // InitPiForConnectors and InitPiForMisc store the same value in bbe, so their call order
        // does not change it.
        bbe = Math.Atan(1.0) * 4f;
    }

    internal static unsafe mellanor.categoryMappingSet* DerefCategoryMappingSet(mellanor.categoryMappingSetPtr* d)
    {
        // Reads the address stored in the first 8 bytes without a null check;
        // HasCategoryMappingSet tests the same 8 bytes first.
        return *(mellanor.categoryMappingSet**)d;
    }

    internal static unsafe bool HasCategoryMappingSet(mellanor.categoryMappingSetPtr* d)
    {
        // A zero address in the slot means no set is attached.
        return *(long*)d != 0L;
    }

    internal static unsafe void ReleaseManagedObjectZx(Sylenix.Utils.zx* d)
    {
        // The cast lets oar treat the zx as a managedObjectCreatorBase; the ReleaseManagedObject*
        // methods below follow the same pattern.
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe bool NotEqualsZy(NativeLayouts.NativeBlock8V125* d, NativeLayouts.NativeBlock8V125* _Right)
    {
        // Compares the two stored addresses, not the Interval values they point to.
        return *(long*)d != *(long*)_Right;
    }

    internal static unsafe SylenixNative.Interval* DerefZzValue(NativeLayouts.zz* d)
    {
        return *(SylenixNative.Interval**)d;
    }

    /// <summary>
    /// The copy runs from d into r and r is returned, so the caller receives its own iterator
    /// holding d's first 8 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.zz* CopyZz(NativeLayouts.aaa* d, NativeLayouts.zz* r)
    {
        *(long*)r = *(long*)d;
        return r;
    }

    internal static unsafe void ClearAaa(NativeLayouts.aaa* d)
    {
        // Forwards to kcu; the aaa pointer is passed as given.
        kcu(d);
    }

    internal static unsafe bool EqualsZy(NativeLayouts.NativeBlock8V125* d, NativeLayouts.NativeBlock8V125* _Right)
    {
        // The byte round trip gives the same result as comparing the two stored addresses with ==.
        return ((byte)((*(long*)d == *(long*)_Right) ? 1 : 0) != 0) ? true : false;
    }

    internal static unsafe SylenixNative.Interval* DerefZy(NativeLayouts.NativeBlock8V125* d)
    {
        return *(SylenixNative.Interval**)d;
    }

    /// <summary>
    /// Adds 16 to the stored address, one Interval-sized step; a slot holding 0x1000 holds 0x1010
    /// afterwards.
    /// </summary>
    internal static unsafe NativeLayouts.zz* AdvanceZz(NativeLayouts.zz* d)
    {
        *(long*)d += 16L;
        return d;
    }

    /// <summary>
    /// Only _Parg is stored; the container pointer is ignored, so the iterator keeps no link back
    /// to its vector.
    /// </summary>
    internal static unsafe NativeLayouts.zz* ConstructZz(NativeLayouts.zz* d, SylenixNative.Interval* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Interval**)d = _Parg;
        return d;
    }

    internal static unsafe SylenixNative.Interval** AsZvPtrPtr(NativeLayouts.NativeBlock24V82* d)
    {
        return (SylenixNative.Interval**)d;
    }

    internal static unsafe SylenixNative.Interval** ToZvPtrPtr(NativeLayouts.NativeBlock24V82* d)
    {
        return (SylenixNative.Interval**)d;
    }

    internal static unsafe NativeLayouts.aac* ToAacPtr(NativeLayouts.NativeBlock24V82* d)
    {
        return (NativeLayouts.aac*)d;
    }

    internal static unsafe NativeLayouts.aac* ToAacPtrFromAaf(NativeLayouts.aaf* d)
    {
        return (NativeLayouts.aac*)d;
    }

    /// <summary>
    /// Takes two iterators and changes neither.
    /// </summary>
    internal static unsafe void NoOpZy(NativeLayouts.NativeBlock8V125* d, NativeLayouts.NativeBlock8V125* _Right)
    {
    }

    /// <summary>
    /// Same 16-byte step as AdvanceZz, applied to the NativeBlock8V125 layout.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V125* AdvanceZy(NativeLayouts.NativeBlock8V125* d)
    {
        *(long*)d += 16L;
        return d;
    }

    /// <summary>
    /// Stores only the element address, like ConstructZz.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V125* ConstructZy(NativeLayouts.NativeBlock8V125* d, SylenixNative.Interval* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Interval**)d = _Parg;
        return d;
    }

    internal static unsafe NativeLayouts.aac* ToAacPtrFromAab(NativeLayouts.NativeBlock24V82* d)
    {
        return (NativeLayouts.aac*)d;
    }

    internal static unsafe NativeLayouts.aag* ToAagPtr(NativeLayouts.NativeBlock24V82* d)
    {
        return (NativeLayouts.aag*)d;
    }

    internal static unsafe void NoOpAab(NativeLayouts.NativeBlock24V82* d)
    {
    }

    internal static unsafe void AssignRangeAaa(NativeLayouts.aaa* d, SylenixNative.Interval* _First, SylenixNative.Interval* _Last)
    {
        // Reorders arguments for kdl: the range first, then the container reinterpreted as aag.
        kdl(_First, _Last, (NativeLayouts.aag*)d);
    }

    internal static unsafe NativeLayouts.aac* ToAacPtrFromAafAlt(NativeLayouts.aaf* d)
    {
        return (NativeLayouts.aac*)d;
    }

    internal static unsafe NativeLayouts.aag* ToAagPtrFromAaf(NativeLayouts.aaf* d)
    {
        return (NativeLayouts.aag*)d;
    }

    internal static unsafe NativeLayouts.aac* PassThroughAac(NativeLayouts.aac* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeLayouts.aag* PassThroughAag(NativeLayouts.aag* d)
    {
        return d;
    }

    internal static unsafe SylenixNative.Interval* PassThroughZv(SylenixNative.Interval* _Ptr)
    {
        return _Ptr;
    }

    internal static void InitPiForColors()
    {
        bbe = Math.Atan(1.0) * 4f;
    }

    internal static unsafe mellanor.colorSet* DerefColorSet(mellanor.colorSetPtr* d)
    {
        // Reads the stored address without a null check.
        return *(mellanor.colorSet**)d;
    }

    internal static unsafe void ReleaseManagedObjectAaj(Sylenix.Utils.aaj* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static void InitPiForUnits()
    {
        bbe = Math.Atan(1.0) * 4f;
    }

    [SecuritySafeCritical]
    internal static unsafe Sylenix.DentalDB.ComponentAdminApp GetComponentAdminAppFromHandle(aal* d)
    {
        // The slot's first 8 bytes hold an IntPtr produced by GCHandle.ToIntPtr in
        // AllocGcHandleFor or CopyGcHandle; GCHandle.FromIntPtr throws InvalidOperationException
        // for a zero value, so this fails after FreeGcHandle has cleared the slot.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)d));
        // The cast throws InvalidCastException if the handle's target is some other type.
        return (Sylenix.DentalDB.ComponentAdminApp)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe Sylenix.DentalDB.ComponentAdminApp ResolveComponentAdminApp(aal* d)
    {
        // Same lookup as GetComponentAdminAppFromHandle: rebuilds the handle from the slot and
        // casts its target.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)d));
        return (Sylenix.DentalDB.ComponentAdminApp)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcHandle(aal* d)
    {
        // Rebuilds the handle from the slot so it can be released; a second call finds 0 and
        // GCHandle.FromIntPtr throws.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)d));
        // After Free the handle no longer keeps the object alive; zeroing the slot afterwards
        // marks it empty for later checks.
        handle.Free();
        *(long*)d = 0L;
    }

    internal static unsafe aal* CopyGcHandle(aal* d, aal* r)
    {
        // Reads from r and writes to d: a new handle is allocated for the same target, so d and r
        // each own a handle and each must be freed by its own FreeGcHandle call. Any handle d held
        // before is overwritten without being freed.
        GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(long*)r));
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(source.Target));
        *(long*)d = value.ToInt64();
        return d;
    }

    internal static unsafe aal* AllocGcHandleFor(aal* d, Sylenix.DentalDB.ComponentAdminApp t)
    {
        // GCHandle.Alloc creates a normal handle, which keeps t from being collected until
        // FreeGcHandle frees it.
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(long*)d = value.ToInt64();
        return d;
    }

    internal static unsafe void ClearHk(NativeLayouts.hk* d)
    {
        // Forwards to kfp; the hk pointer is passed as given.
        kfp(d);
    }

    internal static unsafe SylenixNative.Handle** ToOkPtrPtr(NativeLayouts.NativeBlock24V75* d)
    {
        return (SylenixNative.Handle**)d;
    }

    internal static unsafe NativeLayouts.ol* ToOlPtr(NativeLayouts.NativeBlock24V75* d)
    {
        return (NativeLayouts.ol*)d;
    }

    internal static unsafe void NoOpOj(NativeLayouts.NativeBlock24V75* d)
    {
    }

    internal static unsafe void AssignRangeHk(NativeLayouts.hk* d, SylenixNative.Handle* _First, SylenixNative.Handle* _Last)
    {
        // Same pattern as AssignRangeAaa: range first, then the container reinterpreted as ol for
        // kgc.
        kgc(_First, _Last, (NativeLayouts.ol*)d);
    }

    internal static unsafe NativeLayouts.ol* ToOlPtrFromPs(NativeLayouts.ps* d)
    {
        return (NativeLayouts.ol*)d;
    }

    internal static unsafe SylenixNative.Handle** ToOkPtrPtrOjAlt(NativeLayouts.NativeBlock24V75* d)
    {
        return (SylenixNative.Handle**)d;
    }

    internal static unsafe NativeLayouts.pt* ToPtPtr(NativeLayouts.NativeBlock24V75* d)
    {
        return (NativeLayouts.pt*)d;
    }

    internal static unsafe NativeLayouts.pt* ToPtPtrFromPs(NativeLayouts.ps* d)
    {
        return (NativeLayouts.pt*)d;
    }

    internal static unsafe NativeLayouts.pt* ToPtPtrOjAlt(NativeLayouts.NativeBlock24V75* d)
    {
        return (NativeLayouts.pt*)d;
    }

    internal static unsafe NativeLayouts.pt* ToPtPtrPsAlt(NativeLayouts.ps* d)
    {
        return (NativeLayouts.pt*)d;
    }

    internal static unsafe NativeLayouts.ol* PassThroughOl(NativeLayouts.ol* d)
    {
        return d;
    }

    internal static unsafe SylenixNative.Handle* PassThroughOk(SylenixNative.Handle* _Ptr)
    {
        return _Ptr;
    }

    internal static void InitPiForParts()
    {
        bbe = Math.Atan(1.0) * 4f;
    }

    internal static unsafe veltezobase.constructionType GetConstructionType(veltezobase.partType* d)
    {
        // Keeps the top 4 of the 16 bits, giving 0 to 15; for example 0x3ABC >> 12 = 3.
        return (veltezobase.constructionType)(ushort)(*(ushort*)d >> 12);
    }

    internal static unsafe ushort GetPartTypeBits(veltezobase.partType* d)
    {
        // Returns all 16 bits, including the 4 that GetConstructionType extracts.
        return *(ushort*)d;
    }

    internal static unsafe mellanor.userPartTypeSet* DerefUserPartTypeSet(mellanor.userPartTypeSetPtr* d)
    {
        return *(mellanor.userPartTypeSet**)d;
    }

    internal static unsafe bool HasUserPartTypeSet(mellanor.userPartTypeSetPtr* d)
    {
        return *(long*)d != 0L;
    }

    internal static unsafe void ReleaseManagedObjectAaz(Sylenix.Utils.aaz* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void ReleaseManagedObjectAba(Sylenix.Utils.aba* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void ReleaseManagedObjectAbb(Sylenix.Utils.abb* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void ReleaseManagedObjectAbc(Sylenix.Utils.abc* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe void ReleaseManagedObjectAbd(Sylenix.Utils.abd* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe ushort MaskFlags(SylenixNative.abe* d, ushort mask)
    {
        // Keeps only the bits also set in mask; a value of 0x00F3 with mask 0x0030 gives 0x0030.
        return (ushort)(*(ushort*)d & mask);
    }

    internal static unsafe void SetFlags(SylenixNative.abe* d, ushort fl)
    {
        // OR can only set bits, never clear them; writing through a short pointer stores the same
        // 16 bits.
        ushort num = (ushort)(*(ushort*)d | fl);
        *(short*)d = (short)num;
    }

    internal static unsafe void NoOpAbe(SylenixNative.abe* d)
    {
    }

    /// <summary>
    /// Copies the 16-bit flag word from other into d and returns d for chaining.
    /// </summary>
    internal static unsafe SylenixNative.abe* CopyFlags(SylenixNative.abe* d, SylenixNative.abe* other)
    {
        *(ushort*)d = *(ushort*)other;
        return d;
    }

    /// <summary>
    /// Replaces the whole 16-bit word, unlike SetFlags, which keeps existing bits.
    /// </summary>
    internal static unsafe SylenixNative.abe* AssignFlags(SylenixNative.abe* d, ushort bits)
    {
        *(ushort*)d = bits;
        return d;
    }

    internal static unsafe SylenixNative.@string* ToFsString(SylenixNative.fsEntryName* d)
    {
        return (SylenixNative.@string*)d;
    }

    internal static void InitPiForConnectors()
    {
        bbe = Math.Atan(1.0) * 4f;
    }

    /// <summary>
    /// Copies the 8-byte double from rhs into d.
    /// </summary>
    internal static unsafe SylenixNative.angle* CopyAngle(SylenixNative.angle* d, SylenixNative.angle* rhs)
    {
        *(double*)d = *(double*)rhs;
        return d;
    }

    internal static unsafe mellanor.connectorProfileSet* DerefConnectorProfileSet(mellanor.connectorProfileSetPtr* d)
    {
        return *(mellanor.connectorProfileSet**)d;
    }

    internal static unsafe bool HasConnectorProfileSet(mellanor.connectorProfileSetPtr* d)
    {
        return *(long*)d != 0L;
    }

    internal static unsafe void ReleaseManagedObjectAbw(Sylenix.Utils.abw* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe bool NotEqualsAbx(NativeLayouts.NativeBlock8V128* d, NativeLayouts.NativeBlock8V128* _Right)
    {
        // Compares stored Resolver addresses only.
        return *(long*)d != *(long*)_Right;
    }

    internal static unsafe SylenixNative.Resolver* DerefAby(NativeLayouts.aby* d)
    {
        return *(SylenixNative.Resolver**)d;
    }

    internal static unsafe bool NotEqualsAbz(NativeLayouts.NativeBlock8V127* d, NativeLayouts.NativeBlock8V127* _Right)
    {
        return *(long*)d != *(long*)_Right;
    }

    internal static unsafe SylenixNative.Cursor* DerefAca(NativeLayouts.aca* d)
    {
        return *(SylenixNative.Cursor**)d;
    }

    /// <summary>
    /// Copies from d into r, as in CopyZz.
    /// </summary>
    internal static unsafe NativeLayouts.aby* CopyAby(NativeLayouts.acb* d, NativeLayouts.aby* r)
    {
        *(long*)r = *(long*)d;
        return r;
    }

    internal static unsafe void ClearAcb(NativeLayouts.acb* d)
    {
        // Forwards to knj; the acb pointer is passed as given.
        knj(d);
    }

    internal static unsafe NativeLayouts.aca* CopyAca(NativeLayouts.acc* d, NativeLayouts.aca* r)
    {
        *(long*)r = *(long*)d;
        return r;
    }

    internal static unsafe void ClearAcc(NativeLayouts.acc* d)
    {
        // Forwards to knm; the acc pointer is passed as given.
        knm(d);
    }

    internal static unsafe SylenixNative.abe* CopyFlagsAssign(SylenixNative.abe* d, SylenixNative.abe* other)
    {
        *(ushort*)d = *(ushort*)other;
        return d;
    }

    internal static unsafe bool EqualsAbx(NativeLayouts.NativeBlock8V128* d, NativeLayouts.NativeBlock8V128* _Right)
    {
        return ((byte)((*(long*)d == *(long*)_Right) ? 1 : 0) != 0) ? true : false;
    }

    internal static unsafe SylenixNative.Resolver* DerefAbx(NativeLayouts.NativeBlock8V128* d)
    {
        return *(SylenixNative.Resolver**)d;
    }

    /// <summary>
    /// Steps the stored Resolver address by 16 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.aby* AdvanceAby(NativeLayouts.aby* d)
    {
        *(long*)d += 16L;
        return d;
    }

    /// <summary>
    /// The container pointer is ignored; only the Resolver address is stored.
    /// </summary>
    internal static unsafe NativeLayouts.aby* ConstructAby(NativeLayouts.aby* d, SylenixNative.Resolver* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Resolver**)d = _Parg;
        return d;
    }

    internal static unsafe SylenixNative.Resolver** AsAbvPtrPtr(NativeLayouts.NativeBlock24V85* d)
    {
        return (SylenixNative.Resolver**)d;
    }

    internal static unsafe SylenixNative.Resolver** ToAbvPtrPtr(NativeLayouts.NativeBlock24V85* d)
    {
        return (SylenixNative.Resolver**)d;
    }

    internal static unsafe NativeLayouts.ace* ToAceFromAcd(NativeLayouts.NativeBlock24V85* d)
    {
        return (NativeLayouts.ace*)d;
    }

    internal static unsafe bool EqualsAbz(NativeLayouts.NativeBlock8V127* d, NativeLayouts.NativeBlock8V127* _Right)
    {
        return ((byte)((*(long*)d == *(long*)_Right) ? 1 : 0) != 0) ? true : false;
    }

    internal static unsafe SylenixNative.Cursor* DerefAat(NativeLayouts.NativeBlock8V127* d)
    {
        return *(SylenixNative.Cursor**)d;
    }

    /// <summary>
    /// Steps the stored Cursor address by 16 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.aca* AdvanceAca(NativeLayouts.aca* d)
    {
        *(long*)d += 16L;
        return d;
    }

    /// <summary>
    /// The container pointer is ignored; only the Cursor address is stored.
    /// </summary>
    internal static unsafe NativeLayouts.aca* ConstructAca(NativeLayouts.aca* d, SylenixNative.Cursor* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Cursor**)d = _Parg;
        return d;
    }

    internal static unsafe SylenixNative.Cursor** AsAatPtrPtr(NativeLayouts.NativeBlock24V84* d)
    {
        return (SylenixNative.Cursor**)d;
    }

    internal static unsafe SylenixNative.Cursor** ToAatPtrPtr(NativeLayouts.NativeBlock24V84* d)
    {
        return (SylenixNative.Cursor**)d;
    }

    internal static unsafe NativeLayouts.acg* ToAcg(NativeLayouts.NativeBlock24V84* d)
    {
        return (NativeLayouts.acg*)d;
    }

    internal static unsafe NativeLayouts.ace* ToAceFromAcj(NativeLayouts.acj* d)
    {
        return (NativeLayouts.ace*)d;
    }

    internal static unsafe void NoOpAbx(NativeLayouts.NativeBlock8V128* d, NativeLayouts.NativeBlock8V128* _Right)
    {
    }

    /// <summary>
    /// Same 16-byte step as AdvanceAby, applied to the NativeBlock8V128 layout.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V128* AdvanceAbx(NativeLayouts.NativeBlock8V128* d)
    {
        *(long*)d += 16L;
        return d;
    }

    internal static unsafe NativeLayouts.NativeBlock8V128* ConstructAbx(NativeLayouts.NativeBlock8V128* d, SylenixNative.Resolver* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Resolver**)d = _Parg;
        return d;
    }

    internal static unsafe NativeLayouts.ace* ToAceFromAcdAlt(NativeLayouts.NativeBlock24V85* d)
    {
        return (NativeLayouts.ace*)d;
    }

    internal static unsafe NativeLayouts.ack* ToAckFromAcd(NativeLayouts.NativeBlock24V85* d)
    {
        return (NativeLayouts.ack*)d;
    }

    internal static unsafe void NoOpAcd(NativeLayouts.NativeBlock24V85* d)
    {
    }

    internal static unsafe NativeLayouts.acg* ToAcgFromAcl(NativeLayouts.acl* d)
    {
        return (NativeLayouts.acg*)d;
    }

    internal static unsafe void NoOpAbz(NativeLayouts.NativeBlock8V127* d, NativeLayouts.NativeBlock8V127* _Right)
    {
    }

    /// <summary>
    /// Same 16-byte step as AdvanceAca, applied to the NativeBlock8V127 layout.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V127* AdvanceAbz(NativeLayouts.NativeBlock8V127* d)
    {
        *(long*)d += 16L;
        return d;
    }

    internal static unsafe NativeLayouts.NativeBlock8V127* ConstructAbz(NativeLayouts.NativeBlock8V127* d, SylenixNative.Cursor* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Cursor**)d = _Parg;
        return d;
    }

    internal static unsafe NativeLayouts.acg* ToAcgFromAcf(NativeLayouts.NativeBlock24V84* d)
    {
        return (NativeLayouts.acg*)d;
    }

    internal static unsafe NativeLayouts.acm* ToAcm(NativeLayouts.NativeBlock24V84* d)
    {
        return (NativeLayouts.acm*)d;
    }

    internal static unsafe void NoOpAcf(NativeLayouts.NativeBlock24V84* d)
    {
    }

    internal static unsafe void AssignRangeAcb(NativeLayouts.acb* d, SylenixNative.Resolver* _First, SylenixNative.Resolver* _Last)
    {
        // The Resolver range goes first to kos, then the container reinterpreted as ack.
        kos(_First, _Last, (NativeLayouts.ack*)d);
    }

    internal static unsafe void AssignRangeAcc(NativeLayouts.acc* d, SylenixNative.Cursor* _First, SylenixNative.Cursor* _Last)
    {
        // The Cursor range goes first to kot, then the container reinterpreted as acm.
        kot(_First, _Last, (NativeLayouts.acm*)d);
    }

    internal static unsafe NativeLayouts.ace* ToAceFromAcjAlt(NativeLayouts.acj* d)
    {
        return (NativeLayouts.ace*)d;
    }

    internal static unsafe NativeLayouts.ack* ToAckFromAcj(NativeLayouts.acj* d)
    {
        return (NativeLayouts.ack*)d;
    }

    internal static unsafe NativeLayouts.acg* ToAcgFromAclAlt(NativeLayouts.acl* d)
    {
        return (NativeLayouts.acg*)d;
    }

    internal static unsafe NativeLayouts.acm* ToAcmFromAcl(NativeLayouts.acl* d)
    {
        return (NativeLayouts.acm*)d;
    }

    internal static unsafe NativeLayouts.ace* PassThroughAce(NativeLayouts.ace* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeLayouts.acg* PassThroughAcg(NativeLayouts.acg* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeLayouts.ack* PassThroughAck(NativeLayouts.ack* d)
    {
        return d;
    }

    internal static unsafe NativeLayouts.acm* PassThroughAcm(NativeLayouts.acm* d)
    {
        return d;
    }

    internal static unsafe SylenixNative.Resolver* PassThroughAbv(SylenixNative.Resolver* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe SylenixNative.Cursor* PassThroughAat(SylenixNative.Cursor* _Ptr)
    {
        return _Ptr;
    }

    internal static void InitPiForMisc()
    {
        bbe = Math.Atan(1.0) * 4f;
    }

    internal static void ThrowIfComFailed(int hr)
    {
        // A negative HRESULT signals failure; zero and positive success codes return without a
        // call.
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    internal static unsafe _variant_t* CopyVariant(_variant_t* d, _variant_t* varSrc)
    {
        // VariantCopy clears its destination before copying, so d is initialized first to keep it
        // from clearing uninitialized memory.
        VariantInit((tagVARIANT*)d);
        int num = VariantCopy((tagVARIANT*)d, (tagVARIANT*)varSrc);
        // A failed copy goes to _com_issue_error; on success d is returned for chaining.
        if (num < 0)
        {
            _com_issue_error(num);
        }

        return d;
    }

    internal static unsafe mellanor.machineWorkspaceDefinition* AssignWorkspaceDefinition(mellanor.machineWorkspaceDefinition* d, mellanor.machineWorkspaceDefinition* rhs)
    {
        return d;
    }

    internal static unsafe mellanor.conditionalAddCfgParams* AssignConditionalAddCfgParams(mellanor.conditionalAddCfgParams* d, mellanor.conditionalAddCfgParams* rhs)
    {
        // Both operands are reinterpreted as AllocatorBase and handed to kte; d is returned for
        // chaining.
        kte((NativeLayouts.AllocatorBase*)d, (NativeLayouts.AllocatorBase*)rhs);
        return d;
    }

    internal static unsafe SylenixNative.password* AssignPassword(SylenixNative.password* d, SylenixNative.password* rhs)
    {
        // Both passwords are reinterpreted as binaryBuffer for oqn; d is returned for chaining.
        oqn((SylenixNative.binaryBuffer*)d, (SylenixNative.binaryBuffer*)rhs);
        return d;
    }

    internal static unsafe int ZeroFixtureContent(mellanor.fixtureContentRef* d)
    {
        return 0;
    }

    internal static unsafe int ZeroMachineContent(mellanor.machineContentRef* d)
    {
        return 0;
    }

    internal static unsafe mellanor.databaseComponentSet* DerefDatabaseComponentSet(mellanor.databaseComponentSetPtr* d)
    {
        // Reads the stored address without a null check.
        return *(mellanor.databaseComponentSet**)d;
    }

    internal static unsafe void ReleaseManagedObjectAdf(Sylenix.Utils.adf* d)
    {
        oar((Sylenix.Utils.managedObjectCreatorBase*)d);
    }

    internal static unsafe bool NotEqualsAdg(NativeLayouts.adg* d, NativeLayouts.adg* _Right)
    {
        // Compares stored databaseComponentRef addresses only.
        return *(long*)d != *(long*)_Right;
    }

    internal static unsafe mellanor.databaseComponentRef* DerefDatabaseComponentRef(NativeLayouts.adh* d)
    {
        return *(mellanor.databaseComponentRef**)d;
    }

    internal static unsafe bool NotEqualsAdi(NativeLayouts.NativeBlock8V129* d, NativeLayouts.NativeBlock8V129* _Right)
    {
        return *(long*)d != *(long*)_Right;
    }

    internal static unsafe SylenixNative.Mapper* DerefAcp(NativeLayouts.adj* d)
    {
        return *(SylenixNative.Mapper**)d;
    }

    internal static unsafe NativeLayouts.adh* CopyAdh(NativeLayouts.adk* d, NativeLayouts.adh* r)
    {
        *(long*)r = *(long*)d;
        return r;
    }

    internal static unsafe void ClearAdk(NativeLayouts.adk* d)
    {
        kus(d);
    }

    internal static unsafe NativeLayouts.adj* CopyAdj(NativeLayouts.IntAllocator* d, NativeLayouts.adj* r)
    {
        *(long*)r = *(long*)d;
        return r;
    }

    internal static unsafe void AssignAdm(NativeLayouts.IntAllocator* d, SylenixNative.Mapper* _Val)
    {
        // Forwards d and _Val to kss.
        kss(d, _Val);
    }

    internal static unsafe void ClearAdm(NativeLayouts.IntAllocator* d)
    {
        kuv(d);
    }

    internal static unsafe void NoOpAdr(SylenixNative.FlagWord* d)
    {
    }

    internal static unsafe SylenixNative.FlagWord* AssignAdr(SylenixNative.FlagWord* d, SylenixNative.FlagWord* other)
    {
        *(int*)d = *(int*)other;
        return d;
    }

    internal static unsafe void ClearAds(NativeLayouts.AllocatorBase* d)
    {
        kvh(d);
    }

    internal static unsafe SylenixNative.@string* ElementAtAdw(NativeLayouts.StringAllocatorBase* d, ulong _Pos)
    {
        // Elements are 32 bytes apart from the base address held in d; _Pos 3 gives base + 96.
        // _Pos is not checked against the element count.
        return (SylenixNative.@string*)((long)(_Pos * 32u) + *(long*)d);
    }

    internal static unsafe void ClearAdw(NativeLayouts.StringAllocatorBase* d)
    {
        kvw(d);
    }

    internal static unsafe NativeLayouts.FhHolder* AddFh(NativeLayouts.FhHolder* d, NativeLayouts.FhHolder* _Right)
    {
        // The result is jvy's pointer, not necessarily d.
        return jvy(d, _Right);
    }

    internal static unsafe bool EqualsAdg(NativeLayouts.adg* d, NativeLayouts.adg* _Right)
    {
        return ((byte)((*(long*)d == *(long*)_Right) ? 1 : 0) != 0) ? true : false;
    }

    internal static unsafe mellanor.databaseComponentRef* DerefDatabaseComponentRefAdg(NativeLayouts.adg* d)
    {
        return *(mellanor.databaseComponentRef**)d;
    }

    /// <summary>
    /// databaseComponentRef elements are 48 bytes apart; a slot holding 0x2000 holds 0x2030
    /// afterwards.
    /// </summary>
    internal static unsafe NativeLayouts.adh* AdvanceAdh(NativeLayouts.adh* d)
    {
        *(long*)d += 48L;
        return d;
    }

    /// <summary>
    /// The container pointer is ignored; only the element address is stored.
    /// </summary>
    internal static unsafe NativeLayouts.adh* ConstructAdh(NativeLayouts.adh* d, mellanor.databaseComponentRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(mellanor.databaseComponentRef**)d = _Parg;
        return d;
    }

    internal static unsafe mellanor.databaseComponentRef** AsDbCompRefPtrPtr(NativeLayouts.NativeBlock24V109* d)
    {
        return (mellanor.databaseComponentRef**)d;
    }

    internal static unsafe mellanor.databaseComponentRef** ToDbCompRefPtrPtr(NativeLayouts.NativeBlock24V109* d)
    {
        return (mellanor.databaseComponentRef**)d;
    }

    internal static unsafe NativeLayouts.PairFirst* ToAdyFromAdx(NativeLayouts.NativeBlock24V109* d)
    {
        return (NativeLayouts.PairFirst*)d;
    }

    internal static unsafe bool EqualsAdi(NativeLayouts.NativeBlock8V129* d, NativeLayouts.NativeBlock8V129* _Right)
    {
        return ((byte)((*(long*)d == *(long*)_Right) ? 1 : 0) != 0) ? true : false;
    }

    internal static unsafe SylenixNative.Mapper* DerefAcpAdi(NativeLayouts.NativeBlock8V129* d)
    {
        return *(SylenixNative.Mapper**)d;
    }

    /// <summary>
    /// Steps the stored Mapper address by 16 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.adj* AdvanceAdj(NativeLayouts.adj* d)
    {
        *(long*)d += 16L;
        return d;
    }

    internal static unsafe NativeLayouts.adj* ConstructAdj(NativeLayouts.adj* d, SylenixNative.Mapper* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Mapper**)d = _Parg;
        return d;
    }

    internal static unsafe SylenixNative.Mapper** AsAcpPtrPtr(NativeLayouts.NativeBlock24V86* d)
    {
        return (SylenixNative.Mapper**)d;
    }

    internal static unsafe SylenixNative.Mapper** ToAcpPtrPtr(NativeLayouts.NativeBlock24V86* d)
    {
        return (SylenixNative.Mapper**)d;
    }

    internal static unsafe NativeLayouts.PairKey* ToAeaFromAdz(NativeLayouts.NativeBlock24V86* d)
    {
        return (NativeLayouts.PairKey*)d;
    }

    internal static unsafe NativeLayouts.IntNodeAllocator* ToAebFromAdz(NativeLayouts.NativeBlock24V86* d)
    {
        return (NativeLayouts.IntNodeAllocator*)d;
    }

    internal static unsafe void NoOpAdm(NativeLayouts.IntAllocator* d, SylenixNative.Mapper* _S, SylenixNative.Mapper* _O)
    {
    }

    internal static unsafe NativeLayouts.NodeAllocator* AssignAek(NativeLayouts.NodeAllocator* d, NativeLayouts.NodeAllocator* _Al)
    {
        return d;
    }

    internal static unsafe NativeLayouts.NodeAllocator* ToAekFromAel(NativeLayouts.TreeRoot* d)
    {
        return (NativeLayouts.NodeAllocator*)d;
    }

    internal static unsafe void ClearAel(NativeLayouts.TreeRoot* d)
    {
        // The node allocator and the address held in the tree root's first 8 bytes both go to kzm.
        kzm((NativeLayouts.NodeAllocator*)d, *(long*)d);
    }

    internal static unsafe NativeLayouts.ElementAllocator* AssignAeo(NativeLayouts.ElementAllocator* d, NativeLayouts.ElementAllocator* _Al)
    {
        return d;
    }

    internal static unsafe mellanor.conditionalAddCfgParam** AsConditionalPtrPtr(NativeLayouts.NativeBlock24V108* d)
    {
        return (mellanor.conditionalAddCfgParam**)d;
    }

    internal static unsafe mellanor.conditionalAddCfgParam** ToConditionalPtrPtr(NativeLayouts.NativeBlock24V108* d)
    {
        return (mellanor.conditionalAddCfgParam**)d;
    }

    internal static unsafe NativeLayouts.ElementAllocator* ToAeoFromAep(NativeLayouts.NativeBlock24V108* d)
    {
        return (NativeLayouts.ElementAllocator*)d;
    }

    internal static unsafe NativeLayouts.ElementAllocator* ToAeoFromAepAlt(NativeLayouts.NativeBlock24V108* d)
    {
        return (NativeLayouts.ElementAllocator*)d;
    }

    internal static unsafe SylenixNative.@string** AsStringPtrPtr(NativeLayouts.NativeBlock24V103* d)
    {
        return (SylenixNative.@string**)d;
    }

    internal static unsafe SylenixNative.@string** ToStringPtrPtr(NativeLayouts.NativeBlock24V103* d)
    {
        return (SylenixNative.@string**)d;
    }

    internal static unsafe NativeLayouts.PairFirst* ToAdyFromAex(NativeLayouts.PairBase* d)
    {
        return (NativeLayouts.PairFirst*)d;
    }

    internal static unsafe void NoOpAdg(NativeLayouts.adg* d, NativeLayouts.adg* _Right)
    {
    }

    /// <summary>
    /// Same 48-byte step as AdvanceAdh, applied to the adg layout.
    /// </summary>
    internal static unsafe NativeLayouts.adg* AdvanceAdg(NativeLayouts.adg* d)
    {
        *(long*)d += 48L;
        return d;
    }

    internal static unsafe NativeLayouts.adg* ConstructAdg(NativeLayouts.adg* d, mellanor.databaseComponentRef* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(mellanor.databaseComponentRef**)d = _Parg;
        return d;
    }

    internal static unsafe NativeLayouts.PairFirst* ToAdyFromAdxAlt(NativeLayouts.NativeBlock24V109* d)
    {
        return (NativeLayouts.PairFirst*)d;
    }

    internal static unsafe NativeLayouts.PairSecond* ToAeyFromAdx(NativeLayouts.NativeBlock24V109* d)
    {
        return (NativeLayouts.PairSecond*)d;
    }

    internal static unsafe void NoOpAdx(NativeLayouts.NativeBlock24V109* d)
    {
    }

    internal static unsafe NativeLayouts.PairKey* ToAeaFromAez(NativeLayouts.PairRoot* d)
    {
        return (NativeLayouts.PairKey*)d;
    }

    internal static unsafe NativeLayouts.IntNodeAllocator* ToAebFromAez(NativeLayouts.PairRoot* d)
    {
        return (NativeLayouts.IntNodeAllocator*)d;
    }

    internal static unsafe void NoOpAdi(NativeLayouts.NativeBlock8V129* d, NativeLayouts.NativeBlock8V129* _Right)
    {
    }

    /// <summary>
    /// Same 16-byte step as AdvanceAdj, applied to the NativeBlock8V129 layout.
    /// </summary>
    internal static unsafe NativeLayouts.NativeBlock8V129* AdvanceAdi(NativeLayouts.NativeBlock8V129* d)
    {
        *(long*)d += 16L;
        return d;
    }

    internal static unsafe NativeLayouts.NativeBlock8V129* ConstructAdi(NativeLayouts.NativeBlock8V129* d, SylenixNative.Mapper* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(SylenixNative.Mapper**)d = _Parg;
        return d;
    }

    internal static unsafe NativeLayouts.PairKey* ToAeaFromAdzAlt(NativeLayouts.NativeBlock24V86* d)
    {
        return (NativeLayouts.PairKey*)d;
    }

    internal static unsafe void NoOpAdz(NativeLayouts.NativeBlock24V86* d)
    {
    }

    internal static unsafe void AssignRangeAdk(NativeLayouts.adk* d, mellanor.databaseComponentRef* _First, mellanor.databaseComponentRef* _Last)
    {
        // The databaseComponentRef range goes first to kzk, then the container reinterpreted as
        // PairSecond.
        kzk(_First, _Last, (NativeLayouts.PairSecond*)d);
    }

    internal static unsafe void AssignRangeAdm(NativeLayouts.IntAllocator* d, SylenixNative.Mapper* _First, SylenixNative.Mapper* _Last)
    {
        // The Mapper range goes first to kzl, then the allocator reinterpreted as
        // IntNodeAllocator.
        kzl(_First, _Last, (NativeLayouts.IntNodeAllocator*)d);
    }
}
