/*
 * Wraps a native object through WrappedUnmanaged and splits disposal into two paths: explicit
 * disposal runs Destruct, and finalization runs FinalizeNative.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class DBStreamExport : Sylenix.Utils.WrappedUnmanaged
    {
        #region PRIVATE FUNCTIONS

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Each branch wraps its cleanup in try/finally, so base.Dispose runs with the same
                // flag even when that cleanup throws.
                try
                {
                    Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        void Destruct()
        {
        }

        void FinalizeNative()
        {

        }

        #endregion //PRIVATE FUNCTIONS
    }
}
