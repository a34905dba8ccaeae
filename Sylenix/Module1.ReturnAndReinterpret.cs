/*
 * Static helpers on Module1 that work on raw native memory, most of them only a few lines long.
 * Many return their pointer argument unchanged, or retype one block pointer as another layout at
 * the same address, or pass their arguments on to a short-named helper. The rest do real work in
 * place. They move iterator slots by fixed element sizes of 24, 32 or 16 bytes and count elements
 * from the byte distance between two stored pointers. They size allocations with an overflow
 * limit, and they free objects when bit 0 of a flags argument is set. Another group stores a
 * GCHandle as a 64-bit integer in a native slot, so native structures can reach managed objects;
 * every handle that is allocated or copied must later be freed exactly once. Several methods
 * assign the same Math.Atan-derived pi to PiValue.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Sylenix.Dental;
using Sylenix.Utils;
using msclr;

internal partial class Module1
{
	/// <summary>
	/// Ignores the allocator and passes only the entry to yja, which is the same call
	/// DeleteNodeBlock makes before its optional free.
	/// </summary>
	internal static unsafe void ReleaseBlock(NativeLayouts.AfaAllocatorBase* allocator, NativeLayouts.AfaEntry* _Ptr)
	{
		yja(_Ptr);
	}

	/// <summary>
	/// The body is empty, so neither the range nor the strings it covers are touched.
	/// </summary>
	internal static unsafe void ClearStringRange(SylenixInterop.@string** _First, SylenixInterop.@string** _Last)
	{
	}

	/// <summary>
	/// The body is empty; none of the three arguments, including the tag, is read.
	/// </summary>
	internal static unsafe void NoOpRangeOperation(NativeLayouts.StringAllocatorBase* first, NativeLayouts.StringAllocatorBase* last, NativeLayouts.IteratorCategoryTag2 tag)
	{
	}

	/// <summary>
	/// Calls yix on the object, then frees its 120 bytes only when bit 0 of flags is set. The
	/// address is returned in both cases. With flags 1 the result points at released memory and
	/// must not be dereferenced; with flags 0 the storage stays with the caller.
	/// </summary>
	internal static unsafe void* DeleteConditionalAddCfgParam(fmdental.conditionalAddCfgParam* param, uint flags)
	{
		yix(param);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)param, 120ul);
		}
		return (void*)param;
	}

	/// <summary>
	/// Same pattern as DeleteConditionalAddCfgParam, using vtj and a 176-byte block. Only the
	/// lowest bit is tested, so flags 1 or 3 release the block and flags 0 or 2 only run vtj.
	/// </summary>
	internal static unsafe void* DeleteLocString(SylenixInterop.locString* text, uint flags)
	{
		vtj(text);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)text, 176ul);
		}
		return (void*)text;
	}

	/// <summary>
	/// Same pattern for a 40-byte entry. yja runs first, so whatever it does to the entry happens
	/// before the storage can be released.
	/// </summary>
	internal static unsafe void* DeleteNodeBlock(NativeLayouts.AfaEntry* entry, uint flags)
	{
		yja(entry);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)entry, 40ul);
		}
		return (void*)entry;
	}

	/// <summary>
	/// Returns its argument unchanged; ReturnVector3dAddress behaves the same way.
	/// </summary>
	internal static unsafe fmGeo.vector3d* ReturnVector3dPointer(fmGeo.vector3d* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Returns its argument unchanged, as ReturnEkSource and ReturnEkHandle do.
	/// </summary>
	internal static unsafe SylenixInterop.NativeBlock114* ReturnEkPointer(SylenixInterop.NativeBlock114* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts._One_then_variadic_args_t* ReturnOneThenVariadicArgs(NativeLayouts._One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the pointer stored in the slot by whole 24-byte elements, working on its raw 64-bit
	/// value. An offset of 3 adds 72 bytes and -1 subtracts 24; no bounds are checked.
	/// </summary>
	internal static unsafe void AdvanceVector3dPointer(fmGeo.vector3d** _Where, long _Off)
	{
		*(long*)_Where = *(long*)_Where + _Off * 24L;
	}

	internal static unsafe NativeLayouts.aev* ReturnAev(NativeLayouts.aev* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator is ignored; only the element reaches the one-argument ajpn.
	/// </summary>
	internal static unsafe void DestroyVector3d(NativeLayouts.yg* allocator, fmGeo.vector3d* _Ptr)
	{
		ajpn(_Ptr);
	}

	internal static unsafe SylenixInterop.NativeBlock114* ReturnEkSource(SylenixInterop.NativeBlock114* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator is ignored; xmv gets the destination first and the source second.
	/// </summary>
	internal static unsafe void AssignEk(NativeLayouts.vd* allocator, SylenixInterop.NativeBlock114* _Ptr, SylenixInterop.NativeBlock114* source)
	{
		xmv(_Ptr, source);
	}

	/// <summary>
	/// The body is empty; the tag chooses no path.
	/// </summary>
	internal static unsafe void NoOpStringRange(SylenixInterop.@string** first, SylenixInterop.@string** last, NativeLayouts.IteratorCategoryTag2 tag)
	{
	}

	/// <summary>
	/// Casts the list to the layout xpk takes and passes the node on. The four DetachNode methods
	/// differ only in their types and the helper they call.
	/// </summary>
	internal static unsafe void DetachNodeUp(NativeLayouts.up* list, NativeLayouts.abq* _Pnode)
	{
		xpk((NativeLayouts.uo*)list, _Pnode);
	}

	internal static unsafe void DetachNodeXj(NativeLayouts.xj* list, NativeLayouts.acw* _Pnode)
	{
		xpr((NativeLayouts.xi*)list, _Pnode);
	}

	internal static unsafe void DetachNodeXm(NativeLayouts.xm* list, NativeLayouts.adb* _Pnode)
	{
		xpt((NativeLayouts.xl*)list, _Pnode);
	}

	internal static unsafe void DetachNodeZn(NativeLayouts.zn* list, NativeLayouts.aew* _Pnode)
	{
		xpz((NativeLayouts.zm*)list, _Pnode);
	}

	internal static unsafe fmdental.conditionalAddCfgParam* ReturnConditionalAddCfgParam(fmdental.conditionalAddCfgParam* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator is ignored; wav gets the destination first and the source second.
	/// </summary>
	internal static unsafe void AssignConditionalAddCfgParam(NativeLayouts.us* allocator, fmdental.conditionalAddCfgParam* _Ptr, fmdental.conditionalAddCfgParam* source)
	{
		wav(_Ptr, source);
	}

	/// <summary>
	/// Same arithmetic as AdvanceVector3dPointer; the random-access tag is not read.
	/// </summary>
	internal static unsafe void AdvanceVector3dIterator(fmGeo.vector3d** _Where, long _Off, NativeLayouts.random_access_iterator_tag tag)
	{
		*(long*)_Where = *(long*)_Where + _Off * 24L;
	}

	internal static unsafe fmGeo.vector3d* ReturnVector3dAddress(fmGeo.vector3d* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Uses the two-argument ajpn, while DestroyVector3d uses the one-argument form on the same
	/// element type.
	/// </summary>
	internal static unsafe void AssignVector3d(NativeLayouts.yg* allocator, fmGeo.vector3d* _Ptr, fmGeo.vector3d* source)
	{
		ajpn(_Ptr, source);
	}

	internal static unsafe SylenixInterop.locString* ReturnLocString(SylenixInterop.locString* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator is ignored; ajpd gets the destination first and the source second.
	/// </summary>
	internal static unsafe void AssignLocString(NativeLayouts.yt* allocator, SylenixInterop.locString* _Ptr, SylenixInterop.locString* source)
	{
		ajpd(_Ptr, source);
	}

	internal static unsafe SylenixInterop.directory* ReturnDirectory(SylenixInterop.directory* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SylenixInterop.@string* ReturnStringPointer(SylenixInterop.@string* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts.ahy* ReturnAhy(NativeLayouts.ahy* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts.ahz* ReturnAhz(NativeLayouts.ahz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts.aia* ReturnAia(NativeLayouts.aia* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts.aig* ReturnAig(NativeLayouts.aig* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The allocator is ignored; ymb gets the destination first and the source second.
	/// </summary>
	internal static unsafe void AssignAig(NativeLayouts.zm* allocator, NativeLayouts.aig* _Ptr, NativeLayouts.aig* source)
	{
		ymb(_Ptr, source);
	}

	internal static unsafe SylenixInterop.NativeBlock114* ReturnEkHandle(SylenixInterop.NativeBlock114* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the stored pointer by 32 bytes per element, so an offset of 2 adds 64 bytes; no bounds
	/// are checked.
	/// </summary>
	internal static unsafe void AdvanceStringPointer(SylenixInterop.@string** _Where, long _Off)
	{
		*(long*)_Where = *(long*)_Where + _Off * 32L;
	}

	/// <summary>
	/// Treats both slotAdjust objects as point3d layouts and lets ajqf copy the source into the
	/// target. It returns the target so assignments can be chained.
	/// </summary>
	[SpecialName]
	internal static unsafe fmdental.slotAdjust* AssignSlotAdjust(fmdental.slotAdjust* target, fmdental.slotAdjust* source)
	{
		ajqf((fmGeo.point3d*)target, (fmGeo.point3d*)source);
		return target;
	}

	/// <summary>
	/// Same arithmetic as AdvanceStringPointer; the tag is not read.
	/// </summary>
	internal static unsafe void AdvanceStringIterator(SylenixInterop.@string** _Where, long _Off, NativeLayouts.random_access_iterator_tag tag)
	{
		*(long*)_Where = *(long*)_Where + _Off * 32L;
	}

	/// <summary>
	/// Math.Atan(1.0) is pi/4, so times 4 it gives pi. ResetPi, RefreshPi, CachePi, StorePi and
	/// UpdatePi assign this same value to PiValue.
	/// </summary>
	internal static void InitializePi4()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	internal static void ResetPi()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	/// <summary>
	/// Retypes the buffer as managedObjectCreatorBase and hands it to FreeManagedObject. The
	/// ReleaseManagedCreator methods differ only in the buffer type they accept.
	/// </summary>
	internal static unsafe void ReleaseManagedCreatorAqb(NativeBuffer01* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseManagedCreatorAqc(NativeBuffer48* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	/// <summary>
	/// The first 8 bytes of the slot hold a GCHandle stored as an integer. A zero slot makes
	/// GCHandle.FromIntPtr throw, and a target that is not an AutonestingModule makes the cast
	/// throw. ResolveAutonestingModule has the same body.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe AutonestingModule GetAutonestingModuleFromHandle(apz* handle)
	{
		return (AutonestingModule)GCHandle.FromIntPtr(new IntPtr(*(long*)handle)).Target;
	}

	[SecuritySafeCritical]
	internal static unsafe AutonestingModule ResolveAutonestingModule(apz* handle)
	{
		return (AutonestingModule)GCHandle.FromIntPtr(new IntPtr(*(long*)handle)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandle(apz* handle)
	{
		// After Free, the slot is set to zero so it reads as empty. A second call on the zeroed
		// slot then throws in FromIntPtr instead of freeing a handle twice.
		GCHandle.FromIntPtr(new IntPtr(*(long*)handle)).Free();
		*(long*)handle = 0L;
	}

	[SpecialName]
	internal static unsafe apz* CopyGcHandle(apz* handle, apz* source)
	{
		// Allocates a second, separate handle to the source's target, so the two slots must be
		// freed separately. The old value in the destination slot is overwritten, so that slot
		// must be empty or already freed beforehand.
		IntPtr newHandle = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(*(long*)source)).Target));
		*(long*)handle = (long)newHandle;
		return handle;
	}

	internal static unsafe apz* AllocateGcHandle(apz* handle, AutonestingModule t)
	{
		// GCHandle.Alloc with one argument makes a normal handle. It keeps t reachable until
		// FreeGcHandle releases it.
		IntPtr newHandle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(long*)handle = (long)newHandle;
		return handle;
	}

	/// <summary>
	/// Passes the list and the value pointer to you unchanged; AppendElement does the same with
	/// yow.
	/// </summary>
	internal static unsafe void InsertElement(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _Val)
	{
		you(list, _Val);
	}

	internal static unsafe void AppendElement(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _Val)
	{
		yow(list, _Val);
	}

	/// <summary>
	/// Forwards to ypx; ClearNodes does the same for its container with yqf.
	/// </summary>
	internal static unsafe void ClearElements(NativeLayouts.lq* list)
	{
		ypx(list);
	}

	internal static unsafe void ClearNodes(NativeLayouts.qa* nodes)
	{
		yqf(nodes);
	}

	[SecuritySafeCritical]
	internal static unsafe object GetGcHandleTarget(aqd* handle)
	{
		// Returns the target as object without a cast; the result is null if the handle's target
		// was cleared.
		return GCHandle.FromIntPtr(new IntPtr(*(long*)handle)).Target;
	}

	internal static unsafe aqd* AssignGcHandle(aqd* handle, aqd* source)
	{
		// Unlike CopyGcHandleAqd, no new handle is made: the destination's existing handle is
		// pointed at the source's target. The destination must already hold a live handle, and the
		// number of handles stays the same.
		object target = GetGcHandleTarget(source);
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gcHandle.Target = target;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeGcHandleAqd(aqd* handle)
	{
		// Same free-then-zero order as FreeGcHandle, for the aqd slot type.
		GCHandle.FromIntPtr(new IntPtr(*(long*)handle)).Free();
		*(long*)handle = 0L;
	}

	[SpecialName]
	internal static unsafe aqd* CopyGcHandleAqd(aqd* handle, aqd* source)
	{
		// Same copy as CopyGcHandle: the destination ends up owning a new handle that must be
		// freed on its own.
		IntPtr newHandle = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(new IntPtr(*(long*)source)).Target));
		*(long*)handle = (long)newHandle;
		return handle;
	}

	/// <summary>
	/// Returns the first allocator and ignores _Al.
	/// </summary>
	internal static unsafe NativeLayouts.tl* ReturnTlAllocator(NativeLayouts.tl* allocator, NativeLayouts.tl* _Al)
	{
		return allocator;
	}

	/// <summary>
	/// Returns the same address typed as another layout; nothing is converted. The same holds for
	/// every Get…From… and Reinterpret… cast below.
	/// </summary>
	internal static unsafe SylenixInterop.NativeBlock096** GetFhPointerPointer(NativeLayouts.Block24Slot43* block)
	{
		return (SylenixInterop.NativeBlock096**)block;
	}

	internal static unsafe SylenixInterop.NativeBlock096** ReinterpretFhPointers(NativeLayouts.Block24Slot43* block)
	{
		return (SylenixInterop.NativeBlock096**)block;
	}

	internal static unsafe NativeLayouts.tl* GetTlFromTk(NativeLayouts.Block24Slot43* block)
	{
		return (NativeLayouts.tl*)block;
	}

	internal static unsafe NativeLayouts.tl* ReinterpretTlFromTk(NativeLayouts.Block24Slot43* block)
	{
		return (NativeLayouts.tl*)block;
	}

	/// <summary>
	/// The body is empty; the range is not read.
	/// </summary>
	internal static unsafe void NoOpFhRange(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* first, SylenixInterop.NativeBlock096* last)
	{
	}

	internal static unsafe ulong GetMaxSize(NativeLayouts.lq* list)
	{
		// This is 2^60 − 1, the largest count whose byte size count × 16 fits in 64 bits. It
		// matches the limit in AllocateElements.
		return 1152921504606846975uL;
	}

	/// <summary>
	/// Same as AllocateGcHandle but takes any object. The new handle keeps that object alive until
	/// FreeGcHandleAqd runs.
	/// </summary>
	internal static unsafe aqd* AllocateGcHandleFromObject(aqd* handle, object t)
	{
		IntPtr newHandle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*(long*)handle = (long)newHandle;
		return handle;
	}

	internal static unsafe NativeLayouts.tl* GetTlFromAbe(NativeLayouts.abe* block)
	{
		return (NativeLayouts.tl*)block;
	}

	internal static unsafe NativeLayouts.tl* ReinterpretAbeTl(NativeLayouts.abe* block)
	{
		return (NativeLayouts.tl*)block;
	}

	internal static unsafe ulong GetMaxTlSize(NativeLayouts.tl* allocator)
	{
		// Same 2^60 − 1 limit as GetMaxSize, reached here through the allocator.
		return 1152921504606846975uL;
	}

	internal static unsafe NativeLayouts.abf* GetAbfFromTk(NativeLayouts.Block24Slot43* block)
	{
		return (NativeLayouts.abf*)block;
	}

	internal static unsafe NativeLayouts.abf* ReinterpretAbfFromTk(NativeLayouts.Block24Slot43* block)
	{
		return (NativeLayouts.abf*)block;
	}

	internal static unsafe void NoOpTkRelease(NativeLayouts.Block24Slot43* block)
	{
	}

	/// <summary>
	/// Casts the list to the tl layout and forwards the range to yru.
	/// </summary>
	internal static unsafe void CopyRangeElements(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _First, SylenixInterop.NativeBlock096* _Last)
	{
		yru(_First, _Last, (NativeLayouts.tl*)list);
	}

	internal static unsafe void CopyRangeToDestination(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _First, SylenixInterop.NativeBlock096* _Last, SylenixInterop.NativeBlock096* _Dest)
	{
		// Forwards to yrw and discards its return value; CopyRangeAndReturnEnd returns it.
		yrw(_First, _Last, _Dest, (NativeLayouts.tl*)list);
	}

	internal static unsafe SylenixInterop.NativeBlock096* AllocateElements(NativeLayouts.tl* allocator, ulong _Count)
	{
		ulong bytes = _Count * 16;
		ulong block;
		// If the count is over the limit, no wrapped size is used; xzx gets ulong.MaxValue
		// instead.
		if (1152921504606846975L >= _Count)
		{
			// Requests under 4096 bytes use @new. For example, 100 elements are 1600 bytes and go
			// to @new, while 300 elements are 4800 bytes and go to xzx; exactly 4096 bytes also
			// goes to xzx.
			if (bytes < 4096)
			{
				if (bytes != 0)
				{
					block = (ulong)(char*)@new(bytes);
				}
				else
				{
					// A count of zero returns a null pointer and allocates nothing.
					block = 0uL;
				}
			}
			else
			{
				block = (ulong)(char*)xzx(bytes);
			}
		}
		else
		{
			block = (ulong)(char*)xzx(18446744073709551615uL);
		}
		return (SylenixInterop.NativeBlock096*)block;
	}

	internal static unsafe SylenixInterop.aef** GetAefPointerPointer(NativeLayouts.Block24Slot12* block)
	{
		return (SylenixInterop.aef**)block;
	}

	internal static unsafe NativeLayouts.aeg* GetAegFromAee(NativeLayouts.Block24Slot12* block)
	{
		return (NativeLayouts.aeg*)block;
	}

	internal static unsafe void NoOpAeeRelease(NativeLayouts.Block24Slot12* block)
	{
	}

	internal static unsafe void CopyAefRange(NativeLayouts.qa* nodes, SylenixInterop.aef* _First, SylenixInterop.aef* _Last)
	{
		// Casts the node container to aeg and forwards the range to yrv.
		yrv(_First, _Last, (NativeLayouts.aeg*)nodes);
	}

	internal static unsafe NativeLayouts.abf* GetAbfFromAbe(NativeLayouts.abe* block)
	{
		return (NativeLayouts.abf*)block;
	}

	internal static unsafe NativeLayouts.abf* ReinterpretAbfFromAbe(NativeLayouts.abe* block)
	{
		return (NativeLayouts.abf*)block;
	}

	internal static unsafe void CopyRangeWithTag(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _First, SylenixInterop.NativeBlock096* _Last, SylenixInterop.NativeBlock096* _Dest, NativeLayouts.IteratorCategoryTag2 tag)
	{
		// The tag is ignored; the behaviour is the same as CopyRangeToDestination.
		yrw(_First, _Last, _Dest, (NativeLayouts.tl*)list);
	}

	internal static unsafe NativeLayouts.aeg* GetAegFromAgo(NativeLayouts.ago* block)
	{
		return (NativeLayouts.aeg*)block;
	}

	internal static unsafe SylenixInterop.aef** ReinterpretAefPointers(NativeLayouts.Block24Slot12* block)
	{
		return (SylenixInterop.aef**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block13* GetAgpFromAee(NativeLayouts.Block24Slot12* block)
	{
		return (NativeLayouts.Layout24Block13*)block;
	}

	internal static unsafe NativeLayouts.Layout24Block13* GetAgpFromAgo(NativeLayouts.ago* block)
	{
		return (NativeLayouts.Layout24Block13*)block;
	}

	internal static unsafe NativeLayouts.Layout24Block13* ReinterpretAgpFromAee(NativeLayouts.Block24Slot12* block)
	{
		return (NativeLayouts.Layout24Block13*)block;
	}

	internal static unsafe NativeLayouts.Layout24Block13* ReinterpretAgpFromAgo(NativeLayouts.ago* block)
	{
		return (NativeLayouts.Layout24Block13*)block;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhPointer(SylenixInterop.NativeBlock096* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhArgument(SylenixInterop.NativeBlock096* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhPointerValue(SylenixInterop.NativeBlock096* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhValue(SylenixInterop.NativeBlock096* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SylenixInterop.NativeBlock096* CopyRangeAndReturnEnd(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _First, SylenixInterop.NativeBlock096* _Last, SylenixInterop.NativeBlock096* _Dest)
	{
		// Returns yrw's result, which CopyRangeToDestination and CopyRangeWithTag throw away.
		return yrw(_First, _Last, _Dest, (NativeLayouts.tl*)list);
	}

	internal static unsafe long CountFhElements(SylenixInterop.NativeBlock096** _First, SylenixInterop.NativeBlock096** _Last)
	{
		// Subtracts the two stored addresses and shifts right by 4, which divides the byte
		// distance by 16. For example, 0x1000 and 0x1040 give 4; a _Last below _First gives a
		// negative count.
		return *(long*)_Last - *(long*)_First >> 4;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEmptyApt(SylenixInterop.genericValue.apt* value)
	{
		// Returns false for every input; the value is never read.
		return false;
	}

	internal static unsafe SylenixInterop.NativeBlock096* MoveRangeToDestination(NativeLayouts.lq* list, SylenixInterop.NativeBlock096* _First, SylenixInterop.NativeBlock096* _Last, SylenixInterop.NativeBlock096* _Dest)
	{
		// Same argument order as CopyRangeAndReturnEnd but calls yte, and returns yte's result.
		return yte(_First, _Last, _Dest, (NativeLayouts.tl*)list);
	}

	internal static unsafe NativeLayouts.tl* ReturnTlPointer(NativeLayouts.tl* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeLayouts.aeg* ReturnAegPointer(NativeLayouts.aeg* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeLayouts.tl* ReturnTlArgument(NativeLayouts.tl* _Arg)
	{
		return _Arg;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhAddress(SylenixInterop.NativeBlock096* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe long CountFhElementsTagged(SylenixInterop.NativeBlock096** _First, SylenixInterop.NativeBlock096** _Last, NativeLayouts.random_access_iterator_tag tag)
	{
		// Same computation as CountFhElements; the tag is not read.
		return *(long*)_Last - *(long*)_First >> 4;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhSource(SylenixInterop.NativeBlock096* _Src, long count)
	{
		// Returns the source pointer; count is ignored.
		return _Src;
	}

	/// <summary>
	/// Overwrites the pointer held in the iterator slot with _UIt.
	/// </summary>
	internal static unsafe void SetFhIterator(SylenixInterop.NativeBlock096** _It, SylenixInterop.NativeBlock096* _UIt)
	{
		*_It = _UIt;
	}

	internal static unsafe SylenixInterop.aef* ReturnAefPointer(SylenixInterop.aef* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe SylenixInterop.NativeBlock096* ReturnFhPointerCopy(SylenixInterop.NativeBlock096* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignFhElement(NativeLayouts.tl* allocator, SylenixInterop.NativeBlock096* _Ptr, SylenixInterop.NativeBlock096* source)
	{
		// The allocator is ignored; ytv gets the destination first and the source second.
		ytv(_Ptr, source);
	}

	internal static void RefreshPi()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	internal static unsafe void ReleaseManagedCreatorArn(NativeBuffer02* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	internal static void CachePi()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	internal static unsafe fmdental.barProfileSet* GetBarProfileSet(fmdental.barProfileSetPtr* setPtr)
	{
		// Reads the pointer stored at the start of the wrapper without checking it. Call
		// HasBarProfileSet first if it may be zero.
		return *(fmdental.barProfileSet**)setPtr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasBarProfileSet(fmdental.barProfileSetPtr* setPtr)
	{
		// Tests the same 8 bytes that GetBarProfileSet reads: any non-zero value counts as
		// present.
		return *(long*)setPtr != 0L;
	}

	internal static unsafe void ReleaseManagedCreatorAse(NativeBuffer03* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualsAsf(NativeLayouts.Block8Slot09* iterator, NativeLayouts.Block8Slot09* _Right)
	{
		// Returns true when the two stored pointers differ. AreAsfEqual returns the opposite for
		// the same inputs.
		return *(long*)iterator != *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock016* GetArzFromAsg(NativeLayouts.Layout8Block43* iterator)
	{
		return *(SylenixInterop.NativeBlock016**)iterator;
	}

	/// <summary>
	/// Copies only the first 8 bytes, which hold the element pointer, and returns the target.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block43* CopyAshToAsg(NativeLayouts.ash* source, NativeLayouts.Layout8Block43* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void ClearAsh(NativeLayouts.ash* container)
	{
		// Forwards the container to ywf unchanged.
		ywf(container);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreAsfEqual(NativeLayouts.Block8Slot09* iterator, NativeLayouts.Block8Slot09* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock016* GetArzFromAsf(NativeLayouts.Block8Slot09* iterator)
	{
		return *(SylenixInterop.NativeBlock016**)iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block43* AdvanceAsg(NativeLayouts.Layout8Block43* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	/// <summary>
	/// _Pvector is not used; only the element pointer is stored.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block43* InitAsgFromPointer(NativeLayouts.Layout8Block43* iterator, SylenixInterop.NativeBlock016* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock016**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe SylenixInterop.NativeBlock016** GetArzPointerPointer(NativeLayouts.Block24Slot17* block)
	{
		return (SylenixInterop.NativeBlock016**)block;
	}

	internal static unsafe SylenixInterop.NativeBlock016** ReinterpretArzPointers(NativeLayouts.Block24Slot17* block)
	{
		return (SylenixInterop.NativeBlock016**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block18* GetAsjFromAsi(NativeLayouts.Block24Slot17* block)
	{
		return (NativeLayouts.Layout24Block18*)block;
	}

	internal static unsafe NativeLayouts.Layout24Block18* GetAsjFromAsm(NativeLayouts.asm* block)
	{
		return (NativeLayouts.Layout24Block18*)block;
	}

	/// <summary>
	/// The body is empty; neither iterator is changed.
	/// </summary>
	internal static unsafe void NoOpAsfAssign(NativeLayouts.Block8Slot09* iterator, NativeLayouts.Block8Slot09* _Right)
	{
	}

	internal static unsafe NativeLayouts.Block8Slot09* AdvanceAsf(NativeLayouts.Block8Slot09* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal static unsafe NativeLayouts.Block8Slot09* InitAsfFromPointer(NativeLayouts.Block8Slot09* iterator, SylenixInterop.NativeBlock016* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock016**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe NativeLayouts.Layout24Block18* ReinterpretAsjFromAsi(NativeLayouts.Block24Slot17* block)
	{
		return (NativeLayouts.Layout24Block18*)block;
	}

	internal static unsafe NativeLayouts.asn* GetAsnFromAsi(NativeLayouts.Block24Slot17* block)
	{
		return (NativeLayouts.asn*)block;
	}

	internal static unsafe void NoOpAsiRelease(NativeLayouts.Block24Slot17* block)
	{
	}

	internal static unsafe void CopyArzRange(NativeLayouts.ash* container, SylenixInterop.NativeBlock016* _First, SylenixInterop.NativeBlock016* _Last)
	{
		// Casts the container to asn and forwards the range to yww.
		yww(_First, _Last, (NativeLayouts.asn*)container);
	}

	internal static unsafe NativeLayouts.Layout24Block18* ReinterpretAsjFromAsm(NativeLayouts.asm* block)
	{
		return (NativeLayouts.Layout24Block18*)block;
	}

	internal static unsafe NativeLayouts.asn* GetAsnFromAsm(NativeLayouts.asm* block)
	{
		return (NativeLayouts.asn*)block;
	}

	internal static unsafe NativeLayouts.Layout24Block18* ReturnAsjValue(NativeLayouts.Layout24Block18* _Val)
	{
		return _Val;
	}

	internal static unsafe NativeLayouts.asn* ReturnAsnPointer(NativeLayouts.asn* allocator)
	{
		return allocator;
	}

	internal static unsafe SylenixInterop.NativeBlock016* ReturnArzPointer(SylenixInterop.NativeBlock016* _Ptr)
	{
		return _Ptr;
	}

	internal static void StorePi()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	internal static unsafe void ClearAtm(NativeLayouts.NativeBlockJ* container)
	{
		// Forwards the container to yyj unchanged.
		yyj(container);
	}

	internal static unsafe uint** GetUintPointerPointer(NativeLayouts.Block24Slot94* block)
	{
		return (uint**)block;
	}

	internal static unsafe uint** ReinterpretUintPointers(NativeLayouts.Block24Slot94* block)
	{
		return (uint**)block;
	}

	internal static unsafe NativeLayouts.aua* GetAuaFromAtz(NativeLayouts.Block24Slot94* block)
	{
		return (NativeLayouts.aua*)block;
	}

	/// <summary>
	/// Returns the first allocator and ignores _Al.
	/// </summary>
	internal static unsafe NativeLayouts.aua* ReturnAuaAllocator(NativeLayouts.aua* allocator, NativeLayouts.aua* _Al)
	{
		return allocator;
	}

	internal static unsafe NativeLayouts.aua* GetAuaFromAuj(NativeLayouts.auj* block)
	{
		return (NativeLayouts.aua*)block;
	}

	internal static unsafe NativeLayouts.auk* GetAukFromAtz(NativeLayouts.Block24Slot94* block)
	{
		return (NativeLayouts.auk*)block;
	}

	internal static unsafe NativeLayouts.auk* ReinterpretAukFromAtz(NativeLayouts.Block24Slot94* block)
	{
		return (NativeLayouts.auk*)block;
	}

	internal static unsafe NativeLayouts.aua* ReinterpretAuaFromAtz(NativeLayouts.Block24Slot94* block)
	{
		return (NativeLayouts.aua*)block;
	}

	internal static unsafe void NoOpAtzRelease(NativeLayouts.Block24Slot94* block)
	{
	}

	internal static unsafe void NoOpUintRange(NativeLayouts.NativeBlockJ* container, uint* _First, uint* _Last)
	{
	}

	internal static unsafe ulong GetMaxUintCount(NativeLayouts.NativeBlockJ* container)
	{
		// This is 2^62 − 1, the largest count for which count × 4 bytes fits in 64 bits. It
		// matches the limit in AllocateUints and ComputeUintAllocationSize.
		return 4611686018427387903uL;
	}

	internal static unsafe uint* AllocateUints(NativeLayouts.aua* allocator, ulong _Count)
	{
		ulong bytes = _Count * 4;
		ulong block;
		if (4611686018427387903L >= _Count)
		{
			if (bytes < 4096)
			{
				if (bytes != 0)
				{
					block = (ulong)(char*)@new(bytes);
				}
				else
				{
					block = 0uL;
				}
			}
			else
			{
				block = (ulong)(char*)xzx(bytes);
			}
		}
		else
		{
			// A count over 2^62 − 1 is not multiplied into a wrapped size; xzx gets
			// ulong.MaxValue.
			block = (ulong)(char*)xzx(18446744073709551615uL);
		}
		return (uint*)block;
	}

	internal static unsafe NativeLayouts.auk* GetAukFromAuj(NativeLayouts.auj* block)
	{
		return (NativeLayouts.auk*)block;
	}

	internal static unsafe NativeLayouts.auk* ReinterpretAukFromAuj(NativeLayouts.auj* block)
	{
		return (NativeLayouts.auk*)block;
	}

	internal static unsafe NativeLayouts.aua* ReinterpretAuaFromAuj(NativeLayouts.auj* block)
	{
		return (NativeLayouts.aua*)block;
	}

	internal static unsafe ulong GetMaxUintCountFromAua(NativeLayouts.aua* allocator)
	{
		return 4611686018427387903uL;
	}

	internal static unsafe uint* CopyUintRangeToDestination(NativeLayouts.NativeBlockJ* container, uint* _First, uint* _Last, uint* _Dest)
	{
		// Casts the container to aua, forwards to yzk and returns its result.
		return yzk(_First, _Last, _Dest, (NativeLayouts.aua*)container);
	}

	internal static unsafe void NoOpUintRangeAlloc(uint* _First, uint* _Last, NativeLayouts.aua* _Al)
	{
	}

	internal static ulong ComputeUintAllocationSize(ulong _Count)
	{
		// Returns count × 4, for example 40 for a count of 10. When the count is above 2^62 − 1
		// the product would wrap, so ulong.MaxValue is returned instead.
		ulong size = _Count * 4;
		if (4611686018427387903uL >= _Count)
		{
			return size;
		}
		return ulong.MaxValue;
	}

	internal static unsafe uint* ReturnUintPointer(uint* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe NativeLayouts.aua* ReturnAuaArgument(NativeLayouts.aua* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long CountUintElements(uint** _First, uint** _Last)
	{
		// Divides the byte distance between the two stored pointers by 4. For example, 0x2000 and
		// 0x2010 give 4.
		return *(long*)_Last - *(long*)_First >> 2;
	}

	internal static unsafe void NoOpUintMove(uint* first, uint* last, NativeLayouts.aua* allocator, NativeLayouts.IteratorCategoryTag tag)
	{
	}

	internal static unsafe long CountUintElementsTagged(uint** _First, uint** _Last, NativeLayouts.random_access_iterator_tag tag)
	{
		// Same computation as CountUintElements; the tag is not read.
		return *(long*)_Last - *(long*)_First >> 2;
	}

	internal static unsafe uint* ReturnUintSource(uint* _Src, long count)
	{
		return _Src;
	}

	internal static unsafe NativeLayouts._Really_trivial_ptr_iterator_tag* ReturnTrivialIteratorTag(NativeLayouts._Really_trivial_ptr_iterator_tag* tag, uint** first, uint** last)
	{
		// Returns the tag pointer; the range is not examined.
		return tag;
	}

	/// <summary>
	/// Overwrites the pointer held in the iterator slot with _UIt.
	/// </summary>
	internal static unsafe void SetUintIterator(uint** _It, uint* _UIt)
	{
		*_It = _UIt;
	}

	internal static void UpdatePi()
	{
		PiValue = Math.Atan(1.0) * 4.0;
	}

	internal static unsafe fmdental.blankGeometryGroupSet* GetBlankGeometryGroupSet2(fmdental.blankGeometryGroupSetPtr* setPtr)
	{
		// Reads the stored pointer without checking it; HasBlankGeometryGroupSet tests the same 8
		// bytes for zero.
		return *(fmdental.blankGeometryGroupSet**)setPtr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasBlankGeometryGroupSet(fmdental.blankGeometryGroupSetPtr* setPtr)
	{
		return *(long*)setPtr != 0L;
	}

	internal static unsafe fmdental.blankGeometrySet* GetBlankGeometrySet2(fmdental.blankGeometrySetPtr* setPtr)
	{
		// Reads the stored pointer without checking it; HasBlankGeometrySet is the matching zero
		// test.
		return *(fmdental.blankGeometrySet**)setPtr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasBlankGeometrySet(fmdental.blankGeometrySetPtr* setPtr)
	{
		return *(long*)setPtr != 0L;
	}

	internal static unsafe fmdental.blankTypeSet* GetBlankTypeSet(fmdental.blankTypeSetPtr* setPtr)
	{
		// Reads the stored pointer without checking it; HasBlankTypeSet is the matching zero test.
		return *(fmdental.blankTypeSet**)setPtr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasBlankTypeSet(fmdental.blankTypeSetPtr* setPtr)
	{
		return *(long*)setPtr != 0L;
	}

	internal static unsafe void ReleaseManagedCreatorAvn(NativeBuffer07* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseManagedCreatorAvo(NativeBuffer08* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseManagedCreatorAvp(NativeBuffer11* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseManagedCreatorAvq(NativeBuffer04* creator)
	{
		FreeManagedObject((managedObjectCreatorBase*)creator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreAvrEqual(NativeLayouts.Block8Slot14* iterator, NativeLayouts.Block8Slot14* _Right)
	{
		// Returns true when the stored pointers differ; IsAvrEqual is its complement. AreAvtEqual
		// and AreAvvEqual follow the same rule for their layouts.
		return *(long*)iterator != *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock029* GetEvFromAvs(NativeLayouts.Layout8Block48* iterator)
	{
		return *(SylenixInterop.NativeBlock029**)iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreAvtEqual(NativeLayouts.Block8Slot13* iterator, NativeLayouts.Block8Slot13* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock023* GetEuFromAvu(NativeLayouts.Layout8Block47* iterator)
	{
		return *(SylenixInterop.NativeBlock023**)iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreAvvEqual(NativeLayouts.Block8Slot12* iterator, NativeLayouts.Block8Slot12* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock022* GetEsFromAvw(NativeLayouts.Layout8Block46* iterator)
	{
		return *(SylenixInterop.NativeBlock022**)iterator;
	}

	internal static unsafe void InsertGenericValue(NativeLayouts.avx* list, SylenixInterop.genericValue* _Val)
	{
		// Passes the list and the genericValue pointer to zbr unchanged.
		zbr(list, _Val);
	}

	internal static unsafe void ClearAvx(NativeLayouts.avx* list)
	{
		zeo(list);
	}

	internal static unsafe NativeLayouts.Layout8Block48* CopyNwToAvs(NativeLayouts.nw* source, NativeLayouts.Layout8Block48* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void ClearNw(NativeLayouts.nw* container)
	{
		// Forwards the container to zeq; ClearOh and ClearOm use zes and zet.
		zeq(container);
	}

	internal static unsafe NativeLayouts.Layout8Block46* CopyOhToAvw(NativeLayouts.oh* source, NativeLayouts.Layout8Block46* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void ClearOh(NativeLayouts.oh* container)
	{
		zes(container);
	}

	internal static unsafe NativeLayouts.Layout8Block47* CopyOmToAvu(NativeLayouts.om* source, NativeLayouts.Layout8Block47* target)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static unsafe void ClearOm(NativeLayouts.om* container)
	{
		zet(container);
	}

	internal static unsafe NativeLayouts.awb* ReinterpretAwbFromAwa(NativeLayouts.Block24Slot08* block)
	{
		return (NativeLayouts.awb*)block;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAvrEqual(NativeLayouts.Block8Slot14* iterator, NativeLayouts.Block8Slot14* _Right)
	{
		// Returns true only when both slots hold the same address.
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock029* GetEvFromAvrPointer(NativeLayouts.Block8Slot14* iterator)
	{
		return *(SylenixInterop.NativeBlock029**)iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block48* AdvanceAvs(NativeLayouts.Layout8Block48* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	/// <summary>
	/// _Pvector is not used; only the element pointer is stored. The same holds for the other
	/// Init…FromPointer methods.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block48* InitAvsFromPointer(NativeLayouts.Layout8Block48* iterator, SylenixInterop.NativeBlock029* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock029**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe SylenixInterop.NativeBlock029** GetEvPointerPointer(NativeLayouts.Block24Slot22* block)
	{
		return (SylenixInterop.NativeBlock029**)block;
	}

	internal static unsafe SylenixInterop.NativeBlock029** ReinterpretEvPointers(NativeLayouts.Block24Slot22* block)
	{
		return (SylenixInterop.NativeBlock029**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block23* GetAfvFromSx(NativeLayouts.Block24Slot22* block)
	{
		return (NativeLayouts.Layout24Block23*)block;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAvtEqual(NativeLayouts.Block8Slot13* iterator, NativeLayouts.Block8Slot13* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock023* GetEuFromAvt(NativeLayouts.Block8Slot13* iterator)
	{
		return *(SylenixInterop.NativeBlock023**)iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block47* AdvanceAvu(NativeLayouts.Layout8Block47* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block47* InitAvuFromPointer(NativeLayouts.Layout8Block47* iterator, SylenixInterop.NativeBlock023* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock023**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe SylenixInterop.NativeBlock023** GetEuPointerPointer(NativeLayouts.Block24Slot21* block)
	{
		return (SylenixInterop.NativeBlock023**)block;
	}

	internal static unsafe SylenixInterop.NativeBlock023** ReinterpretEuPointers(NativeLayouts.Block24Slot21* block)
	{
		return (SylenixInterop.NativeBlock023**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block22* GetAfzFromSz(NativeLayouts.Block24Slot21* block)
	{
		return (NativeLayouts.Layout24Block22*)block;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAvvEqual(NativeLayouts.Block8Slot12* iterator, NativeLayouts.Block8Slot12* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe SylenixInterop.NativeBlock022* GetEsFromAvv(NativeLayouts.Block8Slot12* iterator)
	{
		return *(SylenixInterop.NativeBlock022**)iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block46* AdvanceAvw(NativeLayouts.Layout8Block46* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal static unsafe NativeLayouts.Layout8Block46* InitAvwFromPointer(NativeLayouts.Layout8Block46* iterator, SylenixInterop.NativeBlock022* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock022**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe SylenixInterop.NativeBlock022** GetEsPointerPointer(NativeLayouts.Block24Slot20* block)
	{
		return (SylenixInterop.NativeBlock022**)block;
	}

	internal static unsafe SylenixInterop.NativeBlock022** ReinterpretEsPointers(NativeLayouts.Block24Slot20* block)
	{
		return (SylenixInterop.NativeBlock022**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block21* GetAgbFromTa(NativeLayouts.Block24Slot20* block)
	{
		return (NativeLayouts.Layout24Block21*)block;
	}

	/// <summary>
	/// The body is empty; the range is not read.
	/// </summary>
	internal static unsafe void NoOpGenericValueRange(NativeLayouts.avx* list, SylenixInterop.genericValue* first, SylenixInterop.genericValue* last)
	{
	}

	internal static unsafe NativeLayouts.awb* GetAwbFromAwe(NativeLayouts.awe* block)
	{
		return (NativeLayouts.awb*)block;
	}

	internal static unsafe SylenixInterop.genericValue** GetGenericValuePointerPointer(NativeLayouts.Block24Slot08* block)
	{
		return (SylenixInterop.genericValue**)block;
	}

	internal static unsafe NativeLayouts.Layout24Block09* GetAwfFromAwa(NativeLayouts.Block24Slot08* block)
	{
		return (NativeLayouts.Layout24Block09*)block;
	}

	internal static unsafe void NoOpAwaRelease(NativeLayouts.Block24Slot08* block)
	{
	}

	internal static unsafe NativeLayouts.Layout24Block23* GetAfvFromAfu(NativeLayouts.afu* block)
	{
		return (NativeLayouts.Layout24Block23*)block;
	}

	/// <summary>
	/// The body is empty, so the left iterator keeps its value; NoOpAvtAssign behaves the same.
	/// </summary>
	internal static unsafe void NoOpAvrAssign(NativeLayouts.Block8Slot14* iterator, NativeLayouts.Block8Slot14* _Right)
	{
	}

	internal static unsafe NativeLayouts.Block8Slot14* AdvanceAvr(NativeLayouts.Block8Slot14* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal static unsafe NativeLayouts.Block8Slot14* InitAvrFromPointer(NativeLayouts.Block8Slot14* iterator, SylenixInterop.NativeBlock029* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.NativeBlock029**)iterator = _Parg;
		return iterator;
	}

	internal static unsafe NativeLayouts.Layout24Block23* ReinterpretAfvFromSx(NativeLayouts.Block24Slot22* block)
	{
		return (NativeLayouts.Layout24Block23*)block;
	}

	internal static unsafe NativeLayouts.aav* GetAavFromSx(NativeLayouts.Block24Slot22* block)
	{
		return (NativeLayouts.aav*)block;
	}

	internal static unsafe void NoOpSxRelease(NativeLayouts.Block24Slot22* block)
	{
	}

	internal static unsafe NativeLayouts.Layout24Block22* GetAfzFromAfy(NativeLayouts.afy* block)
	{
		return (NativeLayouts.Layout24Block22*)block;
	}

	internal static unsafe void NoOpAvtAssign(NativeLayouts.Block8Slot13* iterator, NativeLayouts.Block8Slot13* _Right)
	{
	}

	/// <summary>
	/// Moves the stored pointer by one 16-byte element and returns the same iterator, so the step
	/// can be chained.
	/// </summary>
	internal static unsafe NativeLayouts.Block8Slot13* AdvanceAvt(NativeLayouts.Block8Slot13* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}
}
