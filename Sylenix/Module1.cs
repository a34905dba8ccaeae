/*
 * Static pointer-level helpers that let managed code work on native structures in place. Most of
 * them reinterpret a pointer as another layout, copy or overwrite a leading 1-, 2-, 4- or 8-byte
 * word, test or merge flag bits, or forward the pointer to a routine that does the real
 * construction, copy or teardown. Iterator-style values keep an element address in their first
 * word: the Init helpers store it, the Advance and Offset helpers step it by a fixed element size
 * of 16, 24 or 32 bytes, and the Equal and NotEqual pairs compare those words. Flag helpers come
 * in groups where the SetFlags forms OR bits in, while the SetValue and Assign forms replace the
 * whole word. Native blocks come from @new or ajor, and CreateNamedFieldCondition shows a block
 * from @new being released with a sized delete when construction fails. The only static state used
 * is dyw, which holds pi once InitializePi3 has run; failed HRESULTs leave through
 * _com_issue_error.
 */
using System;
using System.Runtime.CompilerServices;

internal partial class Module1
{
	/// <summary>
	/// Counts are in characters. The byte count passed to memmove is _N * 2, so 5 chars move 10
	/// bytes. Overlapping ranges are allowed.
	/// </summary>
	internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N)
	{
		// The returned pointer is memmove's return value, which is the destination.
		return (char*)memmove((void*)_S1, (void*)_S2, _N * 2ul);
	}

	/// <summary>
	/// Placement helper: no memory is allocated and the given address is returned unchanged. _Size
	/// is ignored.
	/// </summary>
	internal static unsafe void* PlaceObject(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Pairs with AssignExceptionPtr: both hand untyped addresses to the __ExceptionPtr routines,
	/// so the exception_ptr layout is never read or written directly in managed code.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(NativeLayouts.exception_ptr* a)
	{
		__ExceptionPtrDestroy((void*)a);
	}

	/// <summary>
	/// Copies _Rhs into a through __ExceptionPtrCopy, then returns a so the result can be chained
	/// the way an assignment result is used.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeLayouts.exception_ptr* AssignExceptionPtr(NativeLayouts.exception_ptr* a, NativeLayouts.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)a, (void*)_Rhs);
		return a;
	}

	/// <summary>
	/// Returns 9223372036854775807, the largest value a signed 64-bit integer can hold.
	/// </summary>
	internal static long MaxLongValue()
	{
		return long.MaxValue;
	}

	/// <summary>
	/// Copies exactly one byte from _Right to _Left. Neither pointer is checked for null before the
	/// read and write.
	/// </summary>
	internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static unsafe void ResetContainerBase(NativeLayouts._Container_base0* a)
	{
	}

	internal static unsafe void ResetIteratorBase(NativeLayouts._Iterator_base0* a, void* _Parent)
	{
	}

	/// <summary>
	/// Writes zero into the first 8 bytes of a and returns a. The other argument is never read, so
	/// the result is the same for every source.
	/// </summary>
	[SpecialName]
	internal static unsafe NativeLayouts._Container_base12* AssignContainerBase(NativeLayouts._Container_base12* a, NativeLayouts._Container_base12* other)
	{
		*(long*)a = 0L;
		return a;
	}

	/// <summary>
	/// When a parent is given, its first 8-byte word is copied into the iterator's first word, so
	/// both then hold the same value.
	/// </summary>
	internal static unsafe void BindIteratorToContainer(NativeLayouts._Iterator_base12* a, NativeLayouts._Container_base12* _Parent)
	{
		// With a null parent the iterator's first word is left untouched rather than cleared.
		if (_Parent != null)
		{
			*(long*)a = *(long*)_Parent;
		}
	}

	/// <summary>
	/// Returns its argument unchanged. ToLength below does the same.
	/// </summary>
	internal static ulong ToCount(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe void* AllocateBytes(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	internal static ulong ToLength(ulong _Len)
	{
		return _Len;
	}

	/// <summary>
	/// Reads the string's memory as a NativeLayouts.CharIterator block and passes it to wqo. It
	/// returns the same pointer so the call can be chained.
	/// </summary>
	internal static unsafe SylenixInterop.@string* InitString(SylenixInterop.@string* a)
	{
		wqo((NativeLayouts.CharIterator*)a);
		return a;
	}

	/// <summary>
	/// Copies through wqm with both sides cast to the CharIterator layout. AssignEntryName below
	/// makes the identical call, so string and fsEntryName are copied the same way.
	/// </summary>
	internal static unsafe SylenixInterop.@string* AssignString(SylenixInterop.@string* a, SylenixInterop.@string* rhs)
	{
		wqm((NativeLayouts.CharIterator*)a, (NativeLayouts.CharIterator*)rhs);
		return a;
	}

	/// <summary>
	/// Uses the same wqm copy as AssignString. EntryNameAsString depends on the two types sharing
	/// this layout.
	/// </summary>
	internal static unsafe SylenixInterop.fsEntryName* AssignEntryName(SylenixInterop.fsEntryName* a, SylenixInterop.fsEntryName* rhs)
	{
		wqm((NativeLayouts.CharIterator*)a, (NativeLayouts.CharIterator*)rhs);
		return a;
	}

	/// <summary>
	/// Reinterprets the pointer without copying, so writes through the returned string change the
	/// fsEntryName itself.
	/// </summary>
	internal static unsafe SylenixInterop.@string* EntryNameAsString(SylenixInterop.fsEntryName* a)
	{
		return (SylenixInterop.@string*)a;
	}

	internal static unsafe SylenixInterop.missingDirectoryBehavior GetMissingDirectoryBehavior(SylenixInterop.missingDirectoryData* a)
	{
		// The behavior is stored as a leading 32-bit int and cast straight to the enum with no
		// range check.
		return (SylenixInterop.missingDirectoryBehavior)(*(int*)a);
	}

	/// <summary>
	/// Copies rhs into a with wpy through the NativeLayouts.qy view. DestroySearchPath and ResetQy
	/// both pass the same view to wyq.
	/// </summary>
	[SpecialName]
	internal static unsafe SylenixInterop.searchPath* AssignSearchPath(SylenixInterop.searchPath* a, SylenixInterop.searchPath* rhs)
	{
		wpy((NativeLayouts.qy*)a, (NativeLayouts.qy*)rhs);
		return a;
	}

	/// <summary>
	/// Clears only the first 8 bytes of the generic value. Any bytes past them keep their old
	/// contents.
	/// </summary>
	internal static unsafe SylenixInterop.genericValue* ResetGenericValue(SylenixInterop.genericValue* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal static unsafe void* AllocateBlock(ulong size)
	{
		return ajor(size);
	}

	internal static unsafe void FreeBlock(void* ptr)
	{
		ajos(ptr);
	}

	[SpecialName]
	internal static unsafe NativeLayouts.jy* AssignIdentity(NativeLayouts.jy* a, NativeLayouts.jy* other)
	{
		return a;
	}

	/// <summary>
	/// Tears down the search path with wyq on the qy view, the same call ResetQy makes.
	/// </summary>
	internal static unsafe void DestroySearchPath(SylenixInterop.searchPath* a)
	{
		wyq((NativeLayouts.qy*)a);
	}

	/// <summary>
	/// Passes the parameters to wyj through the NativeBlockH view, the same call ResetQt makes.
	/// </summary>
	internal static unsafe void DestroyLocStringParams(SylenixInterop.locStringParams* a)
	{
		wyj((NativeLayouts.NativeBlockH*)a);
	}

	/// <summary>
	/// The flag value is cast to sbyte, so only its low 8 bits are stored, and they replace the
	/// whole byte. Bits that were set before are not kept.
	/// </summary>
	internal static unsafe SylenixInterop.dataAccessFlags* SetDataAccessFlags(SylenixInterop.dataAccessFlags* a, SylenixInterop.dataAccessFlags.eFlags f)
	{
		*(sbyte*)a = (sbyte)f;
		return a;
	}

	internal static unsafe void ClearDataAccessFlags(SylenixInterop.dataAccessFlags* a)
	{
	}

	/// <summary>
	/// Does the same one-byte copy as AssignDataAccessFlags below, and both return a.
	/// </summary>
	internal static unsafe SylenixInterop.dataAccessFlags* CopyDataAccessFlags(SylenixInterop.dataAccessFlags* a, SylenixInterop.dataAccessFlags* other)
	{
		*(sbyte*)a = *(sbyte*)other;
		return a;
	}

	[SpecialName]
	internal static unsafe SylenixInterop.dataAccessFlags* AssignDataAccessFlags(SylenixInterop.dataAccessFlags* a, SylenixInterop.dataAccessFlags* other)
	{
		*(sbyte*)a = *(sbyte*)other;
		return a;
	}

	/// <summary>
	/// atan(1) is pi/4, so multiplying by four gives pi at full double precision without a literal
	/// constant.
	/// </summary>
	internal static void InitializePi3()
	{
		// Sets the static field dyw. Code that reads dyw before this has run sees its earlier
		// value rather than pi.
		dyw = Math.Atan(1.0) * 4.0;
	}

	/// <summary>
	/// Copies only the first 8 bytes, read as one double. Any fields after it are not copied.
	/// </summary>
	[SpecialName]
	internal static unsafe SylenixInterop.angle* AssignAngle(SylenixInterop.angle* a, SylenixInterop.angle* rhs)
	{
		*(double*)a = *(double*)rhs;
		return a;
	}

	/// <summary>
	/// True when ajou or ajov reports an ordering either way, so this is the exact negation of
	/// IsAngleEqual below. Any tolerance in the comparison comes from those two calls.
	/// </summary>
	internal static unsafe bool AngleLessOrGreater(SylenixInterop.angle* a, SylenixInterop.angle* rhs)
	{
		return ajou(a, rhs) || ajov(a, rhs);
	}

	/// <summary>
	/// Angles count as equal only when neither ordering test holds. Keep this consistent with
	/// AngleLessOrGreater.
	/// </summary>
	internal static unsafe bool IsAngleEqual(SylenixInterop.angle* a, SylenixInterop.angle* rhs)
	{
		return !(ajou(a, rhs) || ajov(a, rhs));
	}

	/// <summary>
	/// These helpers reinterpret a geometry value as a pointer to its first double, so indexing the
	/// result walks the coordinates in memory order without copying anything.
	/// </summary>
	internal static unsafe double* ScaleInfoAsDoublePtr(fmGeo.scaleInfo3d* a)
	{
		return (double*)a;
	}

	internal static unsafe double* Vector3AsDoublePtr(fmGeo.vector3d* a)
	{
		return (double*)a;
	}

	internal static unsafe double* Point3AsDoublePtr(fmGeo.point3d* a)
	{
		return (double*)a;
	}

	internal static unsafe double* Point2AsDoublePtr(fmGeo.point2d* a)
	{
		return (double*)a;
	}

	/// <summary>
	/// Reads the first double of the point, the same value Point2AsDoublePtr(a)[0] returns.
	/// </summary>
	internal static unsafe double ReadPoint2X(fmGeo.point2d* a)
	{
		return *(double*)a;
	}

	internal static unsafe void ResetUniversalPatch3d(fmGeo.universalPatch3d* a)
	{
	}

	internal static unsafe bool MatchAny(SylenixInterop.conditions.any* a, SylenixInterop.genericValue* gv)
	{
		// Matches every value, the generic value included, without reading it.
		return true;
	}

	/// <summary>
	/// ResetLogicalAnd and ResetLogicalOr both pass their condition to ajoo through the
	/// logicalCondition view, so both kinds go through the same call.
	/// </summary>
	internal static unsafe void ResetLogicalAnd(SylenixInterop.conditions.logicalAnd* a)
	{
		ajoo((SylenixInterop.conditions.logicalCondition*)a);
	}

	internal static unsafe void ResetLogicalOr(SylenixInterop.conditions.logicalOr* a)
	{
		ajoo((SylenixInterop.conditions.logicalCondition*)a);
	}

	/// <summary>
	/// Allocates a 48-byte native block and constructs a copy of the condition in it. If the copy
	/// constructor throws, the finally block frees the raw block so it does not leak; once
	/// construction succeeds, the caller owns the result.
	/// </summary>
	internal static unsafe SylenixInterop.conditions.condition* CreateNamedFieldCondition(SylenixInterop.conditions.namedFieldValue* a)
	{
		SylenixInterop.conditions.namedFieldValue* ptr = (SylenixInterop.conditions.namedFieldValue*)@new(48ul);
		bool constructed = false;
		SylenixInterop.conditions.namedFieldValue* result;
		try
		{
			// A null allocation yields a null result rather than a constructed object, and that
			// null is returned as is.
			result = ptr != null ? vwx(ptr, a) : null;
			constructed = true;
		}
		finally
		{
			// constructed is set only after vwx returns, so the block is freed only on the
			// exception path and never after a successful construction.
			if (!constructed)
			{
				// The size passed to delete must match the 48 bytes requested above.
				delete((void*)ptr, 48ul);
			}
		}
		// The cast keeps the same address and only changes the static type. A null result from a
		// failed allocation passes through as a null condition.
		return (SylenixInterop.conditions.condition*)result;
	}

	internal static unsafe void RotateShape(fmGeo.shape* a, double rotAngle)
	{
	}

	/// <summary>
	/// Returns 0.0 without reading the circle, so every circle gives the same value.
	/// </summary>
	internal static unsafe double GetCircleDefault(fmGeo.circle2d* a)
	{
		return 0.0;
	}

	/// <summary>
	/// Returns a fixed shape kind without reading a. The answer depends only on which helper is
	/// called, as with GetOvalShapeKind.
	/// </summary>
	internal static unsafe fmGeo.shape.eShapes GetCircleShapeKind(fmGeo.circle2d* a)
	{
		return fmGeo.shape.eShapes.SHAPE_TYPE_CIRCLE2D;
	}

	/// <summary>
	/// Copies the polyline's first 8-byte word into b, giving b the same leading pointer.
	/// CopyKfToEz does the same from a kf.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block86* CopyPolylineTo(fmGeo.polyline2d* a, NativeLayouts.Layout8Block86* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Copies the flags as a single 4-byte int, replacing every bit of the destination.
	/// </summary>
	[SpecialName]
	internal static unsafe fmdental.propertyFlags* AssignPropertyFlags(fmdental.propertyFlags* a, fmdental.propertyFlags* rhs)
	{
		*(int*)a = *(int*)rhs;
		return a;
	}

	internal static unsafe void ResetPropertyFlags(fmdental.propertyFlags* a)
	{
	}

	/// <summary>
	/// Passes the three components to ajoz in red, green, blue order and returns a for chaining.
	/// </summary>
	internal static unsafe SylenixInterop.rgbColor* SetRgbColor(SylenixInterop.rgbColor* a, byte red, byte green, byte blue)
	{
		ajoz(a, red, green, blue);
		return a;
	}

	/// <summary>
	/// The construction type lives in the top four bits of the 16-bit part type. For example,
	/// 0x3ABC &gt;&gt; 12 gives 3. The lower 12 bits are not part of it.
	/// </summary>
	internal static unsafe fmdental.constructionType GetPartConstructionType(fmdental.partType* a)
	{
		// The ushort is promoted to int before the shift, so no sign bits come in. For example,
		// 0xF000 gives 15, the highest value four bits can hold.
		return (fmdental.constructionType)(*(ushort*)a >> 12);
	}

	/// <summary>
	/// Returns all 16 bits, including the top four that GetPartConstructionType extracts.
	/// </summary>
	internal static unsafe ushort GetPartTypeBits(fmdental.partType* a)
	{
		return *(ushort*)a;
	}

	internal static unsafe fmGeo.shape.eShapes GetOvalShapeKind(fmGeo.oval* a)
	{
		return fmGeo.shape.eShapes.SHAPE_TYPE_OVAL;
	}

	/// <summary>
	/// Replaces all 32 bits with the value given. Unlike an OR, it keeps nothing that was set
	/// before.
	/// </summary>
	internal static unsafe fmdental.part.systemFlags* SetSystemFlags(fmdental.part.systemFlags* a, int bits)
	{
		*(int*)a = bits;
		return a;
	}

	/// <summary>
	/// Copies the whole 4-byte word from other. AssignNestedPartFlags does the same for nestedPart
	/// flags.
	/// </summary>
	[SpecialName]
	internal static unsafe fmdental.part.systemFlags* AssignSystemFlags(fmdental.part.systemFlags* a, fmdental.part.systemFlags* other)
	{
		*(int*)a = *(int*)other;
		return a;
	}

	internal static unsafe void ResetSystemFlags(fmdental.part.systemFlags* a)
	{
	}

	/// <summary>
	/// A negative HRESULT means failure. _com_issue_error raises it, so this method returns only on
	/// success, including positive non-error codes.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	[SpecialName]
	internal static unsafe _variant_t* AssignVariant(_variant_t* a, _variant_t* varSrc)
	{
		// The destination is initialized before VariantCopy, so VariantCopy sees a valid empty
		// VARIANT rather than uninitialized memory. A negative result is raised as an error and a
		// is not returned.
		VariantInit((tagVARIANT*)a);
		int hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
		return a;
	}

	[SpecialName]
	internal static unsafe fmdental.machineWorkspaceDefinition* AssignMachineWorkspace(fmdental.machineWorkspaceDefinition* a, fmdental.machineWorkspaceDefinition* rhs)
	{
		return a;
	}

	[SpecialName]
	internal static unsafe fmdental.conditionalAddCfgParams* AssignConditionalAddCfgParams(fmdental.conditionalAddCfgParams* a, fmdental.conditionalAddCfgParams* rhs)
	{
		// Copies through whp on the NativeLayouts.mn view. ResetMn calls wsl on that same view.
		whp((NativeLayouts.mn*)a, (NativeLayouts.mn*)rhs);
		return a;
	}

	/// <summary>
	/// Reinterprets the pointer in place. No data is read or copied.
	/// </summary>
	internal static unsafe SylenixInterop.NativeBlock050* FixtureSlotAsEa(fmdental.fixtureSlotRef* a)
	{
		return (SylenixInterop.NativeBlock050*)a;
	}

	/// <summary>
	/// Tests bit 1 only. For example, a value of 2 or 3 gives true and 1 gives false.
	/// </summary>
	internal static unsafe bool IsMillTemplateFlagBit1(fmdental.millTemplateType* a)
	{
		return ((*(int*)a >> 1) & 1) != 0;
	}

	/// <summary>
	/// Tests bit 0 only. For example, 1 and 3 give true, while 2 gives false.
	/// </summary>
	internal static unsafe bool IsMillTemplateFlagBit0(fmdental.millTemplateType* a)
	{
		return (*(int*)a & 1) != 0;
	}

	/// <summary>
	/// Returns the full 32 bits as unsigned, so a stored -1 comes back as 4294967295 and no bits
	/// are lost.
	/// </summary>
	internal static unsafe uint GetMillTemplateBits(fmdental.millTemplateType* a)
	{
		return (uint)(*(int*)a);
	}

	[SpecialName]
	internal static unsafe SylenixInterop.password* AssignPassword(SylenixInterop.password* a, SylenixInterop.password* rhs)
	{
		// The copy goes through ajoq with both sides cast to binaryBuffer, so a password is copied
		// the same way as that buffer type.
		ajoq((SylenixInterop.binaryBuffer*)a, (SylenixInterop.binaryBuffer*)rhs);
		return a;
	}

	[SpecialName]
	internal static unsafe fmdental.nestedPart.systemFlags* AssignNestedPartFlags(fmdental.nestedPart.systemFlags* a, fmdental.nestedPart.systemFlags* other)
	{
		*(int*)a = *(int*)other;
		return a;
	}

	/// <summary>
	/// Calls wxp on the kf view, the same call ResetKf makes.
	/// </summary>
	internal static unsafe void ClearPolyline2d(fmGeo.polyline2d* a)
	{
		wxp((NativeLayouts.kf*)a);
	}

	/// <summary>
	/// Builds a 3x3 affine 2D matrix from the X/Y rows of a 4x4 3D matrix: column 3 of m3d
	/// (translation) lands in column 2 of the result, and the Z row and Z column are dropped. For
	/// example, a 3D translation of (5, 7, 9) becomes a 2D translation of (5, 7).
	/// </summary>
	internal static unsafe fmGeo.matrix2d* SetMatrix2dFrom3d(fmGeo.matrix2d* a, fmGeo.matrix3d* m3d)
	{
		// The target is reset before the six assigned cells are written, so the third row keeps
		// whatever value this call leaves there instead of stale data.
		ajqd(a);
		*ajqe(a, 0u, 0u) = ajqo(m3d, 0u, 0u);
		*ajqe(a, 0u, 1u) = ajqo(m3d, 0u, 1u);
		*ajqe(a, 0u, 2u) = ajqo(m3d, 0u, 3u);
		*ajqe(a, 1u, 0u) = ajqo(m3d, 1u, 0u);
		*ajqe(a, 1u, 1u) = ajqo(m3d, 1u, 1u);
		*ajqe(a, 1u, 2u) = ajqo(m3d, 1u, 3u);
		return a;
	}

	/// <summary>
	/// The pointers are cast to matrix2d and passed to the two-argument ajqd. SetMatrix2dFrom3d
	/// uses the one-argument form before it writes cells.
	/// </summary>
	[SpecialName]
	internal static unsafe fmGeo.la* AssignLa(fmGeo.la* a, fmGeo.la* other)
	{
		ajqd((fmGeo.matrix2d*)a, (fmGeo.matrix2d*)other);
		return a;
	}

	/// <summary>
	/// The pointers are cast to matrix3d and copied through ajqi, then a is returned.
	/// </summary>
	[SpecialName]
	internal static unsafe fmGeo.lb* AssignLb(fmGeo.lb* a, fmGeo.lb* other)
	{
		ajqi((fmGeo.matrix3d*)a, (fmGeo.matrix3d*)other);
		return a;
	}

	internal static unsafe void ResetNestedPartFlags(fmdental.nestedPart.systemFlags* a)
	{
	}

	/// <summary>
	/// Returns only the bits selected by mask. A zero mask always yields zero.
	/// </summary>
	internal static unsafe uint MaskMkBits(SylenixInterop.mk* a, uint mask)
	{
		return (uint)(*(int*)a) & mask;
	}

	/// <summary>
	/// True when any bit of fl is set, not only when all of them are. For example, a stored 0b0101
	/// with fl 0b0110 gives true because bit 2 overlaps.
	/// </summary>
	internal static unsafe bool HasMkFlag(SylenixInterop.mk* a, uint fl)
	{
		return (*(int*)a & (int)fl) != 0;
	}

	internal static unsafe void ResetMk(SylenixInterop.mk* a)
	{
	}

	/// <summary>
	/// Copies the whole 4-byte word, which replaces any bits set by earlier calls.
	/// </summary>
	[SpecialName]
	internal static unsafe SylenixInterop.mk* AssignMk(SylenixInterop.mk* a, SylenixInterop.mk* other)
	{
		*(int*)a = *(int*)other;
		return a;
	}

	internal static unsafe void ResetMn(NativeLayouts.mn* a)
	{
		wsl(a);
	}

	internal static unsafe bool NotEqualMt(NativeLayouts.Layout8Block14* a, NativeLayouts.Layout8Block14* _Right)
	{
		// Iterators compare by address only, so two iterators into different containers compare
		// unequal unless they point at the same element.
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// Reads the element address stored in the first word. AdvanceMu moves that word forward 24
	/// bytes at a time.
	/// </summary>
	internal static unsafe SylenixInterop.ld* GetMuTarget(NativeLayouts.Layout8Block82* a)
	{
		return *(SylenixInterop.ld**)a;
	}

	internal static unsafe void ResetNb(NativeLayouts.nb* a)
	{
		wuf(a);
	}

	/// <summary>
	/// Forwards the element to wjg, and ClearLc below forwards the container to wun. Neither helper
	/// touches the memory itself.
	/// </summary>
	internal static unsafe void PushLc(NativeLayouts.lc* a, SylenixInterop.NativeBlock114* _Val)
	{
		wjg(a, _Val);
	}

	internal static unsafe void ClearLc(NativeLayouts.lc* a)
	{
		wun(a);
	}

	/// <summary>
	/// Copies pf's first word into b, so b starts at the element address stored there. AdvanceMu
	/// can then step it.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block82* CopyPfToMu(NativeLayouts.pf* a, NativeLayouts.Layout8Block82* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ResetPf(NativeLayouts.pf* a)
	{
		wwl(a);
	}

	internal static unsafe void ResetPi(NativeLayouts.pi* a)
	{
		wwq(a);
	}

	internal static unsafe fmGeo.vector3d* GetPmElementAt(NativeLayouts.pm* a, ulong _Pos)
	{
		// Elements are 24 bytes, three doubles. Index 2 is 48 bytes past the buffer start held in
		// the first word. There is no bounds check.
		return (fmGeo.vector3d*)(*(byte**)a + _Pos * 24ul);
	}

	/// <summary>
	/// Stores the address of _This itself in the handle's first word, not the element buffer that
	/// GetPmElementAt reads from.
	/// </summary>
	internal static unsafe Standard.Interop.InteropHandle* InitFjFromPm(Standard.Interop.InteropHandle* a, NativeLayouts.pm* _This)
	{
		*(NativeLayouts.pm**)a = _This;
		return a;
	}

	internal static unsafe void ResetPm(NativeLayouts.pm* a)
	{
		wxa(a);
	}

	/// <summary>
	/// Uses the same address test as NotEqualMt. EqualDb gives the opposite result for the same
	/// pair.
	/// </summary>
	internal static unsafe bool NotEqualDb(NativeLayouts.Layout8Block18* a, NativeLayouts.Layout8Block18* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// Reads the point address stored in the first word. AdvanceEz steps that word by 16 bytes.
	/// </summary>
	internal static unsafe fmGeo.point2d* GetEzPoint2(NativeLayouts.Layout8Block86* a)
	{
		return *(fmGeo.point2d**)a;
	}

	internal static unsafe NativeLayouts.Layout8Block86* CopyKfToEz(NativeLayouts.kf* a, NativeLayouts.Layout8Block86* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ResetKf(NativeLayouts.kf* a)
	{
		wxp(a);
	}

	/// <summary>
	/// ORs the bits in, so flags already set stay set. Use SetQbValue to replace the whole byte.
	/// </summary>
	internal static unsafe void SetQbFlags(SylenixInterop.qb* a, sbyte fl)
	{
		*(sbyte*)a = (sbyte)(*(sbyte*)a | fl);
	}

	internal static unsafe void ResetQb(SylenixInterop.qb* a)
	{
	}

	[SpecialName]
	internal static unsafe SylenixInterop.qb* AssignQb(SylenixInterop.qb* a, SylenixInterop.qb* other)
	{
		*(sbyte*)a = *(sbyte*)other;
		return a;
	}

	/// <summary>
	/// Overwrites the byte, unlike SetQbFlags. A later SetQbFlags call ORs onto whatever value was
	/// stored here.
	/// </summary>
	internal static unsafe SylenixInterop.qb* SetQbValue(SylenixInterop.qb* a, sbyte bits)
	{
		*(sbyte*)a = bits;
		return a;
	}

	/// <summary>
	/// True when any bit of fl is present. A zero fl always gives false.
	/// </summary>
	internal static unsafe bool HasQcFlag(SylenixInterop.qc* a, int fl)
	{
		return (*(int*)a & fl) != 0;
	}

	internal static unsafe void ResetQc(SylenixInterop.qc* a)
	{
	}

	[SpecialName]
	internal static unsafe SylenixInterop.qc* AssignQc(SylenixInterop.qc* a, SylenixInterop.qc* other)
	{
		*(int*)a = *(int*)other;
		return a;
	}

	/// <summary>
	/// Replaces all 32 bits with the new value, discarding any earlier flags.
	/// </summary>
	internal static unsafe SylenixInterop.qc* SetQcValue(SylenixInterop.qc* a, int bits)
	{
		*(int*)a = bits;
		return a;
	}

	/// <summary>
	/// Keeps only the bits selected by mask. For example, 0x00F3 with mask 0x0F0F gives 0x0003.
	/// </summary>
	internal static unsafe ushort MaskQdBits(SylenixInterop.qd* a, ushort mask)
	{
		return (ushort)(*(ushort*)a & mask);
	}

	/// <summary>
	/// Adds bits without clearing any. SetQdValue overwrites all 16 bits.
	/// </summary>
	internal static unsafe void SetQdFlags(SylenixInterop.qd* a, ushort fl)
	{
		*(ushort*)a = (ushort)(*(ushort*)a | fl);
	}

	internal static unsafe void ResetQd(SylenixInterop.qd* a)
	{
	}

	/// <summary>
	/// Does the same 2-byte copy as AssignQd below, and both return a.
	/// </summary>
	internal static unsafe SylenixInterop.qd* CopyQd(SylenixInterop.qd* a, SylenixInterop.qd* other)
	{
		*(ushort*)a = *(ushort*)other;
		return a;
	}

	[SpecialName]
	internal static unsafe SylenixInterop.qd* AssignQd(SylenixInterop.qd* a, SylenixInterop.qd* other)
	{
		*(ushort*)a = *(ushort*)other;
		return a;
	}

	internal static unsafe SylenixInterop.qd* SetQdValue(SylenixInterop.qd* a, ushort bits)
	{
		*(ushort*)a = bits;
		return a;
	}

	/// <summary>
	/// Writes 0 to the single byte, which removes every flag that SetQeFlags has added.
	/// </summary>
	internal static unsafe void ClearQe(SylenixInterop.qe* a)
	{
		*(sbyte*)a = 0;
	}

	/// <summary>
	/// True when the stored byte and fl share any set bit. For example, 0x06 with fl 0x04 gives
	/// true.
	/// </summary>
	internal static unsafe bool HasQeFlag(SylenixInterop.qe* a, byte fl)
	{
		return (*(byte*)a & fl) != 0;
	}

	/// <summary>
	/// Bits accumulate. ClearQe is the only way shown here to drop them all at once.
	/// </summary>
	internal static unsafe void SetQeFlags(SylenixInterop.qe* a, byte fl)
	{
		*(byte*)a = (byte)(*(byte*)a | fl);
	}

	internal static unsafe void ResetQe(SylenixInterop.qe* a)
	{
	}

	internal static unsafe SylenixInterop.qe* CopyQe(SylenixInterop.qe* a, SylenixInterop.qe* other)
	{
		*(byte*)a = *(byte*)other;
		return a;
	}

	[SpecialName]
	internal static unsafe SylenixInterop.qe* AssignQe(SylenixInterop.qe* a, SylenixInterop.qe* other)
	{
		*(byte*)a = *(byte*)other;
		return a;
	}

	/// <summary>
	/// Replaces the whole byte with bits, unlike SetQeFlags, which keeps the existing bits.
	/// </summary>
	internal static unsafe SylenixInterop.qe* SetQeValue(SylenixInterop.qe* a, byte bits)
	{
		*(byte*)a = bits;
		return a;
	}

	/// <summary>
	/// ResetQs, ResetQt and ResetQy each hand the pointer to a single routine and do no work of
	/// their own.
	/// </summary>
	internal static unsafe void ResetQs(NativeLayouts.qs* a)
	{
		wyg(a);
	}

	internal static unsafe void ResetQt(NativeLayouts.NativeBlockH* a)
	{
		wyj(a);
	}

	internal static unsafe void ResetQy(NativeLayouts.qy* a)
	{
		wyq(a);
	}

	internal static unsafe bool NotEqualQz(NativeLayouts.Layout8Block16* a, NativeLayouts.Layout8Block16* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// Reads the string address stored in the first word. AdvanceRa and OffsetRa move that word.
	/// </summary>
	internal static unsafe SylenixInterop.@string* GetRaString(NativeLayouts.Layout8Block84* a)
	{
		return *(SylenixInterop.@string**)a;
	}

	internal static unsafe SylenixInterop.@string* GetKkStringAt(NativeLayouts.StringAllocator* a, ulong _Pos)
	{
		// String elements are 32 bytes apart. _Pos is not checked against the size.
		return (SylenixInterop.@string*)(*(byte**)a + _Pos * 32ul);
	}

	/// <summary>
	/// Copies the buffer-start word into b, so the position begins at element 0. AdvanceRa and
	/// OffsetRa then step it by 32 bytes per element, the same stride GetKkStringAt uses.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block84* CopyKkToRa(NativeLayouts.StringAllocator* a, NativeLayouts.Layout8Block84* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ResetKk(NativeLayouts.StringAllocator* a)
	{
		wze(a);
	}

	internal static unsafe void ResetSa(NativeLayouts.sa* a)
	{
	}

	internal static unsafe void ResetSb(NativeLayouts.sb* a)
	{
	}

	internal static unsafe void ResetSf(NativeLayouts.sf* a)
	{
	}

	internal static unsafe void ResetSg(NativeLayouts.sg* a)
	{
	}

	internal static unsafe void ResetSj(NativeLayouts.sj* a)
	{
	}

	internal static unsafe void ResetSk(NativeLayouts.sk* a)
	{
	}

	internal static unsafe void DestroySq(NativeLayouts.sq* a)
	{
		// Passes the first word of the block along with the block itself, as the pointer to
		// release.
		xph((NativeLayouts.afn*)a, *(long*)a);
	}

	/// <summary>
	/// Each Get...Ptr helper returns the block's own address, typed as a pointer to a pointer.
	/// Dereferencing it reads the pointer stored at offset 0.
	/// </summary>
	internal static unsafe SylenixInterop.NativeBlock034** GetTnBucketPtr(NativeLayouts.Block24Slot25* a)
	{
		return (SylenixInterop.NativeBlock034**)a;
	}

	/// <summary>
	/// Each Cast helper changes only the static type. The address and the memory are unchanged.
	/// </summary>
	internal static unsafe NativeLayouts.Layout24Block26* CastTnToTo(NativeLayouts.Block24Slot25* a)
	{
		return (NativeLayouts.Layout24Block26*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock122** GetTpFbPtr(NativeLayouts.Block24Slot51* a)
	{
		return (SylenixInterop.NativeBlock122**)a;
	}

	internal static unsafe NativeLayouts.tq* CastTpToTq(NativeLayouts.Block24Slot51* a)
	{
		return (NativeLayouts.tq*)a;
	}

	internal static unsafe NativeLayouts.uo* AssignUo(NativeLayouts.uo* a, NativeLayouts.uo* _Al)
	{
		return a;
	}

	internal static unsafe NativeLayouts.uo* CastUpToUo(NativeLayouts.up* a)
	{
		return (NativeLayouts.uo*)a;
	}

	internal static unsafe void DestroyUp(NativeLayouts.up* a)
	{
		// As with DestroySq, the stored first-word pointer is handed to the release routine.
		xpk((NativeLayouts.uo*)a, *(long*)a);
	}

	internal static unsafe NativeLayouts.us* AssignUs(NativeLayouts.us* a, NativeLayouts.us* _Al)
	{
		return a;
	}

	internal static unsafe fmdental.conditionalAddCfgParam** GetUtConditionalPtr(NativeLayouts.Block24Slot74* a)
	{
		return (fmdental.conditionalAddCfgParam**)a;
	}

	/// <summary>
	/// This Alt variant returns exactly the same address as GetUtConditionalPtr, and the other Alt
	/// helpers match their partners in the same way.
	/// </summary>
	internal static unsafe fmdental.conditionalAddCfgParam** GetUtConditionalPtrAlt(NativeLayouts.Block24Slot74* a)
	{
		return (fmdental.conditionalAddCfgParam**)a;
	}

	internal static unsafe NativeLayouts.us* CastUtToUs(NativeLayouts.Block24Slot74* a)
	{
		return (NativeLayouts.us*)a;
	}

	internal static unsafe NativeLayouts.us* CastUtToUsAlt(NativeLayouts.Block24Slot74* a)
	{
		return (NativeLayouts.us*)a;
	}

	internal static unsafe NativeLayouts.vd* AssignVd(NativeLayouts.vd* a, NativeLayouts.vd* _Al)
	{
		return a;
	}

	internal static unsafe SylenixInterop.NativeBlock114** GetVeEkPtr(NativeLayouts.Block24Slot49* a)
	{
		return (SylenixInterop.NativeBlock114**)a;
	}

	internal static unsafe SylenixInterop.NativeBlock114** GetVeEkPtrAlt(NativeLayouts.Block24Slot49* a)
	{
		return (SylenixInterop.NativeBlock114**)a;
	}

	internal static unsafe NativeLayouts.vf* CastVeToVf(NativeLayouts.Block24Slot49* a)
	{
		return (NativeLayouts.vf*)a;
	}

	internal static unsafe NativeLayouts.vf* CastVeToVfAlt(NativeLayouts.Block24Slot49* a)
	{
		return (NativeLayouts.vf*)a;
	}

	internal static unsafe NativeLayouts.vd* CastVeToVd(NativeLayouts.Block24Slot49* a)
	{
		return (NativeLayouts.vd*)a;
	}

	internal static unsafe NativeLayouts.vd* CastVeToVdAlt(NativeLayouts.Block24Slot49* a)
	{
		return (NativeLayouts.vd*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock109** GetVgEhPtr(NativeLayouts.Block24Slot46* a)
	{
		return (SylenixInterop.NativeBlock109**)a;
	}

	internal static unsafe NativeLayouts.vh* CastVgToVh(NativeLayouts.Block24Slot46* a)
	{
		return (NativeLayouts.vh*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock049** GetViElPtr(NativeLayouts.Block24Slot29* a)
	{
		return (SylenixInterop.NativeBlock049**)a;
	}

	internal static unsafe NativeLayouts.Layout24Block30* CastViToVj(NativeLayouts.Block24Slot29* a)
	{
		return (NativeLayouts.Layout24Block30*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock111** GetVkEgPtr(NativeLayouts.Block24Slot47* a)
	{
		return (SylenixInterop.NativeBlock111**)a;
	}

	internal static unsafe NativeLayouts.vl* CastVkToVl(NativeLayouts.Block24Slot47* a)
	{
		return (NativeLayouts.vl*)a;
	}

	internal static unsafe bool EqualMt(NativeLayouts.Layout8Block14* a, NativeLayouts.Layout8Block14* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe SylenixInterop.ld* GetMtLdValue(NativeLayouts.Layout8Block14* a)
	{
		return *(SylenixInterop.ld**)a;
	}

	/// <summary>
	/// Steps the stored address by one 24-byte element. For example, a stored 4096 becomes 4120.
	/// The result is not checked against any end.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block82* AdvanceMu(NativeLayouts.Layout8Block82* a)
	{
		*(long*)a = *(long*)a + 24L;
		return a;
	}

	/// <summary>
	/// Stores _Parg as the current position in the first word and returns a.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block82* InitMuFromLd(NativeLayouts.Layout8Block82* a, SylenixInterop.ld* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.ld**)a = _Parg;
		return a;
	}

	internal static unsafe SylenixInterop.ld** GetVmLdPtr(NativeLayouts.Block24Slot62* a)
	{
		return (SylenixInterop.ld**)a;
	}

	internal static unsafe SylenixInterop.ld** GetVmLdPtrAlt(NativeLayouts.Block24Slot62* a)
	{
		return (SylenixInterop.ld**)a;
	}

	internal static unsafe NativeLayouts.vn* CastVmToVn(NativeLayouts.Block24Slot62* a)
	{
		return (NativeLayouts.vn*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock063** GetVoEjPtr(NativeLayouts.Block24Slot32* a)
	{
		return (SylenixInterop.NativeBlock063**)a;
	}

	internal static unsafe NativeLayouts.Layout24Block33* CastVoToVp(NativeLayouts.Block24Slot32* a)
	{
		return (NativeLayouts.Layout24Block33*)a;
	}

	internal static unsafe SylenixInterop.NativeBlock078** GetVqEiPtr(NativeLayouts.Block24Slot39* a)
	{
		return (SylenixInterop.NativeBlock078**)a;
	}

	internal static unsafe NativeLayouts.vr* CastVqToVr(NativeLayouts.Block24Slot39* a)
	{
		return (NativeLayouts.vr*)a;
	}

	internal static unsafe fmGeo.cylinder** GetVsCylinderPtr(NativeLayouts.Block24Slot66* a)
	{
		return (fmGeo.cylinder**)a;
	}

	internal static unsafe NativeLayouts.vt* CastVsToVt(NativeLayouts.Block24Slot66* a)
	{
		return (NativeLayouts.vt*)a;
	}

	internal static unsafe SylenixInterop.vu** GetVvVuPtr(NativeLayouts.vv* a)
	{
		return (SylenixInterop.vu**)a;
	}

	internal static unsafe SylenixInterop.vu** GetVvVuPtrAlt(NativeLayouts.vv* a)
	{
		return (SylenixInterop.vu**)a;
	}

	internal static unsafe NativeLayouts.Layout24Block01* CastVvToVw(NativeLayouts.vv* a)
	{
		return (NativeLayouts.Layout24Block01*)a;
	}

	internal static unsafe NativeLayouts.Layout24Block01* CastVvToVwAlt(NativeLayouts.vv* a)
	{
		return (NativeLayouts.Layout24Block01*)a;
	}

	internal static unsafe void ClearLcRange(NativeLayouts.lc* a, SylenixInterop.NativeBlock114* _First, SylenixInterop.NativeBlock114* _Last)
	{
	}

	internal static unsafe ulong GetLcMaxSize(NativeLayouts.lc* a)
	{
		// A fixed upper bound on the element count, 2^60 - 1. It is the largest count whose byte
		// size in 16-byte elements still fits in 64 bits.
		return 1152921504606846975ul;
	}

	internal static unsafe NativeLayouts.xi* AssignXi(NativeLayouts.xi* a, NativeLayouts.xi* _Al)
	{
		return a;
	}

	internal static unsafe NativeLayouts.xi* CastXjToXi(NativeLayouts.xj* a)
	{
		return (NativeLayouts.xi*)a;
	}

	/// <summary>
	/// Follows the same pattern as DestroySq and DestroyUp: the block and its own first word are
	/// both handed to xpr.
	/// </summary>
	internal static unsafe void DestroyXj(NativeLayouts.xj* a)
	{
		xpr((NativeLayouts.xi*)a, *(long*)a);
	}

	internal static unsafe NativeLayouts.xl* AssignXl(NativeLayouts.xl* a, NativeLayouts.xl* _Al)
	{
		return a;
	}

	internal static unsafe NativeLayouts.xl* CastXmToXl(NativeLayouts.xm* a)
	{
		return (NativeLayouts.xl*)a;
	}

	/// <summary>
	/// The first word is passed to xpt together with the block, as in DestroyXj.
	/// </summary>
	internal static unsafe void DestroyXm(NativeLayouts.xm* a)
	{
		xpt((NativeLayouts.xl*)a, *(long*)a);
	}

	internal static unsafe SylenixInterop.yc** GetYdYcPtr(NativeLayouts.Block24Slot01* a)
	{
		return (SylenixInterop.yc**)a;
	}

	internal static unsafe SylenixInterop.yc** GetYdYcPtrAlt(NativeLayouts.Block24Slot01* a)
	{
		return (SylenixInterop.yc**)a;
	}

	internal static unsafe NativeLayouts.Layout24Block02* CastYdToYe(NativeLayouts.Block24Slot01* a)
	{
		return (NativeLayouts.Layout24Block02*)a;
	}

	internal static unsafe NativeLayouts.Layout24Block02* CastYdToYeAlt(NativeLayouts.Block24Slot01* a)
	{
		return (NativeLayouts.Layout24Block02*)a;
	}

	internal static unsafe NativeLayouts.yg* AssignYg(NativeLayouts.yg* a, NativeLayouts.yg* _Al)
	{
		return a;
	}

	internal static unsafe fmGeo.vector3d** GetYhVector3Ptr(NativeLayouts.Block24Slot70* a)
	{
		return (fmGeo.vector3d**)a;
	}

	internal static unsafe fmGeo.vector3d** GetYhVector3PtrAlt(NativeLayouts.Block24Slot70* a)
	{
		return (fmGeo.vector3d**)a;
	}

	internal static unsafe NativeLayouts.yi* CastYhToYi(NativeLayouts.Block24Slot70* a)
	{
		return (NativeLayouts.yi*)a;
	}

	internal static unsafe NativeLayouts.yi* CastYhToYiAlt(NativeLayouts.Block24Slot70* a)
	{
		return (NativeLayouts.yi*)a;
	}

	internal static unsafe NativeLayouts.yg* CastYhToYg(NativeLayouts.Block24Slot70* a)
	{
		return (NativeLayouts.yg*)a;
	}

	internal static unsafe void ResetYh(NativeLayouts.Block24Slot70* a, NativeLayouts.yg* _Al)
	{
	}

	internal static unsafe fmGeo.point3d** GetYjPoint3Ptr(NativeLayouts.Block24Slot69* a)
	{
		return (fmGeo.point3d**)a;
	}

	internal static unsafe NativeLayouts.yk* CastYjToYk(NativeLayouts.Block24Slot69* a)
	{
		return (NativeLayouts.yk*)a;
	}

	/// <summary>
	/// Compares the stored addresses, which makes it the exact negation of NotEqualDb.
	/// </summary>
	internal static unsafe bool EqualDb(NativeLayouts.Layout8Block18* a, NativeLayouts.Layout8Block18* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe fmGeo.point2d* GetDbPoint2(NativeLayouts.Layout8Block18* a)
	{
		return *(fmGeo.point2d**)a;
	}

	/// <summary>
	/// Stores the point address as the position, so GetDbPoint2 returns _Parg until the word
	/// changes.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block18* InitDbFromPoint2(NativeLayouts.Layout8Block18* a, fmGeo.point2d* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(fmGeo.point2d**)a = _Parg;
		return a;
	}

	/// <summary>
	/// Steps the stored address by 16 bytes, the stride used for point2d elements here. For
	/// example, 4096 becomes 4112.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block86* AdvanceEz(NativeLayouts.Layout8Block86* a)
	{
		*(long*)a = *(long*)a + 16L;
		return a;
	}

	internal static unsafe NativeLayouts.Layout8Block86* InitEzFromPoint2(NativeLayouts.Layout8Block86* a, fmGeo.point2d* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(fmGeo.point2d**)a = _Parg;
		return a;
	}

	internal static unsafe fmGeo.point2d** GetYlPoint2Ptr(NativeLayouts.Block24Slot68* a)
	{
		return (fmGeo.point2d**)a;
	}

	internal static unsafe fmGeo.point2d** GetYlPoint2PtrAlt(NativeLayouts.Block24Slot68* a)
	{
		return (fmGeo.point2d**)a;
	}

	internal static unsafe NativeLayouts.ym* CastYlToYm(NativeLayouts.Block24Slot68* a)
	{
		return (NativeLayouts.ym*)a;
	}

	internal static unsafe NativeLayouts.ym* CastYlToYmAlt(NativeLayouts.Block24Slot68* a)
	{
		return (NativeLayouts.ym*)a;
	}

	internal static unsafe void ResetYl(NativeLayouts.Block24Slot68* a)
	{
	}

	internal static unsafe void ClearKfRange(NativeLayouts.kf* a, fmGeo.point2d* _First, fmGeo.point2d* _Last)
	{
	}

	internal static unsafe NativeLayouts.yt* AssignYt(NativeLayouts.yt* a, NativeLayouts.yt* _Al)
	{
		return a;
	}

	internal static unsafe SylenixInterop.locString** GetYuLocStringPtr(NativeLayouts.Block24Slot10* a)
	{
		return (SylenixInterop.locString**)a;
	}

	internal static unsafe SylenixInterop.locString** GetYuLocStringPtrAlt(NativeLayouts.Block24Slot10* a)
	{
		return (SylenixInterop.locString**)a;
	}

	internal static unsafe NativeLayouts.yt* CastYuToYt(NativeLayouts.Block24Slot10* a)
	{
		return (NativeLayouts.yt*)a;
	}

	internal static unsafe NativeLayouts.zm* AssignZm(NativeLayouts.zm* a, NativeLayouts.zm* _Al)
	{
		return a;
	}

	internal static unsafe NativeLayouts.zm* CastZnToZm(NativeLayouts.zn* a)
	{
		return (NativeLayouts.zm*)a;
	}

	/// <summary>
	/// Hands the block and its first word to xpz, like the other Destroy helpers that pass the
	/// stored pointer.
	/// </summary>
	internal static unsafe void DestroyZn(NativeLayouts.zn* a)
	{
		xpz((NativeLayouts.zm*)a, *(long*)a);
	}

	internal static unsafe NativeLayouts.zz* AssignZz(NativeLayouts.zz* a, NativeLayouts.zz* _Al)
	{
		return a;
	}

	internal static unsafe SylenixInterop.directory** GetAaaDirectoryPtr(NativeLayouts.Block24Slot06* a)
	{
		return (SylenixInterop.directory**)a;
	}

	internal static unsafe SylenixInterop.directory** GetAaaDirectoryPtrAlt(NativeLayouts.Block24Slot06* a)
	{
		return (SylenixInterop.directory**)a;
	}

	internal static unsafe NativeLayouts.zz* CastAaaToZz(NativeLayouts.Block24Slot06* a)
	{
		return (NativeLayouts.zz*)a;
	}

	internal static unsafe NativeLayouts.zz* CastAaaToZzAlt(NativeLayouts.Block24Slot06* a)
	{
		return (NativeLayouts.zz*)a;
	}

	internal static unsafe void ResetAaa(NativeLayouts.Block24Slot06* a)
	{
	}

	/// <summary>
	/// Passes the range from _First to _Last to xos, with the container cast to the zz view as the
	/// third argument.
	/// </summary>
	internal static unsafe void ClearQyRange(NativeLayouts.qy* a, SylenixInterop.directory* _First, SylenixInterop.directory* _Last)
	{
		xos(_First, _Last, (NativeLayouts.zz*)a);
	}

	internal static unsafe bool EqualQz(NativeLayouts.Layout8Block16* a, NativeLayouts.Layout8Block16* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	/// <summary>
	/// Reads the string address held in the first word. EqualQz and NotEqualQz compare these same
	/// words.
	/// </summary>
	internal static unsafe SylenixInterop.@string* GetQzString(NativeLayouts.Layout8Block16* a)
	{
		return *(SylenixInterop.@string**)a;
	}

	/// <summary>
	/// _Off counts elements, not bytes. For example, -2 moves back 64 bytes and 3 moves forward 96.
	/// There is no bounds check.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block84* OffsetRa(NativeLayouts.Layout8Block84* a, long _Off)
	{
		*(long*)a = *(long*)a + _Off * 32L;
		return a;
	}

	/// <summary>
	/// Advances by exactly one 32-byte element, the same as OffsetRa with an offset of 1.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block84* AdvanceRa(NativeLayouts.Layout8Block84* a)
	{
		*(long*)a = *(long*)a + 32L;
		return a;
	}

	/// <summary>
	/// Stores _Parg as the current position. GetRaString then returns it until AdvanceRa or
	/// OffsetRa moves the word.
	/// </summary>
	internal static unsafe NativeLayouts.Layout8Block84* InitRaFromString(NativeLayouts.Layout8Block84* a, SylenixInterop.@string* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(SylenixInterop.@string**)a = _Parg;
		return a;
	}

	internal static unsafe NativeLayouts.StringAllocatorBase* AssignAac(NativeLayouts.StringAllocatorBase* a, NativeLayouts.StringAllocatorBase* _Al)
	{
		return a;
	}

	internal static unsafe SylenixInterop.@string** GetAadStringPtr(NativeLayouts.Block24Slot65* a)
	{
		return (SylenixInterop.@string**)a;
	}

	internal static unsafe SylenixInterop.@string** GetAadStringPtrAlt(NativeLayouts.Block24Slot65* a)
	{
		return (SylenixInterop.@string**)a;
	}

	internal static unsafe NativeLayouts.aae* CastAadToAae(NativeLayouts.Block24Slot65* a)
	{
		return (NativeLayouts.aae*)a;
	}

	/// <summary>
	/// Reinterprets the block in place as a StringAllocatorBase. No memory is copied.
	/// </summary>
	internal static unsafe NativeLayouts.StringAllocatorBase* CastAadToAac(NativeLayouts.Block24Slot65* a)
	{
		return (NativeLayouts.StringAllocatorBase*)a;
	}

	internal static unsafe void ResetSjBxty(NativeLayouts.sj._Bxty* a)
	{
	}

	internal static unsafe NativeLayouts.aag* AssignAag(NativeLayouts.aag* a, NativeLayouts.aag* _Al)
	{
		return a;
	}

	/// <summary>
	/// CastSaToSj and CastSaToAag return the same address under two static types, so both views
	/// share the same bytes.
	/// </summary>
	internal static unsafe NativeLayouts.sj* CastSaToSj(NativeLayouts.sa* a)
	{
		return (NativeLayouts.sj*)a;
	}

	internal static unsafe NativeLayouts.aag* CastSaToAag(NativeLayouts.sa* a)
	{
		return (NativeLayouts.aag*)a;
	}

	internal static unsafe void ClearSaAllocator(NativeLayouts.sa* a, NativeLayouts.aag* _Al)
	{
	}

	internal static unsafe void ResetSkBxty(NativeLayouts.sk._Bxty* a)
	{
	}

	internal static unsafe NativeLayouts.aaj* AssignAaj(NativeLayouts.aaj* a, NativeLayouts.aaj* _Al)
	{
		return a;
	}

	/// <summary>
	/// Like the other Cast helpers, this changes only the static pointer type and never reads the
	/// block.
	/// </summary>
	internal static unsafe NativeLayouts.sk* CastSbToSk(NativeLayouts.sb* a)
	{
		return (NativeLayouts.sk*)a;
	}
}
