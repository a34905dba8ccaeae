internal partial class Module1 {
	/// <summary>
	/// Treats _N as a count of 2-byte chars, so 5 chars become 10 bytes for memmove. memmove allows
	/// the source and destination to overlap. The result is _S1, since memmove returns its
	/// destination.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N) {
		return (char *)memmove(_S1, _S2, _N * 2);
	}
	/// <summary>
	/// Placement form: nothing is allocated and _Where comes back unchanged. _Size is not read, and
	/// the caller keeps ownership of that storage.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong _Size,void *_Where) {
		return _Where;
	}
	/// <summary>
	/// Teardown is left wholly to __ExceptionPtrDestroy, so self should not be read afterwards.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(NativeLayouts.exception_ptr * self) {
		__ExceptionPtrDestroy(self);
	}
	/// <summary>
	/// The copy itself is done by __ExceptionPtrCopy. Returning self lets assignments be chained.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeLayouts.exception_ptr* CopyExceptionPtr(NativeLayouts.exception_ptr * self,NativeLayouts.exception_ptr * _Rhs) {
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}
	internal static long MaxSize() {
		return long.MaxValue;
	}
	/// <summary>
	/// Copies exactly one signed byte from _Right into _Left. Both pointers must be valid.
	/// </summary>
	internal static unsafe void CopyByte(sbyte *_Left,sbyte *_Right) {
		*_Left = *_Right;
	}
	/// <summary>
	/// ResetContainerBase and ResetIteratorBase have empty bodies, so self and owner are left
	/// untouched.
	/// </summary>
	internal static unsafe void ResetContainerBase(NativeLayouts._Container_base0 * self) {
	}
	internal static unsafe void ResetIteratorBase(NativeLayouts._Iterator_base0 * self,void * owner) {
	}
	/// <summary>
	/// Only the first 8 bytes of self are zeroed. other is never read, so nothing from the source
	/// container is carried over.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeLayouts._Container_base12* ResetContainer12(NativeLayouts._Container_base12 * self,NativeLayouts._Container_base12 * other) {
		*(long *)self = 0;
		return self;
	}
	/// <summary>
	/// With a non-null _Parent, its first 8 bytes are copied into self. With a null _Parent, self
	/// keeps whatever it already held.
	/// </summary>
	internal static unsafe void AssignIterator12(NativeLayouts._Iterator_base12 * self,NativeLayouts._Container_base12 *_Parent) {
		if (_Parent != null) {
			*(long *)self = *(long *)_Parent;
		}
	}
	/// <summary>
	/// ReturnCount and ReturnLength hand their argument back unchanged.
	/// </summary>
	internal static ulong ReturnCount(ulong _Count) {
		return _Count;
	}
	internal static unsafe void* AllocateBytes(ulong _Bytes) {
		return @new(_Bytes);
	}
	internal static ulong ReturnLength(ulong _Len) {
		return _Len;
	}
	/// <summary>
	/// The string is viewed as an FhHolder and ReleaseFh frees its contents. The same address is
	/// returned.
	/// </summary>
	internal static unsafe SylenixNative.@string* ClearString(SylenixNative.@string * self) {
		ReleaseFh((NativeLayouts.FhHolder *)self);
		return self;
	}
	/// <summary>
	/// Assignment runs through AssignFh on both addresses viewed as FhHolder. So the string layout
	/// has to begin with the FhHolder layout.
	/// </summary>
	internal static unsafe SylenixNative.@string* CopyString(SylenixNative.@string * self,SylenixNative.@string * rhs) {
		AssignFh((NativeLayouts.FhHolder *)self, (NativeLayouts.FhHolder *)rhs);
		return self;
	}
	/// <summary>
	/// The first 4 bytes are read as an int and cast to the enum. C# does not check such casts, so
	/// a value with no matching member comes back as it is.
	/// </summary>
	internal static unsafe SylenixNative.missingDirectoryBehavior GetMissingDirectoryBehavior(SylenixNative.missingDirectoryData * self) {
		return (SylenixNative.missingDirectoryBehavior)(*(int *)self);
	}
	/// <summary>
	/// Both search paths are viewed as DirectoryRangeHelper and AssignDirectoryList copies the
	/// list. self is returned for chaining.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.searchPath* AssignSearchPath(SylenixNative.searchPath * self,SylenixNative.searchPath * rhs) {
		AssignDirectoryList((NativeLayouts.DirectoryRangeHelper *)self, (NativeLayouts.DirectoryRangeHelper *)rhs);
		return self;
	}
	/// <summary>
	/// Thin wrapper over AllocateNative. Its release counterpart in this class is FreeMemory, which
	/// forwards to FreeNative.
	/// </summary>
	internal static unsafe void* AllocateMemory(ulong size) {
		return AllocateNative(size);
	}
	internal static unsafe void FreeMemory(void *ptr) {
		FreeNative(ptr);
	}
	/// <summary>
	/// No bytes are copied from other; self is returned as it was.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeLayouts.EmptyHolder* AssignFp(NativeLayouts.EmptyHolder * self,NativeLayouts.EmptyHolder * other) {
		return self;
	}
	/// <summary>
	/// A search path is torn down through DestroyDirectoryList, the same routine DestroyIe uses, by
	/// viewing it as a DirectoryRangeHelper.
	/// </summary>
	internal static unsafe void DestroySearchPath(SylenixNative.searchPath * self) {
		DestroyDirectoryList((NativeLayouts.DirectoryRangeHelper *)self);
	}
	/// <summary>
	/// The parameters object is viewed as an OzContainer and released through DestroyOzList, just
	/// as DestroyHy does.
	/// </summary>
	internal static unsafe void DestroyLocStringParams(SylenixNative.locStringParams * self) {
		DestroyOzList((NativeLayouts.OzContainer *)self);
	}
	/// <summary>
	/// The flags fit in one byte, so only the first byte of other is copied into self.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.dataAccessFlags* AssignDataAccessFlags(SylenixNative.dataAccessFlags * self,SylenixNative.dataAccessFlags * other) {
		*(sbyte *)self = *(sbyte *)other;
		return self;
	}
	/// <summary>
	/// Matches every value. gv is never read, so even a null gv yields true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EvaluateAnyCondition(SylenixNative.conditions.AnyCondition * self,SylenixNative.genericValue * gv) {
		return true;
	}
	/// <summary>
	/// logicalAnd here and logicalOr below are both destroyed through DestroyLogicalCondition, by
	/// viewing self as its logicalCondition part.
	/// </summary>
	internal static unsafe void DestroyLogicalAnd(SylenixNative.conditions.logicalAnd * self) {
		DestroyLogicalCondition((SylenixNative.conditions.logicalCondition *)self);
	}
	internal static unsafe void DestroyLogicalOr(SylenixNative.conditions.logicalOr * self) {
		DestroyLogicalCondition((SylenixNative.conditions.logicalCondition *)self);
	}
	internal static unsafe SylenixNative.conditions.condition* CreateNamedFieldCondition(SylenixNative.conditions.namedFieldValue * self) {
		SylenixNative.conditions.namedFieldValue *memory = (SylenixNative.conditions.namedFieldValue *)@new(48);
		bool constructed = false;
		SylenixNative.conditions.namedFieldValue *copy;
		try {
			copy = memory != null ? CopyNamedFieldValue(memory, self) : null;
			constructed = true;
		}
		finally {
			if (!constructed) {
				delete(memory,48);
			}
		}
		return (SylenixNative.conditions.condition *)copy;
	}
	/// <summary>
	/// Atan(1) is π/4, so multiplying by 4 stores π in the static field Pi. Any code reading Pi
	/// needs this to have run first.
	/// </summary>
	internal static void InitPi() {
		Pi = System.Math.Atan(1) * 4;
	}
	/// <summary>
	/// Copies the 8-byte double at offset 0 of rhs into self.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.angle* AssignAngle(SylenixNative.angle * self,SylenixNative.angle * rhs) {
		*(double *)self = *(double *)rhs;
		return self;
	}
	/// <summary>
	/// Returns the point's own address typed as a double pointer. Writes through it change the
	/// point in place; no copy is made.
	/// </summary>
	internal static unsafe double* AsDoublePtr(fmGeo.point2d * self) {
		return (double *)self;
	}
	/// <summary>
	/// Reads only the double at offset 0; anything after it in the point is ignored.
	/// </summary>
	internal static unsafe double GetPointValue(fmGeo.point2d *self) {
		return *(double *)self;
	}
	internal static unsafe void DestroyUniversalPatch(fmGeo.universalPatch3d * self) {
	}
	internal static unsafe void RotateShape(fmGeo.shape * self,double rotAngle) {
	}
	/// <summary>
	/// Returns 0 for any circle; self is not read.
	/// </summary>
	internal static unsafe double GetCircleRadius(fmGeo.circle2d * self) {
		return 0;
	}
	internal static unsafe fmGeo.shape.eShapes GetCircleShapeType(fmGeo.circle2d * self) {
		return default(fmGeo.shape.eShapes);
	}
	/// <summary>
	/// Copies 4 bytes of flags from rhs to self, as one int.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe fmdental.propertyFlags* AssignPropertyFlags(fmdental.propertyFlags * self,fmdental.propertyFlags * rhs) {
		*(int *)self = *(int *)rhs;
		return self;
	}
	internal static unsafe void DestroyPropertyFlags(fmdental.propertyFlags * self) {
	}
	/// <summary>
	/// InitRgbColor fills the three channels. self is returned so the call can be used inline.
	/// </summary>
	internal static unsafe SylenixNative.rgbColor* SetRgbColor(SylenixNative.rgbColor * self,byte red,byte green,byte blue) {
		InitRgbColor(self, red, green, blue);
		return self;
	}
	/// <summary>
	/// Returns the colorSet pointer stored in the first 8 bytes. It can be null, which HasColorSet
	/// tests.
	/// </summary>
	internal static unsafe mellanor.colorSet* GetColorSet(mellanor.colorSetPtr * self) {
		return *(mellanor.colorSet **)self;
	}
	/// <summary>
	/// True exactly when the first 8 bytes of self are non-zero, meaning a colorSet pointer is
	/// held.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasColorSet(mellanor.colorSetPtr * self) {
		int isSet;
		if (*(long *)self == 0) {
			isSet = 0;
		}
		else {
			isSet = 1;
		}
		bool result = isSet != 0;
		return result;
	}
	/// <summary>
	/// GetBlankColorSchemeSet and GetBlankColorSet read the same stored pointer, so they always
	/// return the same value.
	/// </summary>
	internal static unsafe mellanor.blankColorSchemeSet* GetBlankColorSchemeSet(mellanor.blankColorSchemeSetPtr * self) {
		return *(mellanor.blankColorSchemeSet **)self;
	}
	internal static unsafe mellanor.blankColorSchemeSet* GetBlankColorSet(mellanor.blankColorSchemeSetPtr * self) {
		return *(mellanor.blankColorSchemeSet **)self;
	}
	/// <summary>
	/// Same null test as HasColorSet, applied to the blank scheme pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasBlankColorSchemeSet(mellanor.blankColorSchemeSetPtr * self) {
		int isSet;
		if (*(long *)self == 0) {
			isSet = 0;
		}
		else {
			isSet = 1;
		}
		bool result = isSet != 0;
		return result;
	}
	/// <summary>
	/// The buffer is destroyed as a managedObjectCreatorBase, so its memory has to start with that
	/// layout.
	/// </summary>
	internal static unsafe void DestroyManagedObjectHolder(Sylenix.Utils.OpaqueBuffer * self) {
		DestroyManagedObjectCreator((Sylenix.Utils.managedObjectCreatorBase *)self);
	}
	/// <summary>
	/// True when the two stored 8-byte values differ, the opposite of IsEqualFz. EqualsGc and
	/// EqualsGe below follow this same rule.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EqualsFz(NativeLayouts.NativeBlock8V120 * self,NativeLayouts.NativeBlock8V120 * _Right) {
		return *(long *)self != *(long *)_Right;
	}
	/// <summary>
	/// Reads the Point pointer held in the iterator's first 8 bytes. GetCvFromGd and GetCuFromGf do
	/// the same for Dimension and Window.
	/// </summary>
	internal static unsafe SylenixNative.Point* GetCtFromGa(NativeLayouts.PointIterator * self) {
		return *(SylenixNative.Point **)self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EqualsGc(NativeLayouts.NativeBlock8V121 * self,NativeLayouts.NativeBlock8V121 * _Right) {
		return *(long *)self != *(long *)_Right;
	}
	internal static unsafe SylenixNative.Dimension* GetCvFromGd(NativeLayouts.DimensionIterator * self) {
		return *(SylenixNative.Dimension **)self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EqualsGe(NativeLayouts.NativeBlock8V126 * self,NativeLayouts.NativeBlock8V126 * _Right) {
		return *(long *)self != *(long *)_Right;
	}
	internal static unsafe SylenixNative.Window* GetCuFromGf(NativeLayouts.WindowIterator * self) {
		return *(SylenixNative.Window **)self;
	}
	/// <summary>
	/// Copies the vector's first 8 bytes into result, giving an iterator at the pointer stored
	/// first in the vector. CopyGhToGa and CopyGiToGf work the same way.
	/// </summary>
	internal static unsafe NativeLayouts.DimensionIterator* CopyGgToGd(NativeLayouts.DimensionVector * self,NativeLayouts.DimensionIterator * result) {
		*(long *)result = *(long *)self;
		return result;
	}
	/// <summary>
	/// Teardown of each typed vector is delegated to its own list routine: dimensions here, points
	/// in DestroyGh, windows in DestroyGi.
	/// </summary>
	internal static unsafe void DestroyGg(NativeLayouts.DimensionVector * self) {
		DestroyDimensionList(self);
	}
	internal static unsafe NativeLayouts.PointIterator* CopyGhToGa(NativeLayouts.PointVector * self,NativeLayouts.PointIterator * result) {
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe void DestroyGh(NativeLayouts.PointVector * self) {
		DestroyPointList(self);
	}
	internal static unsafe NativeLayouts.WindowIterator* CopyGiToGf(NativeLayouts.WindowVector * self,NativeLayouts.WindowIterator * result) {
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe void DestroyGi(NativeLayouts.WindowVector * self) {
		DestroyWindowList(self);
	}
	/// <summary>
	/// The element address is the stored base pointer plus _Pos*24 bytes; for example, _Pos 2 lands
	/// 48 bytes in. Nothing here checks _Pos against the list length, so the caller must keep it in
	/// range.
	/// </summary>
	internal static unsafe fmGeo.vector3d* GetVector3dAt(NativeLayouts.Vector3dRangeHelper * self,ulong _Pos) {
		return (fmGeo.vector3d *)(*(byte **)self + _Pos * 24);
	}
	internal static unsafe void DestroyGo(NativeLayouts.Vector3dRangeHelper * self) {
		DestroyVector3dList(self);
	}
	internal static unsafe void DestroyHl(SylenixNative.FlagsHolder * self) {
	}
	/// <summary>
	/// Copies one byte of flags; AssignHm copies an int and AssignHn an unsigned byte.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.FlagsHolder* AssignHl(SylenixNative.FlagsHolder * self,SylenixNative.FlagsHolder * other) {
		*(sbyte *)self = *(sbyte *)other;
		return self;
	}
	internal static unsafe void DestroyHm(SylenixNative.IntFlagsHolder * self) {
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.IntFlagsHolder* AssignHm(SylenixNative.IntFlagsHolder * self,SylenixNative.IntFlagsHolder * other) {
		*(int *)self = *(int *)other;
		return self;
	}
	/// <summary>
	/// True when any bit of fl is set in the first byte. With a stored 0x06 and fl 0x04, the AND is
	/// 0x04, so the result is true. fl 0 always gives false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TestHnFlag(SylenixNative.ByteFlagsHolder * self,byte fl) {
		int isSet;
		if ((*(byte *)self & fl) == 0) {
			isSet = 0;
		}
		else {
			isSet = 1;
		}
		bool result = isSet != 0;
		return result;
	}
	internal static unsafe void DestroyHn(SylenixNative.ByteFlagsHolder * self) {
	}
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe SylenixNative.ByteFlagsHolder* AssignHn(SylenixNative.ByteFlagsHolder * self,SylenixNative.ByteFlagsHolder * other) {
		*(byte *)self = *(byte *)other;
		return self;
	}
	/// <summary>
	/// DestroyHx, DestroyHy and DestroyIe forward to the list destroyer for locStrings, Oz entries
	/// and directories.
	/// </summary>
	internal static unsafe void DestroyHx(NativeLayouts.LocStringRangeHelper * self) {
		DestroyLocStringList(self);
	}
	internal static unsafe void DestroyHy(NativeLayouts.OzContainer * self) {
		DestroyOzList(self);
	}
	internal static unsafe void DestroyIe(NativeLayouts.DirectoryRangeHelper * self) {
		DestroyDirectoryList(self);
	}
	internal static unsafe void DestroyJk(NativeLayouts.CharStringPair * self) {
	}
	internal static unsafe void DestroyJl(NativeLayouts.SByteStringPair * self) {
	}
	internal static unsafe void DestroyJo(NativeLayouts.CharHolder * self) {
	}
	internal static unsafe void DestroyJp(NativeLayouts.SByteHolder * self) {
	}
	internal static unsafe void DestroyJs(NativeLayouts.CharAllocator * self) {
	}
	internal static unsafe void DestroyJt(NativeLayouts.SByteStringValue * self) {
	}
	/// <summary>
	/// True only when both stored 8-byte values are equal. EqualsFz gives the opposite result for
	/// the same inputs.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsEqualFz(NativeLayouts.NativeBlock8V120 * self,NativeLayouts.NativeBlock8V120 * _Right) {
		return *(long *)self == *(long *)_Right;
	}
	/// <summary>
	/// Reads the Point pointer held in the block's first 8 bytes.
	/// </summary>
	internal static unsafe SylenixNative.Point* GetCtFromFz(NativeLayouts.NativeBlock8V120 * self) {
		return *(SylenixNative.Point **)self;
	}
	/// <summary>
	/// Moves the stored pointer 16 bytes forward per call, so one element is 16 bytes wide: offset
	/// 0 becomes 16, then 32.
	/// </summary>
	internal static unsafe NativeLayouts.PointIterator* AdvanceGa(NativeLayouts.PointIterator * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	/// <summary>
	/// Stores _Parg as the current position. _Pvector is not read.
	/// </summary>
	internal static unsafe NativeLayouts.PointIterator* ConstructGa(NativeLayouts.PointIterator * self,SylenixNative.Point *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Point **)self = _Parg;
		return self;
	}
	/// <summary>
	/// These three views return self's own address under another type, so all of them alias the
	/// same 24 bytes and nothing is copied.
	/// </summary>
	internal static unsafe SylenixNative.Point** GetCtPtrFromJu(NativeLayouts.NativeBlock24V77 * self) {
		return (SylenixNative.Point **)self;
	}
	internal static unsafe SylenixNative.Point** GetCtPtrView(NativeLayouts.NativeBlock24V77 * self) {
		return (SylenixNative.Point **)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperB* GetJvFromJu(NativeLayouts.NativeBlock24V77 * self) {
		return (NativeLayouts.ValueWrapperB *)self;
	}
	/// <summary>
	/// Turns the 8 bytes in self back into a GCHandle and returns its target. The slot must hold a
	/// live handle, so this is not to be called once FreeManagedHandle has zeroed it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe object GetManagedObject(msclr.ManagedHandle * self) {
		System.IntPtr handlePtr = new System.IntPtr(*(long *)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return handle.Target;
	}
	/// <summary>
	/// Reads r's target first, then retargets the handle already stored in self. No new handle is
	/// made, so self must already hold an allocated one. Afterwards the two wrappers keep separate
	/// handles to one object.
	/// </summary>
	internal static unsafe msclr.ManagedHandle* AssignManagedHandle(msclr.ManagedHandle * self,msclr.ManagedHandle * r) {
		System.IntPtr handlePtr;
		object target = GetManagedObject(r);
		handlePtr = new System.IntPtr(*(long *)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = target;
		return self;
	}
	/// <summary>
	/// Frees the GCHandle and then zeroes the slot. The object can then be collected once nothing
	/// else refers to it, and the slot no longer holds the freed handle's bits.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void FreeManagedHandle(msclr.ManagedHandle * self) {
		System.IntPtr handlePtr = new System.IntPtr(*(long *)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(long *)self = 0;
	}
	/// <summary>
	/// Allocates a new GCHandle to r's target, so self and r each own a handle that has to be freed
	/// separately. self's former 8 bytes are simply overwritten.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe msclr.ManagedHandle* CopyManagedHandle(msclr.ManagedHandle * self,msclr.ManagedHandle * r) {
		System.IntPtr sourcePtr = new System.IntPtr(*(long *)r);
		System.IntPtr copyPtr;
		System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)sourcePtr;
		copyPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(source.Target);
		*(long *)self = copyPtr.ToInt64();
		return self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsEqualGc(NativeLayouts.NativeBlock8V121 * self,NativeLayouts.NativeBlock8V121 * _Right) {
		return *(long *)self == *(long *)_Right;
	}
	internal static unsafe SylenixNative.Dimension* GetCvFromGc(NativeLayouts.NativeBlock8V121 * self) {
		return *(SylenixNative.Dimension **)self;
	}
	/// <summary>
	/// Same 16-byte step as AdvanceGa: a Dimension pointer at offset 32 moves to 48.
	/// </summary>
	internal static unsafe NativeLayouts.DimensionIterator* AdvanceGd(NativeLayouts.DimensionIterator * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	/// <summary>
	/// Stores the Dimension pointer; _Pvector is ignored.
	/// </summary>
	internal static unsafe NativeLayouts.DimensionIterator* ConstructGd(NativeLayouts.DimensionIterator * self,SylenixNative.Dimension *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Dimension **)self = _Parg;
		return self;
	}
	internal static unsafe SylenixNative.Dimension** GetCvPtrFromJw(NativeLayouts.NativeBlock24V78 * self) {
		return (SylenixNative.Dimension **)self;
	}
	internal static unsafe SylenixNative.Dimension** GetCvPtrView(NativeLayouts.NativeBlock24V78 * self) {
		return (SylenixNative.Dimension **)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperA* GetJxFromJw(NativeLayouts.NativeBlock24V78 * self) {
		return (NativeLayouts.ValueWrapperA *)self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsEqualGe(NativeLayouts.NativeBlock8V126 * self,NativeLayouts.NativeBlock8V126 * _Right) {
		return *(long *)self == *(long *)_Right;
	}
	internal static unsafe SylenixNative.Window* GetCuFromGe(NativeLayouts.NativeBlock8V126 * self) {
		return *(SylenixNative.Window **)self;
	}
	/// <summary>
	/// Writes the Window pointer into the block the way ConstructGf writes it into an iterator.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock8V126* ConstructGe(NativeLayouts.NativeBlock8V126 * self,SylenixNative.Window *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Window **)self = _Parg;
		return self;
	}
	/// <summary>
	/// Advances a Window position by 16 bytes.
	/// </summary>
	internal static unsafe NativeLayouts.WindowIterator* AdvanceGf(NativeLayouts.WindowIterator * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	internal static unsafe NativeLayouts.WindowIterator* ConstructGf(NativeLayouts.WindowIterator * self,SylenixNative.Window *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Window **)self = _Parg;
		return self;
	}
	internal static unsafe SylenixNative.Window** GetCuPtrFromJy(NativeLayouts.NativeBlock24V83 * self) {
		return (SylenixNative.Window **)self;
	}
	internal static unsafe SylenixNative.Window** GetCuPtrView(NativeLayouts.NativeBlock24V83 * self) {
		return (SylenixNative.Window **)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperC* GetJzFromJy(NativeLayouts.NativeBlock24V83 * self) {
		return (NativeLayouts.ValueWrapperC *)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperC* GetJzView(NativeLayouts.NativeBlock24V83 * self) {
		return (NativeLayouts.ValueWrapperC *)self;
	}
	/// <summary>
	/// The Return* helpers ignore _Al and hand back self.
	/// </summary>
	internal static unsafe NativeLayouts.AllocatorBase3* ReturnKh(NativeLayouts.AllocatorBase3 * self,NativeLayouts.AllocatorBase3 * _Al) {
		return self;
	}
	internal static unsafe NativeLayouts.AllocatorBase3* GetKhFromKi(NativeLayouts.NodeHeaderBase * self) {
		return (NativeLayouts.AllocatorBase3 *)self;
	}
	/// <summary>
	/// Takes the node pointer stored at offset 0 of self and passes it to FreeNodeBlock64, with
	/// self viewed as its allocator.
	/// </summary>
	internal static unsafe void DestroyKi(NativeLayouts.NodeHeaderBase * self) {
		FreeNodeBlock64((NativeLayouts.AllocatorBase3 *)self, *(NativeLayouts.NativeBlock64V15 **)self);
	}
	internal static unsafe NativeLayouts.NodeAllocator2* ReturnKk(NativeLayouts.NodeAllocator2 * self,NativeLayouts.NodeAllocator2 * _Al) {
		return self;
	}
	internal static unsafe NativeLayouts.NodeAllocator2* GetKkFromKl(NativeLayouts.ListAllocatorBase * self) {
		return (NativeLayouts.NodeAllocator2 *)self;
	}
	/// <summary>
	/// Same pattern as DestroyKi, but the stored node is passed to FreeNodeBlock48.
	/// </summary>
	internal static unsafe void DestroyKl(NativeLayouts.ListAllocatorBase * self) {
		FreeNodeBlock48((NativeLayouts.NodeAllocator2 *)self, *(NativeLayouts.NativeBlock48V17 **)self);
	}
	internal static unsafe NativeLayouts.Vector3dAllocator* ReturnKs(NativeLayouts.Vector3dAllocator * self,NativeLayouts.Vector3dAllocator * _Al) {
		return self;
	}
	internal static unsafe fmGeo.vector3d** GetVector3dPtrFromKt(NativeLayouts.NativeBlock24V106 * self) {
		// Views of the 24-byte block under vector3d, value-wrapper and allocator types; each
		// returns self's address unchanged.
		return (fmGeo.vector3d **)self;
	}
	internal static unsafe fmGeo.vector3d** GetVector3dPtrView(NativeLayouts.NativeBlock24V106 * self) {
		return (fmGeo.vector3d **)self;
	}
	internal static unsafe NativeLayouts.Vector3dValueWrapper* GetKuFromKt(NativeLayouts.NativeBlock24V106 * self) {
		return (NativeLayouts.Vector3dValueWrapper *)self;
	}
	internal static unsafe NativeLayouts.Vector3dValueWrapper* GetKuView(NativeLayouts.NativeBlock24V106 * self) {
		return (NativeLayouts.Vector3dValueWrapper *)self;
	}
	internal static unsafe NativeLayouts.Vector3dAllocator* GetKsFromKt(NativeLayouts.NativeBlock24V106 * self) {
		return (NativeLayouts.Vector3dAllocator *)self;
	}
	internal static unsafe NativeLayouts.LocStringAllocatorBase* ReturnMh(NativeLayouts.LocStringAllocatorBase * self,NativeLayouts.LocStringAllocatorBase * _Al) {
		return self;
	}
	/// <summary>
	/// Both locString views return self's own address, so they alias the block.
	/// </summary>
	internal static unsafe SylenixNative.locString** GetLocStringPtr(NativeLayouts.NativeBlock24V73 * self) {
		return (SylenixNative.locString **)self;
	}
	internal static unsafe SylenixNative.locString** GetLocStringPtrView(NativeLayouts.NativeBlock24V73 * self) {
		return (SylenixNative.locString **)self;
	}
	internal static unsafe NativeLayouts.LocStringAllocatorBase* GetMhFromMi(NativeLayouts.NativeBlock24V73 * self) {
		return (NativeLayouts.LocStringAllocatorBase *)self;
	}
	internal static unsafe NativeLayouts.DirectoryAllocator* ReturnMp(NativeLayouts.DirectoryAllocator * self,NativeLayouts.DirectoryAllocator * _Al) {
		return self;
	}
	/// <summary>
	/// The directory views below all reinterpret the same address; nothing is read or copied.
	/// </summary>
	internal static unsafe SylenixNative.directory** GetDirectoryPtr(NativeLayouts.NativeBlock24V70 * self) {
		return (SylenixNative.directory **)self;
	}
	internal static unsafe SylenixNative.directory** GetDirectoryPtrView(NativeLayouts.NativeBlock24V70 * self) {
		return (SylenixNative.directory **)self;
	}
	internal static unsafe NativeLayouts.DirectoryAllocator* GetMpFromMq(NativeLayouts.NativeBlock24V70 * self) {
		return (NativeLayouts.DirectoryAllocator *)self;
	}
	internal static unsafe NativeLayouts.DirectoryAllocator* GetMpView(NativeLayouts.NativeBlock24V70 * self) {
		return (NativeLayouts.DirectoryAllocator *)self;
	}
	internal static unsafe void DestroyMq(NativeLayouts.NativeBlock24V70 * self) {
	}
	/// <summary>
	/// Passes _First and _Last to DestroyDirectories, with self viewed as the DirectoryAllocator.
	/// No directories are constructed here.
	/// </summary>
	internal static unsafe void BuildDirectoryRange(NativeLayouts.DirectoryRangeHelper * self,SylenixNative.directory *_First,SylenixNative.directory *_Last) {
		DestroyDirectories(_First, _Last, (NativeLayouts.DirectoryAllocator *)self);
	}
	internal static unsafe void DestroyJsBxty(NativeLayouts.CharAllocator.BxtyHolderA * self) {
	}
	internal static unsafe NativeLayouts.CharBuffer* ReturnMv(NativeLayouts.CharBuffer * self,NativeLayouts.CharBuffer * _Al) {
		return self;
	}
	/// <summary>
	/// The CharStringPair address is reused as CharAllocator or CharBuffer; the pair is not read.
	/// </summary>
	internal static unsafe NativeLayouts.CharAllocator* GetJsFromJk(NativeLayouts.CharStringPair * self) {
		return (NativeLayouts.CharAllocator *)self;
	}
	internal static unsafe NativeLayouts.CharBuffer* GetMvFromJk(NativeLayouts.CharStringPair * self) {
		return (NativeLayouts.CharBuffer *)self;
	}
	internal static unsafe void DestroyJkAlloc(NativeLayouts.CharStringPair * self,NativeLayouts.CharBuffer * _Al) {
	}
	internal static unsafe void DestroyJtBxty(NativeLayouts.SByteStringValue.BxtyHolderB * self) {
	}
	internal static unsafe NativeLayouts.SBytePtrAllocator* ReturnMy(NativeLayouts.SBytePtrAllocator * self,NativeLayouts.SBytePtrAllocator * _Al) {
		return self;
	}
	/// <summary>
	/// SByteStringPair views: the value and allocator casts return the same address.
	/// </summary>
	internal static unsafe NativeLayouts.SByteStringValue* GetJtFromJl(NativeLayouts.SByteStringPair * self) {
		return (NativeLayouts.SByteStringValue *)self;
	}
	internal static unsafe NativeLayouts.SByteStringValue* GetJtView(NativeLayouts.SByteStringPair * self) {
		return (NativeLayouts.SByteStringValue *)self;
	}
	internal static unsafe NativeLayouts.SBytePtrAllocator* GetMyFromJl(NativeLayouts.SByteStringPair * self) {
		return (NativeLayouts.SBytePtrAllocator *)self;
	}
	internal static unsafe NativeLayouts.SBytePtrAllocator* GetMyView(NativeLayouts.SByteStringPair * self) {
		return (NativeLayouts.SBytePtrAllocator *)self;
	}
	internal static unsafe void DestroyJl2(NativeLayouts.SByteStringPair * self) {
	}
	/// <summary>
	/// The limit is long.MaxValue widened to ulong, not ulong.MaxValue.
	/// </summary>
	internal static unsafe ulong MaxEyCount(NativeLayouts.SizeLimits * self) {
		return long.MaxValue;
	}
	/// <summary>
	/// Returns the pointer to the larger value, not the value itself. On a tie, such as 3 and 3,
	/// _Left is returned.
	/// </summary>
	internal static unsafe ulong* MaxPointer(ulong *_Left,ulong *_Right) {
		ulong *larger;
		if (*_Left >= *_Right) {
			larger = _Left;
		}
		else {
			larger = _Right;
		}
		return larger;
	}
	internal static unsafe sbyte* AllocateSbytes(NativeLayouts.SBytePtrAllocator * self,ulong _Count) {
		void *memory;
		if (_Count >= 4096) {
			memory = AllocateLarge(_Count);
		}
		else if (_Count != 0) {
			memory = @new(_Count);
		}
		else {
			memory = null;
		}
		return (sbyte *)memory;
	}
	internal static unsafe NativeLayouts.ValueWrapperB* GetJvFromNb(NativeLayouts.PointPairHolder * self) {
		return (NativeLayouts.ValueWrapperB *)self;
	}
	internal static unsafe void NoOpFz(NativeLayouts.NativeBlock8V120 * self,NativeLayouts.NativeBlock8V120 * _Right) {
	}
	/// <summary>
	/// Same 16-byte advance as AdvanceGa, on a plain block rather than an iterator.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock8V120* AdvanceFz(NativeLayouts.NativeBlock8V120 * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	internal static unsafe NativeLayouts.NativeBlock8V120* ConstructFz(NativeLayouts.NativeBlock8V120 * self,SylenixNative.Point *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Point **)self = _Parg;
		return self;
	}
	internal static unsafe NativeLayouts.ValueWrapperB* GetJvView(NativeLayouts.NativeBlock24V77 * self) {
		return (NativeLayouts.ValueWrapperB *)self;
	}
	internal static unsafe NativeLayouts.NcHolder* GetNcFromJu(NativeLayouts.NativeBlock24V77 * self) {
		return (NativeLayouts.NcHolder *)self;
	}
	internal static unsafe void DestroyJu(NativeLayouts.NativeBlock24V77 * self) {
	}
	/// <summary>
	/// Allocates a normal GCHandle for t and stores its bits in self. This keeps t reachable until
	/// FreeManagedHandle frees the handle.
	/// </summary>
	internal static unsafe msclr.ManagedHandle* AllocManagedHandle(msclr.ManagedHandle * self,object t) {
		System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(long *)self = handlePtr.ToInt64();
		return self;
	}
	internal static unsafe NativeLayouts.ValueWrapperA* GetJxFromNd(NativeLayouts.DimensionPairHolder * self) {
		return (NativeLayouts.ValueWrapperA *)self;
	}
	internal static unsafe void NoOpGc(NativeLayouts.NativeBlock8V121 * self,NativeLayouts.NativeBlock8V121 * _Right) {
	}
	/// <summary>
	/// Another 16-byte step; AdvanceGe below follows the same rule.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock8V121* AdvanceGc(NativeLayouts.NativeBlock8V121 * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	internal static unsafe NativeLayouts.NativeBlock8V121* ConstructGc(NativeLayouts.NativeBlock8V121 * self,SylenixNative.Dimension *_Parg,NativeLayouts._Container_base0 *_Pvector) {
		*(SylenixNative.Dimension **)self = _Parg;
		return self;
	}
	internal static unsafe NativeLayouts.ValueWrapperA* GetJxView(NativeLayouts.NativeBlock24V78 * self) {
		return (NativeLayouts.ValueWrapperA *)self;
	}
	internal static unsafe NativeLayouts.NeHolder* GetNeFromJw(NativeLayouts.NativeBlock24V78 * self) {
		return (NativeLayouts.NeHolder *)self;
	}
	internal static unsafe void DestroyJw(NativeLayouts.NativeBlock24V78 * self) {
	}
	internal static unsafe NativeLayouts.ValueWrapperC* GetJzFromNf(NativeLayouts.WindowPairHolder * self) {
		return (NativeLayouts.ValueWrapperC *)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperC* GetJzView2(NativeLayouts.WindowPairHolder * self) {
		return (NativeLayouts.ValueWrapperC *)self;
	}
	internal static unsafe void NoOpGe(NativeLayouts.NativeBlock8V126 * self,NativeLayouts.NativeBlock8V126 * _Right) {
	}
	internal static unsafe NativeLayouts.NativeBlock8V126* AdvanceGe(NativeLayouts.NativeBlock8V126 * self) {
		*(long *)self = *(long *)self + 16;
		return self;
	}
	internal static unsafe NativeLayouts.NgHolder* GetNgFromJy(NativeLayouts.NativeBlock24V83 * self) {
		return (NativeLayouts.NgHolder *)self;
	}
	internal static unsafe void DestroyJy(NativeLayouts.NativeBlock24V83 * self) {
	}
	/// <summary>
	/// BuildRangeNe, BuildRangeNc and BuildRangeNg each pass their range to the matching Destroy*
	/// routine, with self viewed as the holder type.
	/// </summary>
	internal static unsafe void BuildRangeNe(NativeLayouts.DimensionVector * self,SylenixNative.Dimension *_First,SylenixNative.Dimension *_Last) {
		DestroyDimensions(_First, _Last, (NativeLayouts.NeHolder *)self);
	}
	internal static unsafe void BuildRangeNc(NativeLayouts.PointVector * self,SylenixNative.Point *_First,SylenixNative.Point *_Last) {
		DestroyPoints(_First, _Last, (NativeLayouts.NcHolder *)self);
	}
	internal static unsafe void BuildRangeNg(NativeLayouts.WindowVector * self,SylenixNative.Window *_First,SylenixNative.Window *_Last) {
		DestroyWindows(_First, _Last, (NativeLayouts.NgHolder *)self);
	}
	internal static unsafe NativeLayouts.AllocatorBaseHolder* GetNiFromNh(NativeLayouts.StringMapHolder * self) {
		return (NativeLayouts.AllocatorBaseHolder *)self;
	}
	/// <summary>
	/// Pure cast: the holder and its allocator base share one address.
	/// </summary>
	internal static unsafe NativeLayouts.AllocatorBase3* GetKhFromNi(NativeLayouts.AllocatorBaseHolder * self) {
		return (NativeLayouts.AllocatorBase3 *)self;
	}
	internal static unsafe NativeLayouts.NativeBlock16V41* GetNjFromKi(NativeLayouts.NodeHeaderBase * self) {
		return (NativeLayouts.NativeBlock16V41 *)self;
	}
	internal static unsafe SylenixNative.lessScString* GetLessScStringFromKi(NativeLayouts.NodeHeaderBase * self) {
		return (SylenixNative.lessScString *)self;
	}
	/// <summary>
	/// _Pnode is handed to FreeNodeBlock64, so this releases the node passed in.
	/// </summary>
	internal static unsafe void InitKiNode(NativeLayouts.NodeHeaderBase * self,NativeLayouts.NativeBlock64V15 *_Pnode) {
		FreeNodeBlock64((NativeLayouts.AllocatorBase3 *)self, _Pnode);
	}
	/// <summary>
	/// Copies the map's first 8 bytes into result and returns result; CopyDiToNq does the same for
	/// the set.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock8V3* CopyDgToNl(NativeLayouts.LessScStringMap * self,NativeLayouts.NativeBlock8V3 * result) {
		*(long *)result = *(long *)self;
		return result;
	}
	internal static unsafe NativeLayouts.NodeAllocatorHolder* GetNnFromNm(NativeLayouts.StringSetHolder * self) {
		return (NativeLayouts.NodeAllocatorHolder *)self;
	}
	internal static unsafe NativeLayouts.NodeAllocator2* GetKkFromNn(NativeLayouts.NodeAllocatorHolder * self) {
		return (NativeLayouts.NodeAllocator2 *)self;
	}
	internal static unsafe NativeLayouts.NativeBlock16V43* GetNoFromKl(NativeLayouts.ListAllocatorBase * self) {
		return (NativeLayouts.NativeBlock16V43 *)self;
	}
	internal static unsafe SylenixNative.lessScString* GetLessScStringFromKl(NativeLayouts.ListAllocatorBase * self) {
		return (SylenixNative.lessScString *)self;
	}
	/// <summary>
	/// _Pnode is handed to FreeNodeBlock48, the 48-byte counterpart of InitKiNode.
	/// </summary>
	internal static unsafe void InitKlNode(NativeLayouts.ListAllocatorBase * self,NativeLayouts.NativeBlock48V17 *_Pnode) {
		FreeNodeBlock48((NativeLayouts.NodeAllocator2 *)self, _Pnode);
	}
	internal static unsafe NativeLayouts.NativeBlock8V5* CopyDiToNq(NativeLayouts.LessScStringSet * self,NativeLayouts.NativeBlock8V5 * result) {
		*(long *)result = *(long *)self;
		return result;
	}
	/// <summary>
	/// A null p is ignored. Otherwise the mesh is destructed before NativeDelete frees its memory;
	/// the order matters because the destructor works on memory that is still allocated.
	/// </summary>
	internal static unsafe void DestroyMesh3dHandle(SylenixNative.Mesh3dDeleter * self,fmGeo.mesh3d *p) {
		if (p != null) {
			DestructMesh3d(p);
			NativeDelete(p);
		}
	}
	internal static unsafe NativeLayouts.Vector3dValueWrapper* GetKuFromNu(NativeLayouts.Vector3dAllocatorHolder * self) {
		return (NativeLayouts.Vector3dValueWrapper *)self;
	}
	internal static unsafe NativeLayouts.Vector3dValueWrapper* GetKuView2(NativeLayouts.Vector3dAllocatorHolder * self) {
		return (NativeLayouts.Vector3dValueWrapper *)self;
	}
	internal static unsafe NativeLayouts.Vector3dAllocator* GetKsFromNu(NativeLayouts.Vector3dAllocatorHolder * self) {
		return (NativeLayouts.Vector3dAllocator *)self;
	}
	internal static unsafe NativeLayouts.Vector3dAllocator* GetKsView(NativeLayouts.NativeBlock24V106 * self) {
		return (NativeLayouts.Vector3dAllocator *)self;
	}
	internal static unsafe void DestroyKt(NativeLayouts.NativeBlock24V106 * self) {
	}
	internal static unsafe void BuildVector3dRange(NativeLayouts.Vector3dRangeHelper * self,fmGeo.vector3d *_First,fmGeo.vector3d *_Last) {
	}
	/// <summary>
	/// 768614336404564650 times 24 is 18446744073709551600. It is the largest count whose size in
	/// bytes fits a ulong.
	/// </summary>
	internal static unsafe ulong MaxVector3dCount(NativeLayouts.Vector3dRangeHelper * self) {
		return 768614336404564650;
	}
	internal static unsafe fmGeo.vector3d* AllocateVector3d(NativeLayouts.Vector3dAllocator * self,ulong _Count) {
		ulong size = _Count * 24;
		if (768614336404564650 < _Count) {
			size = ulong.MaxValue;
		}
		void *memory;
		if (size >= 4096) {
			memory = AllocateLarge(size);
		}
		else if (size != 0) {
			memory = @new(size);
		}
		else {
			memory = null;
		}
		return (fmGeo.vector3d *)memory;
	}
	internal static unsafe NativeLayouts.LocStringAllocatorBase* GetMhFromOx(NativeLayouts.LocStringAllocatorHolder * self) {
		return (NativeLayouts.LocStringAllocatorBase *)self;
	}
	internal static unsafe NativeLayouts.LocStringAllocator* GetOyFromMi(NativeLayouts.NativeBlock24V73 * self) {
		return (NativeLayouts.LocStringAllocator *)self;
	}
	internal static unsafe NativeLayouts.LocStringAllocator* GetOyView(NativeLayouts.NativeBlock24V73 * self) {
		return (NativeLayouts.LocStringAllocator *)self;
	}
	internal static unsafe NativeLayouts.LocStringAllocatorBase* GetMhFromMiView(NativeLayouts.NativeBlock24V73 * self) {
		return (NativeLayouts.LocStringAllocatorBase *)self;
	}
	internal static unsafe void DestroyMi(NativeLayouts.NativeBlock24V73 * self) {
	}
	internal static unsafe void BuildLocStringRange(NativeLayouts.LocStringRangeHelper * self,SylenixNative.locString *_First,SylenixNative.locString *_Last) {
		DestroyLocStrings(_First, _Last, (NativeLayouts.LocStringAllocatorBase *)self);
	}
	/// <summary>
	/// 104811045873349725 times 176 is 18446744073709551600, the largest multiple of 176 that fits
	/// a ulong.
	/// </summary>
	internal static unsafe ulong MaxLocStringCount(NativeLayouts.LocStringRangeHelper * self) {
		return 104811045873349725;
	}
	internal static unsafe SylenixNative.locString* AllocateLocStrings(NativeLayouts.LocStringAllocatorBase * self,ulong _Count) {
		ulong size = _Count * 176;
		if (104811045873349725 < _Count) {
			size = ulong.MaxValue;
		}
		void *memory;
		if (size >= 4096) {
			memory = AllocateLarge(size);
		}
		else if (size != 0) {
			memory = @new(size);
		}
		else {
			memory = null;
		}
		return (SylenixNative.locString *)memory;
	}
	internal static unsafe NativeLayouts.EntryPtrHolder** GetOzPtrFromMj(NativeLayouts.NativeBlock24V113 * self) {
		return (NativeLayouts.EntryPtrHolder **)self;
	}
	internal static unsafe NativeLayouts.ConstructorTag* GetPaFromMj(NativeLayouts.NativeBlock24V113 * self) {
		return (NativeLayouts.ConstructorTag *)self;
	}
	internal static unsafe void DestroyMj(NativeLayouts.NativeBlock24V113 * self) {
	}
	/// <summary>
	/// The Oz entry range goes to DestroyOzEntries, with self viewed as the ConstructorTag.
	/// </summary>
	internal static unsafe void BuildOzRange(NativeLayouts.OzContainer * self,NativeLayouts.EntryPtrHolder *_First,NativeLayouts.EntryPtrHolder *_Last) {
		DestroyOzEntries(_First, _Last, (NativeLayouts.ConstructorTag *)self);
	}
	internal static unsafe NativeLayouts.DirectoryAllocator* GetMpFromPe(NativeLayouts.NodeHeaderHolder * self) {
		return (NativeLayouts.DirectoryAllocator *)self;
	}
	internal static unsafe NativeLayouts.DirectoryAllocator* GetMpView2(NativeLayouts.NodeHeaderHolder * self) {
		return (NativeLayouts.DirectoryAllocator *)self;
	}
	internal static unsafe NativeLayouts.NodeHeaderAllocator* GetPfFromMq(NativeLayouts.NativeBlock24V70 * self) {
		return (NativeLayouts.NodeHeaderAllocator *)self;
	}
	internal static unsafe NativeLayouts.NodeHeaderAllocator* GetPfView(NativeLayouts.NativeBlock24V70 * self) {
		return (NativeLayouts.NodeHeaderAllocator *)self;
	}
	/// <summary>
	/// 384307168202282325 times 48 is 18446744073709551600, so no larger count has a byte size that
	/// fits a ulong.
	/// </summary>
	internal static unsafe ulong MaxDirectoryCount(NativeLayouts.DirectoryRangeHelper * self) {
		return 384307168202282325;
	}
	internal static unsafe SylenixNative.directory* AllocateDirectories(NativeLayouts.DirectoryAllocator * self,ulong _Count) {
		ulong size = _Count * 48;
		if (384307168202282325 < _Count) {
			size = ulong.MaxValue;
		}
		void *memory;
		if (size >= 4096) {
			memory = AllocateLarge(size);
		}
		else if (size != 0) {
			memory = @new(size);
		}
		else {
			memory = null;
		}
		return (SylenixNative.directory *)memory;
	}
	internal static unsafe NativeLayouts.CharAllocator* GetJsFromJo(NativeLayouts.CharHolder * self) {
		return (NativeLayouts.CharAllocator *)self;
	}
	internal static unsafe NativeLayouts.CharBuffer* GetMvFromJo(NativeLayouts.CharHolder * self) {
		return (NativeLayouts.CharBuffer *)self;
	}
	internal static unsafe NativeLayouts.CharAllocator* GetJsView(NativeLayouts.CharStringPair * self) {
		return (NativeLayouts.CharAllocator *)self;
	}
	internal static unsafe NativeLayouts.CharBuffer* GetMvView(NativeLayouts.CharStringPair * self) {
		return (NativeLayouts.CharBuffer *)self;
	}
	internal static unsafe void DestroyJk2(NativeLayouts.CharStringPair * self) {
	}
	internal static unsafe NativeLayouts.SByteStringValue* GetJtFromJp(NativeLayouts.SByteHolder * self) {
		return (NativeLayouts.SByteStringValue *)self;
	}
	internal static unsafe NativeLayouts.SByteStringValue* GetJtView2(NativeLayouts.SByteHolder * self) {
		return (NativeLayouts.SByteStringValue *)self;
	}
	internal static unsafe NativeLayouts.SBytePtrAllocator* GetMyFromJp(NativeLayouts.SByteHolder * self) {
		return (NativeLayouts.SBytePtrAllocator *)self;
	}
	internal static unsafe NativeLayouts.SBytePtrAllocator* GetMyView2(NativeLayouts.SByteHolder * self) {
		return (NativeLayouts.SBytePtrAllocator *)self;
	}
	/// <summary>
	/// The whole ulong range is reported as the limit.
	/// </summary>
	internal static unsafe ulong MaxMyCount(NativeLayouts.SBytePtrAllocator *allocator) {
		return 0xffffffffffffffffL;
	}
	/// <summary>
	/// One less than long.MaxValue.
	/// </summary>
	internal static unsafe ulong MaxFhCount(NativeLayouts.FhHolder * self) {
		return 9223372036854775806L;
	}
	internal static unsafe char* AllocateChars(NativeLayouts.CharBuffer * self,ulong _Count) {
		ulong size = _Count * 2;
		if (9223372036854775807UL < _Count) {
			size = ulong.MaxValue;
		}
		void *memory;
		if (size >= 4096) {
			memory = AllocateLarge(size);
		}
		else if (size != 0) {
			memory = @new(size);
		}
		else {
			memory = null;
		}
		return (char *)memory;
	}
	internal static unsafe void AssignChar(char *_Left,char *_Right) {
		*_Left = *_Right;
	}
	/// <summary>
	/// Same scheme as wmemmove: the byte count is twice _Count, overlap is allowed, and _First1 is
	/// returned.
	/// </summary>
	internal static unsafe char* MoveChars(char *_First1,char *_First2,ulong _Count) {
		return (char *)memmove(_First1, _First2, _Count * 2);
	}
	/// <summary>
	/// The mesh is always destructed. Bit 1 of flags decides whether its memory is freed, and bit 4
	/// then chooses delete(self,8) over NativeDelete. Flags 0 only destructs, 1 also calls
	/// NativeDelete, and 5 calls delete. self is returned either way, even when freed.
	/// </summary>
	internal static unsafe void* DeleteMesh3d(fmGeo.mesh3d * self,uint flags) {
		DestructMesh3d(self);
		if ((flags & 1U) != 0U) {
			if ((flags & 4U) == 0U) {
				NativeDelete(self);
			}
			else {
				delete(self,8);
			}
		}
		return self;
	}
	internal static unsafe NativeLayouts.ValueWrapperB* GetJvView2(NativeLayouts.PointPairHolder * self) {
		return (NativeLayouts.ValueWrapperB *)self;
	}
	internal static unsafe NativeLayouts.NcHolder* GetNcFromNb(NativeLayouts.PointPairHolder * self) {
		return (NativeLayouts.NcHolder *)self;
	}
	internal static unsafe NativeLayouts.ValueWrapperA* GetJxView2(NativeLayouts.DimensionPairHolder * self) {
		return (NativeLayouts.ValueWrapperA *)self;
	}
	internal static unsafe NativeLayouts.NeHolder* GetNeFromNd(NativeLayouts.DimensionPairHolder * self) {
		return (NativeLayouts.NeHolder *)self;
	}
	internal static unsafe NativeLayouts.NgHolder* GetNgFromNf(NativeLayouts.WindowPairHolder * self) {
		return (NativeLayouts.NgHolder *)self;
	}
	internal static unsafe NativeLayouts.AllocatorBaseHolder* GetNiView(NativeLayouts.StringMapHolder * self) {
		return (NativeLayouts.AllocatorBaseHolder *)self;
	}
	internal static unsafe SylenixNative.lessScString* GetLessScFromNh(NativeLayouts.StringMapHolder * self) {
		return (SylenixNative.lessScString *)self;
	}
	internal static unsafe NativeLayouts.NativeBlock16V41* GetNjFromNi(NativeLayouts.AllocatorBaseHolder * self) {
		return (NativeLayouts.NativeBlock16V41 *)self;
	}
	/// <summary>
	/// NotEqualDf and EqualDf compare the first 8 bytes of each header link and give opposite
	/// answers.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool NotEqualDf(NativeLayouts.HeaderLink * self,NativeLayouts.HeaderLink * _Right) {
		return *(long *)self != *(long *)_Right;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EqualDf(NativeLayouts.HeaderLink * self,NativeLayouts.HeaderLink * _Right) {
		return *(long *)self == *(long *)_Right;
	}
	/// <summary>
	/// Stores _Pnode as the position; _Plist is not read.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock8V3* ConstructNl(NativeLayouts.NativeBlock8V3 * self,NativeLayouts.NativeBlock64V15 *_Pnode,NativeLayouts.NativeBlock16V41 *_Plist) {
		*(NativeLayouts.NativeBlock64V15 **)self = _Pnode;
		return self;
	}
	/// <summary>
	/// Reads the pointer stored in self and adds a byte offset. With a stored pointer p, GetNkPtr
	/// gives p, GetNkPtrPlus8 gives p+8 and this method gives p+16.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock64V15** GetNkPtrPlus16(NativeLayouts.NativeBlock16V41 * self) {
		return (NativeLayouts.NativeBlock64V15 **)(*(byte **)self + 16);
	}
	internal static unsafe NativeLayouts.NativeBlock64V15** GetNkPtr(NativeLayouts.NativeBlock16V41 * self) {
		return *(NativeLayouts.NativeBlock64V15 ***)self;
	}
	internal static unsafe NativeLayouts.NativeBlock64V15** GetNkPtrPlus8(NativeLayouts.NativeBlock16V41 * self) {
		return (NativeLayouts.NativeBlock64V15 **)(*(byte **)self + 8);
	}
	internal static unsafe NativeLayouts.AllocatorBase3* GetKhView(NativeLayouts.NodeHeaderBase * self) {
		return (NativeLayouts.AllocatorBase3 *)self;
	}
	/// <summary>
	/// The first 8 bytes of self are overwritten with a new head node from BuyHeadNode.
	/// </summary>
	internal static unsafe void ResetKi(NativeLayouts.NodeHeaderBase * self) {
		*(NativeLayouts.NativeBlock64V15 **)self = BuyHeadNode(self);
	}
	internal static unsafe NativeLayouts.NodeAllocatorHolder* GetNnView(NativeLayouts.StringSetHolder * self) {
		return (NativeLayouts.NodeAllocatorHolder *)self;
	}
	internal static unsafe SylenixNative.lessScString* GetLessScStringFromNm(NativeLayouts.StringSetHolder * self) {
		return (SylenixNative.lessScString *)self;
	}
	/// <summary>
	/// Cast only: NodeAllocatorHolder and the 16-byte block share an address.
	/// </summary>
	internal static unsafe NativeLayouts.NativeBlock16V43* GetNoFromNn(NativeLayouts.NodeAllocatorHolder * self) {
		return (NativeLayouts.NativeBlock16V43 *)self;
	}
}
