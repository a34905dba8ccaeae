/*
 * Base wrapper for a native iRefObj pointer plus a mapped flag. Subclasses such as LogObj override
 * the virtual Dispose and chain to it, so release runs after their own teardown.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Sylenix.Utils
{
    public unsafe partial class WrappedUnmanaged : IDisposable
    {
        private valmebex.iRefObj* mpUnmanaged;
        private bool mMapped;

        public WrappedUnmanaged([MarshalAs(UnmanagedType.U1)] bool mapped)
        {
            // This constructor leaves mpUnmanaged null, so Unmanaged() returns null.
            this.mpUnmanaged = null;
            this.mMapped = mapped;
        }

        private void OnDestroy() => this.release();

        private void OnFinalize() => this.release();

        public valmebex.iRefObj* Unmanaged() => this.mpUnmanaged;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call release; the disposing flag matters only to overriding classes.
            if (disposing)
            {
                this.release();
            }
            else
            {
                this.release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
