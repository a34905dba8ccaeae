/*
 * Holds a native connectorProfileSet pointer and releases it on explicit Dispose. The pointer is
 * cleared and Module1.ajzs is called, and the null check makes a second Dispose skip both steps.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;


namespace Sylenix.Dental
{
    public sealed class ConnectorProfileSet : IDisposable
    {
        #region Members

        unsafe private global::veltezo.connectorProfileSet *mpInstance = null;
        #endregion

        #region IDisposable members

        unsafe private void DisposeDispose()
        {
            if(mpInstance != null)
            {
                // The field is cleared before the native call, so a repeated Dispose finds it
                // already null.
                mpInstance = null;
                global::Module1.ajzs();
            }
            GC.KeepAlive(this);
        }		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, as on the finalizer path, nothing is released.
            if (disposing)
                this.DisposeDispose();

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

