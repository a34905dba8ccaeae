/*
 * Exposes a native control object to managed code through a single raw pointer, mpControl. Each
 * property getter and setter, and each method, passes that pointer straight to a Module1 function
 * and then calls GC.KeepAlive(this). This keeps the wrapper reachable until the native call has
 * returned. Hover, scene attachment and the membership test all act on that same native object,
 * and disposal hands off to FinalizeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Sylenix.Utils;
using veltezo;

namespace Sylenix.Dental
{
    public sealed partial class ConnectorSetManualControl : IDisposable
    {
        #region PROPERTIES

        public unsafe int ShapeType
        {
            // Module1.getShapeType is overloaded by pointer type, so passing a
            // connectorSetManualControl* selects the variant for this control.
            get { int ret = global::Module1.getShapeType(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setShapeType(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe double Width
        {
            get { double ret = global::Module1.getWidth(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setWidth(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe double Diameter
        {
            get { double ret = global::Module1.getDiameter(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setDiameter(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe double MillingCutPercentage
        {
            get { double ret = global::Module1.getMillingCutPercentage(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setMillingCutPercentage(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe double MillingCutObjectDist
        {
            get { double ret = global::Module1.getMillingCutObjectDist(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setMillingCutObjectDist(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe double DistToPrep
        {
            get { double ret = global::Module1.getDistToPrep(mpControl); GC.KeepAlive(this); return ret; }
            set { global::Module1.setDistToPrep(mpControl, value); GC.KeepAlive(this); }
        }
        public unsafe bool IgnoreEquator
        {
            // Booleans cross the native boundary as one byte (U1) in both directions, not as the
            // default four-byte Win32 BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get { bool ret = global::Module1.getIgnoreEquator(mpControl); GC.KeepAlive(this); return ret; }

            [param: MarshalAs(UnmanagedType.U1)]
            set { global::Module1.setIgnoreEquator(mpControl, value); GC.KeepAlive(this); }
        }
        #endregion //PROPERTIES

        #region Member variables

        /// <summary>
        /// Raw native pointer that every property and method forwards to Module1 as it is.
        /// </summary>
        private unsafe connectorSetManualControl* mpControl;
        
        #endregion //Member variables

        void Destruct()
        {
        }

        internal unsafe connectorSetManualControl* unmanaged() { return mpControl; }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool BelongsToControl(WrappedUnmanaged obj)
        {
            // A null argument returns false without calling native code.
            if (obj == null)
                return false;
            // Unmanaged() yields the argument's native object, which is reinterpreted as iRefObj*
            // for the native membership test.
            valmebex.iRefObj* pObj = (valmebex.iRefObj*)obj.Unmanaged();
            bool ret = global::Module1.connectorSetManualControlBelongsToControl(mpControl, pObj);
            GC.KeepAlive(this);
            return ret;
        }

        public unsafe void Hover(uint x, uint y, uint selSize) { 
            global::Module1.connectorSetHover(mpControl, x, y, selSize); GC.KeepAlive(this);
        }

        public unsafe void AttachToScene() {
            // Attach and detach use the SceneMan-suffixed entry points, which take this control's
            // pointer type.
            global::Module1.attachToSceneMan(mpControl); GC.KeepAlive(this);
        }

        public unsafe void DetachFromScene() {
            global::Module1.detachFromSceneMan(mpControl); GC.KeepAlive(this);
        }
                
        /// <summary>
        /// Native state is released on both paths, so Dispose(true) followed by
        /// SuppressFinalize still releases it.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            FinalizeNative();
        }

        public void Dispose()
        {
            // After Dispose(true) has run, SuppressFinalize stops the GC from finalizing this
            // object again.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
