/*
 * Owns a native missingDirectoryData object in a 184-byte block and exposes its behavior setting.
 * One constructor builds the object from a given native one through bqm, and the other uses the
 * one-argument bqm. Both guard the raw block with a finally that frees it if bqm throws. Behavior
 * reads and writes the int at the start of the block directly, returning Undefined or dropping
 * writes when no object exists. Both Dispose paths call release.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Utils {
    public sealed unsafe partial class MissingDirectoryData : IDisposable {
        private valmebex.missingDirectoryData* mData;

        public MissingDirectoryData(valmebex.missingDirectoryData* data)
        {
            valmebex.missingDirectoryData* memory = (valmebex.missingDirectoryData*)Module1.@new(184UL);
            // constructed turns true only after bqm returns; if it throws, the finally block frees the
            // raw 184-byte block.
            bool constructed = false;
            valmebex.missingDirectoryData* constructedPtr;
            try
            {
                if ((IntPtr)memory != IntPtr.Zero)
                {
                    // The pointer bqm returns becomes mData; the data argument itself is not kept
                    // by this wrapper.
                    constructedPtr = Module1.bqm(memory, data);
                    constructed = true;
                }
                else
                {
                    constructedPtr = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 184UL);
            }
            this.mData = constructedPtr;
            GC.KeepAlive((object)this);
        }

        public MissingDirectoryData()
        {
            valmebex.missingDirectoryData* memory = (valmebex.missingDirectoryData*)Module1.@new(184UL);
            bool constructed = false;
            valmebex.missingDirectoryData* constructedPtr;
            try
            {
                if ((IntPtr)memory != IntPtr.Zero)
                {
                    // The one-argument bqm overload is used here because there is no source
                    // object.
                    constructedPtr = Module1.bqm(memory);
                    constructed = true;
                }
                else
                {
                    constructedPtr = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)memory, 184UL);
            }
            this.mData = constructedPtr;
            GC.KeepAlive((object)this);
        }

        private void release()
        {
            valmebex.missingDirectoryData* ptr = this.mData;
            if (ptr != null)
            {
                // The field is cleared before delete so it never holds a freed pointer, and a
                // second release does nothing.
                this.mData = null;
                Module1.delete((void*)ptr, 184UL);
            }
        }

        public MissingDirectoryBehavior Behavior
        {
            get
            {
                valmebex.missingDirectoryData* ptr = this.mData;
                MissingDirectoryBehavior missingDirectoryBehavior;
                if (ptr != null)
                {
                    // The first four bytes of the block are treated as the behavior value. For
                    // example, after Behavior is set, a get returns the same value because both
                    // use this offset.
                    missingDirectoryBehavior = (MissingDirectoryBehavior)(*(int*)ptr);
                }
                else
                    missingDirectoryBehavior = MissingDirectoryBehavior.Undefined;
                GC.KeepAlive((object)this);
                return missingDirectoryBehavior;
            }
            set
            {
                valmebex.missingDirectoryData* ptr = this.mData;
                // With no native object, the assignment is dropped without notice.
                if (ptr != null)
                {
                    *(int*)ptr = (int)value;
                }
                GC.KeepAlive((object)this);
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                release();
            }
            else
            {
                release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
