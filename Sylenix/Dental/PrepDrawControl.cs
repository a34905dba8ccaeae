/*
 * Wraps a native preparation-draw control and forwards each call to a matching Module1 function,
 * passing the stored pointer first and every argument unchanged. Hover and AddPoint take a screen
 * point with a selection size, while ReInit, RemoveLastPoint, Switch and Interrupt act on the
 * native drawing state. AttachToScene and DetachFromScene link the native control to the scene and
 * take no flag, unlike the part draw control's variants. No method checks mpControl for null, so
 * it must point to a live native control before any call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// velteZo interface
using Sylenix.GS;
using Sylenix.Utils;
using Sylenix.DentalBase;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class PrepDrawControl : IDisposable
    {
        /// <summary>
        /// Native control shared by every method below; each call passes it as the first argument.
        /// </summary>
        private unsafe veltezo.prepDrawControl* mpControl;

        #region Class
        /// <summary>
        /// Returns the unmanaged pointer to PrepDrawControl.
        /// </summary>
        internal unsafe veltezo.prepDrawControl* @unmanaged()
        {
            // Returns the stored pointer as is, so it stays valid only as long as this wrapper's
            // native control does.
            return mpControl;
        }
        #endregion Class

        // Methods
        public void Hover(uint x, uint y, uint selSize)
        {
            unsafe
            {
                // x, y and selSize go to native code without any range check here.
                Module1.prepDrawControl_hover(mpControl, x, y, selSize);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddPoint(uint x, uint y, uint selSize, [MarshalAs(UnmanagedType.U1)] bool saveOldPath)
        {
            unsafe
            {
                // saveOldPath and the result are both marshaled as one-byte bools to match the
                // native signature.
                return Module1.prepDrawControl_addPoint(mpControl, x, y, selSize, saveOldPath);
            }
        }
        public void ReInit()
        {
            unsafe
            {
                // Resets the native drawing state.
                Module1.prepDrawControl_reInit(mpControl);
            }
        }
        /// <summary>
        /// The result comes straight from the native call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveLastPoint()
        {
            unsafe
            {
                return Module1.prepDrawControl_removeLastPoint(mpControl);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Switch()
        {
            unsafe
            {
                // The result is the native return value, marshaled as one byte.
                return Module1.prepDrawControl_switch(mpControl);
            }
        }
        /// <summary>
        /// ir is forwarded unchanged to the native interrupt call.
        /// </summary>
        public void Interrupt([MarshalAs(UnmanagedType.U1)] bool ir)
        {
            unsafe
            {
                Module1.prepDrawControl_interrupt(mpControl, ir);
            }
        }
        public void AttachToScene()
        {
            unsafe
            {
                // Takes no flag, so the native side alone decides how the control joins the scene.
                Module1.prepDrawControl_attachToScene(mpControl);
            }
        }
        public void DetachFromScene()
        {
            unsafe
            {
                Module1.prepDrawControl_detachFromScene(mpControl);
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing returns after the thread cleanup, so the finalizer cleanup never runs too.
            if (disposing)
            {
                DisposeThread();
                return;
            }
            DisposeFinalizer();
        }
        // Implements IDisposable.Dispose, which supports deterministic 
        // disposal of resources owned by this instance.
        public void Dispose()
        {
            // Cleanup runs first, so finalization is suppressed only after Dispose(true) returns
            // without throwing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
