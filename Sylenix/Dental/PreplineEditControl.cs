/*
 * Remark:
 * - Preparation line control interface. The preparation line
 *   can be edited as a set of points.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Drawing;
using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// fm interface
using Sylenix.GS;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class PreplineEditControl : IDisposable
    {
        /// <summary>
        /// Native edit control behind every property and method; each passes it unchanged and none
        /// checks it for null, so it must point to a live native control.
        /// </summary>
        private unsafe veltezo.preplineEditControl* mpControl;

        #region Class
        /// <summary>
        /// Returns the unmanaged pointer to PreplineControl.
        /// </summary>
        internal unsafe veltezo.preplineEditControl* @unmanaged()
        {
            // Returns the same pointer the methods use, not a copy of the native control.
            return mpControl;
        }
        #endregion Class
        // Properties
        public double Size
        {
            get
            {
                unsafe
                {
                    // Read from native code on each get rather than cached, so it reflects
                    // whatever the native side holds.
                    return Module1.preplineEditControl_getSize(mpControl);
                }
            }
            set
            {
                unsafe
                {
                    // No range check here; the value goes to native code as given.
                    Module1.preplineEditControl_setSize(mpControl, value);
                }
            }
        }
        public bool Transparency
        {
            // Marshaled as one byte to match the native bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    return Module1.preplineEditControl_getTransparency(mpControl);
                }
            }
            // The setter's value is likewise marshaled as one byte.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                unsafe
                {
                    Module1.preplineEditControl_setTransparency(mpControl, value);
                }
            }
        }

        // Methods
        public void SwitchTransparency()
        {
            unsafe
            {
                // Toggles in native code; reading Transparency afterwards queries the native
                // state, since no managed copy is kept.
                Module1.preplineEditControl_switchTransparency(mpControl);
            }
        }
        public void Hover(uint x, uint y, uint selSize)
        {
            unsafe
            {
                // Changes no managed state; any hover feedback is handled natively.
                Module1.preplineEditControl_hover(mpControl, x, y, selSize);
            }
        }
        /// <summary>
        /// The StartModify result is returned from native code; Modify and EndModify follow the
        /// same drag with coordinates only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool StartModify(uint x, uint y, uint selSize)
        {
            unsafe
            {
                return Module1.preplineEditControl_startModify(mpControl, x, y, selSize);
            }
        }
        public void Modify(uint x, uint y)
        {
            unsafe
            {
                // Takes no selection size; only StartModify and ErasePoint pass one.
                Module1.preplineEditControl_modify(mpControl, x, y);
            }
        }
        public void EndModify(uint x, uint y)
        {
            unsafe
            {
                // Coordinates only, as in Modify, closing the drag in native code.
                Module1.preplineEditControl_endModify(mpControl, x, y);
            }
        }
        /// <summary>
        /// The native erase result is returned unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ErasePoint(uint x, uint y, uint selSize)
        {
            unsafe
            {
                return Module1.preplineEditControl_erasePoint(mpControl, x, y, selSize);
            }
        }
        public void AttachToScene()
        {
            unsafe
            {
                // Takes no flag, like the preparation-draw control's attach.
                Module1.preplineEditControl_attachToScene(mpControl);
            }
        }
        public void DetachFromScene()
        {
            unsafe
            {
                Module1.preplineEditControl_detachFromScene(mpControl);
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing path returns early, so only one of the two cleanup steps runs per
            // call.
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
            // Cleanup runs before SuppressFinalize, so an exception in it leaves finalization
            // enabled.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
