/*
 * Native-object wrapper that derives from WrappedUnmanaged. Its sealed Dispose override picks
 * Destruct for explicit disposal and FinalizeNative for the finalizer path.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class HFConnector : Sylenix.Utils.WrappedUnmanaged
    {
        #region PRIVATE FUNCTIONS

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
                // The finally block makes sure base.Dispose(true) runs even when Destruct throws.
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
                // On the finalizer path, only FinalizeNative runs before the base class, and
                // Destruct is not called.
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

        #endregion //PRIVATE FUNCTIONS
    }
}
