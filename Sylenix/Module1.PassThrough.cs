/*
 * Unsafe helpers over native memory layouts. Most methods reinterpret a pointer as another layout
 * type, read or write the 8-byte address stored at its start, move that address by a fixed stride,
 * or forward to another Module1 routine. Iterator-like wrappers hold one raw address in their
 * first word, so equality, dereference, advance and initialization all work on that single word.
 * Element access and counting use fixed element sizes of 16, 24, 40 or 48 bytes. Allocation
 * helpers turn an element count into a byte count, treat counts past a fixed limit separately, and
 * pick between two allocation routines by size. Several methods have empty bodies or return their
 * argument unchanged.
 */
using System.Runtime.InteropServices;

using fmdental;
using fmGeo;

using Sylenix.Utils;
using SylenixInterop;
using NativeLayouts;

internal partial class Module1
{
	/// <summary>
	/// Reads the first 8 bytes of the pointed-to structure as an address and reports whether it is
	/// non-zero. The pointer itself is dereferenced with no check, so it must be valid. The result
	/// is marshalled as a one-byte value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotNull(lsMachineTypePropertiesSetPtr* pointer)
	{
		return *(long*)pointer != 0L;
	}

	/// <summary>
	/// Each ReleaseManagedObject overload reinterprets its buffer as managedObjectCreatorBase* at
	/// the same address and passes it to FreeManagedObject. No offset is applied, so
	/// FreeManagedObject reads the buffer's first bytes as that base layout. The overloads differ
	/// only in the pointer type they accept.
	/// </summary>
	internal unsafe static void ReleaseManagedObject(NativeBuffer37* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer38* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer26* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer25* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	/// <summary>
	/// Passes the slot, reinterpreted as point3d*, to ajqf. It then returns the same pointer so
	/// that calls can be chained.
	/// </summary>
	internal unsafe static slotAdjust* ResetSlotAdjust(slotAdjust* slot)
	{
		Module1.ajqf((point3d*)slot);
		return slot;
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer27* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer31* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer30* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer32* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	internal unsafe static void ReleaseManagedObject(NativeBuffer33* buffer)
	{
		Module1.FreeManagedObject((managedObjectCreatorBase*)buffer);
	}

	/// <summary>
	/// Compares the 8-byte addresses stored at the start of the two wrappers, not the elements they
	/// refer to. Two distinct wrappers holding the same address compare equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Block8Slot27* iterator, Block8Slot27* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	/// <summary>
	/// Dereferences by returning the stored address itself, typed as NativeBlock073*. It makes no
	/// null or range check, so a wrapper holding an end position yields an address past the last
	/// element.
	/// </summary>
	internal unsafe static NativeBlock073* GetValue(Block8Slot27* iterator)
	{
		return (NativeBlock073*)(*(long*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Block8Slot26* iterator, Block8Slot26* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static NativeBlock071* GetValue(Block8Slot26* iterator)
	{
		return (NativeBlock071*)(*(long*)iterator);
	}

	/// <summary>
	/// The bvc comparisons below use the same single-word test. IsEqual is the exact negation of
	/// IsNotEqual for any pair of inputs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(bvc* iterator, bvc* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(bvc* iterator, bvc* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	/// <summary>
	/// Adds 32 bytes to the stored address, giving a pointer that starts after the node's first 32
	/// bytes. For example, a stored address of 0x1000 yields 0x1020.
	/// </summary>
	internal unsafe static NativeBlock051* GetSentinel(bvc* iterator)
	{
		return (NativeBlock051*)(*(long*)iterator + 32L);
	}

	/// <summary>
	/// Copies only the first 8-byte word of tree into result, so result then holds the address that
	/// tree begins with. Nothing else in tree is read, and result is returned so the call can be
	/// chained.
	/// </summary>
	internal unsafe static bvc* CopyAssign(bvx* tree, bvc* result)
	{
		*(long*)result = *(long*)tree;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Block8Slot22* iterator, Block8Slot22* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static NativeBlock051* GetValue(Block8Slot22* iterator)
	{
		return (NativeBlock051*)(*(long*)iterator);
	}

	internal unsafe static NativeBlock051* GetValue(Layout8Block56* iterator)
	{
		return (NativeBlock051*)(*(long*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Block8Slot28* iterator, Block8Slot28* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static NativeBlock074* GetValue(Block8Slot28* iterator)
	{
		return (NativeBlock074*)(*(long*)iterator);
	}

	/// <summary>
	/// Uses the same one-word copy as the other CopyAssign overloads: the first word of source
	/// becomes the iterator's position.
	/// </summary>
	internal unsafe static Block8Slot27* CopyAssign(bwb* source, Block8Slot27* result)
	{
		*(long*)result = *(long*)source;
		return result;
	}

	internal unsafe static Block8Slot26* CopyAssign(bwc* source, Block8Slot26* result)
	{
		*(long*)result = *(long*)source;
		return result;
	}

	/// <summary>
	/// Applies the same 32-byte offset as the bvc overload, here to the address held in the first
	/// word of header.
	/// </summary>
	internal unsafe static ahy* GetSentinel(abr* header)
	{
		return (ahy*)(*(long*)header + 32L);
	}

	/// <summary>
	/// Indexes with a 24-byte stride from the base address held in the container's first word. For
	/// example, position 3 on a base of 0x2000 gives 0x2000 + 72 = 0x2048. _Pos is cast to long
	/// before the multiply, and no bounds check is made.
	/// </summary>
	internal unsafe static NativeValueBlock* GetElementAt(bwd* container, ulong _Pos)
	{
		return (NativeValueBlock*)((long)_Pos * 24L + *(long*)container);
	}

	/// <summary>
	/// Forwards the container unchanged to acec.
	/// </summary>
	internal unsafe static void Clear(bwd* container)
	{
		Module1.acec(container);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Block8Slot05* iterator, Block8Slot05* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static objectInfo* GetValue(Block8Slot05* iterator)
	{
		return (objectInfo*)(*(long*)iterator);
	}

	/// <summary>
	/// Uses a 16-byte stride from the container's stored base address. Position 3 on a base of
	/// 0x2000 gives 0x2030. There is no bounds check.
	/// </summary>
	internal unsafe static NativeBlock074* GetElementAt(bwf* container, ulong _Pos)
	{
		return (NativeBlock074*)((long)_Pos * 16L + *(long*)container);
	}

	/// <summary>
	/// Makes the iterator's position equal to the container's first word, which is the same base
	/// address that GetElementAt uses for position 0.
	/// </summary>
	internal unsafe static Block8Slot28* CopyAssign(bwf* container, Block8Slot28* result)
	{
		*(long*)result = *(long*)container;
		return result;
	}

	/// <summary>
	/// PushBackValue and AppendValue forward to two different routines, acac and acae, passing the
	/// same arguments. Which routine runs depends on which of the two is called.
	/// </summary>
	internal unsafe static void PushBackValue(bwf* container, NativeBlock074* _Val)
	{
		Module1.acac(container, _Val);
	}

	internal unsafe static void AppendValue(bwf* container, NativeBlock074* _Val)
	{
		Module1.acae(container, _Val);
	}

	/// <summary>
	/// DestroyStorage forwards to acej, and ReleaseStorage below forwards to acel. Each receives
	/// its container unchanged.
	/// </summary>
	internal unsafe static void DestroyStorage(bwf* container)
	{
		Module1.acej(container);
	}

	internal unsafe static Block8Slot22* CopyAssign(bwg* container, Block8Slot22* result)
	{
		*(long*)result = *(long*)container;
		return result;
	}

	internal unsafe static Layout8Block56* CopyAssign(bwg* container, Layout8Block56* result)
	{
		*(long*)result = *(long*)container;
		return result;
	}

	internal unsafe static void ReleaseStorage(bwg* container)
	{
		Module1.acel(container);
	}

	/// <summary>
	/// Uses the same 16-byte-stride indexing as the bwf overload, applied to the address stored at
	/// the start of oh.
	/// </summary>
	internal unsafe static NativeBlock022* GetElementAt(oh* container, ulong _Pos)
	{
		return (NativeBlock022*)((long)_Pos * 16L + *(long*)container);
	}

	internal unsafe static void PushBackValue(oh* container, NativeBlock022* _Val)
	{
		Module1.acax(container, _Val);
	}

	internal unsafe static void AppendValue(oh* container, NativeBlock022* _Val)
	{
		Module1.acaz(container, _Val);
	}

	/// <summary>
	/// Uses the 16-byte-stride indexing for om. Position 0 returns the stored base address itself.
	/// </summary>
	internal unsafe static NativeBlock023* GetElementAt(om* container, ulong _Pos)
	{
		return (NativeBlock023*)((long)_Pos * 16L + *(long*)container);
	}

	internal unsafe static void PushBackValue(om* container, NativeBlock023* _Val)
	{
		Module1.acbe(container, _Val);
	}

	internal unsafe static void AppendValue(om* container, NativeBlock023* _Val)
	{
		Module1.acbg(container, _Val);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(Layout8Block34* iterator, Layout8Block34* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static AfaEntry* GetValue(Layout8Block34* iterator)
	{
		return (AfaEntry*)(*(long*)iterator);
	}

	internal unsafe static @string* GetStringPointer(Layout8Block84* holder)
	{
		return (@string*)(*(long*)holder);
	}

	internal unsafe static @string* PassThroughString(@string* _Ptr)
	{
		return _Ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(Block8Slot27* iterator, Block8Slot27* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	/// <summary>
	/// Moves the stored address forward by 16 bytes in place and returns the same wrapper, so one
	/// step covers one 16-byte element. For example, 0x2000 becomes 0x2010.
	/// </summary>
	internal unsafe static Block8Slot27* Advance(Block8Slot27* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	/// <summary>
	/// Stores _Parg as the position. _Pvector is not read, so the wrapper keeps no link to its
	/// container.
	/// </summary>
	internal unsafe static Block8Slot27* InitializeAt(Block8Slot27* iterator, NativeBlock073* _Parg, _Container_base0* _Pvector)
	{
		*(long*)iterator = (long)_Parg;
		return iterator;
	}

	/// <summary>
	/// Reinterprets the start of source as a pointer-to-pointer, so its first word is read as an
	/// element address by whoever dereferences the result.
	/// </summary>
	internal unsafe static NativeBlock073** AsPointerArray(Block24Slot35* source)
	{
		return (NativeBlock073**)source;
	}

	/// <summary>
	/// Reinterprets source as a bwk* at the same address with no adjustment.
	/// </summary>
	internal unsafe static bwk* AsBaseIterator(Block24Slot35* source)
	{
		return (bwk*)source;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(Block8Slot26* iterator, Block8Slot26* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	internal unsafe static Block8Slot26* Advance(Block8Slot26* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal unsafe static Block8Slot26* InitializeAt(Block8Slot26* iterator, NativeBlock071* _Parg, _Container_base0* _Pvector)
	{
		*(long*)iterator = (long)_Parg;
		return iterator;
	}

	internal unsafe static NativeBlock071** AsPointerArray(Block24Slot34* source)
	{
		return (NativeBlock071**)source;
	}

	internal unsafe static bwm* AsBaseIterator(Block24Slot34* source)
	{
		return (bwm*)source;
	}

	internal unsafe static NativeValueBlock** AsPointerArray(Block24Slot63* source)
	{
		return (NativeValueBlock**)source;
	}

	internal unsafe static NativeValueBlock** AsPointerArray2(Block24Slot63* source)
	{
		return (NativeValueBlock**)source;
	}

	/// <summary>
	/// Forwards the wrapper, reinterpreted as bxi*, to acfi, and returns the same pointer.
	/// DestroyNodeAlt further down forwards to acna instead.
	/// </summary>
	internal unsafe static bvc* DestroyNode(bvc* node)
	{
		Module1.acfi((bxi*)node);
		return node;
	}

	/// <summary>
	/// Stores the node address as the position. _Plist is not read.
	/// </summary>
	internal unsafe static bvc* InitializeAt(bvc* iterator, bwo* _Pnode, bwp* _Plist)
	{
		*(long*)iterator = (long)_Pnode;
		return iterator;
	}

	/// <summary>
	/// Returns the address held in the list's first word, typed as bwo**. GetHeadPrevPointer and
	/// GetHeadNextPointer add 8 and 16 bytes to this same address.
	/// </summary>
	internal unsafe static bwo** GetHeadPointer(bwp* list)
	{
		return (bwo**)(*(long*)list);
	}

	/// <summary>
	/// These As* casts apply no offset. The result aliases the same memory as source, so writes
	/// through either view affect both.
	/// </summary>
	internal unsafe static bwp* AsListBase(bwq* source)
	{
		return (bwp*)source;
	}

	internal unsafe static bwp* AsListBase2(bwq* source)
	{
		return (bwp*)source;
	}

	internal unsafe static bwr* AsHeadBase(bwq* source)
	{
		return (bwr*)source;
	}

	/// <summary>
	/// Reads the node address from the list's first word and frees it through DeallocateNode, which
	/// releases 48 bytes. The list's first word is left holding that address, so it has to be
	/// replaced before it is used again.
	/// </summary>
	internal unsafe static void DeallocateHead(bwq* list)
	{
		Module1.DeallocateNode((bxp*)list, (bwo*)(*(long*)list));
	}

	/// <summary>
	/// Stores the pointer returned by aciw(tree, _Keyval) into result's first word, then returns
	/// result.
	/// </summary>
	internal unsafe static bvc* InsertNode(bvx* tree, bvc* result, NativeBlock051* _Keyval)
	{
		*(long*)result = (long)Module1.aciw(tree, _Keyval);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual2(Block8Slot22* iterator, Block8Slot22* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	/// <summary>
	/// Advances by 16 bytes in place, the same step used for the other 16-byte element wrappers.
	/// </summary>
	internal unsafe static Block8Slot22* Advance(Block8Slot22* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal unsafe static Block8Slot22* InitializeAt(Block8Slot22* iterator, NativeBlock051* _Parg, _Container_base0* _Pvector)
	{
		*(long*)iterator = (long)_Parg;
		return iterator;
	}

	internal unsafe static Layout8Block56* Advance(Layout8Block56* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal unsafe static Layout8Block56* InitializeAt(Layout8Block56* iterator, NativeBlock051* _Parg, _Container_base0* _Pvector)
	{
		*(long*)iterator = (long)_Parg;
		return iterator;
	}

	internal unsafe static NativeBlock051** AsPointerArray(Block24Slot30* source)
	{
		return (NativeBlock051**)source;
	}

	internal unsafe static NativeBlock051** AsPointerArray2(Block24Slot30* source)
	{
		return (NativeBlock051**)source;
	}

	internal unsafe static Layout24Block31* AsNodeBase(Block24Slot30* source)
	{
		return (Layout24Block31*)source;
	}

	internal unsafe static Layout24Block31* AsNodeBase2(Block24Slot30* source)
	{
		return (Layout24Block31*)source;
	}

	/// <summary>
	/// Has an empty body; nothing is released or changed.
	/// </summary>
	internal unsafe static void NoOpRelease(Block24Slot30* source)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual2(Block8Slot28* iterator, Block8Slot28* _Right)
	{
		return *(long*)iterator != *(long*)_Right;
	}

	internal unsafe static Block8Slot28* Advance(Block8Slot28* iterator)
	{
		*(long*)iterator = *(long*)iterator + 16L;
		return iterator;
	}

	internal unsafe static Block8Slot28* InitializeAt(Block8Slot28* iterator, NativeBlock074* _Parg, _Container_base0* _Pvector)
	{
		*(long*)iterator = (long)_Parg;
		return iterator;
	}

	internal unsafe static NativeBlock074** AsPointerArray(Block24Slot36* source)
	{
		return (NativeBlock074**)source;
	}

	internal unsafe static NativeBlock074** AsPointerArray2(Block24Slot36* source)
	{
		return (NativeBlock074**)source;
	}

	internal unsafe static bwv* AsHeadBase(Block24Slot36* source)
	{
		return (bwv*)source;
	}

	internal unsafe static bww* AsNodeBase(Block24Slot36* source)
	{
		return (bww*)source;
	}

	/// <summary>
	/// Applies the same 32-byte offset from the header's stored address as the abr overload.
	/// </summary>
	internal unsafe static ahy* GetSentinel(fx* header)
	{
		return (ahy*)(*(long*)header + 32L);
	}

	/// <summary>
	/// Forwards the header, reinterpreted as ahc*, to xlj, and returns it. DestroyHeaderAlt further
	/// down forwards to acpd instead.
	/// </summary>
	internal unsafe static abr* DestroyHeader(abr* header)
	{
		Module1.xlj((ahc*)header);
		return header;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(Block8Slot05* iterator, Block8Slot05* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	/// <summary>
	/// Steps by 48 bytes rather than the 16 used by most Advance overloads. For example, a position
	/// of 0x3000 moves to 0x3030.
	/// </summary>
	internal unsafe static Block8Slot05* AdvanceByNode(Block8Slot05* iterator)
	{
		*(long*)iterator = *(long*)iterator + 48L;
		return iterator;
	}

	/// <summary>
	/// Has an empty body, so the range is left untouched. This differs from the DestroyRange
	/// overloads, which forward their range to a routine.
	/// </summary>
	internal unsafe static void IgnoreRange(bwf* container, NativeBlock074* first, NativeBlock074* last)
	{
	}

	/// <summary>
	/// Passes the range first and the container, reinterpreted as bxk*, last to aciz.
	/// </summary>
	internal unsafe static void DestroyRange(bwg* container, NativeBlock051* _First, NativeBlock051* _Last)
	{
		Module1.aciz(_First, _Last, (bxk*)container);
	}

	internal unsafe static void IgnoreRange(oh* container, NativeBlock022* first, NativeBlock022* last)
	{
	}

	internal unsafe static void IgnoreRange(om* container, NativeBlock023* first, NativeBlock023* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqual(Layout8Block34* iterator, Layout8Block34* _Right)
	{
		return *(long*)iterator == *(long*)_Right;
	}

	/// <summary>
	/// Steps by 40 bytes, so 0x3000 moves to 0x3028. This stride differs from both the 16-byte and
	/// 48-byte wrappers.
	/// </summary>
	internal unsafe static Layout8Block34* AdvanceByNode(Layout8Block34* iterator)
	{
		*(long*)iterator = *(long*)iterator + 40L;
		return iterator;
	}

	internal unsafe static @string* GetValue(Layout8Block16* holder)
	{
		return (@string*)(*(long*)holder);
	}

	internal unsafe static bwk* AsNodeBase(bxc* source)
	{
		return (bwk*)source;
	}

	/// <summary>
	/// The NoOpAssign overloads have empty bodies, so neither argument is read or written.
	/// </summary>
	internal unsafe static void NoOpAssign(Block8Slot27* iterator, Block8Slot27* _Right)
	{
	}

	internal unsafe static bwm* AsNodeBase(bxd* source)
	{
		return (bwm*)source;
	}

	internal unsafe static void NoOpAssign(Block8Slot26* iterator, Block8Slot26* _Right)
	{
	}

	internal unsafe static bxe* AsSetBase(Block24Slot63* source)
	{
		return (bxe*)source;
	}

	internal unsafe static bxe* AsSetBase2(Block24Slot63* source)
	{
		return (bxe*)source;
	}

	internal unsafe static bxf* AsSetNode(Block24Slot63* source)
	{
		return (bxf*)source;
	}

	internal unsafe static void NoOpRelease(Block24Slot63* source)
	{
	}

	internal unsafe static bxh* AsMapBase(bxg* source)
	{
		return (bxh*)source;
	}

	internal unsafe static bxh* AsMapBase2(bxg* source)
	{
		return (bxh*)source;
	}

	internal unsafe static bwr* AsHeadBase(bxg* source)
	{
		return (bwr*)source;
	}

	internal unsafe static bwp* AsHeadPointer(bxh* source)
	{
		return (bwp*)source;
	}

	internal unsafe static bwp* AsHeadPointer2(bxh* source)
	{
		return (bwp*)source;
	}

	internal unsafe static bxi* InitializeAt(bxi* iterator, bwo* _Pnode, bwp* _Plist)
	{
		*(long*)iterator = (long)_Pnode;
		return iterator;
	}

	/// <summary>
	/// Reinterprets the list as bxp* and forwards to the 48-byte DeallocateNode overload.
	/// </summary>
	internal unsafe static void DeallocateNode(bwq* list, bwo* _Pnode)
	{
		Module1.DeallocateNode((bxp*)list, _Pnode);
	}

	/// <summary>
	/// Returns _Val unchanged; tree is not read.
	/// </summary>
	internal unsafe static NativeBlock051* PassThroughValue(bvx* tree, NativeBlock051* _Val)
	{
		return _Val;
	}

	internal unsafe static Layout24Block31* AsNodeBase(bxj* source)
	{
		return (Layout24Block31*)source;
	}

	internal unsafe static Layout24Block31* AsNodeBase2(bxj* source)
	{
		return (Layout24Block31*)source;
	}

	internal unsafe static void NoOpAssign(Block8Slot22* iterator, Block8Slot22* _Right)
	{
	}

	internal unsafe static bxk* AsNodeNode(Block24Slot30* source)
	{
		return (bxk*)source;
	}

	internal unsafe static bwv* AsHeadBase(bxl* source)
	{
		return (bwv*)source;
	}

	internal unsafe static bww* AsNodeBase(bxl* source)
	{
		return (bww*)source;
	}

	internal unsafe static void NoOpAssign(Block8Slot28* iterator, Block8Slot28* _Right)
	{
	}

	internal unsafe static bwv* AsHeadBase2(Block24Slot36* source)
	{
		return (bwv*)source;
	}

	internal unsafe static void NoOpRelease(Block24Slot36* source)
	{
	}

	internal unsafe static uq* AsLinkBase(up* source)
	{
		return (uq*)source;
	}

	/// <summary>
	/// Passes the range, with the container reinterpreted as bxf*, to acjd.
	/// </summary>
	internal unsafe static void DestroyRange(bwd* container, NativeValueBlock* _First, NativeValueBlock* _Last)
	{
		Module1.acjd(_First, _Last, (bxf*)container);
	}

	/// <summary>
	/// Skips null p. Otherwise it runs akwj on p first and then calls delete with a size of 80
	/// bytes, an order that keeps p in use only before its memory is released. The deleter argument
	/// is not read.
	/// </summary>
	internal unsafe static void ReleaseCalibrationMethod(bxn* deleter, fixtureCalibrationMethod* p)
	{
		if (p != null)
		{
			Module1.akwj(p);
			delete(p, 80UL);
		}
	}

	internal unsafe static void NoOpAssign(Block8Slot05* iterator, Block8Slot05* _Right)
	{
	}

	internal unsafe static void DestroyRange(bwf* container, NativeBlock074* _First, NativeBlock074* _Last)
	{
		Module1.acje(_First, _Last, (bww*)container);
	}

	internal unsafe static void NoOpAssign(Layout8Block34* iterator, Layout8Block34* _Right)
	{
	}

	/// <summary>
	/// Always runs akwj. Memory is released only when bit 0 of flags is set: flags 1 or 3 free it,
	/// while 0 or 2 do not. The same pointer is returned in both cases, so after a freeing call it
	/// must not be dereferenced.
	/// </summary>
	internal unsafe static void* DeleteCalibrationMethod(fixtureCalibrationMethod* method, uint flags)
	{
		Module1.akwj(method);
		bool shouldFree = (flags & 1U) != 0U;
		if (shouldFree)
		{
			delete(method, 80UL);
		}
		return method;
	}

	internal unsafe static bxe* AsSetBase(bxo* source)
	{
		return (bxe*)source;
	}

	internal unsafe static bxe* AsSetBase2(bxo* source)
	{
		return (bxe*)source;
	}

	internal unsafe static bxf* AsSetNode(bxo* source)
	{
		return (bxf*)source;
	}

	internal unsafe static bxp* AsAllocatorBase(bwq* source)
	{
		return (bxp*)source;
	}

	/// <summary>
	/// Replaces the list's first word with the pointer returned by acgy(list). acgy receives the
	/// list before that word is overwritten.
	/// </summary>
	internal unsafe static void ResetHeadNode(bwq* list)
	{
		*(long*)list = (long)Module1.acgy(list);
	}

	internal unsafe static NativeBlock051* PassThroughValue(NativeBlock051* _Val)
	{
		return _Val;
	}

	internal unsafe static bxk* AsNodeNode(bxj* source)
	{
		return (bxk*)source;
	}

	internal unsafe static bwv* AsHeadBase2(bxl* source)
	{
		return (bwv*)source;
	}

	internal unsafe static uq* AsLinkBase(abn* source)
	{
		return (uq*)source;
	}

	internal unsafe static bxp* AsAllocatorBase(bxh* source)
	{
		return (bxp*)source;
	}

	/// <summary>
	/// Returns the address 16 bytes past the head address held in the list's first word.
	/// </summary>
	internal unsafe static bwo** GetHeadNextPointer(bwp* list)
	{
		return (bwo**)(*(long*)list + 16L);
	}

	/// <summary>
	/// Returns the address 8 bytes past the same head address.
	/// </summary>
	internal unsafe static bwo** GetHeadPrevPointer(bwp* list)
	{
		return (bwo**)(*(long*)list + 8L);
	}

	/// <summary>
	/// Converts a node count to bytes at 48 bytes per node.
	/// </summary>
	internal unsafe static bwo* AllocateNodes(bxp* allocator, ulong _Count)
	{
		ulong size = _Count * 48UL;
		void* memory;
		// 384307168202282325 is the largest count whose 48-byte product fits in 64 bits, since
		// 384307168202282325 × 48 = 18446744073709551600. Any larger count requests ulong.MaxValue
		// bytes from xzx instead of using a wrapped product. The same limit is returned by
		// MaxSize(bvx*).
		if (384307168202282325UL < _Count)
		{
			size = ulong.MaxValue;
			memory = xzx(ulong.MaxValue);
		}
		else
		{
			// Within range, 4096 bytes or more go to xzx, smaller non-zero sizes go to @new, and
			// zero returns null. For example, 100 nodes is 4800 bytes and goes to xzx, while 10
			// nodes is 480 bytes and goes to @new.
			bool isLarge = size >= 4096UL;
			if (isLarge)
			{
				memory = xzx(size);
			}
			else
			{
				bool isNonEmpty = size != 0UL;
				if (isNonEmpty)
				{
					memory = @new(size);
				}
				else
				{
					memory = null;
				}
			}
		}
		return (bwo*)memory;
	}

	/// <summary>
	/// Passes result to aclw with false and a default _Not_a_node_tag, then returns result.
	/// </summary>
	internal unsafe static bxr* InsertNodeFromValue(bvx* tree, bxr* result, NativeBlock051* _Val)
	{
		_Not_a_node_tag _Not_a_node_tag = default(_Not_a_node_tag);
		Module1.aclw(tree, result, false, _Val, _Not_a_node_tag);
		return result;
	}

	internal unsafe static bwp* PassThroughHead(bwp* _Val)
	{
		return _Val;
	}

	internal unsafe static bwk* PassThroughNode(bwk* _Val)
	{
		return _Val;
	}

	internal unsafe static bwm* PassThroughNode(bwm* _Val)
	{
		return _Val;
	}

	internal unsafe static bwv* PassThroughNode(bwv* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeBlock074* PassThroughPointer(NativeBlock074* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock074* PassThroughPointer2(NativeBlock074* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock074* PassThroughPointer3(NativeBlock074* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NativeBlock074* PassThroughPointer4(NativeBlock074* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Layout24Block31* PassThroughNode(Layout24Block31* _Val)
	{
		return _Val;
	}

	internal unsafe static Layout24Block31* PassThroughNode2(Layout24Block31* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeBlock022* PassThroughPointer(NativeBlock022* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock022* PassThroughPointer2(NativeBlock022* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock022* PassThroughPointer3(NativeBlock022* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock023* PassThroughPointer(NativeBlock023* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock023* PassThroughPointer2(NativeBlock023* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock023* PassThroughPointer3(NativeBlock023* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Calls delete with 48 bytes, the same per-node byte count that AllocateNodes uses. _Al is not
	/// read.
	/// </summary>
	internal unsafe static void DeallocateNode(bxp* _Al, bwo* _Ptr)
	{
		delete(_Ptr, 48UL);
	}

	internal unsafe static NativeBlock051* PassThroughValue2(NativeBlock051* _Val)
	{
		return _Val;
	}

	internal unsafe static bwo** PassThroughNodePointer(bwo** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the address stored at source into the word at _Ptr. The allocator is not read.
	/// </summary>
	internal unsafe static void CopyNodePointer(bxp* allocator, bwo** _Ptr, bwo** source)
	{
		*(long*)_Ptr = *(long*)source;
	}

	/// <summary>
	/// Returns a constant; the argument is not read. AlwaysFalse below does the same with false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlwaysTrue(genericValue.bvf* value)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlwaysFalse(genericValue.bvd* value)
	{
		return false;
	}

	internal unsafe static bxf* PassThroughNode(bxf* node)
	{
		return node;
	}

	/// <summary>
	/// Passes the range and destination to acms with the container reinterpreted as bww*.
	/// CopyRangeReturnEnd uses acmm instead and returns that routine's pointer.
	/// </summary>
	internal unsafe static void CopyRange(bwf* container, NativeBlock074* _First, NativeBlock074* _Last, NativeBlock074* _Dest)
	{
		Module1.acms(_First, _Last, _Dest, (bww*)container);
	}

	internal unsafe static NativeBlock074* CopyRangeReturnEnd(bwf* container, NativeBlock074* _First, NativeBlock074* _Last, NativeBlock074* _Dest)
	{
		return Module1.acmm(_First, _Last, _Dest, (bww*)container);
	}

	/// <summary>
	/// 1152921504606846975 is 2^60 − 1, the largest count whose 16-byte product fits in 64 bits. It
	/// matches the limit checked in AllocateValues.
	/// </summary>
	internal unsafe static ulong MaxSize(bwf* container)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static NativeBlock074* AllocateValues(bww* allocator, ulong _Count)
	{
		ulong size = _Count * 16UL;
		void* memory;
		if (1152921504606846975UL < _Count)
		{
			size = ulong.MaxValue;
			memory = xzx(ulong.MaxValue);
		}
		else
		{
			bool isLarge = size >= 4096UL;
			if (isLarge)
			{
				memory = xzx(size);
			}
			else
			{
				bool isNonEmpty = size != 0UL;
				if (isNonEmpty)
				{
					memory = @new(size);
				}
				else
				{
					memory = null;
				}
			}
		}
		return (NativeBlock074*)memory;
	}

	internal unsafe static bww* PassThroughNode(bww* node)
	{
		return node;
	}

	internal unsafe static bxk* PassThroughNode(bxk* node)
	{
		return node;
	}

	/// <summary>
	/// Forwards to acmt with the container reinterpreted as aay*. The om overloads further down use
	/// acmu and acmq with aax* in the same pattern.
	/// </summary>
	internal unsafe static void CopyRange(oh* container, NativeBlock022* _First, NativeBlock022* _Last, NativeBlock022* _Dest)
	{
		Module1.acmt(_First, _Last, _Dest, (aay*)container);
	}

	internal unsafe static NativeBlock022* CopyRangeReturnEnd(oh* container, NativeBlock022* _First, NativeBlock022* _Last, NativeBlock022* _Dest)
	{
		return Module1.acmo(_First, _Last, _Dest, (aay*)container);
	}

	internal unsafe static ulong MaxSize(oh* container)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Uses the same 16-byte allocation scheme and count limit as the bww overload, returning
	/// NativeBlock022*.
	/// </summary>
	internal unsafe static NativeBlock022* AllocateValues(aay* allocator, ulong _Count)
	{
		ulong size = _Count * 16UL;
		void* memory;
		if (1152921504606846975UL < _Count)
		{
			size = ulong.MaxValue;
			memory = xzx(ulong.MaxValue);
		}
		else
		{
			bool isLarge = size >= 4096UL;
			if (isLarge)
			{
				memory = xzx(size);
			}
			else
			{
				bool isNonEmpty = size != 0UL;
				if (isNonEmpty)
				{
					memory = @new(size);
				}
				else
				{
					memory = null;
				}
			}
		}
		return (NativeBlock022*)memory;
	}

	internal unsafe static void CopyRange(om* container, NativeBlock023* _First, NativeBlock023* _Last, NativeBlock023* _Dest)
	{
		Module1.acmu(_First, _Last, _Dest, (aax*)container);
	}

	internal unsafe static NativeBlock023* CopyRangeReturnEnd(om* container, NativeBlock023* _First, NativeBlock023* _Last, NativeBlock023* _Dest)
	{
		return Module1.acmq(_First, _Last, _Dest, (aax*)container);
	}

	internal unsafe static ulong MaxSize(om* container)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Uses the same 16-byte allocation scheme again for NativeBlock023. Zero elements returns
	/// null.
	/// </summary>
	internal unsafe static NativeBlock023* AllocateValues(aax* allocator, ulong _Count)
	{
		ulong size = _Count * 16UL;
		void* memory;
		if (1152921504606846975UL < _Count)
		{
			size = ulong.MaxValue;
			memory = xzx(ulong.MaxValue);
		}
		else
		{
			bool isLarge = size >= 4096UL;
			if (isLarge)
			{
				memory = xzx(size);
			}
			else
			{
				bool isNonEmpty = size != 0UL;
				if (isNonEmpty)
				{
					memory = @new(size);
				}
				else
				{
					memory = null;
				}
			}
		}
		return (NativeBlock023*)memory;
	}

	internal unsafe static bwr* AsHeadBase2(bwq* source)
	{
		return (bwr*)source;
	}

	internal unsafe static ulong MaxSize(aax* allocator)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Reinterprets source as aax* at the same address, with no offset.
	/// </summary>
	internal unsafe static aax* AsVectorAllocator(Block24Slot21* source)
	{
		return (aax*)source;
	}

	internal unsafe static ulong MaxSize(aay* allocator)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static aay* AsVectorAllocator(Block24Slot20* source)
	{
		return (aay*)source;
	}

	internal unsafe static ulong MaxSize(bww* allocator)
	{
		return 1152921504606846975UL;
	}

	internal unsafe static bww* AsNodeBase2(Block24Slot36* source)
	{
		return (bww*)source;
	}

	/// <summary>
	/// The tag argument is not read, so this overload calls the same routine as the four-argument
	/// CopyRange.
	/// </summary>
	internal unsafe static void CopyRange(bwf* container, NativeBlock074* _First, NativeBlock074* _Last, NativeBlock074* _Dest, IteratorCategoryTag2 tag)
	{
		Module1.acms(_First, _Last, _Dest, (bww*)container);
	}

	internal unsafe static void CopyRange(oh* container, NativeBlock022* _First, NativeBlock022* _Last, NativeBlock022* _Dest, IteratorCategoryTag2 tag)
	{
		Module1.acmt(_First, _Last, _Dest, (aay*)container);
	}

	internal unsafe static void CopyRange(om* container, NativeBlock023* _First, NativeBlock023* _Last, NativeBlock023* _Dest, IteratorCategoryTag2 tag)
	{
		Module1.acmu(_First, _Last, _Dest, (aax*)container);
	}

	internal unsafe static bwr* AsHeadBase2(bxg* source)
	{
		return (bwr*)source;
	}

	internal unsafe static aax* AsVectorAllocator(afy* source)
	{
		return (aax*)source;
	}

	internal unsafe static aay* AsVectorAllocator(aga* source)
	{
		return (aay*)source;
	}

	internal unsafe static bww* AsNodeBase2(bxl* source)
	{
		return (bww*)source;
	}

	/// <summary>
	/// These PassThroughPointer overloads return their argument unchanged, with no conversion or
	/// check.
	/// </summary>
	internal unsafe static bool* PassThroughPointer(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** PassThroughPointer(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* PassThroughPointer(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static slotAdjust* PassThroughPointer(slotAdjust* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bxs* PassThroughNode(bxs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has an empty body; _Ptr is neither read nor released.
	/// </summary>
	internal unsafe static void NoOpDeallocate(bxp* allocator, bwo** _Ptr)
	{
	}

	internal unsafe static bwr* PassThroughNode(bwr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static bwo** PassThroughNodePointer2(bwo** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the address each argument points at and divides the byte difference by 16. For
	/// example, 0x2000 and 0x2050 give 80 / 16 = 5. Signed arithmetic means a _Last before _First
	/// yields a negative count.
	/// </summary>
	internal unsafe static long CountBetween(NativeBlock074** _First, NativeBlock074** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	internal unsafe static long CountBetween(NativeBlock022** _First, NativeBlock022** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	internal unsafe static long CountBetween(NativeBlock023** _First, NativeBlock023** _Last)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	internal unsafe static bvc* DestroyNodeAlt(bvc* node)
	{
		Module1.acna((bxi*)node);
		return node;
	}

	internal unsafe static bxp* PassThroughAllocator(bxp* allocator)
	{
		return allocator;
	}

	internal unsafe static void NoOpTag(bvx* tree, _Not_a_node_tag tag)
	{
	}

	internal unsafe static uo* PassThroughNode(uo* node)
	{
		return node;
	}

	internal unsafe static NativeBlock051* PassThroughValue3(NativeBlock051* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeBlock051* PassThroughPointer(NativeBlock051* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NativeValueBlock* PassThroughPointer(NativeValueBlock* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static NativeBlock074* PassThroughPointer5(NativeBlock074* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The tag is not read, and the result matches the two-argument CountBetween for the same
	/// inputs.
	/// </summary>
	internal unsafe static long CountBetween(NativeBlock074** _First, NativeBlock074** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	/// <summary>
	/// The offset is not read; _Src comes back unchanged.
	/// </summary>
	internal unsafe static NativeBlock074* PassThroughPointer(NativeBlock074* _Src, long offset)
	{
		return _Src;
	}

	/// <summary>
	/// Writes _UIt into the word that _It points at, replacing whatever address was stored there.
	/// </summary>
	internal unsafe static void SetIteratorPointer(NativeBlock074** _It, NativeBlock074* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal unsafe static NativeBlock022* PassThroughPointer4(NativeBlock022* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long CountBetween(NativeBlock022** _First, NativeBlock022** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	internal unsafe static NativeBlock022* PassThroughPointer(NativeBlock022* _Src, long offset)
	{
		return _Src;
	}

	internal unsafe static void SetIteratorPointer(NativeBlock022** _It, NativeBlock022* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal unsafe static NativeBlock023* PassThroughPointer4(NativeBlock023* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static long CountBetween(NativeBlock023** _First, NativeBlock023** _Last, random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) / 16L;
	}

	internal unsafe static NativeBlock023* PassThroughPointer(NativeBlock023* _Src, long offset)
	{
		return _Src;
	}

	internal unsafe static void SetIteratorPointer(NativeBlock023** _It, NativeBlock023* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	/// <summary>
	/// Returns the same count limit that AllocateNodes checks, which is the largest 48-byte node
	/// count that fits in 64 bits.
	/// </summary>
	internal unsafe static ulong MaxSize(bvx* tree)
	{
		return 384307168202282325UL;
	}

	/// <summary>
	/// Forwards the header, reinterpreted as ahc*, to acpd, and returns it.
	/// </summary>
	internal unsafe static abr* DestroyHeaderAlt(abr* header)
	{
		Module1.acpd((ahc*)header);
		return header;
	}

	/// <summary>
	/// Returns _Val reinterpreted as ulong* at the same address; the list is not read.
	/// </summary>
	internal unsafe static ulong* PassThroughPointer(fy* list, ahy* _Val)
	{
		return (ulong*)_Val;
	}

	/// <summary>
	/// Forwards the list, reinterpreted as uo*, and the new node to xpk.
	/// </summary>
	internal unsafe static void ResetNodeLink(fy* list, abq* _Newnode)
	{
		Module1.xpk((uo*)list, _Newnode);
	}
}
