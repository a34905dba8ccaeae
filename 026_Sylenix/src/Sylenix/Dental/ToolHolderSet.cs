/*
 * Owns a native tool holder set pointer, which Destruct releases once on explicit Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class ToolHolderSet : IDisposable
    {
        unsafe toolHolderSet* mpInstance;

        private unsafe void Destruct()
        {
            if (mpInstance != null)
            {
                // Nulling the field first means repeated Dispose calls skip the destroy call.
                mpInstance = null;
                global::Module1.toolHolderSetDestroy();
            }
            GC.KeepAlive(this);
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dispose(false) releases nothing.
            if (disposing)
                Destruct();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
