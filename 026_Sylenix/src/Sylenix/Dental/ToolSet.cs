/*
 * Owns a native tool set pointer that explicit Dispose releases once, and provides a one-argument
 * GetAll.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using veltezo;

namespace Sylenix.Dental
{
    public sealed partial class ToolSet : IDisposable
    {
        unsafe toolSet* mpInstance;

        private unsafe void Destruct()
        {
            if (mpInstance != null)
            {
                // Clearing the pointer before destroying makes later Destruct calls do nothing.
                mpInstance = null;
                global::Module1.toolSetDestroy();
            }
            GC.KeepAlive(this);
        }

        public Tool[] GetAll(DomainModel model)
        {
            // Forwards to the two-argument overload with a fixed second argument of -10.
            return GetAll(model, -10);
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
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
