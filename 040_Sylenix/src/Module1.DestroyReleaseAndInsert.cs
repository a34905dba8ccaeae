    internal unsafe partial class Module1
    {
        /// <summary>
        /// Zeros the start, used-end and storage-end words, which every other vector method here
        /// reads at offsets 0, 4 and 8. The release methods test the start word for zero and skip
        /// their free step, so a buffer reset here owns nothing to delete. It returns d so the call
        /// can be used as an expression.
        /// </summary>
        internal static unsafe std.ConditionPointerVector* ResetBuffer(std.ConditionPointerVector* d)
        {
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
            return d;
        }

        /// <summary>
        /// Appends one condition pointer at the end of the vector whose start, used-end and
        /// storage-end words sit at offsets 0, 4 and 8. A value that already lives inside the
        /// vector needs separate handling, so the method first tests whether _Val points into the
        /// used range. Both branches then share the same steps: call fce with 1 when the used-end
        /// equals the storage-end, copy four bytes into the slot at the used-end, and advance the
        /// used-end by four bytes.
        /// </summary>
        internal static unsafe void AppendConditionPointer(std.ConditionPointerVector* d, NativeCore.conditions.condition** _Val)
        {
            uint last = (uint)*(int*)((int)d + 4);
            // The value is inside when start <= _Val < used-end, compared as unsigned addresses.
            // Example: start 0x2000, used-end 0x2010 and _Val 0x2008 gives inside, while _Val
            // 0x2010 falls in the else branch.
            bool inside = !((uint)_Val >= last) && !((uint)*(int*)d > (uint)_Val);
            if (inside)
            {
                // The element is kept as an index instead of a raw pointer because fce may run
                // before the copy. Continuing the example, (0x2008 - 0x2000) >> 2 gives index 2,
                // the third pointer slot.
                int index = ((int)_Val - *(int*)d) >> 2;
                // Equal used-end and storage-end words mean there is no spare slot, and fce is
                // called with 1 before anything is written. An empty vector whose words are all
                // zero also matches here.
                if ((int)last == *(int*)((int)d + 8))
                {
                    fce(d, 1u);
                }
                // The source address is rebuilt from the index and the current start word, not
                // from _Val. If fce changed the start word, the copy still reads the same element,
                // now at its new address.
                NativeCore.conditions.condition** source = (NativeCore.conditions.condition**)(index * 4 + *(int*)d);
                NativeCore.conditions.condition** target = (NativeCore.conditions.condition**)*(int*)((int)d + 4);
                // constructed becomes true only after the copy step finishes. If that step throws,
                // the finally block passes target to delete, and the exception still propagates.
                bool constructed = false;
                try
                {
                    // A null target skips the copy. The used-end word is still advanced by four
                    // bytes below.
                    if (target != null)
                    {
                        *(int*)target = *(int*)source;
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete((void*)target, (void*)target);
                    }
                }
                *(int*)((int)d + 4) = *(int*)((int)d + 4) + 4;
            }
            else
            {
                // Here _Val is outside the vector's used range, so it is read directly after any
                // fce call. The ordering matters only in the inside case.
                if ((int)last == *(int*)((int)d + 8))
                {
                    fce(d, 1u);
                }
                NativeCore.conditions.condition** target = (NativeCore.conditions.condition**)*(int*)((int)d + 4);
                bool constructed = false;
                try
                {
                    if (target != null)
                    {
                        *(int*)target = *(int*)_Val;
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete((void*)target, (void*)target);
                    }
                }
                *(int*)((int)d + 4) = *(int*)((int)d + 4) + 4;
            }
        }

        /// <summary>
        /// Releases storage without running any per-element step, because the elements are plain
        /// pointers. Only the buffer at the start word is deleted, and the pointed-to conditions
        /// are left alone.
        /// </summary>
        internal static unsafe void ReleaseVectorStorage(std.ConditionPointerVector* d)
        {
            // A zero start word means no buffer. In that case only the three words are rezeroed,
            // so calling this twice in a row does nothing on the second call.
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Same release pattern as ReleaseVectorStorage, but fcf is given the start and used-end
        /// words so it can process the elements before the buffer itself is deleted.
        /// </summary>
        internal static unsafe void ReleaseXpContainer(std.DrContainer* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                fcf(d, *(int*)d, *(int*)((int)d + 4));
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// The element range is handed to fdm along with the allocator object stored at offset 12
        /// and a default iterator tag. The buffer is deleted after that call.
        /// </summary>
        internal static unsafe void ReleaseXqContainer(std.XrContainer* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
                fdm(*(int*)d, *(int*)((int)d + 4), (std.NativeAssignG*)((int)d + 12), tag);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// The result is whatever heb returns when given val and the Guid stored at offset 4 of the
        /// condition.
        /// </summary>
        internal static unsafe bool ContainsGuid(NativeCore.conditions.GuidCondition* d, NativeCore.Guid* val)
        {
            return heb(val, (NativeCore.Guid*)((int)d + 4));
        }

        /// <summary>
        /// The comparison is inclusive and uses the double threshold at offset 8. With a threshold
        /// of 2.5, a value of 2.5 gives true and 2.4 gives false. A NaN value or threshold gives
        /// false, since any ordered comparison with NaN is false.
        /// </summary>
        internal static unsafe bool IsAtLeastThreshold(NativeCore.conditions.GreaterEqualCondition* d, double* val)
        {
            return *val >= *(double*)((int)d + 8);
        }

        /// <summary>
        /// Inclusive upper bound against the double at offset 8. A value of 3.0 with a threshold of
        /// 3.0 gives true, and NaN gives false.
        /// </summary>
        internal static unsafe bool IsAtMostThreshold(NativeCore.conditions.LessEqualCondition* d, double* val)
        {
            return *val <= *(double*)((int)d + 8);
        }

        internal static unsafe bool MatchesFlag(NativeCore.conditions.FlagCondition* d, bool* val)
        {
            // Only the single byte of each flag is compared. Two different non-zero bytes compare
            // unequal even though both would read as true.
            return *(byte*)val == *(byte*)((int)d + 4);
        }

        /// <summary>
        /// Puts a ModelItemVector into its empty state with all three words zero, and returns it.
        /// </summary>
        internal static unsafe std.ModelItemVector* ResetIndexBuffer(std.ModelItemVector* d)
        {
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
            return d;
        }

        internal static unsafe void ReleaseXyBuffer(std.ModelItemVector* d)
        {
            DestroyModelItems(d);
        }

        /// <summary>
        /// Writes the start word into the iterator and returns the iterator pointer.
        /// </summary>
        internal static unsafe std.ModelItemIterator* CopyBeginTo(std.ModelItemVector* d, std.ModelItemIterator* f)
        {
            *(int*)f = *(int*)d;
            return f;
        }

        /// <summary>
        /// Writes the used-end word into the iterator, giving the position one past the last item.
        /// </summary>
        internal static unsafe std.ModelItemIterator* CopyEndTo(std.ModelItemVector* d, std.ModelItemIterator* f)
        {
            *(int*)f = *(int*)((int)d + 4);
            return f;
        }

        internal static unsafe uint CountRecords(std.ModelItemVector* d)
        {
            // Items are 448 bytes apart, the same step that DestroyModelItems uses. A used span of
            // 4480 bytes gives 10, and an empty vector gives 0.
            return (uint)((*(int*)((int)d + 4) - *(int*)d) / 448);
        }

        internal static unsafe veltezo.modelDatabaseManagerItem* GetDatabaseItem(std.ModelItemIterator* d)
        {
            // Reads the iterator's single word as the item address, without any bounds check.
            return (veltezo.modelDatabaseManagerItem*)*(int*)d;
        }

        internal static unsafe bool IsNotEqual(std.DrIterator* d, std.DrIterator* _Right)
        {
            // Returns true when the two iterators hold different addresses, which makes it usable
            // as a loop test against an end iterator.
            return *(int*)d != *(int*)_Right;
        }

        /// <summary>
        /// The allocator pointer and the count are not used. Only the pointer is passed to delete.
        /// </summary>
        internal static unsafe void FreeDrBuffer(std.NativeAssignF* d, NativeCore.DrElement* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void FreeXrBuffer(std.NativeAssignG* d, NativeCore.XrElement* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        /// <summary>
        /// Visits every 448-byte item from start to used-end and calls iky on each one. The buffer
        /// is deleted only after every item has been visited. The loop needs the used-end to be the
        /// start plus a whole multiple of 448, or it would never meet last.
        /// </summary>
        internal static unsafe void DestroyModelItems(std.ModelItemVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                veltezo.modelDatabaseManagerItem* last = (veltezo.modelDatabaseManagerItem*)*(int*)((int)d + 4);
                veltezo.modelDatabaseManagerItem* item = (veltezo.modelDatabaseManagerItem*)*(int*)d;
                while (item != last)
                {
                    iky(item);
                    item = (veltezo.modelDatabaseManagerItem*)((int)item + 448);
                }
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe void FreeConditionBuffer(std.NativeAssignE* d, NativeCore.conditions.condition** _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        /// <summary>
        /// Hands the source range, the destination pointer and the allocator at offset 12 to fdn,
        /// passing 0 and a default iterator tag. The pointer fdn returns is returned unchanged.
        /// </summary>
        internal static unsafe NativeCore.DrElement* InsertDrRange(std.DrContainer* d, NativeCore.DrElement* _First, NativeCore.DrElement* _Last, NativeCore.DrElement* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fdn(_First, _Last, _Ptr, (std.NativeAssignF*)((int)d + 12), 0, tag);
        }

        internal static unsafe NativeCore.XrElement* InsertXrRange(std.XrContainer* d, NativeCore.XrElement* _First, NativeCore.XrElement* _Last, NativeCore.XrElement* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fdo(_First, _Last, _Ptr, (std.NativeAssignG*)((int)d + 12), 0, tag);
        }

        internal static unsafe NativeCore.conditions.condition** CopyRangeToPointer(std.ConditionPointerVector* d, NativeCore.conditions.condition** _First, NativeCore.conditions.condition** _Last, NativeCore.conditions.condition** _Ptr)
        {
            // The byte count is the source length in bytes rounded down to a whole number of
            // 4-byte pointers. Example: _First 0x1000 and _Last 0x100C give 12 bytes, or three
            // pointers.
            uint size = (uint)((((int)_Last - (int)_First) >> 2) * 4);
            // memmove allows overlapping source and destination. The return value is _Ptr plus the
            // byte count, which is one slot past the last pointer written, 0x0C past _Ptr in the
            // example.
            return (NativeCore.conditions.condition**)((int)memmove((void*)_Ptr, (void*)_First, size) + (int)size);
        }

        /// <summary>
        /// The word at offset 4 is passed to hzu together with v, but only when that word is
        /// non-zero. A zero word makes the call a no-op.
        /// </summary>
        internal static unsafe void ResizeGuidStorage(NativeCore.genericValue.GenericValueBuffer* d, NativeCore.Guid* v)
        {
            uint storage = (uint)*(int*)((int)d + 4);
            if (storage != 0u)
            {
                hzu(storage, v);
            }
        }

        /// <summary>
        /// Returns the word at offset 4 read as a Guid address. GetGuidData below returns the same
        /// value.
        /// </summary>
        internal static unsafe NativeCore.Guid* GetGuidPointer(NativeCore.genericValue.GenericValueBuffer* d)
        {
            return (NativeCore.Guid*)*(int*)((int)d + 4);
        }

        internal static unsafe NativeCore.Guid* GetGuidData(NativeCore.genericValue.GenericValueBuffer* d)
        {
            return (NativeCore.Guid*)*(int*)((int)d + 4);
        }

        /// <summary>
        /// Returns true regardless of the buffer's contents.
        /// </summary>
        internal static unsafe bool AlwaysValid(NativeCore.genericValue.GenericValueBuffer* d)
        {
            return true;
        }

        /// <summary>
        /// Returns the same offset-4 word as GetGuidPointer, untyped. GetRawDataAlt below is
        /// identical.
        /// </summary>
        internal static unsafe void* GetRawData(NativeCore.genericValue.GenericValueBuffer* d)
        {
            return (void*)*(int*)((int)d + 4);
        }

        internal static unsafe void* GetRawDataAlt(NativeCore.genericValue.GenericValueBuffer* d)
        {
            return (void*)*(int*)((int)d + 4);
        }

        /// <summary>
        /// Copies the condition pointer that v points to into the slot at offset 4. The condition
        /// itself is not copied.
        /// </summary>
        internal static unsafe void SetConditionPointer(NativeCore.genericValue.GenericValueReference* d, NativeCore.conditions.condition** v)
        {
            *(int*)((int)d + 4) = *(int*)v;
        }

        /// <summary>
        /// Returns the address of the offset-4 slot, not its contents, so callers can write a new
        /// condition pointer through it. GetConditionPointerRefAlt returns the same address.
        /// </summary>
        internal static unsafe NativeCore.conditions.condition** GetConditionPointerRef(NativeCore.genericValue.GenericValueReference* d)
        {
            return (NativeCore.conditions.condition**)((int)d + 4);
        }

        internal static unsafe NativeCore.conditions.condition** GetConditionPointerRefAlt(NativeCore.genericValue.GenericValueReference* d)
        {
            return (NativeCore.conditions.condition**)((int)d + 4);
        }

        /// <summary>
        /// Returns false regardless of the reference's contents.
        /// </summary>
        internal static unsafe bool HasNoValue(NativeCore.genericValue.GenericValueReference* d)
        {
            return false;
        }

        /// <summary>
        /// Returns the offset-4 slot address as void*, the same address GetConditionPointerRef
        /// returns.
        /// </summary>
        internal static unsafe void* GetDataAddress(NativeCore.genericValue.GenericValueReference* d)
        {
            return (void*)((int)d + 4);
        }

        internal static unsafe void* GetDataAddressAlt(NativeCore.genericValue.GenericValueReference* d)
        {
            return (void*)((int)d + 4);
        }

        /// <summary>
        /// Treats the holder as its managedObjectCreatorBase and passes it to gpp.
        /// </summary>
        internal static unsafe void DisposeManagedCreator(Sylenix.Utils.ManagedCreatorHolder* d)
        {
            gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
        }

        /// <summary>
        /// Forwards to DestroyToolPathInfos.
        /// </summary>
        internal static unsafe void ReleaseUuBuffer(std.ToolPathList* d)
        {
            DestroyToolPathInfos(d);
        }

        /// <summary>
        /// Runs DestroyNcJobRange over every job, deletes the buffer and zeros the three words. The
        /// body is the same as ReleaseUwBuffer.
        /// </summary>
        internal static unsafe void ReleaseUwContainer(std.NcJobVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
                DestroyNcJobRange((veltezo.ncJobInfo*)*(int*)d, (veltezo.ncJobInfo*)*(int*)((int)d + 4), (std.NativeAssignB*)((int)d + 12), tag);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Forwards to DestroyBlankInfos.
        /// </summary>
        internal static unsafe void ReleaseUxBuffer(std.BlankInfoVector* d)
        {
            DestroyBlankInfos(d);
        }

        /// <summary>
        /// Resets the name string of each fixture slot through DestroyFixtureSlotRange, then frees
        /// the buffer. The body is the same as ReleaseUyBuffer.
        /// </summary>
        internal static unsafe void ReleaseUyContainer(std.FixtureSlotVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
                DestroyFixtureSlotRange((veltezo.fixtureslotInfoType*)*(int*)d, (veltezo.fixtureslotInfoType*)*(int*)((int)d + 4), (std.NativeAssignD*)((int)d + 12), tag);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe bool AreEqualUh(std.ToolPathIterator* d, std.ToolPathIterator* _Right)
        {
            // Despite the name, this returns true when the two iterator addresses differ.
            // AreEqualVk, AreEqualVl, AreEqualVj and AreEqualYr behave the same way.
            return *(int*)d != *(int*)_Right;
        }

        /// <summary>
        /// Forwards to DestroyPartInfos.
        /// </summary>
        internal static unsafe void ReleaseYnBuffer(std.PartInfoVector* d)
        {
            DestroyPartInfos(d);
        }

        internal static unsafe bool AreEqualVk(std.BlankInfoIterator* d, std.BlankInfoIterator* _Right)
        {
            return *(int*)d != *(int*)_Right;
        }

        internal static unsafe bool AreEqualVl(std.FixtureSlotIterator* d, std.FixtureSlotIterator* _Right)
        {
            return *(int*)d != *(int*)_Right;
        }

        internal static unsafe bool AreEqualVj(std.NcJobIterator* d, std.NcJobIterator* _Right)
        {
            return *(int*)d != *(int*)_Right;
        }

        /// <summary>
        /// Forwards to DestroyNcDatabaseItems.
        /// </summary>
        internal static unsafe void ReleaseYpBuffer(std.NcDatabaseVector* d)
        {
            DestroyNcDatabaseItems(d);
        }

        internal static unsafe bool AreEqualYr(std.NcDatabaseIterator* d, std.NcDatabaseIterator* _Right)
        {
            return *(int*)d != *(int*)_Right;
        }

        /// <summary>
        /// Calls esq on each tool path item, stepping 776 bytes from start to used-end, then
        /// deletes the buffer and zeros the words. A used span of 1552 bytes means two esq calls.
        /// </summary>
        internal static unsafe void DestroyToolPathInfos(std.ToolPathList* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                veltezo.toolPathInfo* last = (veltezo.toolPathInfo*)*(int*)((int)d + 4);
                veltezo.toolPathInfo* item = (veltezo.toolPathInfo*)*(int*)d;
                while (item != last)
                {
                    esq(item);
                    item = (veltezo.toolPathInfo*)((int)item + 776);
                }
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Returns d unchanged and never reads other. AssignVgAllocator, AssignVhAllocator,
        /// AssignViAllocator and AssignOsAllocator do the same.
        /// </summary>
        internal static unsafe std.NativeAssignA* AssignVfAllocator(std.NativeAssignA* d, std.NativeAssignA* other)
        {
            return d;
        }

        internal static unsafe void ReleaseUwBuffer(std.NcJobVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
                DestroyNcJobRange((veltezo.ncJobInfo*)*(int*)d, (veltezo.ncJobInfo*)*(int*)((int)d + 4), (std.NativeAssignB*)((int)d + 12), tag);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe std.NativeAssignB* AssignVgAllocator(std.NativeAssignB* d, std.NativeAssignB* other)
        {
            return d;
        }

        /// <summary>
        /// Calls eul on each 144-byte blank item before deleting the buffer. Three items span 432
        /// bytes.
        /// </summary>
        internal static unsafe void DestroyBlankInfos(std.BlankInfoVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                veltezo.blankInfoType* last = (veltezo.blankInfoType*)*(int*)((int)d + 4);
                veltezo.blankInfoType* item = (veltezo.blankInfoType*)*(int*)d;
                while (item != last)
                {
                    eul(item);
                    item = (veltezo.blankInfoType*)((int)item + 144);
                }
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe std.NativeAssignC* AssignVhAllocator(std.NativeAssignC* d, std.NativeAssignC* other)
        {
            return d;
        }

        internal static unsafe void ReleaseUyBuffer(std.FixtureSlotVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
                DestroyFixtureSlotRange((veltezo.fixtureslotInfoType*)*(int*)d, (veltezo.fixtureslotInfoType*)*(int*)((int)d + 4), (std.NativeAssignD*)((int)d + 12), tag);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe std.NativeAssignD* AssignViAllocator(std.NativeAssignD* d, std.NativeAssignD* other)
        {
            return d;
        }

        /// <summary>
        /// Calls eso on each part item, with items 212 bytes apart, then frees the buffer.
        /// </summary>
        internal static unsafe void DestroyPartInfos(std.PartInfoVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                veltezo.partInfoType* last = (veltezo.partInfoType*)*(int*)((int)d + 4);
                veltezo.partInfoType* item = (veltezo.partInfoType*)*(int*)d;
                while (item != last)
                {
                    eso(item);
                    item = (veltezo.partInfoType*)((int)item + 212);
                }
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Calls imp on each 392-byte database item, then frees the buffer and zeros the three
        /// words.
        /// </summary>
        internal static unsafe void DestroyNcDatabaseItems(std.NcDatabaseVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                veltezo.ncDatabaseManagerItem* last = (veltezo.ncDatabaseManagerItem*)*(int*)((int)d + 4);
                veltezo.ncDatabaseManagerItem* item = (veltezo.ncDatabaseManagerItem*)*(int*)d;
                while (item != last)
                {
                    imp(item);
                    item = (veltezo.ncDatabaseManagerItem*)((int)item + 392);
                }
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Hands the iterator range, the destination and the allocator at offset 12 to fgk. The
        /// NcJob, Blank and FixtureSlot versions below follow the same pattern with fgl, fgm and
        /// fgn.
        /// </summary>
        internal static unsafe veltezo.toolPathInfo* InsertToolPathRange(std.ToolPathList* d, std.ToolPathIterator _First, std.ToolPathIterator _Last, veltezo.toolPathInfo* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fgk(_First, _Last, _Ptr, (std.NativeAssignA*)((int)d + 12), tag);
        }

        internal static unsafe veltezo.ncJobInfo* InsertNcJobRange(std.NcJobVector* d, std.NcJobIterator _First, std.NcJobIterator _Last, veltezo.ncJobInfo* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fgl(_First, _Last, _Ptr, (std.NativeAssignB*)((int)d + 12), tag);
        }

        internal static unsafe veltezo.blankInfoType* InsertBlankRange(std.BlankInfoVector* d, std.BlankInfoIterator _First, std.BlankInfoIterator _Last, veltezo.blankInfoType* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fgm(_First, _Last, _Ptr, (std.NativeAssignC*)((int)d + 12), tag);
        }

        internal static unsafe veltezo.fixtureslotInfoType* InsertFixtureSlotRange(std.FixtureSlotVector* d, std.FixtureSlotIterator _First, std.FixtureSlotIterator _Last, veltezo.fixtureslotInfoType* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fgn(_First, _Last, _Ptr, (std.NativeAssignD*)((int)d + 12), tag);
        }

        /// <summary>
        /// Jobs are 112 bytes apart, and each holds a name string at offset 4. In that string the
        /// first word is the buffer, offset 16 holds the length and offset 20 holds the capacity.
        /// Only the string is reset; no other job field is touched, and the allocator and tag
        /// arguments are unused.
        /// </summary>
        internal static unsafe void DestroyNcJobRange(veltezo.ncJobInfo* _First, veltezo.ncJobInfo* _Last, std.NativeAssignB* _Al, std._Nonscalar_ptr_iterator_tag tag)
        {
            while (_First != _Last)
            {
                NativeCore.fsEntryName* name = (NativeCore.fsEntryName*)((int)_First + 4);
                int* capacity = (int*)((int)name + 20);
                // A capacity of 8 or more means the first word points to a separately allocated
                // buffer, which is deleted. Smaller capacities keep the characters inside the
                // string, so nothing is freed.
                if (8u <= (uint)*capacity)
                {
                    delete((void*)*(int*)name);
                }
                *capacity = 7;
                *(int*)((int)name + 16) = 0;
                *(short*)name = 0;
                // After the reset, the capacity is 7, the length is 0 and the first 16-bit
                // character is 0. That is the empty inline form ConstructFixtureSlot sets up
                // before copying.
                _First = (veltezo.ncJobInfo*)((int)_First + 112);
            }
        }

        /// <summary>
        /// Uses the same string reset as DestroyNcJobRange, but for fixture slots, which are 32
        /// bytes apart with their string at offset 4.
        /// </summary>
        internal static unsafe void DestroyFixtureSlotRange(veltezo.fixtureslotInfoType* _First, veltezo.fixtureslotInfoType* _Last, std.NativeAssignD* _Al, std._Nonscalar_ptr_iterator_tag tag)
        {
            while (_First != _Last)
            {
                NativeCore.@string* text = (NativeCore.@string*)((int)_First + 4);
                int* capacity = (int*)((int)text + 20);
                if (8u <= (uint)*capacity)
                {
                    delete((void*)*(int*)text);
                }
                *capacity = 7;
                *(int*)((int)text + 16) = 0;
                *(short*)text = 0;
                _First = (veltezo.fixtureslotInfoType*)((int)_First + 32);
            }
        }

        /// <summary>
        /// Treats the job as a FileRecord and passes it to ClearFileEntryName. The allocator
        /// argument is unused.
        /// </summary>
        internal static unsafe void DeallocateNcJob(std.NativeAssignB* _Alval, veltezo.ncJobInfo* _Pdest)
        {
            ClearFileEntryName((NativeCore.FileRecord*)_Pdest);
        }

        /// <summary>
        /// Resets a single fixture slot's string exactly as one iteration of
        /// DestroyFixtureSlotRange does. The slot memory itself is not freed.
        /// </summary>
        internal static unsafe void DestroyFixtureSlot(std.NativeAssignD* _Alval, veltezo.fixtureslotInfoType* _Pdest)
        {
            NativeCore.@string* text = (NativeCore.@string*)((int)_Pdest + 4);
            int* capacity = (int*)((int)text + 20);
            if (8u <= (uint)*capacity)
            {
                delete((void*)*(int*)text);
            }
            *capacity = 7;
            *(int*)((int)text + 16) = 0;
            *(short*)text = 0;
        }

        /// <summary>
        /// Copy-constructs a tool path at _Pdest from _Src through esn. A null _Pdest skips the
        /// copy. If esn throws, the finally block passes _Pdest to delete before the exception
        /// continues. ConstructNcJob and ConstructBlankInfo follow the same pattern with esr and
        /// esk.
        /// </summary>
        internal static unsafe void ConstructToolPath(std.NativeAssignA* _Alval, veltezo.toolPathInfo* _Pdest, veltezo.toolPathInfo* _Src)
        {
            bool constructed = false;
            try
            {
                if (_Pdest != null)
                {
                    esn(_Pdest, _Src);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pdest, (void*)_Pdest);
                }
            }
        }

        internal static unsafe void ConstructNcJob(std.NativeAssignB* _Alval, veltezo.ncJobInfo* _Pdest, veltezo.ncJobInfo* _Src)
        {
            bool constructed = false;
            try
            {
                if (_Pdest != null)
                {
                    esr(_Pdest, _Src);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pdest, (void*)_Pdest);
                }
            }
        }

        internal static unsafe void ConstructBlankInfo(std.NativeAssignC* _Alval, veltezo.blankInfoType* _Pdest, veltezo.blankInfoType* _Src)
        {
            bool constructed = false;
            try
            {
                if (_Pdest != null)
                {
                    esk(_Pdest, _Src);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Pdest, (void*)_Pdest);
                }
            }
        }

        /// <summary>
        /// Copies the leading word, then sets the string at offset 4 to the empty inline state
        /// before cww copies the source string into it. cww must receive a string in a known state
        /// rather than uninitialized memory. It is passed 0 and uint.MaxValue as its last two
        /// arguments.
        /// </summary>
        internal static unsafe void ConstructFixtureSlot(veltezo.fixtureslotInfoType* _Ptr, veltezo.fixtureslotInfoType* _Val)
        {
            bool constructed = false;
            try
            {
                if (_Ptr != null)
                {
                    *(int*)_Ptr = *(int*)_Val;
                    NativeCore.@string* text = (NativeCore.@string*)((int)_Ptr + 4);
                    *(int*)((int)text + 20) = 7;
                    *(int*)((int)text + 16) = 0;
                    *(short*)text = 0;
                    cww((std.NativeStringBuffer*)text, (std.NativeStringBuffer*)((int)_Val + 4), 0u, uint.MaxValue);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)_Ptr, (void*)_Ptr);
                }
            }
        }

        /// <summary>
        /// Passes the angle and 0.0 to imr and returns the same pointer.
        /// </summary>
        internal static unsafe NativeCore.angle* ResetAngle(NativeCore.angle* d)
        {
            imr(d, 0d);
            return d;
        }

        internal static unsafe bool IsNotEqualIterator(NativeGeometry.mesh3d.const_pointIterator* d, NativeGeometry.mesh3d.const_pointIterator* o)
        {
            // Returns the negation of ine for the two point iterators.
            return !ine(d, o);
        }

        /// <summary>
        /// gpu receives the address of the word at offset 8 before the word is read, so the value
        /// returned is the one after gpu has run. GetMultiplyTrafoCapacity reads the same word
        /// without calling gpu.
        /// </summary>
        internal static unsafe uint GetMultiplyTrafoCount(veltezo.multiplyWithPartNestingTrafo* d)
        {
            NativeCore.refObj* count = (NativeCore.refObj*)((int)d + 8);
            gpu((uint*)count);
            return (uint)*(int*)count;
        }

        internal static unsafe uint GetMultiplyTrafoCapacity(veltezo.multiplyWithPartNestingTrafo* d)
        {
            return (uint)*(int*)((int)d + 8);
        }

        /// <summary>
        /// Same pattern as GetMultiplyTrafoCount, but for the list type: gpu runs on the word at
        /// offset 8, then that word is returned.
        /// </summary>
        internal static unsafe uint GetMultiplyTrafoListCount(veltezo.multiplyWithPartNestingTrafo_List* d)
        {
            NativeCore.refObj* count = (NativeCore.refObj*)((int)d + 8);
            gpu((uint*)count);
            return (uint)*(int*)count;
        }

        internal static unsafe uint GetMultiplyTrafoListCapacity(veltezo.multiplyWithPartNestingTrafo_List* d)
        {
            return (uint)*(int*)((int)d + 8);
        }

        internal static unsafe NativeGeometry.vector2d* ToVector2d(NativeGeometry.vector2d* d, NativeGeometry.vector3d* p3d)
        {
            // Only the first two doubles, at offsets 0 and 8, are read and passed to gqx. Nothing
            // at offset 16 or beyond is read.
            gqx(d, *(double*)p3d, *(double*)((int)p3d + 8));
            return d;
        }

        /// <summary>
        /// inq is called first. The count then comes from the vector at offsets 12 and 16, whose
        /// items are 64 bytes each, so a 640-byte span gives 10.
        /// </summary>
        internal static unsafe uint GetPartDescriptionCount(veltezo.partDescription* d)
        {
            inq(d);
            return (uint)((*(int*)((int)d + 16) - *(int*)((int)d + 12)) >> 6);
        }

        /// <summary>
        /// Also calls inq first, then returns the address of the item vector embedded at offset 12.
        /// Changes made through that pointer alter the description itself.
        /// </summary>
        internal static unsafe std.PartItemVector* GetPartDescriptionItems(veltezo.partDescription* d)
        {
            inq(d);
            return (std.PartItemVector*)((int)d + 12);
        }

        /// <summary>
        /// The diameter argument fills both doubles at offsets 48 and 56. Every other field gets a
        /// fixed value, and the angle at offset 40 is set through gqc with 0.0. All offsets up to
        /// 104 are written, which InitCreateConnectors relies on when it copies into the front of
        /// its object.
        /// </summary>
        internal static unsafe veltezo.connectorParams* InitConnectorParams(veltezo.connectorParams* d, double diameter)
        {
            *(int*)d = 3;
            *(double*)((int)d + 8) = 5d;
            *(int*)((int)d + 16) = 0;
            *(sbyte*)((int)d + 20) = 1;
            *(double*)((int)d + 24) = -1d;
            *(int*)((int)d + 32) = 0;
            gqc((NativeCore.angle*)((int)d + 40), 0d);
            *(double*)((int)d + 48) = diameter;
            *(double*)((int)d + 56) = diameter;
            *(double*)((int)d + 64) = 0.3;
            *(double*)((int)d + 72) = 0d;
            *(double*)((int)d + 80) = 0d;
            *(sbyte*)((int)d + 88) = 1;
            *(sbyte*)((int)d + 89) = 0;
            *(int*)((int)d + 92) = 0;
            *(double*)((int)d + 96) = 0d;
            return d;
        }

        internal static unsafe veltezo.createConnectors* InitCreateConnectors(veltezo.createConnectors* d, veltezo.connectorParams* cparams)
        {
            // The front of createConnectors is laid out as a connectorParams, so the params are
            // copied into it directly. The connector vector at offset 104 is then zeroed, so a
            // later DestroyCreateConnectors sees an empty start word and frees nothing.
            AssignConnectorParams((veltezo.connectorParams*)d, cparams);
            std.ConnectorVector* connectors = (std.ConnectorVector*)((int)d + 104);
            *(int*)connectors = 0;
            *(int*)((int)connectors + 4) = 0;
            *(int*)((int)connectors + 8) = 0;
            return d;
        }

        internal static unsafe void DisposeYuCreator(Sylenix.Utils.CreateConnectorsCreatorHolder* d)
        {
            gpp((Sylenix.Utils.managedObjectCreatorBase*)d);
        }

        /// <summary>
        /// Releases only the connector vector at offset 104, through fji and delete. The parameter
        /// fields in front of it are left as they are.
        /// </summary>
        internal static unsafe void DestroyCreateConnectors(veltezo.createConnectors* d)
        {
            std.ConnectorVector* connectors = (std.ConnectorVector*)((int)d + 104);
            if (*(int*)connectors != 0)
            {
                gnv((std._Container_base0*)connectors);
                fji(connectors, *(int*)connectors, *(int*)((int)connectors + 4));
                delete((void*)*(int*)connectors);
            }
            *(int*)connectors = 0;
            *(int*)((int)connectors + 4) = 0;
            *(int*)((int)connectors + 8) = 0;
        }

        /// <summary>
        /// Same release shape as the others: gnv, then fjf over the start and used-end words, then
        /// delete and zeroing. DestroyKkContainer below does the same with fji.
        /// </summary>
        internal static unsafe void DestroyKhContainer(std.HandleVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                fjf(d, *(int*)d, *(int*)((int)d + 4));
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe void DestroyKkContainer(std.ConnectorVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                fji(d, *(int*)d, *(int*)((int)d + 4));
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Puts the vector in its empty state with all three words zero, and returns it.
        /// </summary>
        internal static unsafe std.NativeCopyableResource* ResetJvBuffer(std.NativeCopyableResource* d)
        {
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
            return d;
        }

        /// <summary>
        /// When storage exists, fjl runs over the used range before the buffer is deleted. The
        /// three words are always zeroed afterwards.
        /// </summary>
        internal static unsafe void DestroyJvContainer(std.NativeCopyableResource* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                fjl(d, *(int*)d, *(int*)((int)d + 4));
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe uint GetJvCount(std.NativeCopyableResource* d)
        {
            // Elements are 8 bytes, so a used span of 24 bytes gives a count of 3.
            return (uint)((*(int*)((int)d + 4) - *(int*)d) >> 3);
        }

        /// <summary>
        /// Matrices need no per-element step, so only gnv and delete run before the words are
        /// zeroed.
        /// </summary>
        internal static unsafe void DestroyKnContainer(std.Matrix3dVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        /// <summary>
        /// Uses the same append scheme as AppendConditionPointer for 128-byte matrices. When
        /// needed, fjb is called with 1 before any copy, and got copy-constructs the matrix at the
        /// used-end. The index recorded before fjb keeps an inside value readable if the start word
        /// changes.
        /// </summary>
        internal static unsafe void AppendMatrix3d(std.Matrix3dVector* d, NativeGeometry.matrix3d* _Val)
        {
            uint last = (uint)*(int*)((int)d + 4);
            bool inside = !((uint)_Val >= last) && !((uint)*(int*)d > (uint)_Val);
            if (inside)
            {
                // Example: start 0x4000 and _Val 0x4100 give (0x100 >> 7) = index 2, which is
                // re-read at 2 * 128 past the current start.
                int index = ((int)_Val - *(int*)d) >> 7;
                if ((int)last == *(int*)((int)d + 8))
                {
                    fjb(d, 1u);
                }
                NativeGeometry.matrix3d* source = (NativeGeometry.matrix3d*)(index * 128 + *(int*)d);
                NativeGeometry.matrix3d* target = (NativeGeometry.matrix3d*)*(int*)((int)d + 4);
                bool constructed = false;
                try
                {
                    if (target != null)
                    {
                        got(target, source);
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete((void*)target, (void*)target);
                    }
                }
                *(int*)((int)d + 4) = *(int*)((int)d + 4) + 128;
            }
            else
            {
                if ((int)last == *(int*)((int)d + 8))
                {
                    fjb(d, 1u);
                }
                NativeGeometry.matrix3d* target = (NativeGeometry.matrix3d*)*(int*)((int)d + 4);
                bool constructed = false;
                try
                {
                    if (target != null)
                    {
                        got(target, _Val);
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete((void*)target, (void*)target);
                    }
                }
                *(int*)((int)d + 4) = *(int*)((int)d + 4) + 128;
            }
        }

        /// <summary>
        /// gnv runs first, then fjq over the used range, then the buffer is deleted and the three
        /// words are zeroed.
        /// </summary>
        internal static unsafe void DestroyYzContainer(std.YzVector* d)
        {
            if (*(int*)d != 0)
            {
                gnv((std._Container_base0*)d);
                fjq(d, *(int*)d, *(int*)((int)d + 4));
                delete((void*)*(int*)d);
            }
            *(int*)d = 0;
            *(int*)((int)d + 4) = 0;
            *(int*)((int)d + 8) = 0;
        }

        internal static unsafe std.OsAllocator* AssignOsAllocator(std.OsAllocator* d, std.OsAllocator* other)
        {
            return d;
        }

        /// <summary>
        /// Passes the pointer to delete and ignores the allocator and count. FreeOsBuffer,
        /// FreeLpBuffer, FreeLsBuffer and FreeZcBuffer do the same.
        /// </summary>
        internal static unsafe void FreeZaBuffer(std.NativeAssignI* d, NativeCore.IyElement* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void FreeOsBuffer(std.OsAllocator* d, NativeCore.IzElement* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void FreeLpBuffer(std.NativeAssignableToken* d, NativeCore.JeValue* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void FreeLsBuffer(std.NativeAssignableHandle* d, NativeGeometry.matrix3d* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        internal static unsafe void FreeZcBuffer(std.NativeAssignJ* d, NativeCore.LaElement* _Ptr, uint count)
        {
            delete((void*)_Ptr);
        }

        /// <summary>
        /// Forwards the range, the destination and the allocator at offset 12 to fkh, along with 0
        /// and a tag, and returns its result. InsertIzRange does the same through fkj.
        /// </summary>
        internal static unsafe NativeCore.IyElement* InsertIyRange(std.HandleVector* d, NativeCore.IyElement* _First, NativeCore.IyElement* _Last, NativeCore.IyElement* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fkh(_First, _Last, _Ptr, (std.NativeAssignI*)((int)d + 12), 0, tag);
        }

        internal static unsafe NativeCore.IzElement* InsertIzRange(std.ConnectorVector* d, NativeCore.IzElement* _First, NativeCore.IzElement* _Last, NativeCore.IzElement* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            return fkj(_First, _Last, _Ptr, (std.OsAllocator*)((int)d + 12), 0, tag);
        }
    }
