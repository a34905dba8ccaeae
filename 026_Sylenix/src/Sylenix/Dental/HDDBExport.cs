/*
 * Wrapper over a native object through WrappedUnmanaged. Its Dispose sends explicit disposal
 * through Destruct and finalizer cleanup through FinalizeNative.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class HDDBExport : Sylenix.Utils.WrappedUnmanaged
    {
        #region PUBLIC INTERFACE

        private void Destruct()
        {
        }

        private void FinalizeNative()
        {

        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // try/finally makes sure base.Dispose still runs with the matching flag if
                // Destruct or FinalizeNative throws, so the base class's own cleanup is not
                // skipped.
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

        #endregion //PUBLIC INTERFACE
    }
}
