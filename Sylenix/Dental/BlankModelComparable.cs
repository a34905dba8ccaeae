/*
 * Wraps a native blankComparable object held by pointer, creating it in the private constructor
 * and releasing it through Dispose, while the static checks pass two wrapped pointers to native
 * comparisons. Construction takes an 8-byte block from Module1.@new, passes it to alyf and keeps
 * the result. Teardown runs alyg, then Module1.delete with the same size, then nulls the field.
 * Callers get a wrapper from CreateComparableFromBlankModel and the raw pointer from
 * blankComparable.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class BlankModelComparable : IDisposable
    {
        /// <summary>
        /// Set to null after release, so both release paths can run again without freeing the block
        /// twice.
        /// </summary>
        unsafe private veltezo.suggestPartPositions.blankComparable* mpBlankComparable = null;

        private unsafe BlankModelComparable() {
            veltezo.suggestPartPositions.blankComparable* memory = (veltezo.suggestPartPositions.blankComparable*)global::Module1.@new(8ul);
            veltezo.suggestPartPositions.blankComparable* instance;
            try {
                if (memory != null) {
                    instance = global::Module1.alyf(memory);
                }
                else {
                    instance = null;
                }
            }
            catch {
                // If alyf throws, the block goes back with the size it was taken with and the
                // exception is rethrown, so a failed constructor leaks no allocation.
                global::Module1.delete((void*)memory, 8ul);
                throw;
            }
            this.mpBlankComparable = instance;
        }

        internal unsafe veltezo.suggestPartPositions.blankComparable* blankComparable() {
            return this.mpBlankComparable;
        }

        private unsafe void DestroyComparable() {
            veltezo.suggestPartPositions.blankComparable* val = this.mpBlankComparable;
            if (val != null) {
                global::Module1.alyg(val);
                global::Module1.delete((void*)val, 8ul);
                this.mpBlankComparable = null;
            }
        }

        private unsafe void FinalizeComparable() {
            veltezo.suggestPartPositions.blankComparable* val = this.mpBlankComparable;
            if (val != null) {
                global::Module1.alyg(val);
                global::Module1.delete((void*)val, 8ul);
                this.mpBlankComparable = null;
            }
        }

        /// <summary>
        /// Wraps the one selected part in a one-element array and hands it to the array overload.
        /// </summary>
        public static BlankModelComparable CreateComparableFromBlankModel(BlankModel blankModel, NestedPart Selected) {
            NestedPart[] value = new NestedPart[1]
            {
                Selected
            };
            return BlankModelComparable.CreateComparableFromBlankModel(blankModel, value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool NestChangeRequired(BlankModelComparable comp1, BlankModelComparable comp2) {
            // Either argument being null gives false without any native call; otherwise the result
            // is alyj on the two pointers.
            return comp1 != null && comp2 != null && global::Module1.alyj(comp1.mpBlankComparable, comp2.mpBlankComparable);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool TiltChangeRequired(BlankModelComparable comp1, BlankModelComparable comp2) {
            // Same null rule as NestChangeRequired, with alyk deciding the answer.
            return comp1 != null && comp2 != null && global::Module1.alyk(comp1.mpBlankComparable, comp2.mpBlankComparable);
        }

        [HandleProcessCorruptedStateExceptions]
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // disposing picks DestroyComparable, otherwise FinalizeComparable; the two run the
            // same steps.
            if (disposing) {
                this.DestroyComparable();
                return;
            }

            this.FinalizeComparable();
        }

        public unsafe void Dispose() {
            Dispose(true);
            // Tells the GC not to finalize this object, since the native object has just been
            // released.
            GC.SuppressFinalize(this);
        }
    }
}
