using System; 

namespace Sylenix.Dental
{
    ///<section>Super declaration for NestedPart</section>
    [System.Diagnostics.DebuggerDisplay("{Part.Name}")]    public sealed partial class NestedPart : DomainObject, IDeleteable
    {
        /// <summary>
        /// If this is non-negative, then the part was nested on a blank, and given this ID.
        /// </summary>
        public unsafe int BlankSlotIndex
        {
            // This value is computed by native code on each read. A negative value means the part
            // has not been nested on a blank.
            get{int ReturnX = Module1.adhc(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// The status of this part in the workflow.
        /// </summary>
        public unsafe ProcessStatusValue ProcessStatus
        {
            get{veltezo.processStatus ReturnX = Module1.adhg(nestedPart()); GC.KeepAlive(this); return (PartProcessStatus)ReturnX;}
        }
        
        /// <summary>
        /// If true, then the model is allowed to modify any part on the blank, any
        /// time that the blank gets regenerated. If false, then other parts won't
        /// be changed when this part is updated by its user.
        /// </summary>
        public unsafe bool UpdateDependents
        {
            get{return veltezo.Module1.nestedPart_updateDependents(nestedPart());}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqp(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        /// <summary>
        /// True if present.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool HasWarningMessage()
        {
            bool ReturnX = Module1.agqy(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// True if present.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool HasErrorMessage()
        {
            bool ReturnX = Module1.agqz(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// True if this part shall be fixed to its current position.
        /// </summary>
        public unsafe bool FixedPosition
        {
            // The native call yields an integer-like value, not a bool. Zero maps to false, and
            // any non-zero value maps to true.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool z; if ((Module1.aiwx(nestedPart()) == 0)){z = false;} else {z = true;}GC.KeepAlive(this); return z;}
        }
        
        /// <summary>
        /// Turns the part by 180 degrees around an axis orthogonal to the
        /// connection between the centers of gravity of this part and the activation
        /// centroid.
        /// </summary>
        public unsafe void Rotate180Deg()
        {
            // Turning twice returns the part to its starting orientation, as long as the axis has
            // not changed in between.
            Module1.aizb(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Rotates the part in a way that it touches a plane that is defined usually
        /// by the 2D projection of the activation path, preventing the part from
        /// touching any spline with its bounding box, and shifting as near as
        /// possible to its original position. Potentially, this should be equal to
        /// placing the part in its pareto-optimal position in the position
        /// optimization.
        /// </summary>
        public unsafe void OptimizeMachiningInclinations()
        {
            Module1.aiyy(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// True if the tilt axis of this part is locked.
        /// </summary>
        public unsafe bool TiltAxisLocked
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.aizg(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// True if the machining inclination of this part is already user-definable.
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool IsTilted()
        {
            // A wrapper with no native part reports false instead of calling into native code.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aixe(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Tilt such that the machining boundary is canonical again. Then from this,
        /// one will be able to tilt again.
        /// </summary>
        public unsafe void ResetTilting()
        {
            // Call this before tilting again once the machining boundary is no longer canonical.
            Module1.aiza(nestedPart()); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// True, if the rotation axis of this part is locked by user.
        /// </summary>
        public unsafe bool RotationUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqs(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqr(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        public unsafe bool XYPositionUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqu(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqt(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        public unsafe bool ZPositionUserLock
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqw(nestedPart()); GC.KeepAlive(this); return ReturnX;}
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]                       set{Module1.agqv(nestedPart(), value);GC.KeepAlive(this);}
        }
        
        /// <summary>
        /// True, if any user or even system lock for the rotation is active.
        /// </summary>
        public unsafe bool RotationLock
        {
            // Unlike RotationUserLock this property has no setter. It also reflects system locks,
            // so it can be true while RotationUserLock is false.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX = Module1.agqx(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// Set whether this part is user locked (user made a definitive decision about
        /// its position).
        /// </summary>
        /// <param name="locked">the new value.</param>
        public unsafe void SetUserLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locked)
        {
            // Without a native part the lock request is dropped silently. No error is raised, and
            // GetUserLocked then reports false.
            if ((nestedPart() != null)) {Module1.aiyr(nestedPart(), locked); GC.KeepAlive(this); return;}
            return;
        }
        
        /// <summary>
        /// Query whether this part is user locked (user made a definitive decision
        /// about its position).
        /// </summary>
        /// <returns>value.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetUserLocked()
        {
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiys(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Set whether this part is system locked (system made a definitive decision
        /// about its position). This should preserve the part's position from
        /// re-optimizing.
        /// </summary>
        /// <param name="locked">the new value.</param>
        public unsafe void SetSystemLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool locked)
        {
            // Same rule as SetUserLocked: with no native part the call does nothing and
            // GetSystemLocked reports false.
            if ((nestedPart() != null)) {Module1.aiyt(nestedPart(), locked); GC.KeepAlive(this); return;}
            return;
        }
        
        /// <summary>
        /// Query whether this part is system locked (system made a definitive
        /// decision about its position).
        /// </summary>
        /// <returns>value.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetSystemLocked()
        {
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiyu(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        ///  True if all asynchronous calculations on the part inside the blank
        ///  are finished.
        /// </summary>
        public unsafe bool AsynchronousCalculationsFinished
        {
            // The pointer is read once into a local, so the null check and the call use the same
            // value. Without a native part this reports true, because nothing is left to wait for.
            // A caller that polls until true therefore stops at once on a detached wrapper.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{veltezo.nestedPart* a = nestedPart(); if ((a != null)){bool ReturnX = Module1.aiyv(a); GC.KeepAlive(this); return ReturnX;} GC.KeepAlive(this); return true;}
        }
        
        public unsafe double RequiredHeight
        {
            get{double ReturnX = Module1.agqq(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// The smallest possible bounding sphere radius including all (fixed by
        /// user) mounted elements.
        /// </summary>
        public unsafe double BoundingSphereRadius
        {
            get{double ReturnX = Module1.agqo(nestedPart()); GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// If this method returns true, all toolpaths to mill this nested part have
        /// been already calculated.
        /// </summary>
        /// <returns>True if calculated..</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetToolPathsExist()
        {
            // With no native part this reports that no toolpaths exist.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aich(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
        
        /// <summary>
        /// Whether a calculation is in progress at this point.
        /// </summary>
        /// <returns>true if so.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public unsafe bool GetInProgress()
        {
            // With no native part this reports no calculation in progress.
            if ((nestedPart() == null)) {return false;}
            bool ReturnX = Module1.aiyo(nestedPart()); GC.KeepAlive(this); return ReturnX;
        }
    }
}
