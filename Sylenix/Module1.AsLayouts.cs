/*
 * Provides typed views over raw native memory, plus the small helpers that work on that memory.
 * Most methods reinterpret a pointer as another layout type without reading or writing any bytes.
 * The rest copy, compare, advance or initialise the first 8-byte word of a handle, allocate
 * element arrays, or tear down geometry objects. Every Allocate method follows one rule: a byte
 * total of 4096 or more goes to xzx, a smaller nonzero total goes to @new, and zero returns null
 * without calling either. The typed allocators first multiply the count by the element size and
 * set the total to ulong.MaxValue when the count is above a per-type ceiling. Several GetMax
 * methods return those same ceilings.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets the slot address as a NodeHandle without reading or writing memory. The result
    /// aliases self and is usable only while the slot's memory is.
    /// </summary>
    internal static unsafe NativeLayouts.NodeHandle* AsSkPointer(NativeLayouts.RawSlot* self)
    {
        return (NativeLayouts.NodeHandle*)self;
    }

    /// <summary>
    /// Returns the same address typed as a ByteBuffer. AsAajPointerAlt below returns an identical
    /// pointer, so either can be called.
    /// </summary>
    internal static unsafe NativeLayouts.ByteBuffer* AsAajPointer(NativeLayouts.RawSlot* self)
    {
        return (NativeLayouts.ByteBuffer*)self;
    }

    internal static unsafe NativeLayouts.ByteBuffer* AsAajPointerAlt(NativeLayouts.RawSlot* self)
    {
        return (NativeLayouts.ByteBuffer*)self;
    }

    internal static unsafe void ReleaseSbSlot(NativeLayouts.RawSlot* self)
    {
    }

    /// <summary>
    /// Hands both iterator pointers to xgy and returns xgy's result unchanged. No offset arithmetic
    /// happens in this method itself.
    /// </summary>
    internal static unsafe NativeLayouts.CharIterator* AddOffsets(NativeLayouts.CharIterator* self, NativeLayouts.CharIterator* _Right)
    {
        return xgy(self, _Right);
    }

    /// <summary>
    /// Returns 2^63 - 1 without reading self, so self may be any pointer, including null.
    /// </summary>
    internal static unsafe ulong GetMaxSizeIc(NativeLayouts.SizeHolder* self)
    {
        return 9223372036854775807UL;
    }

    /// <summary>
    /// Returns a pointer to the larger value, not the value itself. Because the test is &gt;=, a
    /// tie picks _Left: with both pointing at 7, the caller gets _Left back. Both pointers are
    /// dereferenced, so neither may be null.
    /// </summary>
    internal static unsafe ulong* MaxOfUlongPair(ulong* _Left, ulong* _Right)
    {
        return (*_Left >= *_Right) ? _Left : _Right;
    }

    internal static unsafe sbyte* AllocateBytes(NativeLayouts.ByteBuffer* self, ulong _Count)
    {
        void* block;
        // This 4096-byte split between xzx and @new is repeated in every allocator in this file. A
        // request for zero bytes yields null, so callers must accept null for an empty request.
        if (_Count >= 4096UL)
            block = xzx(_Count);
        else if (_Count != 0UL)
            block = @new(_Count);
        else
            block = null;
        return (sbyte*)block;
    }

    /// <summary>
    /// Calls wxp on the object first, then releases the storage only when bit 0 of flags is set.
    /// Bit 2 then picks the release path: clear calls ajpk, set calls delete with a fixed size of
    /// 24. Example: flags 1 runs wxp then ajpk, flags 5 runs wxp then delete(self, 24), and flags 0
    /// runs only wxp. Self is returned even after release, so the result must not be dereferenced
    /// when bit 0 was set.
    /// </summary>
    internal static unsafe void* DeletePolyline2D(fmGeo.polyline2d* self, uint flags)
    {
        // wxp gets the object viewed as a StdRangeC, so it acts on the same memory before any
        // release decision is made.
        wxp((NativeLayouts.StdRangeC*)self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
                ajpk((void*)self);
            else
                delete((void*)self, 24UL);
        }
        return (void*)self;
    }

    /// <summary>
    /// Uses the same flag scheme as DeletePolyline2D, with different calls. ajqa always runs first;
    /// bit 2 clear releases through ajqb, and bit 2 set calls delete with a fixed size of 8.
    /// Example: flags 5 runs ajqa, then delete(self, 8).
    /// </summary>
    internal static unsafe void* DeleteMesh3D(fmGeo.mesh3d* self, uint flags)
    {
        ajqa(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
                ajqb((void*)self);
            else
                delete((void*)self, 8UL);
        }
        return (void*)self;
    }

    /// <summary>
    /// Uses the same flag scheme: ajpu always runs, then ajps when bit 2 is clear or delete with 24
    /// bytes when it is set. With flags 0 the storage stays allocated after ajpu returns.
    /// </summary>
    internal static unsafe void* DeletePolyline3D(fmGeo.polyline3d* self, uint flags)
    {
        ajpu(self);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
                ajps((void*)self);
            else
                delete((void*)self, 24UL);
        }
        return (void*)self;
    }

    internal static unsafe NativeLayouts.aan* AsAanFromSq(NativeLayouts.sq* self)
    {
        return (NativeLayouts.aan*)self;
    }

    /// <summary>
    /// Views self as an afn and hands it and the node to xph. All linking work happens in xph.
    /// </summary>
    internal static unsafe void InsertSqNode(NativeLayouts.sq* self, NativeLayouts.aao* _Pnode)
    {
        xph((NativeLayouts.afn*)self, _Pnode);
    }

    /// <summary>
    /// Copies only the first 8-byte word from self into target. Any bytes of target past offset 8
    /// keep their old contents. Target is returned so the call can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.aap* CopyLiToAap(NativeLayouts.li* self, NativeLayouts.aap* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe NativeLayouts.Layout24Block26* AsToFromAbg(NativeLayouts.abg* self)
    {
        return (NativeLayouts.Layout24Block26*)self;
    }

    internal static unsafe NativeLayouts.tq* AsTqFromAbh(NativeLayouts.abh* self)
    {
        return (NativeLayouts.tq*)self;
    }

    internal static unsafe NativeLayouts.abo* AsAboFromAbn(NativeLayouts.abn* self)
    {
        return (NativeLayouts.abo*)self;
    }

    internal static unsafe NativeLayouts.uo* AsUoFromAbo(NativeLayouts.abo* self)
    {
        return (NativeLayouts.uo*)self;
    }

    internal static unsafe NativeLayouts.abp* AsAbpFromUp(NativeLayouts.up* self)
    {
        return (NativeLayouts.abp*)self;
    }

    internal static unsafe NativeLayouts.uq* AsUqFromUp(NativeLayouts.up* self)
    {
        return (NativeLayouts.uq*)self;
    }

    /// <summary>
    /// Same forwarding shape as InsertSqNode: self is viewed as a uo and the node goes to xpk.
    /// </summary>
    internal static unsafe void InsertUpNode(NativeLayouts.up* self, NativeLayouts.abq* _Pnode)
    {
        xpk((NativeLayouts.uo*)self, _Pnode);
    }

    /// <summary>
    /// Copies the first 8-byte word from the fy into the abr and returns target; nothing past
    /// offset 8 is touched.
    /// </summary>
    internal static unsafe NativeLayouts.abr* CopyFyToAbr(NativeLayouts.fy* self, NativeLayouts.abr* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe NativeLayouts.us* AsUsFromAbs(NativeLayouts.abs* self)
    {
        return (NativeLayouts.us*)self;
    }

    internal static unsafe NativeLayouts.us* AsUsFromAbsAlt(NativeLayouts.abs* self)
    {
        return (NativeLayouts.us*)self;
    }

    /// <summary>
    /// Both views share one address, and AsAbtFromUtAlt returns exactly the same pointer. Writes
    /// through either view are seen by the other.
    /// </summary>
    internal static unsafe NativeLayouts.abt* AsAbtFromUt(NativeLayouts.Block24Slot74* self)
    {
        return (NativeLayouts.abt*)self;
    }

    internal static unsafe NativeLayouts.abt* AsAbtFromUtAlt(NativeLayouts.Block24Slot74* self)
    {
        return (NativeLayouts.abt*)self;
    }

    internal static unsafe void ReleaseUt(NativeLayouts.Block24Slot74* self)
    {
    }

    /// <summary>
    /// Passes _First and _Last to xpm, followed by self viewed as a us. The Add…Range methods with
    /// a body all use this argument order: first, last, then the reinterpreted self.
    /// </summary>
    internal static unsafe void AddCfgParamRange(NativeLayouts.mn* self, veltezo.conditionalAddCfgParam* _First, veltezo.conditionalAddCfgParam* _Last)
    {
        xpm(_First, _Last, (NativeLayouts.us*)self);
    }

    /// <summary>
    /// 153722867280912930 is ulong.MaxValue / 120 rounded down. It is the largest count whose
    /// 120-byte total fits in a ulong, and AllocateCfgParams checks the same bound.
    /// </summary>
    internal static unsafe ulong GetMaxCfgParamCount(NativeLayouts.mn* self)
    {
        return 153722867280912930UL;
    }

    internal static unsafe veltezo.conditionalAddCfgParam* AllocateCfgParams(NativeLayouts.us* self, ulong _Count)
    {
        ulong bytes = _Count * 120UL;
        // Above this count the product would wrap past 64 bits into a small size. Instead the
        // total is pinned to ulong.MaxValue, which takes the xzx path. At the bound itself,
        // 153722867280912930 × 120 = 18446744073709551600, which is 15 below the maximum.
        if (_Count > 153722867280912930UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (veltezo.conditionalAddCfgParam*)block;
    }

    internal static unsafe NativeLayouts.vf* AsVfFromAbu(NativeLayouts.abu* self)
    {
        return (NativeLayouts.vf*)self;
    }

    internal static unsafe NativeLayouts.vf* AsVfFromAbuAlt(NativeLayouts.abu* self)
    {
        return (NativeLayouts.vf*)self;
    }

    internal static unsafe NativeLayouts.vd* AsVdFromAbu(NativeLayouts.abu* self)
    {
        return (NativeLayouts.vd*)self;
    }

    internal static unsafe NativeLayouts.vd* AsVdFromAbuAlt(NativeLayouts.abu* self)
    {
        return (NativeLayouts.vd*)self;
    }

    /// <summary>
    /// Returns 2^60 - 1, which is ulong.MaxValue / 16 rounded down. This matches the 16-byte
    /// element size and the ceiling in AllocateVd.
    /// </summary>
    internal static unsafe ulong GetMaxVdCount(NativeLayouts.vd* self)
    {
        return 1152921504606846975UL;
    }

    internal static unsafe void ReleaseVe(NativeLayouts.Block24Slot49* self)
    {
    }

    internal static unsafe NativeLayouts.vh* AsVhFromAbv(NativeLayouts.abv* self)
    {
        return (NativeLayouts.vh*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block30* AsVjFromAbw(NativeLayouts.abw* self)
    {
        return (NativeLayouts.Layout24Block30*)self;
    }

    internal static unsafe NativeLayouts.vl* AsVlFromAbx(NativeLayouts.abx* self)
    {
        return (NativeLayouts.vl*)self;
    }

    internal static unsafe NativeLayouts.vn* AsVnFromAby(NativeLayouts.aby* self)
    {
        return (NativeLayouts.vn*)self;
    }

    internal static unsafe void NoOpMtAssign(NativeLayouts.Layout8Block14* self, NativeLayouts.Layout8Block14* _Right)
    {
    }

    /// <summary>
    /// The stored word is an address, and adding 24 moves it forward one 24-byte element; for
    /// example, 1000 becomes 1024. There is no bounds check, so the caller must stop at the end of
    /// the range.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block14* AdvanceMt(NativeLayouts.Layout8Block14* self)
    {
        *(long*)self = *(long*)self + 24L;
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator's only word. _Pvector is not read, so the iterator keeps no
    /// link back to a container.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block14* InitMtFromPointer(NativeLayouts.Layout8Block14* self, SylenixInterop.ld* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe NativeLayouts.vn* AsVnFromVm(NativeLayouts.Block24Slot62* self)
    {
        return (NativeLayouts.vn*)self;
    }

    internal static unsafe NativeLayouts.abz* AsAbzFromVm(NativeLayouts.Block24Slot62* self)
    {
        return (NativeLayouts.abz*)self;
    }

    internal static unsafe void ReleaseVm(NativeLayouts.Block24Slot62* self)
    {
    }

    internal static unsafe NativeLayouts.Layout24Block33* AsVpFromAca(NativeLayouts.aca* self)
    {
        return (NativeLayouts.Layout24Block33*)self;
    }

    internal static unsafe NativeLayouts.vr* AsVrFromAcb(NativeLayouts.acb* self)
    {
        return (NativeLayouts.vr*)self;
    }

    internal static unsafe NativeLayouts.vt* AsVtFromAcc(NativeLayouts.acc* self)
    {
        return (NativeLayouts.vt*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block01* AsVwFromAcg(NativeLayouts.acg* self)
    {
        return (NativeLayouts.Layout24Block01*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block01* AsVwFromAcgAlt(NativeLayouts.acg* self)
    {
        return (NativeLayouts.Layout24Block01*)self;
    }

    internal static unsafe NativeLayouts.ach* AsAchFromVv(NativeLayouts.vv* self)
    {
        return (NativeLayouts.ach*)self;
    }

    internal static unsafe void ReleaseVv(NativeLayouts.vv* self)
    {
    }

    /// <summary>
    /// Forwards the range to xpo, with self viewed as an ach in the last argument.
    /// </summary>
    internal static unsafe void AddAchRange(NativeLayouts.nb* self, SylenixInterop.vu* _First, SylenixInterop.vu* _Last)
    {
        xpo(_First, _Last, (NativeLayouts.ach*)self);
    }

    /// <summary>
    /// Forwards the range to xpp, with self viewed as a vd.
    /// </summary>
    internal static unsafe void AddVdRange(NativeLayouts.lc* self, SylenixInterop.NativeBlock114* _First, SylenixInterop.NativeBlock114* _Last)
    {
        xpp(_First, _Last, (NativeLayouts.vd*)self);
    }

    /// <summary>
    /// Hands the source range and destination to xqp, with self viewed as a vd. MoveVdRangeUnnamed
    /// below makes the same call.
    /// </summary>
    internal static unsafe void MoveVdRange(NativeLayouts.lc* self, SylenixInterop.NativeBlock114* _First, SylenixInterop.NativeBlock114* _Last, SylenixInterop.NativeBlock114* _Dest)
    {
        xqp(_First, _Last, _Dest, (NativeLayouts.vd*)self);
    }

    internal static unsafe SylenixInterop.NativeBlock114* AllocateVd(NativeLayouts.vd* self, ulong _Count)
    {
        ulong bytes = _Count * 16UL;
        // Doubling 2^60 - 1 sixteen times over still fits, but any larger count would wrap. Such
        // counts set the total to ulong.MaxValue.
        if (_Count > 1152921504606846975UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (SylenixInterop.NativeBlock114*)block;
    }

    internal static unsafe NativeLayouts.acu* AsAcuFromAct(NativeLayouts.act* self)
    {
        return (NativeLayouts.acu*)self;
    }

    internal static unsafe NativeLayouts.xi* AsXiFromAcu(NativeLayouts.acu* self)
    {
        return (NativeLayouts.xi*)self;
    }

    internal static unsafe NativeLayouts.acv* AsAcvFromXj(NativeLayouts.xj* self)
    {
        return (NativeLayouts.acv*)self;
    }

    internal static unsafe SylenixInterop.lessScString* AsLessScStringFromXj(NativeLayouts.xj* self)
    {
        return (SylenixInterop.lessScString*)self;
    }

    internal static unsafe void InsertXjNode(NativeLayouts.xj* self, NativeLayouts.acw* _Pnode)
    {
        xpr((NativeLayouts.xi*)self, _Pnode);
    }

    /// <summary>
    /// Copies the first 8-byte word from the gc into the acx and returns target for chaining.
    /// </summary>
    internal static unsafe NativeLayouts.acx* CopyGcToAcx(NativeLayouts.gc* self, NativeLayouts.acx* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    internal static unsafe NativeLayouts.acz* AsAczFromAcy(NativeLayouts.acy* self)
    {
        return (NativeLayouts.acz*)self;
    }

    internal static unsafe NativeLayouts.xl* AsXlFromAcz(NativeLayouts.acz* self)
    {
        return (NativeLayouts.xl*)self;
    }

    internal static unsafe NativeLayouts.ada* AsAdaFromXm(NativeLayouts.xm* self)
    {
        return (NativeLayouts.ada*)self;
    }

    internal static unsafe SylenixInterop.lessScString* AsLessScStringFromXm(NativeLayouts.xm* self)
    {
        return (SylenixInterop.lessScString*)self;
    }

    internal static unsafe void InsertXmNode(NativeLayouts.xm* self, NativeLayouts.adb* _Pnode)
    {
        xpt((NativeLayouts.xl*)self, _Pnode);
    }

    internal static unsafe NativeLayouts.adc* CopyGeToAdc(NativeLayouts.ge* self, NativeLayouts.adc* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Takes no flags: a non-null pointer always goes through wxp and then ajpk, and a null pointer
    /// does nothing. Self is not read.
    /// </summary>
    internal static unsafe void DestroyPolyline2DPtr(SylenixInterop.ade* self, fmGeo.polyline2d* p)
    {
        if (p != null)
        {
            wxp((NativeLayouts.StdRangeC*)p);
            ajpk((void*)p);
        }
    }

    /// <summary>
    /// Releases p with delete and a fixed size of 8, with no teardown call before it. Self is not
    /// read.
    /// </summary>
    internal static unsafe void DeleteShape(SylenixInterop.adf* self, fmGeo.shape* p)
    {
        delete((void*)p, 8UL);
    }

    /// <summary>
    /// A non-null pointer runs ajqa then ajqb, the same path DeleteMesh3D takes with flags 1; null
    /// does nothing.
    /// </summary>
    internal static unsafe void DestroyMesh3DPtr(SylenixInterop.adp* self, fmGeo.mesh3d* p)
    {
        if (p != null)
        {
            ajqa(p);
            ajqb((void*)p);
        }
    }

    /// <summary>
    /// Forwards the range to xpv, with self viewed as an abz.
    /// </summary>
    internal static unsafe void AddAbzRange(NativeLayouts.pf* self, SylenixInterop.ld* _First, SylenixInterop.ld* _Last)
    {
        xpv(_First, _Last, (NativeLayouts.abz*)self);
    }

    internal static unsafe NativeLayouts.Layout24Block02* AsYeFromAdr(NativeLayouts.adr* self)
    {
        return (NativeLayouts.Layout24Block02*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block02* AsYeFromAdrAlt(NativeLayouts.adr* self)
    {
        return (NativeLayouts.Layout24Block02*)self;
    }

    internal static unsafe NativeLayouts.ads* AsAdsFromYd(NativeLayouts.Block24Slot01* self)
    {
        return (NativeLayouts.ads*)self;
    }

    internal static unsafe void ReleaseYd(NativeLayouts.Block24Slot01* self)
    {
    }

    /// <summary>
    /// Forwards the range to xpw, with self viewed as an ads.
    /// </summary>
    internal static unsafe void AddAdsRange(NativeLayouts.pi* self, SylenixInterop.yc* _First, SylenixInterop.yc* _Last)
    {
        xpw(_First, _Last, (NativeLayouts.ads*)self);
    }

    /// <summary>
    /// A non-null pointer runs ajpu then ajps, matching DeletePolyline3D with flags 1; null does
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyPolyline3DPtr(SylenixInterop.adt* self, fmGeo.polyline3d* p)
    {
        if (p != null)
        {
            ajpu(p);
            ajps((void*)p);
        }
    }

    internal static unsafe NativeLayouts.yi* AsYiFromAdu(NativeLayouts.adu* self)
    {
        return (NativeLayouts.yi*)self;
    }

    internal static unsafe NativeLayouts.yi* AsYiFromAduAlt(NativeLayouts.adu* self)
    {
        return (NativeLayouts.yi*)self;
    }

    internal static unsafe NativeLayouts.yg* AsYgFromAdu(NativeLayouts.adu* self)
    {
        return (NativeLayouts.yg*)self;
    }

    internal static unsafe NativeLayouts.yg* AsYgFromYh(NativeLayouts.Block24Slot70* self)
    {
        return (NativeLayouts.yg*)self;
    }

    internal static unsafe void ReleaseYh(NativeLayouts.Block24Slot70* self)
    {
    }

    internal static unsafe void AddVector3dRange(NativeLayouts.pm* self, fmGeo.vector3d* _First, fmGeo.vector3d* _Last)
    {
    }

    /// <summary>
    /// 768614336404564650 is ulong.MaxValue / 24 rounded down. AllocateVector3d uses the same
    /// bound, and GetMaxYgCount returns it too.
    /// </summary>
    internal static unsafe ulong GetMaxVector3dCount(NativeLayouts.pm* self)
    {
        return 768614336404564650UL;
    }

    internal static unsafe fmGeo.vector3d* AllocateVector3d(NativeLayouts.yg* self, ulong _Count)
    {
        ulong bytes = _Count * 24UL;
        // A count above 768614336404564650 would overflow the 24-byte product, so the total is
        // pinned to ulong.MaxValue.
        if (_Count > 768614336404564650UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (fmGeo.vector3d*)block;
    }

    internal static unsafe NativeLayouts.yk* AsYkFromAdv(NativeLayouts.adv* self)
    {
        return (NativeLayouts.yk*)self;
    }

    internal static unsafe NativeLayouts.ym* AsYmFromAdy(NativeLayouts.ady* self)
    {
        return (NativeLayouts.ym*)self;
    }

    internal static unsafe NativeLayouts.ym* AsYmFromAdyAlt(NativeLayouts.ady* self)
    {
        return (NativeLayouts.ym*)self;
    }

    internal static unsafe void NoOpDbAssign(NativeLayouts.Layout8Block18* self, NativeLayouts.Layout8Block18* _Right)
    {
    }

    /// <summary>
    /// Moves the stored address forward by one 16-bit… by one 16-byte step; for example, 2000
    /// becomes 2016. As with AdvanceMt, there is no end check.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block18* AdvanceDb(NativeLayouts.Layout8Block18* self)
    {
        *(long*)self = *(long*)self + 16L;
        return self;
    }

    internal static unsafe NativeLayouts.aea* AsAeaFromYl(NativeLayouts.Block24Slot68* self)
    {
        return (NativeLayouts.aea*)self;
    }

    internal static unsafe NativeLayouts.yt* AsYtFromAeh(NativeLayouts.aeh* self)
    {
        return (NativeLayouts.yt*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block11* AsAeiFromYu(NativeLayouts.Block24Slot10* self)
    {
        return (NativeLayouts.Layout24Block11*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block11* AsAeiFromYuAlt(NativeLayouts.Block24Slot10* self)
    {
        return (NativeLayouts.Layout24Block11*)self;
    }

    internal static unsafe NativeLayouts.yt* AsYtFromYu(NativeLayouts.Block24Slot10* self)
    {
        return (NativeLayouts.yt*)self;
    }

    internal static unsafe void ReleaseYu(NativeLayouts.Block24Slot10* self)
    {
    }

    internal static unsafe NativeLayouts.aet* AsAetFromAes(NativeLayouts.aes* self)
    {
        return (NativeLayouts.aet*)self;
    }

    internal static unsafe NativeLayouts.zm* AsZmFromAet(NativeLayouts.aet* self)
    {
        return (NativeLayouts.zm*)self;
    }

    internal static unsafe NativeLayouts.aeu* AsAeuFromZn(NativeLayouts.zn* self)
    {
        return (NativeLayouts.aeu*)self;
    }

    internal static unsafe NativeLayouts.aev* AsAevFromZn(NativeLayouts.zn* self)
    {
        return (NativeLayouts.aev*)self;
    }

    internal static unsafe void InsertZnNode(NativeLayouts.zn* self, NativeLayouts.aew* _Pnode)
    {
        xpz((NativeLayouts.zm*)self, _Pnode);
    }

    /// <summary>
    /// Copies the first 8-byte word from the gk into the aex and returns target.
    /// </summary>
    internal static unsafe NativeLayouts.aex* CopyGkToAex(NativeLayouts.gk* self, NativeLayouts.aex* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Forwards the range to xqb, with self viewed as a yt.
    /// </summary>
    internal static unsafe void AddLocStringRange(NativeLayouts.qs* self, SylenixInterop.locString* _First, SylenixInterop.locString* _Last)
    {
        xqb(_First, _Last, (NativeLayouts.yt*)self);
    }

    /// <summary>
    /// Returns ulong.MaxValue / 176 rounded down: 104811045873349725 × 176 = 18446744073709551600.
    /// GetMaxYtCount returns the same value.
    /// </summary>
    internal static unsafe ulong GetMaxLocStringCount(NativeLayouts.qs* self)
    {
        return 104811045873349725UL;
    }

    internal static unsafe SylenixInterop.locString* AllocateLocStrings(NativeLayouts.yt* self, ulong _Count)
    {
        ulong bytes = _Count * 176UL;
        if (_Count > 104811045873349725UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (SylenixInterop.locString*)block;
    }

    /// <summary>
    /// Treats the start of the block as an AfaEntry* field. Dereferencing the result reads the
    /// block's first 8 bytes as an entry pointer.
    /// </summary>
    internal static unsafe NativeLayouts.AfaEntry** AsAfaPtrPtrFromZs(NativeLayouts.Block24Slot92* self)
    {
        return (NativeLayouts.AfaEntry**)self;
    }

    internal static unsafe NativeLayouts.AfaAllocatorBase* AsAfbFromZs(NativeLayouts.Block24Slot92* self)
    {
        return (NativeLayouts.AfaAllocatorBase*)self;
    }

    internal static unsafe void ReleaseZs(NativeLayouts.Block24Slot92* self)
    {
    }

    internal static unsafe void AddAfbRange(NativeLayouts.NativeBlockH* self, NativeLayouts.AfaEntry* _First, NativeLayouts.AfaEntry* _Last)
    {
        xqd(_First, _Last, (NativeLayouts.AfaAllocatorBase*)self);
    }

    internal static unsafe NativeLayouts.zz* AsZzFromAfe(NativeLayouts.afe* self)
    {
        return (NativeLayouts.zz*)self;
    }

    internal static unsafe NativeLayouts.zz* AsZzFromAfeAlt(NativeLayouts.afe* self)
    {
        return (NativeLayouts.zz*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block07* AsAffFromAaa(NativeLayouts.Block24Slot06* self)
    {
        return (NativeLayouts.Layout24Block07*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block07* AsAffFromAaaAlt(NativeLayouts.Block24Slot06* self)
    {
        return (NativeLayouts.Layout24Block07*)self;
    }

    internal static unsafe ulong GetMaxDirectoryCount(NativeLayouts.qy* self)
    {
        return 384307168202282325UL;
    }

    internal static unsafe SylenixInterop.directory* AllocateDirectories(NativeLayouts.zz* self, ulong _Count)
    {
        ulong bytes = _Count * 48UL;
        if (_Count > 384307168202282325UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (SylenixInterop.directory*)block;
    }

    internal static unsafe NativeLayouts.aae* AsAaeFromAfg(NativeLayouts.afg* self)
    {
        return (NativeLayouts.aae*)self;
    }

    internal static unsafe NativeLayouts.StringAllocatorBase* AsAacFromAfg(NativeLayouts.afg* self)
    {
        return (NativeLayouts.StringAllocatorBase*)self;
    }

    internal static unsafe void NoOpQzAssign(NativeLayouts.Layout8Block16* self, NativeLayouts.Layout8Block16* _Right)
    {
    }

    /// <summary>
    /// Moves the stored address by _Off whole 32-byte elements. _Off is signed, so 3 adds 96 and -2
    /// subtracts 64. The product is not checked for overflow or range.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block16* OffsetQz(NativeLayouts.Layout8Block16* self, long _Off)
    {
        *(long*)self = *(long*)self + _Off * 32L;
        return self;
    }

    /// <summary>
    /// Single-step form of OffsetQz; the result is the same as an offset of 1, which adds 32.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block16* AdvanceQz(NativeLayouts.Layout8Block16* self)
    {
        *(long*)self = *(long*)self + 32L;
        return self;
    }

    /// <summary>
    /// Stores the string's address as the iterator word. _Pvector is not read.
    /// </summary>
    internal static unsafe NativeLayouts.Layout8Block16* InitQzFromString(NativeLayouts.Layout8Block16* self, SylenixInterop.@string* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe NativeLayouts.aae* AsAaeFromAad(NativeLayouts.Block24Slot65* self)
    {
        return (NativeLayouts.aae*)self;
    }

    internal static unsafe NativeLayouts.StringAllocatorBase* AsAacFromAad(NativeLayouts.Block24Slot65* self)
    {
        return (NativeLayouts.StringAllocatorBase*)self;
    }

    internal static unsafe void ReleaseAad(NativeLayouts.Block24Slot65* self)
    {
    }

    /// <summary>
    /// Forwards the range to xqf, with self viewed as a StringAllocatorBase.
    /// </summary>
    internal static unsafe void AddStringRange(NativeLayouts.StringAllocator* self, SylenixInterop.@string* _First, SylenixInterop.@string* _Last)
    {
        xqf(_First, _Last, (NativeLayouts.StringAllocatorBase*)self);
    }

    /// <summary>
    /// Returns 2^59 - 1, which is ulong.MaxValue / 32 rounded down. It matches the 32-byte element
    /// size, the ceiling in AllocateStrings, and GetMaxAacCount.
    /// </summary>
    internal static unsafe ulong GetMaxStringCount(NativeLayouts.StringAllocator* self)
    {
        return 576460752303423487UL;
    }

    internal static unsafe SylenixInterop.@string* AllocateStrings(NativeLayouts.StringAllocatorBase* self, ulong _Count)
    {
        ulong bytes = _Count * 32UL;
        if (_Count > 576460752303423487UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (SylenixInterop.@string*)block;
    }

    internal static unsafe NativeLayouts.sj* AsSjFromSf(NativeLayouts.sf* self)
    {
        return (NativeLayouts.sj*)self;
    }

    internal static unsafe NativeLayouts.aag* AsAagFromSf(NativeLayouts.sf* self)
    {
        return (NativeLayouts.aag*)self;
    }

    internal static unsafe NativeLayouts.sj* AsSjFromSa(NativeLayouts.sa* self)
    {
        return (NativeLayouts.sj*)self;
    }

    internal static unsafe NativeLayouts.aag* AsAagFromSa(NativeLayouts.sa* self)
    {
        return (NativeLayouts.aag*)self;
    }

    internal static unsafe void ReleaseSa(NativeLayouts.sa* self)
    {
    }

    internal static unsafe NativeLayouts.NodeHandle* AsSkFromSg(NativeLayouts.sg* self)
    {
        return (NativeLayouts.NodeHandle*)self;
    }

    internal static unsafe NativeLayouts.NodeHandle* AsSkFromSgAlt(NativeLayouts.sg* self)
    {
        return (NativeLayouts.NodeHandle*)self;
    }

    internal static unsafe NativeLayouts.ByteBuffer* AsAajFromSg(NativeLayouts.sg* self)
    {
        return (NativeLayouts.ByteBuffer*)self;
    }

    internal static unsafe NativeLayouts.ByteBuffer* AsAajFromSgAlt(NativeLayouts.sg* self)
    {
        return (NativeLayouts.ByteBuffer*)self;
    }

    /// <summary>
    /// Returns ulong.MaxValue because each element is a single byte, so no count can overflow the
    /// byte total. This is also why AllocateBytes has no ceiling check.
    /// </summary>
    internal static unsafe ulong GetMaxAajCount(NativeLayouts.ByteBuffer* self)
    {
        return ulong.MaxValue;
    }

    /// <summary>
    /// Returns 2^63 - 2, one less than the values returned by GetMaxSizeIc and GetMaxAagCount. Self
    /// is not read.
    /// </summary>
    internal static unsafe ulong GetMaxOffset(NativeLayouts.CharIterator* self)
    {
        return 9223372036854775806UL;
    }

    internal static unsafe char* AllocateChars(NativeLayouts.aag* self, ulong _Count)
    {
        ulong bytes = _Count * 2UL;
        if (_Count > 9223372036854775807UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (char*)block;
    }

    /// <summary>
    /// Copies exactly one 16-bit code unit through ushort views of the two pointers. Both pointers
    /// are dereferenced.
    /// </summary>
    internal static unsafe void AssignChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    /// <summary>
    /// memmove takes a length in bytes, so _Count is doubled: 10 chars move 20 bytes. The return
    /// value is memmove's result cast back to char*.
    /// </summary>
    internal static unsafe char* MoveChars(char* _First1, char* _First2, ulong _Count)
    {
        return (char*)memmove((void*)_First1, (void*)_First2, _Count * 2UL);
    }

    internal static unsafe NativeLayouts.afm* AsAfmFromAfl(NativeLayouts.afl* self)
    {
        return (NativeLayouts.afm*)self;
    }

    internal static unsafe NativeLayouts.aan* AsAanFromAfm(NativeLayouts.afm* self)
    {
        return (NativeLayouts.aan*)self;
    }

    /// <summary>
    /// Compares only the first 8-byte word of each value, which is its stored address. The
    /// MarshalAs attribute makes the result cross interop as a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualFv(NativeLayouts.fv* self, NativeLayouts.fv* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualFv(NativeLayouts.fv* self, NativeLayouts.fv* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Stores _Pnode as the single address word. _Plist is not read, so the position keeps no
    /// reference to its owner.
    /// </summary>
    internal static unsafe NativeLayouts.aap* InitAapNode(NativeLayouts.aap* self, NativeLayouts.aao* _Pnode, NativeLayouts.aan* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Reads the first word of self as an address and returns it as a pointer to that node's first
    /// pointer field. Nothing past self is dereferenced; a zero word gives a null result.
    /// </summary>
    internal static unsafe NativeLayouts.aao** HeadPtrAan(NativeLayouts.aan* self)
    {
        return (NativeLayouts.aao**)(*(long*)self);
    }

    internal static unsafe NativeLayouts.afn* AsAfnFromSq(NativeLayouts.sq* self)
    {
        return (NativeLayouts.afn*)self;
    }

    /// <summary>
    /// Replaces the first word of self with the address returned by xki(self). The previous value
    /// is simply overwritten.
    /// </summary>
    internal static unsafe void ResetSq(NativeLayouts.sq* self)
    {
        *(long*)self = (long)xki(self);
    }

    internal static unsafe NativeLayouts.abo* AsAboFromAbnAlt(NativeLayouts.abn* self)
    {
        return (NativeLayouts.abo*)self;
    }

    internal static unsafe NativeLayouts.uq* AsUqFromAbn(NativeLayouts.abn* self)
    {
        return (NativeLayouts.uq*)self;
    }

    internal static unsafe NativeLayouts.abp* AsAbpFromAbo(NativeLayouts.abo* self)
    {
        return (NativeLayouts.abp*)self;
    }

    /// <summary>
    /// Same one-word comparison as IsNotEqualFv, here for fx positions. It is the exact negation of
    /// IsEqualFx.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualFx(NativeLayouts.fx* self, NativeLayouts.fx* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualFx(NativeLayouts.fx* self, NativeLayouts.fx* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe NativeLayouts.abr* InitAbrNode(NativeLayouts.abr* self, NativeLayouts.abq* _Pnode, NativeLayouts.abp* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Adds 16 to the address stored in self, giving a pointer to the third 8-byte field of that
    /// node. For a stored value of 5000 the result is 5016. HeadPtrAbp gives offset 0 and
    /// LastPtrAbp gives offset 8 from the same base.
    /// </summary>
    internal static unsafe NativeLayouts.abq** EndPtrAbp(NativeLayouts.abp* self)
    {
        return (NativeLayouts.abq**)(*(long*)self + 16L);
    }

    internal static unsafe NativeLayouts.abq** HeadPtrAbp(NativeLayouts.abp* self)
    {
        return (NativeLayouts.abq**)(*(long*)self);
    }

    internal static unsafe NativeLayouts.abq** LastPtrAbp(NativeLayouts.abp* self)
    {
        return (NativeLayouts.abq**)(*(long*)self + 8L);
    }

    internal static unsafe NativeLayouts.uo* AsUoFromUp(NativeLayouts.up* self)
    {
        return (NativeLayouts.uo*)self;
    }

    /// <summary>
    /// Replaces the first word of self with the address returned by xhy(self).
    /// </summary>
    internal static unsafe void ResetUp(NativeLayouts.up* self)
    {
        *(long*)self = (long)xhy(self);
    }

    internal static unsafe NativeLayouts.abt* AsAbtFromAbs(NativeLayouts.abs* self)
    {
        return (NativeLayouts.abt*)self;
    }

    internal static unsafe NativeLayouts.abt* AsAbtFromAbsAlt(NativeLayouts.abs* self)
    {
        return (NativeLayouts.abt*)self;
    }

    /// <summary>
    /// Returns the same ceiling as GetMaxCfgParamCount, the bound for 120-byte elements.
    /// </summary>
    internal static unsafe ulong GetMaxUsCount(NativeLayouts.us* self)
    {
        return 153722867280912930UL;
    }

    internal static unsafe NativeLayouts.vn* AsVnFromAbyAlt(NativeLayouts.aby* self)
    {
        return (NativeLayouts.vn*)self;
    }

    internal static unsafe NativeLayouts.abz* AsAbzFromAby(NativeLayouts.aby* self)
    {
        return (NativeLayouts.abz*)self;
    }

    internal static unsafe NativeLayouts.ach* AsAchFromAcg(NativeLayouts.acg* self)
    {
        return (NativeLayouts.ach*)self;
    }

    /// <summary>
    /// Makes the same xqp call as MoveVdRange. The tag argument only selects this overload and is
    /// not read.
    /// </summary>
    internal static unsafe void MoveVdRangeUnnamed(NativeLayouts.lc* self, SylenixInterop.NativeBlock114* _First, SylenixInterop.NativeBlock114* _Last, SylenixInterop.NativeBlock114* _Dest, NativeLayouts.IteratorCategoryTag2 tag)
    {
        xqp(_First, _Last, _Dest, (NativeLayouts.vd*)self);
    }

    internal static unsafe NativeLayouts.acu* AsAcuFromActAlt(NativeLayouts.act* self)
    {
        return (NativeLayouts.acu*)self;
    }

    internal static unsafe SylenixInterop.lessScString* AsLessScStringFromAct(NativeLayouts.act* self)
    {
        return (SylenixInterop.lessScString*)self;
    }

    internal static unsafe NativeLayouts.acv* AsAcvFromAcu(NativeLayouts.acu* self)
    {
        return (NativeLayouts.acv*)self;
    }

    /// <summary>
    /// Compares the stored addresses of two gb positions, 8 bytes each. Any other bytes are
    /// ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualGb(NativeLayouts.gb* self, NativeLayouts.gb* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualGb(NativeLayouts.gb* self, NativeLayouts.gb* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe NativeLayouts.acx* InitAcxNode(NativeLayouts.acx* self, NativeLayouts.acw* _Pnode, NativeLayouts.acv* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Adds 16 to the stored address, giving the node's third field; HeadPtrAcv and LastPtrAcv give
    /// offsets 0 and 8.
    /// </summary>
    internal static unsafe NativeLayouts.acw** EndPtrAcv(NativeLayouts.acv* self)
    {
        return (NativeLayouts.acw**)(*(long*)self + 16L);
    }

    internal static unsafe NativeLayouts.acw** HeadPtrAcv(NativeLayouts.acv* self)
    {
        return (NativeLayouts.acw**)(*(long*)self);
    }

    internal static unsafe NativeLayouts.acw** LastPtrAcv(NativeLayouts.acv* self)
    {
        return (NativeLayouts.acw**)(*(long*)self + 8L);
    }

    internal static unsafe NativeLayouts.xi* AsXiFromXj(NativeLayouts.xj* self)
    {
        return (NativeLayouts.xi*)self;
    }

    /// <summary>
    /// Replaces the first word of self with the address returned by xip(self).
    /// </summary>
    internal static unsafe void ResetXj(NativeLayouts.xj* self)
    {
        *(long*)self = (long)xip(self);
    }

    internal static unsafe NativeLayouts.acz* AsAczFromAcyAlt(NativeLayouts.acy* self)
    {
        return (NativeLayouts.acz*)self;
    }

    internal static unsafe SylenixInterop.lessScString* AsLessScStringFromAcy(NativeLayouts.acy* self)
    {
        return (SylenixInterop.lessScString*)self;
    }

    internal static unsafe NativeLayouts.ada* AsAdaFromAcz(NativeLayouts.acz* self)
    {
        return (NativeLayouts.ada*)self;
    }

    /// <summary>
    /// Same one-word address comparison, here for gd positions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualGd(NativeLayouts.gd* self, NativeLayouts.gd* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualGd(NativeLayouts.gd* self, NativeLayouts.gd* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe NativeLayouts.adc* InitAdcNode(NativeLayouts.adc* self, NativeLayouts.adb* _Pnode, NativeLayouts.ada* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the stored address plus 16, giving the third pointer field of an adb node; the head
    /// and last variants below use offsets 0 and 8.
    /// </summary>
    internal static unsafe NativeLayouts.adb** EndPtrAda(NativeLayouts.ada* self)
    {
        return (NativeLayouts.adb**)(*(long*)self + 16L);
    }

    internal static unsafe NativeLayouts.adb** HeadPtrAda(NativeLayouts.ada* self)
    {
        return (NativeLayouts.adb**)(*(long*)self);
    }

    internal static unsafe NativeLayouts.adb** LastPtrAda(NativeLayouts.ada* self)
    {
        return (NativeLayouts.adb**)(*(long*)self + 8L);
    }

    internal static unsafe NativeLayouts.xl* AsXlFromXm(NativeLayouts.xm* self)
    {
        return (NativeLayouts.xl*)self;
    }

    /// <summary>
    /// Replaces the first word of self with the address returned by xjb(self).
    /// </summary>
    internal static unsafe void ResetXm(NativeLayouts.xm* self)
    {
        *(long*)self = (long)xjb(self);
    }

    internal static unsafe NativeLayouts.ads* AsAdsFromAdr(NativeLayouts.adr* self)
    {
        return (NativeLayouts.ads*)self;
    }

    internal static unsafe NativeLayouts.yg* AsYgFromAduAlt(NativeLayouts.adu* self)
    {
        return (NativeLayouts.yg*)self;
    }

    /// <summary>
    /// Returns the same 24-byte-element ceiling that AllocateVector3d checks.
    /// </summary>
    internal static unsafe ulong GetMaxYgCount(NativeLayouts.yg* self)
    {
        return 768614336404564650UL;
    }

    internal static unsafe NativeLayouts.aea* AsAeaFromAdy(NativeLayouts.ady* self)
    {
        return (NativeLayouts.aea*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block11* AsAeiFromAeh(NativeLayouts.aeh* self)
    {
        return (NativeLayouts.Layout24Block11*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block11* AsAeiFromAehAlt(NativeLayouts.aeh* self)
    {
        return (NativeLayouts.Layout24Block11*)self;
    }

    internal static unsafe NativeLayouts.yt* AsYtFromAehAlt(NativeLayouts.aeh* self)
    {
        return (NativeLayouts.yt*)self;
    }

    /// <summary>
    /// Returns the same 176-byte-element ceiling as GetMaxLocStringCount.
    /// </summary>
    internal static unsafe ulong GetMaxYtCount(NativeLayouts.yt* self)
    {
        return 104811045873349725UL;
    }

    internal static unsafe NativeLayouts.aet* AsAetFromAesAlt(NativeLayouts.aes* self)
    {
        return (NativeLayouts.aet*)self;
    }

    internal static unsafe NativeLayouts.aev* AsAevFromAes(NativeLayouts.aes* self)
    {
        return (NativeLayouts.aev*)self;
    }

    internal static unsafe NativeLayouts.aeu* AsAeuFromAet(NativeLayouts.aet* self)
    {
        return (NativeLayouts.aeu*)self;
    }

    /// <summary>
    /// Same one-word address comparison, here for gj positions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualGj(NativeLayouts.gj* self, NativeLayouts.gj* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualGj(NativeLayouts.gj* self, NativeLayouts.gj* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe NativeLayouts.aex* InitAexNode(NativeLayouts.aex* self, NativeLayouts.aew* _Pnode, NativeLayouts.aeu* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the stored address plus 16; HeadPtrAeu and LastPtrAeu cover offsets 0 and 8 of the
    /// same aew node.
    /// </summary>
    internal static unsafe NativeLayouts.aew** EndPtrAeu(NativeLayouts.aeu* self)
    {
        return (NativeLayouts.aew**)(*(long*)self + 16L);
    }

    internal static unsafe NativeLayouts.aew** HeadPtrAeu(NativeLayouts.aeu* self)
    {
        return (NativeLayouts.aew**)(*(long*)self);
    }

    internal static unsafe NativeLayouts.aew** LastPtrAeu(NativeLayouts.aeu* self)
    {
        return (NativeLayouts.aew**)(*(long*)self + 8L);
    }

    internal static unsafe NativeLayouts.zm* AsZmFromZnAlt(NativeLayouts.zn* self)
    {
        return (NativeLayouts.zm*)self;
    }

    internal static unsafe NativeLayouts.AfaAllocatorBase* AsAfbFromAgu(NativeLayouts.AfaWrapper* self)
    {
        return (NativeLayouts.AfaAllocatorBase*)self;
    }

    internal static unsafe NativeLayouts.AfaEntry** AsAfaPtrPtrFromZsAlt(NativeLayouts.Block24Slot92* self)
    {
        return (NativeLayouts.AfaEntry**)self;
    }

    internal static unsafe NativeLayouts.agv* AsAgvFromZs(NativeLayouts.Block24Slot92* self)
    {
        return (NativeLayouts.agv*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block07* AsAffFromAfe(NativeLayouts.afe* self)
    {
        return (NativeLayouts.Layout24Block07*)self;
    }

    internal static unsafe NativeLayouts.Layout24Block07* AsAffFromAfeAlt(NativeLayouts.afe* self)
    {
        return (NativeLayouts.Layout24Block07*)self;
    }

    /// <summary>
    /// Returns ulong.MaxValue / 48 rounded down, the bound AllocateDirectories uses for its 48-byte
    /// elements.
    /// </summary>
    internal static unsafe ulong GetMaxZzCount(NativeLayouts.zz* self)
    {
        return 384307168202282325UL;
    }

    internal static unsafe NativeLayouts.aae* AsAaeFromAfgAlt(NativeLayouts.afg* self)
    {
        return (NativeLayouts.aae*)self;
    }

    internal static unsafe NativeLayouts.StringAllocatorBase* AsAacFromAfgAlt(NativeLayouts.afg* self)
    {
        return (NativeLayouts.StringAllocatorBase*)self;
    }

    internal static unsafe void NoOpQzOffset(NativeLayouts.Layout8Block16* self, long _Off)
    {
    }

    /// <summary>
    /// Returns the same 32-byte-element ceiling as GetMaxStringCount.
    /// </summary>
    internal static unsafe ulong GetMaxAacCount(NativeLayouts.StringAllocatorBase* self)
    {
        return 576460752303423487UL;
    }

    internal static unsafe NativeLayouts.sj* AsSjFromSfAlt(NativeLayouts.sf* self)
    {
        return (NativeLayouts.sj*)self;
    }

    internal static unsafe NativeLayouts.aag* AsAagFromSfAlt(NativeLayouts.sf* self)
    {
        return (NativeLayouts.aag*)self;
    }

    /// <summary>
    /// Returns 2^63 - 1, the count above which AllocateChars pins its doubled size to
    /// ulong.MaxValue.
    /// </summary>
    internal static unsafe ulong GetMaxAagCount(NativeLayouts.aag* self)
    {
        return 9223372036854775807UL;
    }

    internal static unsafe NativeLayouts.afn* AsAfnFromAfm(NativeLayouts.afm* self)
    {
        return (NativeLayouts.afn*)self;
    }

    /// <summary>
    /// All of the work happens in xlb, on the same memory viewed as an ahb. Self is returned so the
    /// call can be chained.
    /// </summary>
    internal static unsafe NativeLayouts.fv* ResetFv(NativeLayouts.fv* self)
    {
        xlb((NativeLayouts.ahb*)self);
        return self;
    }

    /// <summary>
    /// Stores _Pnode as the position's single word. _Plist is not read, which matches InitAapNode.
    /// </summary>
    internal static unsafe NativeLayouts.fv* InitFvNode(NativeLayouts.fv* self, NativeLayouts.aao* _Pnode, NativeLayouts.aan* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.aao** EndPtrAan(NativeLayouts.aan* self)
    {
        return (NativeLayouts.aao**)(*(long*)self + 16L);
    }

    internal static unsafe NativeLayouts.aao** LastPtrAan(NativeLayouts.aan* self)
    {
        return (NativeLayouts.aao**)(*(long*)self + 8L);
    }

    internal static unsafe NativeLayouts.uo* AsUoFromAboAlt(NativeLayouts.abo* self)
    {
        return (NativeLayouts.uo*)self;
    }

    /// <summary>
    /// Calls xlj on the same memory viewed as an ahc and returns self.
    /// </summary>
    internal static unsafe NativeLayouts.fx* ResetFx(NativeLayouts.fx* self)
    {
        xlj((NativeLayouts.ahc*)self);
        return self;
    }

    internal static unsafe NativeLayouts.fx* InitFxNode(NativeLayouts.fx* self, NativeLayouts.abq* _Pnode, NativeLayouts.abp* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.abq* AllocateAbq(NativeLayouts.uo* self, ulong _Count)
    {
        ulong bytes = _Count * 64UL;
        // Above 2^58 - 1 the 64-byte product would wrap, so the total is pinned to ulong.MaxValue
        // and sent to xzx.
        if (_Count > 288230376151711743UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (NativeLayouts.abq*)block;
    }

    internal static unsafe NativeLayouts.xi* AsXiFromAcuAlt(NativeLayouts.acu* self)
    {
        return (NativeLayouts.xi*)self;
    }

    /// <summary>
    /// Calls xlp on the same memory viewed as an ahe and returns self for chaining.
    /// </summary>
    internal static unsafe NativeLayouts.gb* ResetGb(NativeLayouts.gb* self)
    {
        xlp((NativeLayouts.ahe*)self);
        return self;
    }

    internal static unsafe NativeLayouts.gb* InitGbNode(NativeLayouts.gb* self, NativeLayouts.acw* _Pnode, NativeLayouts.acv* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Uses the same 64-byte sizing, 2^58 - 1 ceiling and 4096-byte split as AllocateAbq, but
    /// returns acw nodes.
    /// </summary>
    internal static unsafe NativeLayouts.acw* AllocateAcw(NativeLayouts.xi* self, ulong _Count)
    {
        ulong bytes = _Count * 64UL;
        if (_Count > 288230376151711743UL)
            bytes = ulong.MaxValue;
        void* block;
        if (bytes >= 4096UL)
            block = xzx(bytes);
        else if (bytes != 0UL)
            block = @new(bytes);
        else
            block = null;
        return (NativeLayouts.acw*)block;
    }

    internal static unsafe NativeLayouts.xl* AsXlFromAczAlt(NativeLayouts.acz* self)
    {
        return (NativeLayouts.xl*)self;
    }

    /// <summary>
    /// Calls xlv on the same memory viewed as an ahf and returns self.
    /// </summary>
    internal static unsafe NativeLayouts.gd* ResetGd(NativeLayouts.gd* self)
    {
        xlv((NativeLayouts.ahf*)self);
        return self;
    }
}
