/*
 * Drives a native connector move control. Hover reports the pointer position. StartModify, Modify
 * and EndModify form a drag sequence in which StartModify's bool reports whether a drag began.
 * Size reads and writes a native double, and EnableExtrusionMovement and SwitchSurface change
 * native behaviour. AttachToScene and DetachFromScene each make three native calls, and none of
 * the methods checks mpControl for null.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class ConnectorMoveControl : IDisposable
    {
        #region ctor/IDisposable etc.

        /// <summary>
        /// Starts as null and is passed to every Module1 call in this file without a check.
        /// </summary>
        unsafe private global::veltezo.connectorMoveControl *mpControl = null;

        internal unsafe global::veltezo.connectorMoveControl *unmanaged()
        {
            return this.mpControl;
        }


        #endregion

        #region Hover,CheckHover

        unsafe public void Hover(UInt32 x, UInt32 y, UInt32 selSize)
        {
            global::Module1.ajyu(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }

        #endregion

        #region Modify

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool StartModify(UInt32 x, UInt32 y, UInt32 selSize)
        {
            // Coordinates are unsigned pixel values; selSize is used here and in Hover but not by
            // Modify or EndModify.
            var _result = global::Module1.ajyv(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
            return _result;
        }
        /// <summary>
        /// Unlike StartModify, this call takes only the position and returns nothing.
        /// </summary>
        unsafe public void Modify(UInt32 x, UInt32 y)
        {
            global::Module1.ajyw(this.mpControl, x, y);
            GC.KeepAlive(this);
        }
        unsafe public void EndModify(UInt32 x, UInt32 y)
        {
            global::Module1.ajyx(this.mpControl, x, y);
            GC.KeepAlive(this);
        }
        unsafe public double Size
        {
            get
            {
                // Size is a plain double read from and written to the native control, with no
                // conversion or clamping here.
                var _result = global::Module1.ajys(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.ajyt(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }

        #endregion

        #region Modify

        /// <summary>
        /// The three native calls run in this fixed order; DetachFromScene makes three other calls.
        /// </summary>
        unsafe public void AttachToScene()
        {
            global::Module1.ajyp(this.mpControl);
            global::Module1.ajyz(this.mpControl);
            global::Module1.ajzc(this.mpControl);
            GC.KeepAlive(this);
        }
        unsafe public void DetachFromScene()
        {
            global::Module1.ajzd(this.mpControl);
            global::Module1.ajza(this.mpControl);
            global::Module1.ajyq(this.mpControl);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Marshalled as a one-byte bool to match the native signature.
        /// </summary>
        unsafe public void EnableExtrusionMovement([MarshalAs(UnmanagedType.U1)] bool extrusionMovement)
        {
            global::Module1.ajyy(this.mpControl, extrusionMovement);
            GC.KeepAlive(this);
        }
        unsafe public void SwitchSurface()
        {
            global::Module1.ajzb(this.mpControl);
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
            if (disposing)
            {
                this.DisposingMembers();
            }
            this.FinalizingMembers();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose keeps FinalizingMembers from running a second
            // time.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
