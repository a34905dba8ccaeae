/*
 * Forwards point input and scene attachment to a native control held in mpControl. Each method
 * passes the pointer, plus any unsigned arguments, to a Module1 function. It then calls
 * GC.KeepAlive(this), so the wrapper outlives the native call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using veltezo;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public sealed partial class ImplantInterfaceCornerDrawControl : IDisposable
    {
        unsafe implantInterfaceCornerDrawControl* mpControl;
                
        private void Destruct()
        {
        }

        /// <summary>
        /// Hands the raw pointer to code in this assembly. Callers that use it get no KeepAlive
        /// protection, so they must keep this wrapper reachable themselves.
        /// </summary>
        internal unsafe implantInterfaceCornerDrawControl* unmanaged() { return mpControl; }

        public unsafe void AddPoint(uint x, uint y, uint selSize) 
        { 
            // The three unsigned values go to native code unchanged, with no range check here.
            global::Module1.implantInterfaceCornerDrawControlAddPoint(mpControl, x, y, selSize); GC.KeepAlive(this);
        }

        public unsafe void RemoveLastPoint() 
        { 
            global::Module1.implantInterfaceCornerDrawControlRemoveLastPoint(mpControl); GC.KeepAlive(this);
        }

        public unsafe bool MarkerDefined { 
            // Marshalled as a one-byte boolean to match the native return.
            [return: MarshalAs(UnmanagedType.U1)]
            get { bool ret = global::Module1.implantInterfaceCornerDrawControlGetMarkerDefined(mpControl); GC.KeepAlive(this); return ret; }
        }

        public unsafe void ReInit() 
        { 
            global::Module1.implantInterfaceCornerDrawControlReInit(mpControl); GC.KeepAlive(this);
        }

        public unsafe void AttachToScene() { 
            global::Module1.attachToSceneImpInt(mpControl); GC.KeepAlive(this);
        }

        public unsafe void DetachFromScene() { 
            global::Module1.detachFromSceneImpInt(mpControl); GC.KeepAlive(this);
        }

        /// <summary>
        /// Both the finalizer path and explicit disposal call FinalizeNative; explicit disposal
        /// runs Destruct first.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
            FinalizeNative();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the GC from finalizing this object after explicit disposal has run.
            System.GC.SuppressFinalize(this);
        }
    }
}
