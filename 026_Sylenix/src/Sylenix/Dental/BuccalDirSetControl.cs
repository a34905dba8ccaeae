/*
 * Wraps a native buccalDirSetControl: it hit-tests a screen position, creates a buccal direction
 * at a position, and starts, resets or places a start point, and it attaches to or detaches from
 * the scene. Only StartSet and Reset check mpControl for null. Every other method passes the
 * pointer on unchecked. Each method ends with GC.KeepAlive, so the wrapper stays reachable until
 * its native call has returned.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;
using Sylenix.Geo;
using std;

namespace Sylenix.Dental
{
    public sealed partial class BuccalDirSetControl : IDisposable
    {
        #region ctor/IDisposable etc.

        unsafe private global::veltezo.buccalDirSetControl *mpControl = null;

        internal unsafe global::veltezo.buccalDirSetControl *unmanaged()
        {
            return this.mpControl;
        }


        #endregion

        #region Hover,CheckHover

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Hover(UInt32 x, UInt32 y, UInt32 selSize)
        {
            // Returns the native result unchanged; the U1 marshalling makes the bool one byte wide
            // for interop callers.
            var _result = global::Module1.ajvl(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
            return _result;
        }

        public unsafe void CreateBuccalDir(UInt32 x, UInt32 y, UInt32 selSize)
        {
            global::Module1.ajvq(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }

        #endregion

        #region Parametrize

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool StartSet()
        {
            // A null control yields false without a native call, so callers see no control the
            // same way as a refused start.
            if(this.mpControl==null)
            {
                GC.KeepAlive(this);
                return false;
            }
            else
            {
                // With a control present, the bool returned by the native start call is passed
                // back as is.
                var _result = global::Module1.ajvo(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
        }
        unsafe public void Reset()
        {
            // Reset does nothing when no control exists, unlike SetStart and SetInitialStart,
            // which pass mpControl on without checking it.
            if (this.mpControl != null)
                global::Module1.ajvp(this.mpControl);
            GC.KeepAlive(this);
        }
        unsafe public void SetStart(UInt32 x, UInt32 y, UInt32 selSize)
        {
            // x, y and selSize are forwarded unchanged, with the same argument shape as Hover and
            // CreateBuccalDir.
            global::Module1.ajvn(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }
        unsafe public void SetInitialStart()
        {
            // Takes no coordinates, so the start position comes from the native side rather than
            // from the caller.
            global::Module1.ajvm(this.mpControl);
            GC.KeepAlive(this);
        }

        #endregion

        #region Misc

        unsafe public void AttachToScene()
        {
            // Attach and detach each make a single native call, and neither checks mpControl for
            // null.
            global::Module1.ajvh(this.mpControl);
            GC.KeepAlive(this);
        }
        unsafe public void DetachFromScene()
        {
            global::Module1.ajvi(this.mpControl);
            GC.KeepAlive(this);
        }


        #endregion

        #region ~, Dispose, ctor etc.

        private void DisposingMembers()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both explicit disposal and finalization trigger FinalizingMembers.
            if (disposing)
            {
                this.DisposingMembers();
            }
            this.FinalizingMembers();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after explicit disposal keeps FinalizingMembers from
            // running again through the finalizer.
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}
