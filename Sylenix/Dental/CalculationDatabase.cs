/*
 * Wraps a native calculation database. Dispose sends explicit disposal and finalization to
 * separate hooks, then always disposes the base with the same flag, and BelongsToMultiProject
 * answers from the native object.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public sealed partial class CalculationDatabase : WrappedUnmanaged
    {
        #region IDisposable


        private void DisposeWrappedUnmanagedStart()
        {
        }

        private void DisposeWrappedUnmanagedEnd()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is true for an explicit Dispose and false from the finalizer;
            // each finally makes sure the base is disposed with the matching flag even if the hook
            // throws.
            if (disposing)
            {
                try
                {
                    this.DisposeWrappedUnmanagedStart();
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
                    this.DisposeWrappedUnmanagedEnd();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        unsafe public bool BelongsToMultiProject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                // Without a native object the property reports false instead of calling into the
                // kernel.
                if (this.calculationDatabase() == null)
                    result = false;
                else
                    result = global::Module1.ajrt(this.calculationDatabase());
                // Keeps this wrapper from being collected and finalized before the native call has
                // returned.
                GC.KeepAlive(this);
                return result;
            }
        }

    }
}
