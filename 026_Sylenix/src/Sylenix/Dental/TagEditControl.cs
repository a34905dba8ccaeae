/*
 * Wraps a native interactive control for moving and rotating a tag. Each property and method
 * passes mpControl to a matching native function and then calls GC.KeepAlive(this). The wrapper
 * therefore stays reachable, and its native object stays alive, until the native call returns.
 * Pointer input takes the order Hover, StartModify, Modify, EndModify. HotOperation converts the
 * native operation currently under the cursor into the managed enum.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using System;
    using Sylenix.Geo;

    public sealed partial class TagEditControl : IDisposable {
        /// <summary>
        /// Moves are numbered 0 to 3 and rotations 10 to 14, with None at -1. HotOperation converts
        /// by matching case names, not by casting, so these numbers need not equal the native
        /// values.
        /// </summary>
        public enum HotOperationType {
            None = -1,
            XMove = 0,
            YMove = 1,
            ZMove = 2,
            XYMove = 3,
            XRot = 10,
            YRot = 11,
            ZRot = 12,
            FreeRot = 13,
            VZRot = 14
        }
        /// <summary>
        /// Passed to the native side by every member. Only RotationShpereRadius and ZRotationArea
        /// check it for null first.
        /// </summary>
        unsafe veltezo.tagEditControl* mpControl;
        /// <summary>
        /// Reads and writes go straight to the native control and are not cached, so each get
        /// reflects the native state.
        /// </summary>
        public unsafe double GripSize {
            get {
                double retVal = global::Module1._veltezo_tagEditControl_getGripSize_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setGripSize_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double XSize {
            get {
                double retVal = global::Module1._veltezo_tagEditControl_getXSize_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setXSize_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double YSize {
            get {
                double retVal = global::Module1._veltezo_tagEditControl_getYSize_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setYSize_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double ZSize {
            get {
                double retVal = global::Module1._veltezo_tagEditControl_getZSize_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setZSize_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passes the flag to the native control with no conversion.
        /// </summary>
        public unsafe bool LocalXYZOperations {
            get {
                bool retVal = Module1._veltezo_tagEditControl_getLocalXYZOperations_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setLocalXYZOperations_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Write-only. The setter does nothing when the native control pointer is null, and it
        /// still calls KeepAlive.
        /// </summary>
        public unsafe double RotationShpereRadius {
            set {
                veltezo.tagEditControl* pCtrl = mpControl;
                if(pCtrl != null) {
                    global::Module1._veltezo_tagEditControl_setRotSphereRadius_(pCtrl, value);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Write-only. The native call is skipped when either the control pointer or the given
        /// polyline is null, so assigning null leaves the previous area in place.
        /// </summary>
        public unsafe Polyline2d ZRotationArea {
            set {
                if(mpControl != null && value != null) {
                    global::Module1._veltezo_tagEditControl_setZRotationArea_(mpControl, ((Sylenix.Geo.Polyline2d) value).polyline());
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The three rotation flags each go to their own native getter and setter, so each axis can
        /// be turned on or off on its own.
        /// </summary>
        public unsafe bool ZRotationEnabled {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getZRotationEnabled_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setZRotationEnabled_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool XRotationEnabled {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getXRotationEnabled_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setXRotationEnabled_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool YRotationEnabled {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getYRotationEnabled_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setYRotationEnabled_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool ShowRotationArea {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_showRotationArea_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setShowRotationArea_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Passes the flag to the native control with no conversion.
        /// </summary>
        public unsafe bool TiltInsteadMove {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getTiltInsteadMove_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setTiltInsteadMove_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool XYMovementEnabled {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getXYMovementEnabled_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setXYMovementEnabled_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool ZMovementEnabled {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getZMovementEnabled_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setZMovementEnabled_(mpControl, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool ModifyInMainViewsOnly {
            get {
                bool retVal = global::Module1._veltezo_tagEditControl_getModifyInMainViewsOnly_(mpControl);
                GC.KeepAlive(this);
                return retVal;
            }
            set {
                global::Module1._veltezo_tagEditControl_setModifyInMainViewsOnly_(mpControl, value);
                GC.KeepAlive(this);
            }
        }


        internal unsafe veltezo.tagEditControl* unmanaged (  ) {
            return mpControl;
        }
        /// <summary>
        /// Gives the pointer position and selection size to the native control without changing the
        /// model, and returns nothing.
        /// </summary>
        public unsafe void Hover ( uint x , uint y , uint selSize ) {
            global::Module1._veltezo_tagEditControl_hover_(mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Starts a drag and returns the native result. Modify and EndModify that follow take only
        /// the position, with no selection size.
        /// </summary>
        public unsafe bool StartModify ( uint x , uint y , uint selSize ) {
            bool retVal = global::Module1._veltezo_tagEditControl_startModify_(mpControl, x, y, selSize);
            GC.KeepAlive(this);
            return retVal;
        }
        public unsafe void Modify ( uint x , uint y ) {
            global::Module1._veltezo_tagEditControl_modify_(mpControl, x, y);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Finishes the drag started by StartModify at the final pointer position.
        /// </summary>
        public unsafe void EndModify ( uint x , uint y ) {
            global::Module1._veltezo_tagEditControl_endModify_(mpControl, x, y);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// AttachToScene and DetachFromScene are paired calls into the native control.
        /// </summary>
        public unsafe void AttachToScene(  ) {
            global::Module1._veltezo_tagEditControl_attachToScene_(mpControl);
            GC.KeepAlive(this);
        }
        public unsafe void DetachFromScene(  ) {
            global::Module1._veltezo_tagEditControl_detachFromScene_(mpControl);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A native value that matches none of the listed cases, including its own "no operation"
        /// value, falls through to None. For example, native eTERot_Z returns ZRot, which is 12.
        /// </summary>
        public unsafe TagEditControl.HotOperationType HotOperation {
            get {
                switch ((veltezo.eMoveRotOperation)
                            global::Module1._veltezo_tagEditControl_getHotOperation_(mpControl)) {
                    case veltezo.eMoveRotOperation.eTETrans_X:
                        return HotOperationType.XMove;
                    case veltezo.eMoveRotOperation.eTETrans_Y:
                        return HotOperationType.YMove;
                    case veltezo.eMoveRotOperation.eTETrans_Z:
                        return HotOperationType.ZMove;
                    case veltezo.eMoveRotOperation.eTETrans_XY:
                        return HotOperationType.XYMove;
                    case veltezo.eMoveRotOperation.eTERot_X:
                        return HotOperationType.XRot;
                    case veltezo.eMoveRotOperation.eTERot_Y:
                        return HotOperationType.YRot;
                    case veltezo.eMoveRotOperation.eTERot_Z:
                        return HotOperationType.ZRot;
                    case veltezo.eMoveRotOperation.eTERot_FREE:
                        return HotOperationType.FreeRot;
                    case veltezo.eMoveRotOperation.eTERot_VZ:
                        return HotOperationType.VZRot;
                }
                GC.KeepAlive(this);
                return HotOperationType.None;
            }
        }
        /// <summary>
        /// Calls FinalizeNative whatever the value of disposing, so Dispose() and any finalization
        /// path take the same release route.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose ( bool disposing ) {
            FinalizeNative();
        }
        /// <summary>
        /// Suppresses finalization after the release, so the native control is not released twice.
        /// </summary>
        public void Dispose(  ) {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
