using System; 

namespace Sylenix.Dental
{
    ///<summary>
    /// Class to construct and manage the blank model.
    /// </summary>
    public sealed partial class BlankModel : DomainObject
    {
        /// <summary>
        /// Explicit-dispose path. It frees the same native model the finalizer path frees, so the
        /// two must stay in step.
        /// </summary>
        private void Destructor()
        {
            release();
        }
        
        /// <summary>
        /// Finalizer path. It may run on the finalizer thread, so release must not rely on other
        /// managed objects still being alive.
        /// </summary>
        private void Finalizer()
        {
            release();
        }
        
        public unsafe void EnableNestingController([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v)
        {
            Module1.ahbe(model(), @v); GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Find whether this object can be edited in its current state. Currently,
        /// this means if this object is part of a part on the blank that has the
        /// CanEdit() property, for which we do also provide a separate function
        /// here.
        /// </summary>
        /// <param name="dObj"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]        public bool CanEdit(DomainObject dObj)
        {
            // An object that belongs to no nested part, including null, is never editable.
            NestedPart npart = FindPartOf(dObj); if ((npart != null)) {return npart.CanEdit();} return false;
        }
        
        /// <summary>
        /// Find the enclosing part on the blank for a given implant interface corner.
        /// </summary>
        /// <param name="pImplantInterfaceCorner">the implant interface corner.</param>
        /// <returns>null on error, else the pointer.</returns>
        public NestedPart FindPartOf(ImplantInterfaceCorner pImplantInterfaceCorner)
        {
            // An implant interface corner is linked to a part only through its screw channel. If
            // there is no channel the result is null.
            NestedPart np = null; ScrewChannel sc = FindScrewChannelOf(pImplantInterfaceCorner); if ((sc != null)) {np = FindPartOf(sc);} return np;
        }
        
        /// <summary>
        /// Find the enclosing part on the blank for a given mill boundary.
        /// </summary>
        /// <param name="pMillBoundary">the mill boundary.</param>
        /// <returns>null on error, else the pointer.</returns>
        public NestedPart FindPartOf(MillBoundary pMillBoundary)
        {
            // Same route as the corner overload: mill boundary, then screw channel, then part. The
            // result is null when any link is missing.
            NestedPart np = null; ScrewChannel sc = FindScrewChannelOf(pMillBoundary); if ((sc != null)) {np = FindPartOf(sc);} return np;
        }
        
        /// <summary>
        /// The lookup goes by the runtime type of the object. A NestedPart is returned as itself.
        /// MillBoundary and ImplantInterfaceCorner have no direct route and go through their screw
        /// channel. A null argument, or an object of any other type, gives null.
        /// </summary>
        public NestedPart FindPartOf(DomainObject pDObject)
        {
            if ((pDObject != null)) 
            {
                NestedPart part = pDObject as NestedPart; if ((part != null)) {return part;}
                PrepLine prepLine = pDObject as PrepLine; if ((prepLine != null)) {return FindPartOf(prepLine);}
                FeatureCurve featureCurve = pDObject as FeatureCurve; if ((featureCurve != null)) {return FindPartOf(featureCurve);}
                PonticPos ponticPos = pDObject as PonticPos; if ((ponticPos != null)) {return FindPartOf(ponticPos);}
                Locator locator = pDObject as Locator; if ((locator != null)) {return FindPartOf(locator);}
                ScrewChannel screwChannel = pDObject as ScrewChannel; if ((screwChannel != null)) {return FindPartOf(screwChannel);}
                // A mill boundary with no screw channel returns null here. The remaining type
                // tests are not tried.
                MillBoundary millBoundary = pDObject as MillBoundary; if ((millBoundary != null)) {ScrewChannel sc = FindScrewChannelOf(millBoundary); if ((sc != null)) {return FindPartOf(sc);} return null;}
                ImplantInterfaceCorner corner = pDObject as ImplantInterfaceCorner; if ((corner != null)) {ScrewChannel sc = FindScrewChannelOf(corner); if ((sc != null)) {return FindPartOf(sc);} return null;}
            } return null;
        }
        
        public unsafe double GetMinimumBlankHeight()
        {
            double ReturnX = Module1.ahbn(model()); GC.KeepAlive(this); return ReturnX;
        }
        
        public unsafe void SetProjectType(ProjectType prType)
        {
            // The ProjectType value is cast to the native enum unchecked, so the two enums must
            // keep identical numbering.
            Module1.ahbs(model(), (veltezo.eProjectType)prType); GC.KeepAlive(this);
        }
        
        public unsafe ProjectType GetProjectType()
        {
            // The native value is cast back unchecked. Any value the managed enum does not declare
            // still comes through.
            veltezo.eProjectType ReturnX = Module1.ahbt(model()); GC.KeepAlive(this); return (ProjectType)ReturnX;
        }
        
        public unsafe ProjectSubType GetProjectSubType()
        {
            // Same unchecked cast rule for ProjectSubType.
            veltezo.eProjectSubType ReturnX = Module1.ahbu(model()); GC.KeepAlive(this); return (ProjectSubType)ReturnX;
        }
        
        public unsafe ModelType ModelingType
        {
            // Without a native model this falls back to Preview rather than reading native state.
            get{ModelType ReturnX; if ((model() != null)) {ReturnX = (ModelType)Module1.ahbf(model());} else {ReturnX = ModelType.Preview;}GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe bool IsModified
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get{bool ReturnX; if ((model() != null)) {ReturnX = Module1.ahbg(model());} else {ReturnX = false;}GC.KeepAlive(this); return ReturnX;}
        }
        
        public unsafe int Generation
        {
            // Without a native model the generation is reported as 1, not 0. Code that compares
            // generations sees a detached model as generation 1.
            get{int ReturnX; if ((model() != null)) {ReturnX = Module1.ahbd(model());} else {ReturnX = 1;}GC.KeepAlive(this); return ReturnX;}
        }
        
        /// <summary>
        /// Process-corrupting faults, such as an access violation raised by the native release, are
        /// normally not delivered to this method's finally blocks. This attribute lets those blocks
        /// see them, so base.Dispose still runs on both paths.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // disposing is true for an explicit Dispose and false when called from the finalizer. Both
            // branches end in the same native release. The finally guarantees the base class is
            // disposed with the matching flag even if release throws; swapping the flags would
            // make the base run its explicit-dispose work on the finalizer thread.
            if (disposing){try{Destructor();} finally {base.Dispose(true);}}
            else{try{Finalizer();} finally {base.Dispose(false);}}
        }
    }
}
