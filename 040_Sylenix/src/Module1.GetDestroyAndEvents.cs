/*
 * Provides raw-memory helpers for native containers, strings and value holders, plus callbacks
 * that turn native observer events into events on managed objects. Every pointer is treated as a
 * 32-bit word, and a container header is three words: start at offset 0, end at offset 4 and a
 * third word at offset 8. The release helpers free storage and then zero the header. The event
 * handlers read fields from a parameter block, look up the managed wrapper, and raise an event on
 * the object reached through a GCHandle word 32 bytes into the observer. That GCHandle word must
 * stay valid until the matching Free helper zeroes it.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Copies the start word (offset 0) of the list into result and returns result, so the call can
    /// be used inside a larger expression.
    /// </summary>
    internal static std.IntCell* CopyFirstField(std.EntryList* list, std.IntCell* result)
    {
        *(int*)result = *(int*)list;
        return result;
    }

    /// <summary>
    /// Copies the end word at offset 4 into result and returns result. With CopyFirstField it gives
    /// the half-open range [start, end).
    /// </summary>
    internal static std.IntCell* CopySecondField(std.EntryList* list, std.IntCell* result)
    {
        *(int*)result = *(int*)((nint)list + 4);
        return result;
    }

    internal static bool IsNotEqual(std.IntHandle* left, std.IntHandle* right)
    {
        // Only the first word of each handle takes part in the comparison, so two handles that
        // point at the same address count as equal.
        return *(int*)left != *(int*)right;
    }

    internal static uint GetElementCount(std.PointVector* vector)
    {
        // Gives the number of 24-byte elements between start and end, e.g. start 1000 and end 1072
        // give 72 / 24 = 3. An empty vector has start equal to end and gives 0.
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 24);
    }

    internal static NativeGeometry.point2d* GetBeginPoint(std.IntCell* cell)
    {
        // Treats the word held in the cell as the address of a point2d. It is not checked for
        // zero.
        return (NativeGeometry.point2d*)(*(int*)cell);
    }

    /// <summary>
    /// Zeroes all three header words so the list starts empty with no storage. Nothing it held
    /// before is freed, so it should only be used on fresh memory.
    /// </summary>
    internal static std.EcList* ResetBuffer(std.EcList* list)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
        return list;
    }

    internal static void ReleasePointBuffer(std.EcList* list)
    {
        // A zero start word means no storage was ever allocated. The destroy and delete steps are
        // then skipped and only the header is cleared.
        if (*(int*)list != 0)
        {
            // Iterators are orphaned before the elements are destroyed, so that none of them stay
            // attached to storage that is about to be freed.
            OrphanIterators((std._Container_base0*)list);
            // Destroys each element in [start, end) before the block is freed. The third word
            // plays no part here, because only the constructed elements lie between start and end.
            DestroyScrewChannelRange(list, (NativeCore.NativeScrewChannel*)(*(int*)list), (NativeCore.NativeScrewChannel*)(*(int*)((nint)list + 4)));
            // Frees the block through the start pointer. The zeroing below then makes a second
            // call see start 0 and do nothing more than rewrite zeros.
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
    }

    internal static uint GetHandleCount(std.HandleVector* vector)
    {
        // Counts 8-byte elements by shifting the byte span right by 3, e.g. a span of 64 bytes
        // gives 8.
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) >> 3);
    }

    internal static uint GetIndexCount(std.ConnectorVector* vector)
    {
        // Uses the same 8-byte step as GetHandleCount, so a span of 24 bytes gives 3 entries.
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) >> 3);
    }

    internal static std.NativeCopyableValue* CopyAssignVector(std.NativeCopyableValue* target, std.NativeCopyableValue* source)
    {
        // Returns target as it is; source is not read and no memory is written.
        return target;
    }

    internal static void FreePointVector(std.EcList* list)
    {
        // Does the same work as ReleasePointBuffer: orphan the iterators, destroy [start, end),
        // free the block, then zero the header.
        if (*(int*)list != 0)
        {
            OrphanIterators((std._Container_base0*)list);
            DestroyScrewChannelRange(list, (NativeCore.NativeScrewChannel*)(*(int*)list), (NativeCore.NativeScrewChannel*)(*(int*)((nint)list + 4)));
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
    }

    internal static std.NativeAssignableCell* AssignNodeAllocator(std.NativeAssignableCell* target, std.NativeAssignableCell* source)
    {
        // Returns target without reading source, so the allocator state at target stays as it was.
        return target;
    }

    internal static void DeallocateNode(std.NativeAssignableCell* allocator, NativeCore.NativeScrewChannel* node, uint count)
    {
        // Frees the node block whatever the count. The count parameter is not read.
        delete((void*)node);
    }

    internal static std.NativeAssignableSlot* AssignIteratorSelf(std.NativeAssignableSlot* target, std.NativeAssignableSlot* source)
    {
        // Returns target unchanged; nothing is copied from source.
        return target;
    }

    internal static std.NativeAssignableEntry* AssignAllocatorSelf(std.NativeAssignableEntry* target, std.NativeAssignableEntry* source)
    {
        // Returns target unchanged; nothing is copied from source.
        return target;
    }

    internal static NativeCore.NativeScrewChannel* UninitCopyNodes(std.EcList* list, std.IteratorPair first, std.IteratorPair last, NativeCore.NativeScrewChannel* destination)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        // Passes the allocator stored 12 bytes into the list, together with a default iterator tag
        // that selects the non-scalar copy overload. Each element from first up to last is
        // constructed into raw memory at destination.
        return UninitCopyScrewChannels(first, last, destination, (std.NativeAssignableCell*)((nint)list + 12), tag);
    }

    internal static NativeCore.NativeScrewChannel* UninitCopyNodeRange(std.EcList* list, NativeCore.NativeScrewChannel* first, NativeCore.NativeScrewChannel* last, NativeCore.NativeScrewChannel* destination)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        // Same as UninitCopyNodes but takes raw pointers for the source range. It also passes an
        // extra 0 argument to the range helper.
        return UninitCopyScrewChannelRange(first, last, destination, (std.NativeAssignableCell*)((nint)list + 12), 0, tag);
    }

    internal static NativeCore.NativeScrewChannel* GetIteratorBase(std.IteratorPair* iterator)
    {
        // Reads the iterator's first word as the address of the node it refers to.
        return (NativeCore.NativeScrewChannel*)(*(int*)iterator);
    }

    internal static bool IsIteratorDifferent(std.IteratorPair* left, std.IteratorPair* right)
    {
        // Iterators are compared only by their first word, i.e. the element address they hold.
        return *(int*)left != *(int*)right;
    }

    internal static void DestroyManagedCreatorA(Sylenix.Utils.ManagedCreatorA* creator)
    {
        // Casting to the base pointer expects the base part to sit at offset 0 of the creator,
        // since the address is not moved.
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void DestroyManagedCreatorB(Sylenix.Utils.ManagedCreatorB* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void DestroyManagedCreatorC(Sylenix.Utils.ManagedCreatorC* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void DestroyManagedCreatorD(Sylenix.Utils.ManagedCreatorD* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void DestroyManagedCreatorE(Sylenix.Utils.ManagedCreatorE* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    /// <summary>
    /// Fills a lower-denture parameter block in place and returns it. The diameter is written to
    /// both offsets 16 and 24, and every other field gets a fixed value.
    /// </summary>
    internal static veltezo.connectorProfileParamsLowerDenture* InitLowerDentureParams(veltezo.connectorProfileParamsLowerDenture* parameters, double diameter)
    {
        *(int*)parameters = 0;
        // The angle at offset 8 is set up through InitAngle with 0.0, not by writing raw bytes.
        InitAngle((NativeCore.angle*)((nint)parameters + 8), 0.0);
        *(double*)((nint)parameters + 16) = diameter;
        *(double*)((nint)parameters + 24) = diameter;
        *(double*)((nint)parameters + 32) = 0.3;
        *(int*)((nint)parameters + 40) = 0;
        *(int*)((nint)parameters + 44) = 3;
        *(int*)((nint)parameters + 48) = 3;
        *(double*)((nint)parameters + 56) = 5.0;
        *(double*)((nint)parameters + 64) = 5.0;
        *(double*)((nint)parameters + 72) = 0.0;
        *(sbyte*)((nint)parameters + 80) = 1;
        *(sbyte*)((nint)parameters + 81) = 0;
        // Offsets 80 and 81 are single bytes (1 and 0). Returning the pointer lets a caller
        // construct and pass on the block in one expression.
        return parameters;
    }

    internal static void DestroyManagedCreatorF(Sylenix.Utils.ManagedCreatorF* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void ReleaseDoubleVector(std.DoubleVector* vector)
    {
        // Follows the same release order as the other buffer helpers: orphan the iterators,
        // destroy the doubles in [start, end), free the block, then always clear the three header
        // words.
        if (*(int*)vector != 0)
        {
            OrphanIterators((std._Container_base0*)vector);
            DestroyDoubleRange(vector, (double*)(*(int*)vector), (double*)(*(int*)((nint)vector + 4)));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static void ReleaseDoubleVectorAlt(std.DoubleVectorAlt* vector)
    {
        // Same steps as ReleaseDoubleVector, with DestroyDoubleRangeAlt for the element range.
        if (*(int*)vector != 0)
        {
            OrphanIterators((std._Container_base0*)vector);
            DestroyDoubleRangeAlt(vector, (double*)(*(int*)vector), (double*)(*(int*)((nint)vector + 4)));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static void DestroyManagedCreatorG(Sylenix.Utils.ManagedCreatorG* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    /// <summary>
    /// Handles an object-added notification from the dental model. The native object pointer at
    /// parameters+8 is turned into its wrapper, and ObjectAdded is raised on the managed
    /// DomainModel.
    /// </summary>
    internal static void OnDentalObjectAdded(Sylenix.Dental.dentalModelObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.objParams* parameters)
    {
        int nativeObject = *(int*)((nint)parameters + 8);
        // A nonzero object address is moved up 8 bytes to reach the iRefObj part that the wrapper
        // manager is keyed by. A zero address stays null instead of becoming 8.
        NativeCore.iRefObj* refObject = (NativeCore.iRefObj*)(nativeObject != 0 ? nativeObject + 8 : 0);
        object wrapper = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(refObject);
        // The word 32 bytes into the observer holds the GCHandle to the managed DomainModel that
        // owns this observer.
        msclr.DomainModelHandle* handle = (msclr.DomainModelHandle*)((nint)observer + 32);
        // Both helpers resolve the same handle. One supplies the object whose event is raised, the
        // other supplies the sender argument, so the model reports itself as the source.
        ResolveDomainModel(handle).raise_ObjectAdded(GetDomainModelFromHandle(handle), wrapper);
    }

    internal static void OnDentalObjectRemoved(Sylenix.Dental.dentalModelObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.objParams* parameters)
    {
        // Same lookup as OnDentalObjectAdded: a null object address stays null and a nonzero one
        // is moved up 8 bytes.
        int nativeObject = *(int*)((nint)parameters + 8);
        NativeCore.iRefObj* refObject = (NativeCore.iRefObj*)(nativeObject != 0 ? nativeObject + 8 : 0);
        object wrapper = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(refObject);
        msclr.DomainModelHandle* handle = (msclr.DomainModelHandle*)((nint)observer + 32);
        // Raises ObjectRemoved on the same DomainModel, with the wrapper looked up for the removed
        // native object.
        ResolveDomainModel(handle).raise_ObjectRemoved(GetDomainModelFromHandle(handle), wrapper);
    }

    internal static void OnDentalFieldChanged(Sylenix.Dental.dentalModelObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.fieldChangeParams* parameters)
    {
        // Only the property name is passed on. It is copied from the null-terminated prop into a
        // new managed string, and parameters is not read.
        msclr.DomainModelHandle* handle = (msclr.DomainModelHandle*)((nint)observer + 32);
        ResolveDomainModel(handle).raise_FieldChanged(GetDomainModelFromHandle(handle), new string(prop));
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.DomainModel GetDomainModelFromHandle(msclr.DomainModelHandle* handle)
    {
        // Turns the stored word into a GCHandle. A zero word, for instance after a Free helper has
        // run, makes this conversion throw InvalidOperationException.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.DomainModel)gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.DomainModel ResolveDomainModel(msclr.DomainModelHandle* handle)
    {
        // Returns the same Target as GetDomainModelFromHandle. The cast throws
        // InvalidCastException if the handle refers to something other than a DomainModel.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.DomainModel)gcHandle.Target;
    }

    internal static uint GetDomainObserverCount(Sylenix.Dental.domainObjectObserver* observer)
    {
        // The counter sits 4 bytes into the observer. IncrementRefCount changes it in place and
        // the value returned is read after that call.
        uint* refCount = (uint*)((nint)observer + 4);
        IncrementRefCount(refCount);
        return *refCount;
    }

    internal static uint GetDomainOwnerCount(Sylenix.Dental.domainObjectObserver* observer)
    {
        // Reads the word 4 bytes before the observer pointer, i.e. in front of the address it was
        // given, without changing it.
        return (uint)(*(int*)((nint)observer - 4));
    }

    internal static void ForwardDomainEvent(Sylenix.Dental.domainObjectObserver* observer, int id, NativeCore.iRefObj* sender, char* prop, NativeCore.iEventParams* parameters)
    {
        // Moves the pointer 4 bytes to the embedded observer part and passes the event id, sender,
        // property name and parameters through unchanged.
        DispatchObserverEvent((NativeCore.observer*)((nint)observer + 4), id, sender, prop, parameters);
    }

    internal static void OnDomainObjectAdded(Sylenix.Dental.domainObjectObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.objParams* parameters)
    {
        int nativeObject = *(int*)((nint)parameters + 8);
        // A zero object address gives a null iRefObj. A nonzero one is moved up 8 bytes, as in the
        // dental model handlers.
        NativeCore.iRefObj* refObject = (NativeCore.iRefObj*)(nativeObject != 0 ? nativeObject + 8 : 0);
        object wrapper = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(refObject);
        // Here the GCHandle word at observer+32 refers to a managed DomainObject, not a
        // DomainModel.
        msclr.DomainObjectHandle* handle = (msclr.DomainObjectHandle*)((nint)observer + 32);
        ResolveDomainObject(handle).raise_ObjectAdded(GetDomainObject(handle), wrapper);
    }

    internal static void OnDomainObjectRemoved(Sylenix.Dental.domainObjectObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.objParams* parameters)
    {
        int nativeObject = *(int*)((nint)parameters + 8);
        NativeCore.iRefObj* refObject = (NativeCore.iRefObj*)(nativeObject != 0 ? nativeObject + 8 : 0);
        object wrapper = Sylenix.Utils.ManagedObjectsManager.Instance.GetWrapper(refObject);
        msclr.DomainObjectHandle* handle = (msclr.DomainObjectHandle*)((nint)observer + 32);
        // Raises ObjectRemoved on the DomainObject, which also appears as the sender argument.
        ResolveDomainObject(handle).raise_ObjectRemoved(GetDomainObject(handle), wrapper);
    }

    internal static void OnDomainFieldChanged(Sylenix.Dental.domainObjectObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.fieldChangeParams* parameters)
    {
        msclr.DomainObjectHandle* handle = (msclr.DomainObjectHandle*)((nint)observer + 32);
        // Copies the property name into a managed string and raises FieldChanged on the
        // DomainObject.
        ResolveDomainObject(handle).raise_FieldChanged(GetDomainObject(handle), new string(prop));
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void FreeDomainObjectHandle(msclr.DomainObjectHandle* handle)
    {
        // Rebuilds the GCHandle from the stored word and frees it. The word is zeroed afterwards,
        // so later lookups through this slot see zero.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.DomainObject GetDomainObject(msclr.DomainObjectHandle* handle)
    {
        // Reads the DomainObject that the stored handle refers to. The handle must not have been
        // freed.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.DomainObject)gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.DomainObject ResolveDomainObject(msclr.DomainObjectHandle* handle)
    {
        // Gives the same result as GetDomainObject for the same handle.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.DomainObject)gcHandle.Target;
    }

    internal static bool IsClosedPolyline(NativeGeometry.polyline3d* polyline, double eps)
    {
        // The polyline's point storage starts at its first word. Each point3d takes 24 bytes.
        int first = *(int*)polyline;
        int count = (*(int*)((nint)polyline + 4) - first) / 24;
        // The unsigned test requires at least three points, so a line with two points whose ends
        // match is still not called closed.
        if ((uint)count > 2u)
        {
            // Points at the last point, e.g. with 4 points at address f this is f + 96 - 24 = f +
            // 72.
            NativeGeometry.point3d* lastPoint = (NativeGeometry.point3d*)(first + count * 24 - 24);
            // The line counts as closed when the first and last points match within eps, as judged
            // by ArePointsEqual.
            if (ArePointsEqual((NativeGeometry.point3d*)first, lastPoint, eps))
            {
                return true;
            }
        }
        return false;
    }

    internal static NativeGeometry.polyline3dSet* ResetPolylineSet(NativeGeometry.polyline3dSet* set)
    {
        *(int*)set = 0;
        *(int*)((nint)set + 4) = 0;
        *(int*)((nint)set + 8) = 0;
        // Zeroes the set's three header words and returns it. Any storage it held before is not
        // freed.
        return set;
    }

    internal static void DestroyManagedCreatorH(Sylenix.Utils.ManagedCreatorH* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void ClearElementTable(std.ElementTable* table)
    {
        // Hands the whole job to DestroyTableElements, which destroys the elements, frees the
        // storage and zeroes the header.
        DestroyTableElements(table);
    }

    internal static bool IsElementHandleDifferent(std.ElementHandleA* left, std.ElementHandleA* right)
    {
        // Handles are compared only by their first word.
        return *(int*)left != *(int*)right;
    }

    internal static void ReleaseElementBuffer(std.DwList* list)
    {
        // Same release order as the other list helpers: orphan the iterators, destroy the nodes in
        // [start, end), free the block, then always zero the header.
        if (*(int*)list != 0)
        {
            OrphanIterators((std._Container_base0*)list);
            DestroyElementNodeRange(list, (NativeCore.ElementNode*)(*(int*)list), (NativeCore.ElementNode*)(*(int*)((nint)list + 4)));
            delete((void*)(*(int*)list));
        }
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        *(int*)((nint)list + 8) = 0;
    }

    internal static std.ElementIterA* GetBeginIter(std.DwList* list, std.ElementIterA* result)
    {
        *(int*)result = *(int*)list;
        return result;
    }

    internal static std.ElementIterA* GetEndIter(std.DwList* list, std.ElementIterA* result)
    {
        *(int*)result = *(int*)((nint)list + 4);
        return result;
    }

    internal static bool IsElementHandleNotEqual(std.ElementHandleB* left, std.ElementHandleB* right)
    {
        // Handles are compared only by their first word.
        return *(int*)left != *(int*)right;
    }

    internal static void DestroyTableElements(std.ElementTable* table)
    {
        // With no storage, only the zeroing below runs.
        if (*(int*)table != 0)
        {
            OrphanIterators((std._Container_base0*)table);
            NativeCore.TableElement* end = (NativeCore.TableElement*)(*(int*)((nint)table + 4));
            // Walks the elements in 16-byte steps from start to end, calling DestroyTableElement
            // on each one before the block itself is freed.
            for (NativeCore.TableElement* element = (NativeCore.TableElement*)(*(int*)table); element != end; element = (NativeCore.TableElement*)((nint)element + 16))
            {
                DestroyTableElement(element);
            }
            delete((void*)(*(int*)table));
        }
        *(int*)table = 0;
        *(int*)((nint)table + 4) = 0;
        *(int*)((nint)table + 8) = 0;
    }

    internal static NativeCore.ElementNode* GetFirstElement(std.ElementHandleB* handle)
    {
        // Treats the handle's first word as a node address.
        return (NativeCore.ElementNode*)(*(int*)handle);
    }

    internal static void DeallocateElementNode(std.ElementAllocator* allocator, NativeCore.ElementNode* node, uint count)
    {
        // Frees the node block. The count parameter is not read.
        delete((void*)node);
    }

    internal static NativeGeometry.point2d* UninitCopyPoints(std.EntryList* list, std.IntHandle first, std.IntHandle last, NativeGeometry.point2d* destination)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        // The word 12 bytes into the list is passed as the allocator. The source range comes in as
        // two handles.
        return UninitCopyPointRange(first, last, destination, (std.NativeNoOpCopyA*)((nint)list + 12), tag);
    }

    internal static NativeCore.ElementNode* UninitCopyElements(std.DwList* list, NativeCore.ElementNode* first, NativeCore.ElementNode* last, NativeCore.ElementNode* destination)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        // Copies element nodes from [first, last) into raw storage at destination, using the
        // allocator stored at list+12.
        return UninitCopyElementRange(first, last, destination, (std.ElementAllocator*)((nint)list + 12), 0, tag);
    }

    internal static void ConstructPoint(std.NativeNoOpCopyA* allocator, NativeGeometry.point2d* destination, NativeGeometry.point2d* source)
    {
        // The flag is set only after the copy has finished. So the finally block runs its cleanup
        // only when CopyConstructPoint throws, and the exception still propagates.
        bool constructed = false;
        try
        {
            // A null destination skips construction but still counts as done, so nothing is
            // deleted.
            if (destination != null)
            {
                CopyConstructPoint(destination, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // On failure the two-argument delete form is called with destination for both
                // arguments.
                delete((void*)destination, (void*)destination);
            }
        }
    }

    internal static void DestroyManagedCreatorI(Sylenix.Utils.ManagedCreatorI* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    /// <summary>
    /// Compares two wide strings over exactly count chars, returning -1, 0 or 1 by the first
    /// unequal char code. For example "ab" against "ac" with count 2 gives -1, and count 0 gives 0.
    /// Null characters get no special treatment.
    /// </summary>
    internal static int CompareWideStrings(char* first1, char* first2, uint count)
    {
        for (; count > 0u; count--, first1++, first2++)
        {
            if (*first1 != *first2)
            {
                // char is unsigned, so codes are compared as 0 to 65535 values.
                return *first1 < *first2 ? -1 : 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sets target up as an empty string before assigning. Capacity at offset 20 becomes 7, the
    /// length at 16 becomes 0 and the first char a terminator.
    /// </summary>
    internal static NativeCore.@string* InitFixedString(NativeCore.@string* target, std.NativeStringBuffer* source)
    {
        *(int*)((nint)target + 20) = 7;
        *(int*)((nint)target + 16) = 0;
        *(short*)target = 0;
        // Asks for source from position 0 with the largest uint as the count, i.e. the whole of
        // source from its start on.
        AssignWideStringRange((std.NativeStringBuffer*)target, source, 0u, uint.MaxValue);
        return target;
    }

    internal static NativeCore.iLocStringId* GetLocStringId(NativeCore.locString* locString)
    {
        // The string id part starts 4 bytes into the locString. Its address is returned without
        // being read.
        return (NativeCore.iLocStringId*)((nint)locString + 4);
    }

    internal static void ResetLicenseString(fmLicense.licenseRv* license)
    {
        // The license's string starts 4 bytes into it, with the length at offset 16 and the
        // capacity at offset 20 of that string.
        NativeCore.@string* text = (NativeCore.@string*)((nint)license + 4);
        int* capacity = (int*)((nint)text + 20);
        // A capacity of 8 or more means the first word points to a heap buffer, which is freed. A
        // capacity of 7 means the text sits in the 16-byte inline area and nothing is freed.
        if (8u <= (uint)(*capacity))
        {
            delete((void*)(*(int*)text));
        }
        *capacity = 7;
        *(int*)((nint)text + 16) = 0;
        *(short*)text = 0;
    }

    /// <summary>
    /// Counts chars up to the terminator and assigns that many, e.g. "abc" gives length 3. An empty
    /// string gives 0.
    /// </summary>
    internal static std.NativeStringBuffer* AssignFromCString(std.NativeStringBuffer* buffer, char* text)
    {
        char* end = text;
        while (*end != '\0')
        {
            end++;
        }
        uint length = (uint)(end - text);
        return AssignCharacters(buffer, text, length);
    }

    /// <summary>
    /// Compares the buffer's full content, from position 0 for the length stored at offset 16,
    /// against text. The length of text is measured up to its terminator.
    /// </summary>
    internal static int CompareCString(std.NativeStringBuffer* buffer, char* text)
    {
        char* end = text;
        while (*end != '\0')
        {
            end++;
        }
        uint length = (uint)(end - text);
        return CompareStringRange(buffer, 0u, (uint)(*(int*)((nint)buffer + 16)), text, length);
    }

    /// <summary>
    /// Zeroes the vector's three header words and returns it. Any storage it held before is not
    /// freed.
    /// </summary>
    internal static std.EntryVector* ResetVectorHeader(std.EntryVector* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Same comparison as CompareCString, reduced to true only when the result is 0.
    /// </summary>
    internal static bool EqualsCString(std.NativeStringBuffer* left, char* right)
    {
        char* end = right;
        while (*end != '\0')
        {
            end++;
        }
        uint length = (uint)(end - right);
        return CompareStringRange(left, 0u, (uint)(*(int*)((nint)left + 16)), right, length) == 0;
    }

    /// <summary>
    /// Copies the pointer value into the holder slot 4 bytes in. The object it refers to is not
    /// copied or counted.
    /// </summary>
    internal static void SetNestedPart(NativeCore.genericValue.NestedPartValue* holder, veltezo.nestedPart** value)
    {
        *(veltezo.nestedPart**)((nint)holder + 4) = *value;
    }

    internal static veltezo.nestedPart** GetNestedPartRef(NativeCore.genericValue.NestedPartValue* holder)
    {
        // Returns the address of the slot, so a caller can read or replace the stored pointer.
        return (veltezo.nestedPart**)((nint)holder + 4);
    }

    internal static veltezo.nestedPart** GetNestedPartSlot(NativeCore.genericValue.NestedPartValue* holder)
    {
        return (veltezo.nestedPart**)((nint)holder + 4);
    }

    /// <summary>
    /// Always returns false, whatever the holder contains.
    /// </summary>
    internal static bool HasNoNestedPart(NativeCore.genericValue.NestedPartValue* holder)
    {
        return false;
    }

    internal static void* GetNestedPartAddress(NativeCore.genericValue.NestedPartValue* holder)
    {
        // Gives the slot address 4 bytes into the holder as an untyped pointer.
        return (void*)((nint)holder + 4);
    }

    internal static void* GetNestedPartAddressAlt(NativeCore.genericValue.NestedPartValue* holder)
    {
        return (void*)((nint)holder + 4);
    }

    /// <summary>
    /// Copies the pointer value into the slot at holder+4.
    /// </summary>
    internal static void SetBlankModel(NativeCore.genericValue.BlankModelValue* holder, veltezo.blankModel** value)
    {
        *(veltezo.blankModel**)((nint)holder + 4) = *value;
    }

    internal static veltezo.blankModel** GetBlankModelRef(NativeCore.genericValue.BlankModelValue* holder)
    {
        // Returns the address of the slot at holder+4.
        return (veltezo.blankModel**)((nint)holder + 4);
    }

    internal static veltezo.blankModel** GetBlankModelSlot(NativeCore.genericValue.BlankModelValue* holder)
    {
        return (veltezo.blankModel**)((nint)holder + 4);
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    internal static bool HasNoBlankModel(NativeCore.genericValue.BlankModelValue* holder)
    {
        return false;
    }

    internal static void* GetBlankModelAddress(NativeCore.genericValue.BlankModelValue* holder)
    {
        // Gives the slot address at holder+4 as an untyped pointer.
        return (void*)((nint)holder + 4);
    }

    internal static void* GetBlankModelAddressAlt(NativeCore.genericValue.BlankModelValue* holder)
    {
        return (void*)((nint)holder + 4);
    }

    /// <summary>
    /// Copies value into the directory the holder already points at. The holder's own pointer stays
    /// the same.
    /// </summary>
    internal static void SetDirectory(NativeCore.genericValue.DirectoryValue* holder, NativeCore.directory* value)
    {
        NativeCore.directory* target = *(NativeCore.directory**)((nint)holder + 4);
        // When no directory is stored, the call does nothing.
        if (target != null)
        {
            // Copies the string part at offset 4 from value, then the 16-bit field at offset 32.
            AssignWideStringRange((std.NativeStringBuffer*)((nint)target + 4), (std.NativeStringBuffer*)((nint)value + 4), 0u, uint.MaxValue);
            *(ushort*)((nint)target + 32) = *(ushort*)((nint)value + 32);
        }
    }

    internal static NativeCore.directory* GetDirectoryRef(NativeCore.genericValue.DirectoryValue* holder)
    {
        // Unlike the other holders, this one returns the stored directory pointer itself, not the
        // address of the slot.
        return *(NativeCore.directory**)((nint)holder + 4);
    }

    internal static NativeCore.directory* GetDirectorySlot(NativeCore.genericValue.DirectoryValue* holder)
    {
        return *(NativeCore.directory**)((nint)holder + 4);
    }

    internal static bool HasDirectory(NativeCore.genericValue.DirectoryValue* holder)
    {
        // Always returns true, even when the stored pointer is null.
        return true;
    }

    internal static void* GetDirectoryAddress(NativeCore.genericValue.DirectoryValue* holder)
    {
        // Returns the stored directory pointer as an untyped pointer.
        return *(void**)((nint)holder + 4);
    }

    internal static void* GetDirectoryAddressAlt(NativeCore.genericValue.DirectoryValue* holder)
    {
        return *(void**)((nint)holder + 4);
    }

    internal static void DestroyManagedCreatorJ(Sylenix.Utils.ManagedCreatorJ* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static uint GetTagRefCount(veltezo.labeledTagPosition* tag)
    {
        // The counter is 8 bytes into the tag. IncrementRefCount changes it in place and the value
        // returned is read after that call.
        uint* refCount = (uint*)((nint)tag + 8);
        IncrementRefCount(refCount);
        return *refCount;
    }

    internal static uint GetTagIndex(veltezo.labeledTagPosition* tag)
    {
        // Reads the same word at tag+8 as GetTagRefCount, without changing it.
        return (uint)(*(int*)((nint)tag + 8));
    }

    internal static void DestroyManagedCreatorK(Sylenix.Utils.ManagedCreatorK* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void DestroyManagedCreatorL(Sylenix.Utils.ManagedCreatorL* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static void ReleaseRuVector(std.RuVector* vector)
    {
        // Same release order as the other vector helpers: orphan the iterators, destroy [start,
        // end), free the block, then always zero the header.
        if (*(int*)vector != 0)
        {
            OrphanIterators((std._Container_base0*)vector);
            DestroyRuRange(vector, (void*)(*(int*)vector), (void*)(*(int*)((nint)vector + 4)));
            delete((void*)(*(int*)vector));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static void DestroyManagedCreatorM(Sylenix.Utils.ManagedCreatorM* creator)
    {
        DestroyManagedCreatorBase((Sylenix.Utils.managedObjectCreatorBase*)creator);
    }

    internal static uint GetLaserObserverRefCount(Sylenix.Dental.LaserSinteringProcessObserver* observer)
    {
        // Increments the counter 4 bytes into the observer through IncrementRefCount, then returns
        // the value read after that call.
        uint* refCount = (uint*)((nint)observer + 4);
        IncrementRefCount(refCount);
        return *refCount;
    }

    internal static uint GetLaserOwnerCount(Sylenix.Dental.LaserSinteringProcessObserver* observer)
    {
        // Reads the word 4 bytes before the observer pointer without changing it.
        return (uint)(*(int*)((nint)observer - 4));
    }

    internal static void ForwardLaserEvent(Sylenix.Dental.LaserSinteringProcessObserver* observer, int id, NativeCore.iRefObj* sender, char* prop, NativeCore.iEventParams* parameters)
    {
        // Passes the event on to the observer part 4 bytes in, with all arguments unchanged.
        DispatchObserverEvent((NativeCore.observer*)((nint)observer + 4), id, sender, prop, parameters);
    }

    internal static void OnCalculationStatusChanged(Sylenix.Dental.LaserSinteringProcessObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.calcstatusChangeParams* parameters)
    {
        // The native status is an int at parameters+4.
        veltezo.laserSinteringProcess.eCalculationStatus nativeStatus = (veltezo.laserSinteringProcess.eCalculationStatus)(*(int*)((nint)parameters + 4));
        Sylenix.Dental.CalculationStatus status;
        if (nativeStatus == veltezo.laserSinteringProcess.eCalculationStatus.started)
        {
            status = Sylenix.Dental.CalculationStatus.Started;
        }
        else if (nativeStatus == veltezo.laserSinteringProcess.eCalculationStatus.suspended)
        {
            status = Sylenix.Dental.CalculationStatus.Suspended;
        }
        else if (nativeStatus == veltezo.laserSinteringProcess.eCalculationStatus.finished)
        {
            status = Sylenix.Dental.CalculationStatus.Finished;
        }
        else
        {
            // Any native value other than started, suspended or finished maps to Aborted.
            status = Sylenix.Dental.CalculationStatus.Aborted;
        }
        // The GCHandle word at observer+32 refers to the managed LaserSinteringProcess.
        msclr.LaserSinteringHandle* handle = (msclr.LaserSinteringHandle*)((nint)observer + 32);
        ResolveLaserSinteringProcess(handle).raise_CalculationStatusChanged(GetLaserSinteringProcess(handle), status);
    }

    internal static void OnMessageOutput(Sylenix.Dental.LaserSinteringProcessObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.msgOutParams* parameters)
    {
        // Copies the null-terminated text whose address is at parameters+4 into a managed string.
        string message = new string((char*)(*(int*)((nint)parameters + 4)));
        msclr.LaserSinteringHandle* handle = (msclr.LaserSinteringHandle*)((nint)observer + 32);
        // The bytes at parameters+8 and +9 are passed as two flags: any nonzero byte becomes true.
        ResolveLaserSinteringProcess(handle).raise_MessageOutput(GetLaserSinteringProcess(handle), message, *(byte*)((nint)parameters + 8) != 0, *(byte*)((nint)parameters + 9) != 0);
    }

    internal static void OnProgressOutput(Sylenix.Dental.LaserSinteringProcessObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.progressOutParams* parameters)
    {
        msclr.LaserSinteringHandle* handle = (msclr.LaserSinteringHandle*)((nint)observer + 32);
        // Passes on the two ints at parameters+4 and +8 unchanged.
        ResolveLaserSinteringProcess(handle).raise_ProgressOutput(GetLaserSinteringProcess(handle), *(int*)((nint)parameters + 4), *(int*)((nint)parameters + 8));
    }

    internal static void OnQuestionOutput(Sylenix.Dental.LaserSinteringProcessObserver* observer, NativeCore.iRefObj* sender, char* prop, veltezo.msgQuestionParams* parameters)
    {
        // The question text is copied from the address at parameters+4. The button choice is read
        // from parameters+8.
        string question = new string((char*)(*(int*)((nint)parameters + 4)));
        msclr.LaserSinteringHandle* handle = (msclr.LaserSinteringHandle*)((nint)observer + 32);
        // The answer from the managed event is cast to int and written back into parameters+12.
        // This is how the native caller receives the reply.
        Sylenix.Dental.Buttons buttons = (Sylenix.Dental.Buttons)(*(int*)((nint)parameters + 8));
        *(int*)((nint)parameters + 12) = (int)ResolveLaserSinteringProcess(handle).raise_QuestionOutput(GetLaserSinteringProcess(handle), question, buttons);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeLaserSinteringHandle(msclr.LaserSinteringHandle* handle)
    {
        // Frees the handle and zeroes the word, so later lookups through this slot fail instead of
        // touching a freed handle.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.LaserSinteringProcess GetLaserSinteringProcess(msclr.LaserSinteringHandle* handle)
    {
        // Reads the LaserSinteringProcess that the stored handle refers to.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.LaserSinteringProcess)gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static Sylenix.Dental.LaserSinteringProcess ResolveLaserSinteringProcess(msclr.LaserSinteringHandle* handle)
    {
        // Gives the same result as GetLaserSinteringProcess for the same handle.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (Sylenix.Dental.LaserSinteringProcess)gcHandle.Target;
    }

    internal static NativeCore.genericValue* InitGenericValueFromIx(NativeCore.genericValue* target, NativeCore.IxValue* value)
    {
        // Allocates a 12-byte holder. If the allocation returns null, no constructor runs and the
        // target receives null.
        NativeCore.genericValue.GenericValueRx* memory = (NativeCore.genericValue.GenericValueRx*)AllocateMemory(12u);
        bool constructed = false;
        NativeCore.genericValue.GenericValueRx* holder;
        try
        {
            // The flag is set only after construction, so the finally block frees the block only
            // when ConstructIxHolder throws. The exception then propagates.
            holder = memory != null ? ConstructIxHolder(memory, value) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // On failure the raw block is released through FreeRawPointer during unwinding.
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeRawPointer, (void*)memory);
            }
        }
        *(NativeCore.genericValue.GenericValueRx**)target = holder;
        // The new holder pointer becomes target's first word. Returning target lets the call be
        // chained.
        return target;
    }

    internal static NativeCore.genericValue.holderbase* CreateHolderBase(NativeCore.genericValue.GenericValueRx* source)
    {
        // Uses the same allocate, construct and free-on-throw pattern as InitGenericValueFromIx,
        // but returns the new holder as its base type.
        NativeCore.genericValue.GenericValueRx* memory = (NativeCore.genericValue.GenericValueRx*)AllocateMemory(12u);
        bool constructed = false;
        NativeCore.genericValue.GenericValueRx* holder;
        try
        {
            holder = memory != null ? ConstructIxHolder(memory, source) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&FreeRawPointer, (void*)memory);
            }
        }
        // A null allocation gives a null holder here as well.
        return (NativeCore.genericValue.holderbase*)holder;
    }

    internal static NativeCore.IxValue* GetIxRef(NativeCore.genericValue.GenericValueRx* holder)
    {
        // The stored value sits 4 bytes into the holder, after its first word. Its address is
        // returned.
        return (NativeCore.IxValue*)((nint)holder + 4);
    }

    internal static NativeCore.IxValue* GetIxSlot(NativeCore.genericValue.GenericValueRx* holder)
    {
        return (NativeCore.IxValue*)((nint)holder + 4);
    }

    internal static bool HasNoIxValue(NativeCore.genericValue.GenericValueRx* holder)
    {
        // Always returns false.
        return false;
    }

    internal static void* GetIxAddress(NativeCore.genericValue.GenericValueRx* holder)
    {
        // Returns the value's address at holder+4 as an untyped pointer.
        return (void*)((nint)holder + 4);
    }

    internal static void* GetIxAddressAlt(NativeCore.genericValue.GenericValueRx* holder)
    {
        return (void*)((nint)holder + 4);
    }

    internal static void AssignJvValue(NativeCore.genericValue.GenericValueRz* holder, std.NativeCopyableResource* value)
    {
        // Assigns value into the resource stored at holder+4 through AssignCopyableResource,
        // instead of copying raw bytes.
        AssignCopyableResource((std.NativeCopyableResource*)((nint)holder + 4), value);
    }

    internal static std.NativeCopyableResource* GetJvRef(NativeCore.genericValue.GenericValueRz* holder)
    {
        // Returns the address of the resource at holder+4.
        return (std.NativeCopyableResource*)((nint)holder + 4);
    }

    internal static std.NativeCopyableResource* GetJvSlot(NativeCore.genericValue.GenericValueRz* holder)
    {
        return (std.NativeCopyableResource*)((nint)holder + 4);
    }

    internal static bool HasNoJvValue(NativeCore.genericValue.GenericValueRz* holder)
    {
        // Always returns false.
        return false;
    }

    internal static void* GetJvAddress(NativeCore.genericValue.GenericValueRz* holder)
    {
        // Returns the resource's address at holder+4 as an untyped pointer.
        return (void*)((nint)holder + 4);
    }

    internal static void* GetJvAddressAlt(NativeCore.genericValue.GenericValueRz* holder)
    {
        return (void*)((nint)holder + 4);
    }
}
