/*
 * Wraps one native localized-string object, held through a single pointer, in a disposable class.
 * The constructors start with a null pointer and hand off to ReInit, which replaces any existing
 * native object. release is the one teardown path, shared by Dispose, destruct and the finalizer.
 */
namespace Sylenix.Utils
{
    using valmebex;
    using System;
    using System.Diagnostics;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    [DebuggerDisplay("({GetStringId()}, {GetString()})")]
    public sealed partial class LocString : IDisposable
    {
        /// <summary>
        /// The owned native object, or null when none was built or after release. Every teardown
        /// path checks it before touching native code.
        /// </summary>
        unsafe private locString* mpLocString;

#region Private methods
        unsafe void release()
        {
            if (mpLocString != null)
            {
                locString* pLocString = mpLocString;
                // The field is cleared before the native calls. A second release, such as Dispose
                // followed by the finalizer, then sees null and does nothing.
                mpLocString = null;
                Module1.DestroyLocString(pLocString);
                // The size passed here, 176, matches the block size allocated in ReInit.
                Module1.delete(pLocString, 176ul);
            }
        }

        unsafe locString* unmanaged()
        {
            return mpLocString;
        }
#endregion

        unsafe public LocString(
            string id,
            string defStr,
            string locfileStr)
        {
            mpLocString = null;
            ReInit(id, defStr, locfileStr);
        }

        unsafe public LocString(
            string id,
            string defStr)
        {
            mpLocString = null;
            ReInit(id, defStr);
        }

        unsafe public LocString(
            string idAndDef)
        {
            mpLocString = null;
            ReInit(idAndDef);
        }

        unsafe public LocString(
            char* idAndDef)
        {
            mpLocString = null;
            ReInit(idAndDef);
        }

        /// <summary>
        /// Leaves the instance without a native string until ReInit is called.
        /// </summary>
        unsafe public LocString()
        {
            mpLocString = null;
        }


        unsafe public LocString ReInit(
            char* idAndDef)
        {
            // Any previous native string is torn down first, so calling ReInit again on the same
            // instance replaces it rather than keeping two.
            release();
            locString* pLocString = (locString*)Module1.@new(176ul);
            valmebex.locString* pLocStringReInit = null;
            try
            {
                if (pLocString != null) pLocStringReInit = Module1.ConstructLocString(pLocString, idAndDef);

                mpLocString = pLocStringReInit;
            }
            finally
            {
                // Frees the raw block whenever no constructed object came back: a null allocation,
                // or a construct call that throws. In those cases mpLocString stays null from
                // release.
                if (pLocStringReInit == null)
                    Module1.delete(pLocString, 176ul);
            }


            return this;
        }

#region DTORs
        /// <summary>
        ///  Explicit DTOR emulation.
        /// </summary>
        void destruct()
        {
            release();
        }

        /// <summary>
        ///  Finalizer emulation; releases unmanaged resources.
        /// </summary>
        ~LocString()
        {
            release();
        }

        /// <summary>
        /// CA1063 standard Dispose implementation.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                release();
            }
            else
            {
                release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // After Dispose has released the native object the finalizer has nothing left to do,
            // so it is skipped.
            GC.SuppressFinalize(this);
        }
#endregion

    }
}
