using System;
using System.Runtime.InteropServices;

namespace Sylenix.Utils {
    /// <summary>
    /// Wraps a 184-byte native block whose first int holds the behavior.
    /// </summary>
    public sealed unsafe partial class MissingDirectoryData : IDisposable {
        private valmebex.missingDirectoryData* mData;

        /// <summary>
        /// Builds a new 184-byte native object from the given native data.
        /// </summary>
        public MissingDirectoryData(valmebex.missingDirectoryData* data)
        {
            valmebex.missingDirectoryData* missingDirectoryDataPtr = (valmebex.missingDirectoryData*)Module1.@new(184UL);
            // flag turns true only after bqm returns; if it throws, the finally block frees the
            // raw 184-byte block.
            bool flag = false;
            valmebex.missingDirectoryData* missingDirectoryDataPtr1;
            try
            {
                if ((IntPtr)missingDirectoryDataPtr != IntPtr.Zero)
                {
                    missingDirectoryDataPtr1 = Module1.bqm(missingDirectoryDataPtr, data);
                    flag = true;
                }
                else
                {
                    // A null allocation leaves mData null, and Behavior then falls back to
                    // Undefined.
                    missingDirectoryDataPtr1 = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                    Module1.delete((void*)missingDirectoryDataPtr, 184UL);
            }
            this.mData = missingDirectoryDataPtr1;
            GC.KeepAlive((object)this);
        }

        /// <summary>
        /// Same pattern as the other constructor, but bqm gets no source data.
        /// </summary>
        public MissingDirectoryData()
        {
            valmebex.missingDirectoryData* missingDirectoryDataPtr1 = (valmebex.missingDirectoryData*)Module1.@new(184UL);
            bool flag = false;
            valmebex.missingDirectoryData* missingDirectoryDataPtr2;
            try
            {
                if ((IntPtr)missingDirectoryDataPtr1 != IntPtr.Zero)
                {
                    missingDirectoryDataPtr2 = Module1.bqm(missingDirectoryDataPtr1);
                    flag = true;
                }
                else
                {
                    missingDirectoryDataPtr2 = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                    Module1.delete((void*)missingDirectoryDataPtr1, 184UL);
            }
            this.mData = missingDirectoryDataPtr2;
            GC.KeepAlive((object)this);
        }

        private void release()
        {
            valmebex.missingDirectoryData* ptr = this.mData;
            if (ptr != null)
            {
                this.mData = null;
                Module1.delete((void*)ptr, 184UL);
            }
        }

        /// <summary>
        /// Reads and writes the first int of the native block directly; with no native object the
        /// getter gives Undefined and the setter does nothing.
        /// </summary>
        public MissingDirectoryBehavior Behavior
        {
            get
            {
                valmebex.missingDirectoryData* ptr = this.mData;
                MissingDirectoryBehavior missingDirectoryBehavior;
                if (ptr != null)
                {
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
                if (ptr != null)
                {
                    *(int*)ptr = (int)value;
                }
                GC.KeepAlive((object)this);
            }
        }

        /// <summary>
        /// Disposing and finalizing both call release.
        /// </summary>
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
