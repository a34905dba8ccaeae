/*
 * Wraps one native blank comparable held through a raw pointer and releases it through Dispose.
 * The constructor is private, so instances come only from this class's own factory members, such
 * as CreateComparableFromBlankModel. The static NestChangeRequired and TiltChangeRequired helpers
 * pass two wrapped pointers to native comparison functions. Dispose(true) frees the native object
 * through DisposeNative, and Dispose(false) frees it through FinalizeNative.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using System;
    using Sylenix.Geo;

    public sealed partial class BlankModelComparable : IDisposable {
        unsafe veltezo.suggestPartPositions.blankComparable* mpBlankComparable;

        /// <summary>
        /// Allocates the native comparable as soon as the wrapper is built, so every instance owns
        /// exactly one native object until it is disposed.
        /// </summary>
        unsafe BlankModelComparable(  ) {
            mpBlankComparable = global::Module1._veltezo_suggestPartPositions__blankComparable_blankComparable_();
        }
        internal unsafe veltezo.suggestPartPositions.blankComparable* blankComparable(  ) {
            return mpBlankComparable;
        }
        /// <summary>
        /// Runs the native destructor, frees the 8-byte block, then sets the pointer to null, so a
        /// second call finds null and does nothing. GC.KeepAlive keeps the wrapper reachable until
        /// the native calls return.
        /// </summary>
        unsafe void DisposeNative() {
            veltezo.suggestPartPositions.blankComparable* pObj = mpBlankComparable;
            if(pObj != null) {
                veltezo.suggestPartPositions.blankComparable* __pObj = pObj;
                global::Module1._veltezo_suggestPartPositions__blankComparable_blankComparable_dtor_(__pObj);
                global::Module1.delete((void*) __pObj, 8ul);
                mpBlankComparable = null;
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Takes the same release steps as DisposeNative. Dispose(false) uses this one.
        /// </summary>
        unsafe void FinalizeNative() {
            veltezo.suggestPartPositions.blankComparable* pObj = mpBlankComparable;
            if(pObj != null) {
                veltezo.suggestPartPositions.blankComparable* __pObj = pObj;
                global::Module1._veltezo_suggestPartPositions__blankComparable_blankComparable_dtor_(__pObj);
                global::Module1.delete((void*) __pObj, 8ul);
                mpBlankComparable = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Wraps the single selected part in a one-element array and hands it to the array
        /// overload, so both overloads build the comparable the same way.
        /// </summary>
        public static BlankModelComparable CreateComparableFromBlankModel ( BlankModel blankModel , NestedPart Selected ) {
            NestedPart[] partArr;
            partArr = new  NestedPart[1];
            partArr[0] = Selected;
            return CreateComparableFromBlankModel(blankModel, partArr);;
        }


        /// <summary>
        /// If either argument is null, the result is false, meaning no change is reported.
        /// Otherwise the result comes from the native comparison of the two pointers.
        /// </summary>
        public static unsafe bool NestChangeRequired ( BlankModelComparable comp1 , BlankModelComparable comp2 ) {
            if(comp1 != null && comp2 != null){
                veltezo.suggestPartPositions.blankComparable* __comp2 = comp2.mpBlankComparable;
                return Module1._veltezo_nestChangeRequired_(comp1.mpBlankComparable, __comp2);
            }
            else return false;
        }

        /// <summary>
        /// Uses the same null rule as NestChangeRequired: a null on either side gives false.
        /// </summary>
        public static unsafe bool TiltChangeRequired ( BlankModelComparable comp1 , BlankModelComparable comp2 ) {
            if(comp1 != null && comp2 != null){
                veltezo.suggestPartPositions.blankComparable* __comp2 = comp2.mpBlankComparable;
                return Module1._veltezo_tiltChangeRequired_(comp1.mpBlankComparable, __comp2);
            }
            else return false;
        }
        /// <summary>
        /// The disposing flag chooses the release path: true goes to DisposeNative, false goes to
        /// FinalizeNative.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose ( bool disposing ) {
            if(disposing) {
                {
                    DisposeNative();
                }
            }
            else {
                {
                    FinalizeNative();
                }
            }
        }
        /// <summary>
        /// Suppresses finalization after the explicit release, so the native object is not released
        /// a second time.
        /// </summary>
        public void Dispose(  ) {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
