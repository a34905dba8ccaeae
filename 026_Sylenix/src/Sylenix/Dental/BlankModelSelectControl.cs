/*
 * Wraps a native blankModelSelectControl pointer so managed callers can pass hover positions to
 * it, attach it to or detach it from the scene, and read its hot model index. Each call hands
 * mpControl straight to a Module1 function and then calls GC.KeepAlive on the wrapper. Explicit
 * Dispose runs DisposingMembers and FinalizingMembers; the finalizer path runs only
 * FinalizingMembers.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public sealed partial class BlankModelSelectControl : IDisposable
    {
        #region ctor/IDisposable etc.

        /// <summary>
        /// Starts as null, and none of this file's methods check it before passing it to Module1.
        /// </summary>
        unsafe private global::veltezo.blankModelSelectControl *mpControl = null;


        internal unsafe global::veltezo.blankModelSelectControl *unmanaged()
        {
            return this.mpControl;
        }


        #endregion

        #region Hover,CheckHover

        unsafe public void Hover(UInt32 x, UInt32 y, UInt32 selSize)
        {
            global::Module1.ajve(this.mpControl, x, y, selSize);
            // Keeps this wrapper reachable until the native call has returned, so it cannot be
            // finalized while the call still uses mpControl.
            GC.KeepAlive(this);
        }
        unsafe public void AttachToScene()
        {
            global::Module1.ajvb(this.mpControl);
            GC.KeepAlive(this);
        }
        unsafe public void DetachFromScene()
        {
            global::Module1.ajvc(this.mpControl);
            GC.KeepAlive(this);
        }

        #endregion

        #region Modify

        unsafe public int HotModelIdx
        {
            get
            {
                // The value comes straight from the native control; this getter neither caches it
                // nor range-checks it.
                var _result = global::Module1.ajvf(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
        }

        #endregion

        #region ~, Dispose, ctor etc.

        private void DisposingMembers()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both the finalizer path and an explicit Dispose run FinalizingMembers.
            if (disposing)
            {
                this.DisposingMembers();
            }
            this.FinalizingMembers();
        }

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is suppressed, so FinalizingMembers cannot run
            // a second time from the finalizer path.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
