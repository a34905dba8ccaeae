/*
 * Forwards point editing, point counting, reinitializing and attaching to or detaching from a
 * scene to native functions, each given the held mpControl pointer as is.
 */
using System;

namespace Sylenix.Dental
{
    public partial class MillBoundaryDrawControl : IDisposable
    {
        /// <summary>
        /// Handed to every native call without a null check here; unmanaged() exposes it to other
        /// code in the assembly.
        /// </summary>
        unsafe veltezo.millBoundaryDrawControl* mpControl;

        void checkDisposeControl()
        {
        }

        internal unsafe veltezo.millBoundaryDrawControl* unmanaged()
        {
            return mpControl;
        }

        public unsafe void AddPoint(uint x, uint y, uint selSize)
        {
            veltezo.externs.millBoundaryDrawControl_addPoint(mpControl, x, y, selSize);
        }

        public unsafe void RemoveLastPoint()
        {
            veltezo.externs.millBoundaryDrawControl_removePoint(mpControl);
        }

        public unsafe int NrOfPoints()
        {
            // The native count is converted to int for callers.
            return (int)veltezo.externs.millBoundaryDrawControl_nrOfPoints(mpControl);
        }

        public unsafe void ReInit()
        {
            veltezo.externs.millBoundaryDrawControl_reinit(mpControl);
        }

        public unsafe void AttachToScene()
        {
            veltezo.externs.millBoundaryDrawControl_attachToScene(mpControl);
        }

        public unsafe void DetachFromScene()
        {
            veltezo.externs.millBoundaryDrawControl_detachFromScene(mpControl);
        }

        
        /// <summary>
        /// deleteControl runs for true and false alike, so Dispose() releases the native control.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool dispose)
        {
            deleteControl();
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already deleted the native control, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }

    }

}
