/*
 * Exposes a native control object through the raw pointer mpControl. The shape and dimension
 * properties, hover, traverse creation, start-point setting, reset and scene attachment all
 * forward the pointer to Module1 and then call GC.KeepAlive(this). Most members pass the pointer
 * without checking it. StartSet and Reset test it for null first and skip the native call when it
 * is null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using veltezo;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public sealed partial class TraverseSetControl : IDisposable
    {
#region Member variables
        /// <summary>
        /// The same pointer is passed to every native call. The getShapeType family here resolves
        /// to the overloads that take traverseSetControl*.
        /// </summary>
        private unsafe traverseSetControl* mpControl;
#endregion //Member variables

#region Public properties

        public unsafe int ShapeType
        {
            // Each getter reads the current native value on every access, so nothing is cached in
            // managed code.
            get { int ret = global::Module1.getShapeType(mpControl); GC.KeepAlive(this); return ret; }
            // Setters forward the value unchanged, with no managed range check.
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
#endregion // Public properties


#region Public functions
        /// <summary>
        /// Gives assembly-internal code the raw pointer. Whoever uses it must keep this wrapper
        /// reachable, because no KeepAlive guards that use.
        /// </summary>
        internal unsafe traverseSetControl* unmanaged() { return mpControl; }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool BelongsToControl(WrappedUnmanaged obj)
        {
            // A null wrapper gets false without reaching native code.
            if (obj == null)
                return false;
            // The argument's native object is reinterpreted as iRefObj* for the membership test.
            valmebex.iRefObj* pObj = (valmebex.iRefObj*)obj.Unmanaged();
            bool ret = global::Module1.traverseSetControlBelongsToControl(mpControl, pObj);
            GC.KeepAlive(this);
            return ret;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Hover(uint x, uint y, uint selSize)
        {
            // Unlike the connector-set control's void Hover, this one returns the native result as
            // a one-byte boolean.
            bool ret = global::Module1.hover(mpControl, x, y, selSize); GC.KeepAlive(this); return ret;
        }
        
        public unsafe void CreateTraverse(uint x, uint y, uint selSize)
        {
            global::Module1.createTraverse(mpControl, x, y, selSize); GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartSet()
        {
            // Reading the field into a local once means the null test and the call use the same
            // pointer value.
            traverseSetControl* ptr = mpControl;
            if (ptr != null)
            {
                bool ret = global::Module1.startSet(ptr); GC.KeepAlive(this); return ret;
            }
            GC.KeepAlive(this);
            // A null pointer makes StartSet report false instead of calling native code.
            return false;
        }
            
        public unsafe void Reset()
        {
            traverseSetControl* ptr = mpControl;
            // With a null pointer, Reset does nothing beyond the KeepAlive.
            if (ptr != null)
                global::Module1.reset(ptr);
            GC.KeepAlive(this);
        }
            
        public unsafe void SetStart(uint x, uint y, uint selSize)
        {
            // Passes the pointer without a null check, unlike StartSet and Reset.
            global::Module1.setStart(mpControl, x, y, selSize); GC.KeepAlive(this);
        }

        public unsafe void AttachToScene()
        {
            global::Module1.attachToScene(mpControl); GC.KeepAlive(this);
        }

        public unsafe void DetachFromScene() {
            global::Module1.detachFromScene(mpControl); GC.KeepAlive(this);
        }
            
        /// <summary>
        /// An explicit Dispose(true) releases the native state.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finalizer path, with disposing false, performs no native cleanup.
            if (disposing)
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// Dispose(true) has released the native state, so finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
            
        private void Destruct()
        {
        }
#endregion //Public functions
    }
}
