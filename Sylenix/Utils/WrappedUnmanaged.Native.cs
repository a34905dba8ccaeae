/*
 * Holds a pointer to a native ref object and, when mapped, registers this wrapper with Module1
 * under that pointer so lookups find it. Replacing or dropping the pointer first unregisters the
 * old one, but only if this object is still the wrapper registered for it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    /// <summary>
    /// Binding to the native object: a mapped wrapper is registered for its native object, so
    /// ManagedObjectsManager.GetWrapper finds it.
    /// </summary>
    public unsafe partial class WrappedUnmanaged
    {
        public WrappedUnmanaged() : this(true)
        {
        }

        public WrappedUnmanaged(valmebex.iRefObj* pUnmanaged, [MarshalAs(UnmanagedType.U1)] bool mapped)
        {
            this.mMapped = mapped;
            this.SetUnmanaged(pUnmanaged);
        }

        public WrappedUnmanaged(long unmanaged, [MarshalAs(UnmanagedType.U1)] bool mapped) : this((valmebex.iRefObj*)unmanaged, mapped)
        {
        }

        protected void SetUnmanaged(valmebex.iRefObj* pUnmanaged)
        {
            // The old pointer is released first, so a wrapper never stays registered under an
            // object it no longer holds.
            this.release();
            this.mpUnmanaged = pUnmanaged;
            if (this.mMapped && pUnmanaged != null)
                Module1.SetManagedWrapper(pUnmanaged, this);
        }

        protected void SetUnmanaged(long unmanaged) => this.SetUnmanaged((valmebex.iRefObj*)unmanaged);

        protected void release()
        {
            // The check against this keeps release from clearing a wrapper that another object
            // registered later for the same pointer.
            if (this.mpUnmanaged != null && this.mMapped && Module1.GetManagedWrapper(this.mpUnmanaged) == this)
                Module1.SetManagedWrapper(this.mpUnmanaged, null);
            this.mpUnmanaged = null;
        }
    }
}
