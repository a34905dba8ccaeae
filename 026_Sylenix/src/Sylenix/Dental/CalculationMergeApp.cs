/*
 * Application subclass that adds one native launch call and overrides Dispose so that its own
 * hooks run before the base class disposes. Explicit disposal runs the start hook, and
 * finalization runs the end hook.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;
using Sylenix.AppBase;
using std;

namespace Sylenix.Dental
{
    public sealed class CalculationMergeApp : Application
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
            // The try/finally makes base.Dispose run with the same disposing flag even if the hook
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


        unsafe public void LaunchHyperVIEW()
        {
            // The only argument is the constant false, so no instance state reaches the native
            // call.
            global::Module1.ajwc(false);
            GC.KeepAlive(this);
        }
    }
}
