/*
 * Bridges managed wrappers and native memory by reading fixed byte offsets of native structures.
 * GCHandle helpers turn a handle word stored in a native struct back into its managed
 * AutonestingModule, BlankModel or CalculationMerger, or free that handle. Observer callbacks use
 * those helpers to unpack native event parameters and raise managed events. The other helpers read
 * and reset native containers through their first three words (begin, end and a third word), and
 * manage native wide strings that keep their size at +16 and capacity at +20.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Frees the GCHandle whose value is the first word of the wrapper and then zeroes that word,
	/// so the stored handle is not left pointing at a freed GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeNativeHandle(msclr.EventRaiserWrapper* handle)
	{
		// The 32-bit word at the wrapper's start is the GCHandle value as an integer; it is
		// widened to IntPtr so GCHandle.FromIntPtr can rebuild the handle.
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Reads the handle word and casts its target to AutonestingModule; the cast throws
	/// InvalidCastException if the handle holds some other type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.AutonestingModule GetAutonestingModule(msclr.EventRaiserWrapper* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.AutonestingModule)gcHandle.Target;
	}

	/// <summary>
	/// Works the same way as GetAutonestingModule: same handle word, same cast.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.AutonestingModule ResolveAutonestingModule(msclr.EventRaiserWrapper* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.AutonestingModule)gcHandle.Target;
	}

	/// <summary>
	/// Empties the polyline by treating its start as an entry list, so the list's storage must sit
	/// at offset 0 of the polyline.
	/// </summary>
	internal static unsafe void ResetPolyline2d(NativeGeometry.polyline2d* polyline)
	{
		ClearEntryList((std.EntryList*)polyline);
	}

	/// <summary>
	/// The slot keeps a pointer to a string at +4, not the string itself; contents are copied into
	/// that string only when the pointer is non-null, so an empty slot silently ignores the value.
	/// </summary>
	internal static unsafe void SetStringValue(NativeCore.genericValue.StringValueSlot* slot, NativeCore.@string* value)
	{
		NativeCore.@string* target = *(NativeCore.@string**)((byte*)slot + 4);
		if (target != null)
			CopyStringContents(target, value);
	}

	/// <summary>
	/// Returns the stored string pointer from +4, which may be null.
	/// </summary>
	internal static unsafe NativeCore.@string* GetStringValue(NativeCore.genericValue.StringValueSlot* slot)
	{
		return *(NativeCore.@string**)((byte*)slot + 4);
	}

	internal static unsafe NativeCore.@string* ReadStringValue(NativeCore.genericValue.StringValueSlot* slot)
	{
		return *(NativeCore.@string**)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns true without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringKind(NativeCore.genericValue.StringValueSlot* slot)
	{
		return true;
	}

	/// <summary>
	/// Returns the same +4 pointer as GetStringValue, untyped.
	/// </summary>
	internal static unsafe void* GetRawPointerValue(NativeCore.genericValue.StringValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	internal static unsafe void* ReadRawPointerValue(NativeCore.genericValue.StringValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	/// <summary>
	/// Bool slots hold the value inline at +4, so this copies one byte, unlike the string slot,
	/// which goes through a pointer.
	/// </summary>
	internal static unsafe void SetBoolValue(NativeCore.genericValue.BoolValueSlot* slot, bool* value)
	{
		*((byte*)slot + 4) = *(byte*)value;
	}

	/// <summary>
	/// Returns the address of the inline byte at +4, not a stored pointer; writes through it change
	/// the slot directly.
	/// </summary>
	internal static unsafe bool* GetBoolValuePtr(NativeCore.genericValue.BoolValueSlot* slot)
	{
		return (bool*)((byte*)slot + 4);
	}

	internal static unsafe bool* ReadBoolValuePtr(NativeCore.genericValue.BoolValueSlot* slot)
	{
		return (bool*)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns false without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBoolKind(NativeCore.genericValue.BoolValueSlot* slot)
	{
		return false;
	}

	/// <summary>
	/// Same address as GetBoolValuePtr, returned untyped.
	/// </summary>
	internal static unsafe void* GetBoolValueAddress(NativeCore.genericValue.BoolValueSlot* slot)
	{
		return (byte*)slot + 4;
	}

	internal static unsafe void* ReadBoolValueAddress(NativeCore.genericValue.BoolValueSlot* slot)
	{
		return (byte*)slot + 4;
	}

	/// <summary>
	/// Process-status slots also store their value inline at +4, here as a 4-byte int copied from
	/// the source.
	/// </summary>
	internal static unsafe void SetProcessStatusValue(NativeCore.genericValue.ProcessStatusSlot* slot, veltezo.processStatus* value)
	{
		*(int*)((byte*)slot + 4) = *(int*)value;
	}

	/// <summary>
	/// Points at the inline int at +4; nothing is dereferenced.
	/// </summary>
	internal static unsafe veltezo.processStatus* GetProcessStatusPtr(NativeCore.genericValue.ProcessStatusSlot* slot)
	{
		return (veltezo.processStatus*)((byte*)slot + 4);
	}

	internal static unsafe veltezo.processStatus* ReadProcessStatusPtr(NativeCore.genericValue.ProcessStatusSlot* slot)
	{
		return (veltezo.processStatus*)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns false without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProcessStatusKind(NativeCore.genericValue.ProcessStatusSlot* slot)
	{
		return false;
	}

	internal static unsafe void* GetProcessStatusAddress(NativeCore.genericValue.ProcessStatusSlot* slot)
	{
		return (byte*)slot + 4;
	}

	internal static unsafe void* ReadProcessStatusAddress(NativeCore.genericValue.ProcessStatusSlot* slot)
	{
		return (byte*)slot + 4;
	}

	/// <summary>
	/// Flag slots differ from bool slots: +4 holds a pointer to the flag, and that pointer is
	/// returned.
	/// </summary>
	internal static unsafe bool* GetFlagValuePtr(NativeCore.genericValue.FlagValueSlot* slot)
	{
		return *(bool**)((byte*)slot + 4);
	}

	internal static unsafe bool* ReadFlagValuePtr(NativeCore.genericValue.FlagValueSlot* slot)
	{
		return *(bool**)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns true without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagKind(NativeCore.genericValue.FlagValueSlot* slot)
	{
		return true;
	}

	/// <summary>
	/// Returns the stored pointer at +4 untyped, as GetFlagValuePtr does.
	/// </summary>
	internal static unsafe void* GetFlagAddress(NativeCore.genericValue.FlagValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	internal static unsafe void* ReadFlagAddress(NativeCore.genericValue.FlagValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	/// <summary>
	/// Puts the string into its empty inline state: capacity 7 at +20, size 0 at +16, and a
	/// terminating null as the first char. A capacity below 8 means the characters live inside the
	/// struct, not on the heap.
	/// </summary>
	internal static unsafe NativeCore.@string* InitEmptyString(NativeCore.@string* text)
	{
		*(int*)((byte*)text + 20) = 7;
		*(int*)((byte*)text + 16) = 0;
		*(char*)text = '\0';
		return text;
	}

	/// <summary>
	/// Initialises an empty inline string first, so AssignWideChars never sees uninitialised size
	/// or capacity words.
	/// </summary>
	internal static unsafe NativeCore.@string* InitStringFromChars(NativeCore.@string* text, char* chars)
	{
		*(int*)((byte*)text + 20) = 7;
		*(int*)((byte*)text + 16) = 0;
		*(char*)text = '\0';
		// Counts chars up to the terminating null; for "abc" end stops three chars past the start,
		// so 3 is passed and the terminator is not counted.
		char* end = chars;
		while (*end != '\0')
			end++;
		AssignWideChars((std.NativeStringBuffer*)text, chars, (uint)(end - chars));
		return text;
	}

	/// <summary>
	/// Same length scan as InitStringFromChars, but the target must already be a valid string
	/// because its current state is not reset first.
	/// </summary>
	internal static unsafe NativeCore.@string* AssignStringFromChars(NativeCore.@string* text, char* chars)
	{
		char* end = chars;
		while (*end != '\0')
			end++;
		AssignWideChars((std.NativeStringBuffer*)text, chars, (uint)(end - chars));
		return text;
	}

	/// <summary>
	/// Equal exactly when GuidsDiffer reports no difference.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreGuidsEqual(NativeCore.Guid* left, NativeCore.Guid* right)
	{
		return !GuidsDiffer(left, right);
	}

	/// <summary>
	/// Every creator release in this class casts to the common base and runs DestroyCreatorBase, so
	/// the base must sit at offset 0 of each creator type.
	/// </summary>
	internal static unsafe void ReleaseNdCreator(Sylenix.Utils.NdCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseNeCreator(Sylenix.Utils.NeCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseNfCreator(Sylenix.Utils.NfCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	internal static unsafe void ReleaseNgCreator(Sylenix.Utils.NgCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	/// <summary>
	/// The vertex list is embedded at +128 of the patch; its begin word is checked, its iterators
	/// orphaned and its storage deleted without a per-element destroy.
	/// </summary>
	internal static unsafe void ClearPatchVertices(NativeGeometry.universalPatch3d* patch)
	{
		std.PatchVertexList* vertices = (std.PatchVertexList*)((byte*)patch + 128);
		if (*(void**)vertices != null)
		{
			OrphanAllIterators((std._Container_base0*)vertices);
			delete(*(void**)vertices);
		}
		*(int*)vertices = 0;
		*(int*)((byte*)vertices + 4) = 0;
		*(int*)((byte*)vertices + 8) = 0;
	}

	/// <summary>
	/// Reads the size word at +16, which counts chars without the terminator.
	/// </summary>
	internal static unsafe uint GetStringLength(std.NativeStringBuffer* buffer)
	{
		return *(uint*)((byte*)buffer + 16);
	}

	/// <summary>
	/// Sets begin, end and third word to zero, the empty-container state every Free and Clear
	/// helper here also leaves behind.
	/// </summary>
	internal static unsafe std.ElementVector* InitEmptyBuffer(std.ElementVector* vector)
	{
		*(int*)vector = 0;
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		return vector;
	}

	/// <summary>
	/// Elements are 28 bytes apart, so position 2 lies 56 bytes past the begin pointer; no bounds
	/// check is made against the end word.
	/// </summary>
	internal static unsafe NativeCore.@string* GetElementAt(std.ElementVector* vector, uint position)
	{
		return (NativeCore.@string*)(*(byte**)vector + position * 28u);
	}

	internal static unsafe std.CollectionBase* InitEmptyCollection(std.CollectionBase* collection)
	{
		*(int*)collection = 0;
		*(int*)((byte*)collection + 4) = 0;
		*(int*)((byte*)collection + 8) = 0;
		return collection;
	}

	/// <summary>
	/// Element count is (end - begin) / 16; begin 0x100 and end 0x140 give 0x40 &gt;&gt; 4 = 4
	/// entries.
	/// </summary>
	internal static unsafe uint GetEntryCount(std.EntryList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 4);
	}

	/// <summary>
	/// Orphans iterators first, then destroys each element between begin and end, then deletes the
	/// storage; the destroy step reads the begin word, so it has to run before the delete.
	/// </summary>
	internal static unsafe void FreeJyContainer(std.JyContainer* container)
	{
		if (*(void**)container != null)
		{
			OrphanAllIterators((std._Container_base0*)container);
			DestroyJyRange(container, *(void**)container, *(void**)((byte*)container + 4));
			delete(*(void**)container);
		}
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)((byte*)container + 8) = 0;
	}

	/// <summary>
	/// Same free sequence as FreeJyContainer, using the Ka range destructor.
	/// </summary>
	internal static unsafe void FreeKaContainer(std.KaContainer* container)
	{
		if (*(void**)container != null)
		{
			OrphanAllIterators((std._Container_base0*)container);
			DestroyKaRange(container, *(void**)container, *(void**)((byte*)container + 4));
			delete(*(void**)container);
		}
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)((byte*)container + 8) = 0;
	}

	/// <summary>
	/// Records are 96 bytes wide; a span of 288 bytes gives 3 records.
	/// </summary>
	internal static unsafe uint GetRecordCount(std.NativeCylinderList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 96);
	}

	/// <summary>
	/// 8-byte elements: (end - begin) &gt;&gt; 3.
	/// </summary>
	internal static unsafe uint GetPairCount(std.NativePlaneList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	internal static unsafe uint GetSlotCount(std.NativeCornerList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	/// <summary>
	/// Empties the list's three words.
	/// </summary>
	internal static unsafe std.DpList* InitEmptyDpList(std.DpList* list)
	{
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// The element range is destroyed through the allocator object at +12, just past the three
	/// pointer words, with a non-scalar iterator tag.
	/// </summary>
	internal static unsafe void FreeDpList(std.DpList* list)
	{
		if (*(void**)list != null)
		{
			OrphanAllIterators((std._Container_base0*)list);
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyDpRange(*(void**)list, *(void**)((byte*)list + 4), (std.NativeAssignableBlock*)((byte*)list + 12), tag);
			delete(*(void**)list);
		}
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
	}

	/// <summary>
	/// The begin iterator is just a copy of the begin word.
	/// </summary>
	internal static unsafe std.DpIterator* GetDpBeginIterator(std.DpList* list, std.DpIterator* iterator)
	{
		*(int*)iterator = *(int*)list;
		return iterator;
	}

	/// <summary>
	/// The end iterator copies the end word at +4.
	/// </summary>
	internal static unsafe std.DpIterator* GetDpEndIterator(std.DpList* list, std.DpIterator* iterator)
	{
		*(int*)iterator = *(int*)((byte*)list + 4);
		return iterator;
	}

	/// <summary>
	/// Dp items are 12 bytes wide; a span of 36 bytes gives 3 items.
	/// </summary>
	internal static unsafe uint GetDpItemCount(std.DpList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 12);
	}

	/// <summary>
	/// These four counts all assume 8-byte elements.
	/// </summary>
	internal static unsafe uint GetDtCount(std.DtList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	internal static unsafe uint GetDwCount(std.DwList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	internal static unsafe uint GetDzCount(std.DzList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	internal static unsafe uint GetEcCount(std.EcList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	/// <summary>
	/// Delegates to ClearKcItems, which destroys each item before releasing storage.
	/// </summary>
	internal static unsafe void ClearKcContainer(std.KcContainer* container)
	{
		ClearKcItems(container);
	}

	/// <summary>
	/// The handle's first word is the string pointer it refers to.
	/// </summary>
	internal static unsafe NativeCore.@string* GetFcValue(std.FcHandle* handle)
	{
		return *(NativeCore.@string**)handle;
	}

	/// <summary>
	/// Dereferences the iterator's single word to reach the item it points at.
	/// </summary>
	internal static unsafe NativeCore.DiItem* GetKbValue(std.DpIterator* iterator)
	{
		return *(NativeCore.DiItem**)iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreKuEqual(std.KuIterator* left, std.KuIterator* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Empties the list's three words.
	/// </summary>
	internal static unsafe std.MxList* InitEmptyMxList(std.MxList* list)
	{
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// Same free pattern as the other containers, using DestroyMxRange.
	/// </summary>
	internal static unsafe void FreeMxList(std.MxList* list)
	{
		if (*(void**)list != null)
		{
			OrphanAllIterators((std._Container_base0*)list);
			DestroyMxRange(list, *(void**)list, *(void**)((byte*)list + 4));
			delete(*(void**)list);
		}
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
	}

	/// <summary>
	/// Begin and end iterators copy the list's first and second words.
	/// </summary>
	internal static unsafe std.MxIterator* GetMxBeginIterator(std.MxList* list, std.MxIterator* iterator)
	{
		*(int*)iterator = *(int*)list;
		return iterator;
	}

	internal static unsafe std.MxIterator* GetMxEndIterator(std.MxList* list, std.MxIterator* iterator)
	{
		*(int*)iterator = *(int*)((byte*)list + 4);
		return iterator;
	}

	/// <summary>
	/// 8-byte elements: (end - begin) &gt;&gt; 3.
	/// </summary>
	internal static unsafe uint GetMxCount(std.MxList* list)
	{
		return (uint)((*(int*)((byte*)list + 4) - *(int*)list) >> 3);
	}

	/// <summary>
	/// Both accessors read the iterator's word as an item pointer.
	/// </summary>
	internal static unsafe NativeCore.IvItem* GetNkValue(std.MxIterator* iterator)
	{
		return *(NativeCore.IvItem**)iterator;
	}

	internal static unsafe NativeCore.IvItem* GetNbValue(std.NbIterator* iterator)
	{
		return *(NativeCore.IvItem**)iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreNbEqual(std.NbIterator* left, std.NbIterator* right)
	{
		return *(int*)left != *(int*)right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreNlEqual(std.NlIterator* left, std.NlIterator* right)
	{
		return *(int*)left != *(int*)right;
	}

	/// <summary>
	/// Empties the list's three words.
	/// </summary>
	internal static unsafe std.NmList* InitEmptyNmList(std.NmList* list)
	{
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
		return list;
	}

	/// <summary>
	/// Frees elements with DestroyNmRange, then the storage, then zeroes the words.
	/// </summary>
	internal static unsafe void FreeNmList(std.NmList* list)
	{
		if (*(void**)list != null)
		{
			OrphanAllIterators((std._Container_base0*)list);
			DestroyNmRange(list, *(void**)list, *(void**)((byte*)list + 4));
			delete(*(void**)list);
		}
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
	}

	/// <summary>
	/// Move-assigns a wide string; self-assignment is skipped, since releasing the target would
	/// also release the source.
	/// </summary>
	internal static unsafe std.NativeStringBuffer* MoveAssignWideString(std.NativeStringBuffer* target, std.NativeStringBuffer* source)
	{
		if (target != source)
		{
			// Capacity of 8 or more means the first word is a heap pointer, which must be deleted
			// before the target is reset to empty.
			if (8u <= *(uint*)((byte*)target + 20))
				delete(*(void**)target);
			*(int*)((byte*)target + 20) = 7;
			*(int*)((byte*)target + 16) = 0;
			*(char*)target = '\0';

			// A source with capacity below 8 keeps its chars inline, so they are copied: size 3
			// copies 3 * 2 + 2 = 8 bytes including the terminator. A heap source instead hands its
			// pointer over and nulls its own, leaving one owner.
			if (*(uint*)((byte*)source + 20) < 8u)
			{
				memmove(target, source, (uint)(*(int*)((byte*)source + 16) * 2 + 2));
			}
			else
			{
				*(void**)target = *(void**)source;
				*(void**)source = null;
			}
			*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
			*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);

			*(int*)((byte*)source + 20) = 7;
			*(int*)((byte*)source + 16) = 0;
			*(char*)source = '\0';
		}
		// Size and capacity are copied after the data, and the source is then reset to the empty
		// inline state so its later destruction frees nothing.
		return target;
	}

	internal static unsafe std.NativeAssignableValue* AssignLgIterator(std.NativeAssignableValue* target, std.NativeAssignableValue* source)
	{
		return target;
	}

	internal static unsafe std.NativeAssignableRecord* AssignLiIterator(std.NativeAssignableRecord* target, std.NativeAssignableRecord* source)
	{
		return target;
	}

	internal static unsafe std.NativeAssignableBlock* AssignLkIterator(std.NativeAssignableBlock* target, std.NativeAssignableBlock* source)
	{
		return target;
	}

	/// <summary>
	/// Walks items 16 bytes at a time from begin to end, destroying each, then deletes the block
	/// and zeroes the three words.
	/// </summary>
	internal static unsafe void ClearKcItems(std.KcContainer* container)
	{
		if (*(void**)container != null)
		{
			OrphanAllIterators((std._Container_base0*)container);
			byte* item = *(byte**)container;
			byte* end = *(byte**)((byte*)container + 4);
			while (item != end)
			{
				DestroyKcItem((NativeCore.KcItem*)item);
				item += 16;
			}
			delete(*(void**)container);
		}
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)((byte*)container + 8) = 0;
	}

	internal static unsafe std.NativeAssignableToken* AssignLpIterator(std.NativeAssignableToken* target, std.NativeAssignableToken* source)
	{
		return target;
	}

	internal static unsafe std.NativeAssignableHandle* AssignLsIterator(std.NativeAssignableHandle* target, std.NativeAssignableHandle* source)
	{
		return target;
	}

	/// <summary>
	/// Moves one Mx list into another; the early return for the same list keeps the list from
	/// freeing its own storage.
	/// </summary>
	internal static unsafe void MoveAssignMxList(std.MxList* target, std.MxList* source)
	{
		if (target == source)
			return;

		// The target's current elements and storage are released first so they don't leak when its
		// words are overwritten.
		if (*(void**)target != null)
		{
			OrphanAllIterators((std._Container_base0*)target);
			DestroyMxRange(target, *(void**)target, *(void**)((byte*)target + 4));
			delete(*(void**)target);
		}
		*(int*)target = 0;
		*(int*)((byte*)target + 4) = 0;
		*(int*)((byte*)target + 8) = 0;

		// Proxies are swapped before the words move so iterator bookkeeping follows the storage.
		// The source is zeroed afterwards, so only the target owns the block.
		SwapAllProxies((std._Container_base0*)target, (std._Container_base0*)source);
		*(int*)target = *(int*)source;
		*(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
		*(int*)source = 0;
		*(int*)((byte*)source + 4) = 0;
		*(int*)((byte*)source + 8) = 0;
	}

	/// <summary>
	/// Iterators are identical when their single words hold the same address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreNbIdentical(std.NbIterator* left, std.NbIterator* right)
	{
		return *(int*)left == *(int*)right;
	}

	/// <summary>
	/// Deletes storage after orphaning iterators but runs no element destructors, then zeroes the
	/// three words.
	/// </summary>
	internal static unsafe void ClearEntryList(std.EntryList* list)
	{
		if (*(void**)list != null)
		{
			OrphanAllIterators((std._Container_base0*)list);
			delete(*(void**)list);
		}
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
	}

	/// <summary>
	/// Releases the whole buffer in one delete.
	/// </summary>
	internal static unsafe void ReleaseLgBuffer(std.NativeAssignableValue* allocator, NativeCore.RangeIterator* buffer, uint count)
	{
		delete(buffer);
	}

	internal static unsafe void ReleaseLiBuffer(std.NativeAssignableRecord* allocator, NativeCore.RecordItem* buffer, uint count)
	{
		delete(buffer);
	}

	internal static unsafe void ReleaseNnBuffer(std.NativeNoOpCopyB* allocator, NativeCore.IvItem* buffer, uint count)
	{
		delete(buffer);
	}

	internal static unsafe void ReleaseNpBuffer(std.NativeNoOpCopyC* allocator, NativeCore.genericValue* buffer, uint count)
	{
		delete(buffer);
	}

	/// <summary>
	/// True only when the pointer falls in [data, data + size); the terminator slot and any spare
	/// capacity count as outside.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointerInWideString(std.NativeStringBuffer* buffer, char* pointer)
	{
		if (pointer == null)
			return false;

		// Data lives on the heap when capacity is 8 or more, otherwise inline at the struct's
		// start.
		char* data = 8u <= *(uint*)((byte*)buffer + 20) ? *(char**)buffer : (char*)buffer;
		if (pointer < data)
			return false;
		return data + *(int*)((byte*)buffer + 16) > pointer;
	}

	/// <summary>
	/// Same steps as ClearEntryList.
	/// </summary>
	internal static unsafe void ClearEntryStorage(std.EntryList* list)
	{
		if (*(void**)list != null)
		{
			OrphanAllIterators((std._Container_base0*)list);
			delete(*(void**)list);
		}
		*(int*)list = 0;
		*(int*)((byte*)list + 4) = 0;
		*(int*)((byte*)list + 8) = 0;
	}

	/// <summary>
	/// Allocates a 32-byte holder and builds it from the string. If construction throws, the raw
	/// memory is freed and the exception rethrown, so nothing leaks. If allocation returns null,
	/// null is stored as the holder.
	/// </summary>
	internal static unsafe NativeCore.genericValue* CreateGenericString(NativeCore.genericValue* target, NativeCore.@string* value)
	{
		NativeCore.genericValue.StringHolder* memory = (NativeCore.genericValue.StringHolder*)AllocateNative(32u);
		NativeCore.genericValue.StringHolder* holder = null;
		if (memory != null)
		{
			try
			{
				holder = ConstructStringHolder(memory, value);
			}
			catch
			{
				FreeRawPointer(memory);
				throw;
			}
		}
		*(NativeCore.genericValue.StringHolder**)target = holder;
		return target;
	}

	/// <summary>
	/// Moves [first, last) into uninitialised memory at destination using the list's allocator at
	/// +12, and returns what UninitializedMoveIv returns.
	/// </summary>
	internal static unsafe NativeCore.IvItem* InsertIvRange(std.MxList* list, NativeCore.IvItem* first, NativeCore.IvItem* last, NativeCore.IvItem* destination)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveIv(first, last, destination, (std.NativeNoOpCopyB*)((byte*)list + 12), null, tag);
	}

	/// <summary>
	/// Same as InsertIvRange, for generic values using the Nm list's allocator at +12.
	/// </summary>
	internal static unsafe NativeCore.genericValue* InsertGenericRange(std.NmList* list, NativeCore.genericValue* first, NativeCore.genericValue* last, NativeCore.genericValue* destination)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveGeneric(first, last, destination, (std.NativeNoOpCopyC*)((byte*)list + 12), null, tag);
	}

	/// <summary>
	/// Grows capacity only when it differs from newCapacity and the current size still fits; a size
	/// larger than the request returns at once.
	/// </summary>
	internal static unsafe void ReserveWideStringCapacity(std.NativeStringBuffer* buffer, uint newCapacity)
	{
		uint size = *(uint*)((byte*)buffer + 16);
		if (size > newCapacity || *(uint*)((byte*)buffer + 20) == newCapacity)
			return;

		// When GrowWideString succeeds, the old size is written back and a null placed after it,
		// so the string keeps its contents and stays terminated. For example, size 5 puts the null
		// at index 5 of the new data.
		if (GrowWideString(buffer, newCapacity, true))
		{
			*(uint*)((byte*)buffer + 16) = size;
			char* data = 8u <= *(uint*)((byte*)buffer + 20) ? *(char**)buffer : (char*)buffer;
			data[size] = '\0';
		}
	}

	/// <summary>
	/// Double slots keep a pointer at +4, which is returned.
	/// </summary>
	internal static unsafe double* GetDoublePtr(NativeCore.genericValue.DoubleValueSlot* slot)
	{
		return *(double**)((byte*)slot + 4);
	}

	internal static unsafe double* ReadDoublePtr(NativeCore.genericValue.DoubleValueSlot* slot)
	{
		return *(double**)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns true without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDoubleKind(NativeCore.genericValue.DoubleValueSlot* slot)
	{
		return true;
	}

	/// <summary>
	/// Same pointer as GetDoublePtr, untyped.
	/// </summary>
	internal static unsafe void* GetDoubleAddress(NativeCore.genericValue.DoubleValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	internal static unsafe void* ReadDoubleAddress(NativeCore.genericValue.DoubleValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	/// <summary>
	/// Clears only the word at +4; the first word is left as it was.
	/// </summary>
	internal static unsafe NativeCore.ElementPointer* ResetIkHandle(NativeCore.ElementPointer* pointer)
	{
		*(int*)((byte*)pointer + 4) = 0;
		return pointer;
	}

	/// <summary>
	/// Reports a value when the word at +4 is non-zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasOeValue(NativeCore.OeHandle* handle)
	{
		return *(int*)((byte*)handle + 4) != 0;
	}

	/// <summary>
	/// Copies the struct field by field at fixed offsets, skipping the bytes between fields: 4-7,
	/// 21-23, 36-39 and 90-91.
	/// </summary>
	internal static unsafe veltezo.connectorParams* AssignConnectorParams(veltezo.connectorParams* target, veltezo.connectorParams* source)
	{
		byte* to = (byte*)target;
		byte* from = (byte*)source;

		*(int*)to = *(int*)from;
		*(double*)(to + 8) = *(double*)(from + 8);
		*(int*)(to + 16) = *(int*)(from + 16);
		*(to + 20) = *(from + 20);
		*(double*)(to + 24) = *(double*)(from + 24);
		*(int*)(to + 32) = *(int*)(from + 32);
		// Copies the six doubles at offsets 40, 48, 56, 64, 72 and 80.
		for (int offset = 40; offset <= 80; offset += 8)
			*(double*)(to + offset) = *(double*)(from + offset);
		*(to + 88) = *(from + 88);
		*(to + 89) = *(from + 89);
		*(int*)(to + 92) = *(int*)(from + 92);
		*(double*)(to + 96) = *(double*)(from + 96);
		return target;
	}

	internal static unsafe void ReleaseOmCreator(Sylenix.Utils.OmCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	/// <summary>
	/// The managed object pointer sits at +8 of the params. It is shifted by 8 to form the wrapper
	/// id, and zero stays zero, so a null object looks up id 0.
	/// </summary>
	internal static unsafe void RaiseObjectAdded(Sylenix.Dental.blankModelObserver* observer, NativeCore.iRefObj* sender, char* propertyName, veltezo.objParams* pParams)
	{
		int managedPointer = *(int*)((byte*)pParams + 8);
		// For example, a pointer value of 0x1000 looks up wrapper id 0x1008.
		int wrapperId = managedPointer != 0 ? managedPointer + 8 : 0;
		object managed = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(wrapperId);
		// The observer keeps the BlankModel's GCHandle at +32; the model is both the object
		// raising the event and its sender argument.
		msclr.BlankModelHandle* model = (msclr.BlankModelHandle*)((byte*)observer + 32);
		ResolveBlankModel(model).raise_ObjectAdded(GetBlankModel(model), managed);
	}

	/// <summary>
	/// Same wrapper lookup as RaiseObjectAdded, raising ObjectRemoved instead.
	/// </summary>
	internal static unsafe void RaiseObjectRemoved(Sylenix.Dental.blankModelObserver* observer, NativeCore.iRefObj* sender, char* propertyName, veltezo.objParams* pParams)
	{
		int managedPointer = *(int*)((byte*)pParams + 8);
		int wrapperId = managedPointer != 0 ? managedPointer + 8 : 0;
		object managed = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(wrapperId);
		msclr.BlankModelHandle* model = (msclr.BlankModelHandle*)((byte*)observer + 32);
		ResolveBlankModel(model).raise_ObjectRemoved(GetBlankModel(model), managed);
	}

	/// <summary>
	/// The property name is copied into a managed string up to its null terminator before
	/// FieldChanged is raised.
	/// </summary>
	internal static unsafe void RaiseFieldChanged(Sylenix.Dental.blankModelObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.fieldChangeParams* pParams)
	{
		msclr.BlankModelHandle* model = (msclr.BlankModelHandle*)((byte*)observer + 32);
		ResolveBlankModel(model).raise_FieldChanged(GetBlankModel(model), new string(prop));
	}

	/// <summary>
	/// Rebuilds the GCHandle from the first word and casts its target to BlankModel.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.BlankModel GetBlankModel(msclr.BlankModelHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.BlankModel)gcHandle.Target;
	}

	/// <summary>
	/// Same lookup and cast as GetBlankModel.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.BlankModel ResolveBlankModel(msclr.BlankModelHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.BlankModel)gcHandle.Target;
	}

	internal static unsafe void ReleasePcCreator(Sylenix.Utils.PcCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	/// <summary>
	/// Increments the counter at +4 through IncrementCounter and returns the value read after that.
	/// </summary>
	internal static unsafe uint GetMergerObserverState(Sylenix.Dental.CalculationMergerObserver* observer)
	{
		uint* counter = (uint*)((byte*)observer + 4);
		IncrementCounter(counter);
		return *counter;
	}

	/// <summary>
	/// Reads the 4-byte word just before the observer's address, so the observer must sit inside a
	/// larger block with that word in front.
	/// </summary>
	internal static unsafe uint GetMergerObserverOwnerId(Sylenix.Dental.CalculationMergerObserver* observer)
	{
		return *(uint*)((byte*)observer - 4);
	}

	/// <summary>
	/// Passes the address 4 bytes into the observer as the NativeCore.observer that raises the
	/// event.
	/// </summary>
	internal static unsafe void ForwardMergerEvent(Sylenix.Dental.CalculationMergerObserver* observer, int id, NativeCore.iRefObj* pSender, char* prop, NativeCore.iEventParams* pParams)
	{
		RaiseObserverEvent((NativeCore.observer*)((byte*)observer + 4), id, pSender, prop, pParams);
	}

	internal static unsafe void RaiseMergerStatusChanged(Sylenix.Dental.CalculationMergerObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.calcstatusChangeParams* pParams)
	{
		// The native status is the int at +4 of the params.
		veltezo.calculationMerger.eCalculationStatus calcStatus = (veltezo.calculationMerger.eCalculationStatus)(*(int*)((byte*)pParams + 4));

		// Start, suspend and done map to their managed states; any other value, including unknown
		// ones, becomes Canceled.
		Sylenix.Dental.MergerStatus status;
		if (calcStatus == veltezo.calculationMerger.eCalculationStatus.eStatus_start)
			status = Sylenix.Dental.MergerStatus.Started;
		else if (calcStatus == veltezo.calculationMerger.eCalculationStatus.eStatus_suspend)
			status = Sylenix.Dental.MergerStatus.Suspended;
		else if (calcStatus == veltezo.calculationMerger.eCalculationStatus.eStatus_done)
			status = Sylenix.Dental.MergerStatus.Done;
		else
			status = Sylenix.Dental.MergerStatus.Canceled;

		// The merger's GCHandle lives at +32 of the observer.
		msclr.CalculationMergerHandle* merger = (msclr.CalculationMergerHandle*)((byte*)observer + 32);
		ResolveCalculationMerger(merger).raise_MergerStatusChanged(GetCalculationMerger(merger), status);
	}

	internal static unsafe void RaiseMessageOutput(Sylenix.Dental.CalculationMergerObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.msgOutParams* pParams)
	{
		// The message text is read through the pointer at +4; the two flag bytes at +8 and +9 are
		// true when non-zero.
		string message = new string(*(char**)((byte*)pParams + 4));
		bool playSound = *((byte*)pParams + 8) != 0;
		bool showDialog = *((byte*)pParams + 9) != 0;
		msclr.CalculationMergerHandle* merger = (msclr.CalculationMergerHandle*)((byte*)observer + 32);
		ResolveCalculationMerger(merger).raise_MessageOutput(GetCalculationMerger(merger), message, playSound, showDialog);
	}

	/// <summary>
	/// Passes the two ints at +4 and +8 to ProgressOutput in that order.
	/// </summary>
	internal static unsafe void RaiseProgressOutput(Sylenix.Dental.CalculationMergerObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.progressOutParams* pParams)
	{
		msclr.CalculationMergerHandle* merger = (msclr.CalculationMergerHandle*)((byte*)observer + 32);
		ResolveCalculationMerger(merger).raise_ProgressOutput(GetCalculationMerger(merger), *(int*)((byte*)pParams + 4), *(int*)((byte*)pParams + 8));
	}

	/// <summary>
	/// The button set comes from +8. The answer is written back to +12 of the same params, so the
	/// native caller reads it once this returns.
	/// </summary>
	internal static unsafe void RaiseQuestionOutput(Sylenix.Dental.CalculationMergerObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.msgQuestionParams* pParams)
	{
		string message = new string(*(char**)((byte*)pParams + 4));
		Sylenix.Dental.Buttons buttons = (Sylenix.Dental.Buttons)(*(int*)((byte*)pParams + 8));
		msclr.CalculationMergerHandle* merger = (msclr.CalculationMergerHandle*)((byte*)observer + 32);
		*(int*)((byte*)pParams + 12) = (int)ResolveCalculationMerger(merger).raise_QuestionOutput(GetCalculationMerger(merger), message, buttons);
	}

	/// <summary>
	/// Frees the merger's GCHandle and zeroes the stored word so it is not reused.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeMergerHandle(msclr.CalculationMergerHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Casts the handle's target to CalculationMerger.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.CalculationMerger GetCalculationMerger(msclr.CalculationMergerHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.CalculationMerger)gcHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Sylenix.Dental.CalculationMerger ResolveCalculationMerger(msclr.CalculationMergerHandle* handle)
	{
		GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
		return (Sylenix.Dental.CalculationMerger)gcHandle.Target;
	}

	internal static unsafe void ReleasePoCreator(Sylenix.Utils.PoCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}

	/// <summary>
	/// Destroys the elements, deletes the storage and zeroes the three words.
	/// </summary>
	internal static unsafe void ClearJzContainer(std.JzContainer* container)
	{
		if (*(void**)container != null)
		{
			OrphanAllIterators((std._Container_base0*)container);
			DestroyJzRange(container, *(void**)container, *(void**)((byte*)container + 4));
			delete(*(void**)container);
		}
		*(int*)container = 0;
		*(int*)((byte*)container + 4) = 0;
		*(int*)((byte*)container + 8) = 0;
	}

	/// <summary>
	/// Int slots keep a pointer at +4, which is returned.
	/// </summary>
	internal static unsafe int* GetIntPtr(NativeCore.genericValue.IntValueSlot* slot)
	{
		return *(int**)((byte*)slot + 4);
	}

	internal static unsafe int* ReadIntPtr(NativeCore.genericValue.IntValueSlot* slot)
	{
		return *(int**)((byte*)slot + 4);
	}

	/// <summary>
	/// Returns true without reading the slot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIntKind(NativeCore.genericValue.IntValueSlot* slot)
	{
		return true;
	}

	/// <summary>
	/// Same pointer as GetIntPtr, untyped.
	/// </summary>
	internal static unsafe void* GetIntAddress(NativeCore.genericValue.IntValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	internal static unsafe void* ReadIntAddress(NativeCore.genericValue.IntValueSlot* slot)
	{
		return *(void**)((byte*)slot + 4);
	}

	/// <summary>
	/// Destroys the creator through its shared base.
	/// </summary>
	internal static unsafe void ReleasePqCreator(Sylenix.Utils.PqCreator* creator)
	{
		DestroyCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
	}
}
