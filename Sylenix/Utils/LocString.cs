/*
 * Wraps a natively allocated locString object and owns its lifetime. Each constructor except the
 * parameterless one clears the pointer and the capital flag, then passes its arguments to a ReInit
 * overload. ReInit frees any previous native object and builds a new one in a fresh 176-byte
 * block. release destroys the object and frees that block, and Dispose, OnDestroy and OnFinalize
 * all go through it. Because of this, a wrapper can be re-initialized or disposed repeatedly
 * without freeing the same block twice.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Sylenix.Utils
{
    [System.Diagnostics.DebuggerDisplay("({GetStringId()}, {GetString()})")]
    public sealed unsafe partial class LocString : IDisposable
    {
        /// <summary>
        /// Null until ReInit succeeds, after release, or when the allocator returned null.
        /// </summary>
        private valmebex.locString* mpLocString;
        private bool mIsCapital;


        private void release()
        {
            // The null check makes release idempotent: a second call, or a call on a wrapper that
            // was never initialized, only clears the field.
            valmebex.locString* ptr = this.mpLocString;
            if (ptr != null)
            {
                // brb runs on the object before its 176-byte storage is returned with delete,
                // which matches the size ReInit allocates.
                Module1.brb(ptr);
                Module1.delete((void*)ptr, 176UL);
            }
            this.mpLocString = null;
            // Keeps the wrapper reachable until the native calls above have finished, so its
            // finalizer cannot run release in the middle of them.
            System.GC.KeepAlive((object)this);
        }

        private valmebex.locString* unmanaged() => this.mpLocString;

        public LocString(string id, string defStr, string locfileStr)
        {
            this.mpLocString = null;
            this.mIsCapital = false;
            this.ReInit(id, defStr, locfileStr);
        }

        public LocString(string id, string defStr, [MarshalAs(UnmanagedType.U1)] bool isCapital)
        {
            this.mpLocString = null;
            this.mIsCapital = isCapital;
            this.ReInit(id, defStr);
        }

        public LocString(string idAndDef, [MarshalAs(UnmanagedType.U1)] bool isCapital)
        {
            this.mpLocString = null;
            this.mIsCapital = isCapital;
            this.ReInit(idAndDef);
        }

        public LocString(string id, string defStr)
        {
            this.mpLocString = null;
            this.mIsCapital = false;
            this.ReInit(id, defStr);
        }

        public LocString(string idAndDef)
        {
            this.mpLocString = null;
            this.mIsCapital = false;
            this.ReInit(idAndDef);
        }

        public LocString(char* idAndDef)
        {
            this.mpLocString = null;
            this.mIsCapital = false;
            this.ReInit(idAndDef);
        }

        /// <summary>
        /// Leaves mpLocString null, so no native object exists until ReInit is called.
        /// </summary>
        public LocString()
        {
            this.mpLocString = null;
            this.mIsCapital = false;
        }

        public LocString ReInit(char* idAndDef)
        {
            // Releasing first means that re-initializing a live wrapper replaces its native
            // object. If cyy then throws, the field is already null rather than pointing at freed
            // memory.
            this.release();
            valmebex.locString* newPtr = (valmebex.locString*)Module1.@new(176UL);
            // constructed turns true only after construction returns; if cyy throws, the finally block
            // frees the raw 176-byte block.
            bool constructed = false;
            valmebex.locString* constructedPtr;
            try
            {
                valmebex.locString* locStringPtr;
                // If the allocator returns null, no construction is attempted and the wrapper ends
                // up holding a null pointer.
                if ((IntPtr)newPtr != IntPtr.Zero)
                {
                    locStringPtr = Module1.cyy(newPtr, idAndDef);
                    constructed = true;
                }
                else
                {
                    locStringPtr = null;
                    constructed = true;
                }
                constructedPtr = locStringPtr;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)newPtr, 176UL);
            }
            this.mpLocString = constructedPtr;
            GC.KeepAlive((object)this);
            return this;
        }

        private void OnDestroy() => this.release();

        private void OnFinalize() => this.release();

        public string Serialize() => this.GetString();

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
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
