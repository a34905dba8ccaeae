/*
 * Interface of control to achieve straight lines between points.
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
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.DentalBase;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class ScrewChannelDrawControl : IDisposable
    {
        /// <summary>
        /// Native draw control; each method below passes it straight to the matching Module1
        /// function, with no null check.
        /// </summary>
        private unsafe veltezo.screwChannelDrawControl* mpControl;

        /// <summary>
        /// Empty: DisposeFinalizer releases the native control on both paths.
        /// </summary>
        void DisposeThread()
        {
        }
        #region Class
        /// <summary>
        /// Returns the unmanaged pointer to screwChannelDrawControl.
        /// </summary>
        internal unsafe veltezo.screwChannelDrawControl* @unmanaged()
        {
            return mpControl;
        }
        #endregion Class
        // Methods
        public void AddPoint(uint x, uint y, uint selSize)
        {
            unsafe
            {
                // Forwards x, y and selSize to the native addPoint unchanged.
                Module1.screwChannelDrawControl_addPoint(mpControl, x, y, selSize);
            }
        }
        public void RemoveLastPoint()
        {
            unsafe
            {
                Module1.screwChannelDrawControl_removeLastPoint(mpControl);
            }
        }
        public int NrOfPoints()
        {
            unsafe
            {
                // The native count is cast to int for managed callers.
                return (int)Module1.screwChannelDrawControl_nrOfPoints(mpControl);
            }
        }
        public void ReInit()
        {
            unsafe
            {
                Module1.screwChannelDrawControl_reInit(mpControl);
            }
        }
        /// <summary>
        /// Unlike PartDrawControl, the disposing path does not return after DisposeThread but falls
        /// through to DisposeFinalizer. When disposing is true both hooks run, in that order; when
        /// it is false only DisposeFinalizer runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the native control.
            if (disposing)
            {
                DisposeThread();
            }
            DisposeFinalizer();
        }
        // Implements IDisposable.Dispose, which supports deterministic 
        // disposal of resources owned by this instance.
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after Dispose(true) has run both hooks.
            GC.SuppressFinalize(this);
        }
        public void AttachToScene()
        {
            unsafe
            {
                // Attach and detach take only the control, with no flag, unlike PartDrawControl's
                // Unchanged variants.
                Module1.screwChannelDrawControl_attachToScene(mpControl);
            }
        }
        public void DetachFromScene()
        {
            unsafe
            {
                Module1.screwChannelDrawControl_detachFromScene(mpControl);
            }
        }
    }
}
