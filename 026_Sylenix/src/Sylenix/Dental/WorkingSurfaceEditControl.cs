/*
 * Wraps a native working-surface editing control. Each member passes mpControl to a matching
 * native function and then calls GC.KeepAlive(this), so the wrapper stays reachable during the
 * native call. Pointer input takes the order Hover, StartModify, Modify, EndModify, and ErasePoint
 * removes a point. Enum properties are converted by numeric casts. Dispose(true) releases through
 * DisposeNative, and Dispose(false) releases through FinalizeNative.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using System;
    using System.Drawing;

    public sealed partial class WorkingSurfaceEditControl : System.IDisposable {
        /// <summary>
        /// Passed to the native side by every member with no null check.
        /// </summary>
        unsafe veltezo.workingSurfaceEditControl* mpControl;
        /// <summary>
        /// Reads and writes go straight to the native control, so a get always reflects the native
        /// value.
        /// </summary>
        public unsafe double Size {
            get {
                double retVal = global::Module1._veltezo_workingSurfaceEditControl_getSize_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_workingSurfaceEditControl_setSize_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gives other code in the same assembly the raw pointer. The wrapper keeps ownership, so
        /// the pointer must not be used after Dispose.
        /// </summary>
        internal unsafe veltezo.workingSurfaceEditControl* unmanaged (  ) {
            return mpControl;
        }

        public unsafe bool Transparency {
            get {
                bool retVal = Module1._veltezo_workingSurfaceEditControl_getTransparency_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_workingSurfaceEditControl_setTransparency_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lets the native side flip its own transparency state, so the Transparency getter shows
        /// the new value afterwards.
        /// </summary>
        public unsafe void SwitchTransparency(  ) {
            global::Module1._veltezo_workingSurfaceEditControl_switchTransparency_(mpControl);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives the pointer position and selection size to the native control and returns nothing.
        /// </summary>
        public unsafe void Hover ( uint x , uint y , uint selSize ) {
            global::Module1._veltezo_workingSurfaceEditControl_hover_(mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the native result for starting a drag. Modify and EndModify then take only the
        /// position.
        /// </summary>
        public unsafe bool StartModify ( uint x , uint y , uint selSize ) {
            bool retVal = global::Module1._veltezo_workingSurfaceEditControl_startModify_(mpControl, x, y, selSize);
            GC.KeepAlive(this);
            return retVal;
        }
        public unsafe void Modify ( uint x , uint y ) {
            global::Module1._veltezo_workingSurfaceEditControl_modify_(mpControl, x, y);
            GC.KeepAlive(this);
        }
        public unsafe void EndModify ( uint x , uint y ) {
            global::Module1._veltezo_workingSurfaceEditControl_endModify_(mpControl, x, y);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Takes the same position and selection size as StartModify and returns the native result
        /// of the erase.
        /// </summary>
        public unsafe bool ErasePoint ( uint x , uint y , uint selSize ) {
            bool retVal = global::Module1._veltezo_workingSurfaceEditControl_erasePoint_(mpControl, x, y, selSize);
            GC.KeepAlive(this);
            return retVal;
        }
        /// <summary>
        /// AttachToScene and DetachFromScene are paired calls into the native control.
        /// </summary>
        public unsafe void AttachToScene(  ) {
            global::Module1._veltezo_workingSurfaceEditControl_attachToScene_(mpControl);
            GC.KeepAlive(this);
        }
        public unsafe void DetachFromScene(  ) {
            global::Module1._veltezo_workingSurfaceEditControl_detachFromScene_(mpControl);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The cast keeps the numeric value, so SurfaceInitMode must use the same numbering as the
        /// native eSurfaceInitMode.
        /// </summary>
        public unsafe SurfaceInitMode SurfaceEditInitMode {
            get {
                global::veltezo.eSurfaceInitMode retVal = global::Module1._veltezo_workingSurfaceEditControl_getSurfaceEditInitMode_(mpControl);
                GC.KeepAlive(this);
                return (SurfaceInitMode) retVal;
            }
            set {
                global::veltezo.eSurfaceInitMode __val = (global::veltezo.eSurfaceInitMode) value;
                global::Module1._veltezo_workingSurfaceEditControl_setSurfaceEditInitMode_(mpControl, __val);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Converts in both directions with a numeric cast, so CornerType must match the native
        /// eCornerType numbering.
        /// </summary>
        public unsafe CornerType CornerEditType {
            get {
                global::veltezo.eCornerType retVal = global::Module1._veltezo_workingSurfaceEditControl_getCornerEditType_(mpControl);
                GC.KeepAlive(this);
                return (CornerType) retVal;
            }
            set {
                global::veltezo.eCornerType __val = (global::veltezo.eCornerType) value;
                global::Module1._veltezo_workingSurfaceEditControl_setCornerEditType_(mpControl, __val);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The getter calls the native isOpenCurve and the setter calls setOpenCurve.
        /// </summary>
        public unsafe bool OpenCurve {
            get {
                bool retVal = global::Module1._veltezo_workingSurfaceEditControl_isOpenCurve_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_workingSurfaceEditControl_setOpenCurve_(mpControl, value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The disposing flag chooses the release path: true goes to DisposeNative, false goes to
        /// FinalizeNative.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose ( bool disposing ) {
            if(disposing) {
                {
                    DisposeNative();
                }
            }
            else {
                {
                    FinalizeNative();
                }
            }
        }
        /// <summary>
        /// Suppresses finalization after the explicit release, so the native control is not
        /// released twice.
        /// </summary>
        public void Dispose(  ) {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
