/*
 * Wraps a native objectInfo pointer, exposes it through objectInfo(), and releases it through
 * Destruct only when disposed explicitly.
 */
using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;
using valmebex;
using veltezo;

namespace Sylenix.Dental
{
    public sealed partial class ObjectInfo : IDisposable
    {
        unsafe objectInfo* mpInstance;

        /// <summary>
        /// Returns the stored pointer without a null check.
        /// </summary>
        public unsafe objectInfo* objectInfo() { return mpInstance; }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finalizer path, with disposing false, does no cleanup here.
            if (disposing)
            {
                Destruct();
            }
        }

        /// <summary>
        /// Dispose: Make sure that garbage collector does not call finalize
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
