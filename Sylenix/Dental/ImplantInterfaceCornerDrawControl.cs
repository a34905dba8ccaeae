/*
 * Exposes a native implantInterfaceCornerDrawControl held in mpControl. Each public method or
 * property passes that pointer to one Module1 call: adding and removing points, reading
 * MarkerDefined, reinitialising, and attaching to or detaching from the scene. Dispose releases
 * managed state only on the explicit path and unmanaged state on both paths.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class ImplantInterfaceCornerDrawControl : IDisposable
    {
        private unsafe fmdental.implantInterfaceCornerDrawControl* mpControl;


        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Returns the raw pointer to other code in this assembly, with no null check.
        /// </summary>
        internal unsafe fmdental.implantInterfaceCornerDrawControl* @unmanaged() => 
            this.mpControl;

        public unsafe void AddPoint(uint x, uint y, uint selSize)
        {
            // x, y and selSize are passed to akqc unchanged. No null check guards mpControl here
            // or in the other forwarding members.
            Module1.akqc(this.mpControl, x, y, selSize);
        }

        public unsafe void RemoveLastPoint()
        {
            Module1.akqd(this.mpControl);
        }
        public unsafe bool MarkerDefined
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akqe(mpControl);
            }
        }

        public unsafe void ReInit()
        {
            Module1.akqg(this.mpControl);
        }

        public unsafe void AttachToScene()
        {
            Module1.akpz(this.mpControl);
        }

        public unsafe void DetachFromScene()
        {
            Module1.akqa(this.mpControl);
        }


        /// <summary>
        /// Both the finalizer path and explicit Dispose release unmanaged state; explicit Dispose
        /// also releases managed state.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManaged();
            }
            this.ReleaseUnmanaged();
        }

        /// <summary>
        /// Dispose(true) releases the native control, so the finalizer is suppressed here.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
