using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using Sylenix.Utils;
using Sylenix.Graphics;
using Sylenix.Geometry;

namespace Sylenix.Dental
{
    /// <summary>
    /// Wrapped unmanaged class DomainModel.
    /// </summary>
    public partial class DomainModel : DomainObject
    {
        /// <summary>
        /// Both dispose paths call release, so the native model is released whether or not Dispose
        /// was called explicitly.
        /// </summary>
        private void DisposeManaged()
        {
            release();
        }

        private void DisposeNative()
        {
            release();
        }

        /// <summary>
        /// Implementation for IDisposable.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally makes sure base.Dispose runs even when release throws; return stops the
            // second release from running.
            if (disposing)
            {
                try { DisposeManaged(); }
                finally { base.Dispose(disposing); }
                return;
            }
            try { DisposeNative(); }
            finally { base.Dispose(disposing); }
        }

        /// <summary>
        /// Held for the undo manager of this model.
        /// </summary>
        private UndoManager mpUndoManager;

        /// <summary>
        /// Determine if current project has unsaved modifications.
        /// </summary>
        public unsafe bool IsModified
        { [return: MarshalAs(UnmanagedType.U1)] get { return model() != null ? Module1.hhc(model()) : false; } }

        /// <summary>
        /// During nesting allow user to review nest results before ending nesting by using the nesting controller.
        /// </summary>
        public unsafe void EnableNestingController([MarshalAs(UnmanagedType.U1)] bool v)
        {
            // With no native model the call is silently ignored.
            if (null != model())
                Module1.hgz(this.model(), v);
        }

        /// <summary>
        /// Determine whether saving the project is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SaveProjectAllowed()
        {
            // Each of these permission queries returns false when there is no native model.
            if (null != model())
                return Module1.hgu(model());

            return false;
        }

        /// <summary>
        /// Determine whether starting a new project is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool NewProjectAllowed()
        {
            if (null != model())
                return Module1.hgv(model());

            return false;
        }

        /// <summary>
        /// Determine whether unloading the blank model is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UnloadBlankmodelAllowed()
        {
            if (null != model())
                return Module1.hgw(model());

            return false;
        }

        /// <summary>
        /// Determine whether loading a project is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool LoadProjectAllowed()
        {
            if (null != model())
                return Module1.hgx(model());

            return false;
        }

        /// <summary>
        /// Determine whether loading a blank is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool LoadBlankAllowed()
        {
            if (null != model())
                return Module1.hgy(model());

            return false;
        }

        /// <summary>
        /// Determine whether pDObject can be edited.
        /// Prep lines, pontic positions and screw channels (directly, or through the screw channel of a mill boundary
        /// or implant interface corner) are looked up for the NestedPart they are part of; if found, return NestedPart.CanEdit,
        /// otherwise return false. Other objects can be edited; null cannot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool FindCanEdit(DomainObject pDObject)
        {
            // The three directly owned kinds defer to the owning NestedPart, and a part that
            // cannot be found denies editing.
            if (null != pDObject)
            {
                var dPrepLine = pDObject as PrepLine;
                if (null != dPrepLine)
                {
                    NestedPart pNestedPart = FindPartOf(dPrepLine);
                    if (null != pNestedPart)
                        return pNestedPart.CanEdit(this);
                    else return false;
                }

                var dPonticPos = pDObject as PonticPos;
                if (null != dPonticPos)
                {
                    NestedPart pNestedPart = FindPartOf(dPonticPos);
                    if (null != pNestedPart)
                        return pNestedPart.CanEdit(this);
                    else return false;
                }

                var dScrewChannel = pDObject as ScrewChannel;
                if (null != dScrewChannel)
                {
                    NestedPart pNestedPart = FindPartOf(dScrewChannel);
                    if (null != pNestedPart)
                        return pNestedPart.CanEdit(this);
                    else return false;
                }

                // A mill boundary is resolved through its screw channel first; if either lookup
                // fails, editing is denied.
                var dMillBoundary = pDObject as MillBoundary;
                if (null != dMillBoundary)
                {
                    ScrewChannel pScrew = FindScrewChannelOf(dMillBoundary);
                    if (null != pScrew)
                    {
                        NestedPart pNestedPart = FindPartOf(pScrew);
                        if (null != pNestedPart)
                            return pNestedPart.CanEdit(this);
                    }
                    return false;
                }

                var dImplantInterfaceCorner = pDObject as ImplantInterfaceCorner;
                if (null != dImplantInterfaceCorner)
                {
                    ScrewChannel pScrew = FindScrewChannelOf(dImplantInterfaceCorner);
                    if (null != pScrew)
                    {
                        NestedPart pNestedPart = FindPartOf(pScrew);
                        if (null != pNestedPart)
                            return pNestedPart.CanEdit(this);
                    }
                    return false;
                }
                // Any other type of object is editable; only null is rejected.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set project type to new value.
        /// </summary>
        public unsafe void SetProjectType(ProjectType prType)
        {
            // No null check is made here, unlike the permission queries, so a model must exist.
            Module1.hhd(model(), (veltezo.eProjectType)prType);
        }

        /// <summary>
        /// Get current project type.
        /// </summary>
        public unsafe ProjectType GetProjectType()
        {
            return (ProjectType)Module1.hhe(model());
        }

        /// <summary>
        /// Determine whether dObj can be edited (with no property passed to it).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool CanEdit(DomainObject dObj)
        {
            // The edit rule for this model is always the FindCanEdit lookup.
            return FindCanEdit(dObj);
        }
    }
}
