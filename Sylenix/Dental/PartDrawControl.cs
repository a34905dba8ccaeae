/*
 * Forwards managed calls to a native veltezo.partDrawControl held in mpControl; each method passes
 * the pointer and its arguments to a matching Module1 function and returns what that function
 * returns. Draw modes come in pairs that call partDrawControl_setDrawMode with the same mode and
 * differ only in the bool, true for Set and false for Add. Remove methods call
 * partDrawControl_removeDrawMode instead. Attach and detach use the same pairing, true for the
 * plain call and false for the Unchanged one. Dispose picks exactly one cleanup hook by the
 * disposing flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;

// fm interface
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class PartDrawControl : IDisposable
    {
        /// <summary>
        /// Each method forwards this pointer as it is, with no null check, so the native control
        /// must exist before any method is called.
        /// </summary>
        private unsafe veltezo.partDrawControl* mpControl;

        #region Class
        /// <summary>
        /// Returns the unmanaged pointer to PartDrawControl.
        /// </summary>
        internal unsafe veltezo.partDrawControl* @unmanaged()
        {
            return mpControl;
        }
        #endregion Class

        // Methods
        public void CalculateFacetVisibility([MarshalAs(UnmanagedType.U1)] bool considerNegViewDir)
        {
            // Passes the caller's flag through; the parameterless overload below makes the same
            // call with true.
            unsafe
            {
                Module1.partDrawControl_calculateFacetVisibility(mpControl, considerNegViewDir);
            }
        }
        public void CalculateFacetVisibility()
        {
            unsafe
            {
                Module1.partDrawControl_calculateFacetVisibility(mpControl, true);
            }
        }
        public void AttachToScene()
        {
            unsafe
            {
                // Calls attachToScene with true; AttachToSceneUnchanged makes the same call with
                // false.
                Module1.partDrawControl_attachToScene(mpControl, true);
            }
        }
        public void AttachToSceneUnchanged()
        {
            unsafe
            {
                Module1.partDrawControl_attachToScene(mpControl, false);
            }
        }
        public void DetachFromScene()
        {
            unsafe
            {
                // Mirrors AttachToScene: true here, false in DetachFromSceneUnchanged.
                Module1.partDrawControl_detachFromScene(mpControl, true);
            }
        }
        public void DetachFromSceneUnchanged()
        {
            unsafe
            {
                Module1.partDrawControl_detachFromScene(mpControl, false);
            }
        }
        public void UpdateDrawing()
        {
            unsafe
            {
                Module1.partDrawControl_updateDrawing(mpControl);
            }
        }
        public void SetDrawModeStandard()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawModeStandard(mpControl);
            }
        }
        public void SetDrawModeFacetVisibility()
        {
            unsafe
            {
                // Set variant: passes true with the facet-visibility mode, while
                // AddDrawModeFacetVisibility passes false with the same mode.
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWFACETVISIBILITY, true);
            }
        }
        public void AddDrawModeFacetVisibility()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWFACETVISIBILITY, false);
            }
        }
        public void AddDrawModeColoredFacetVisibility()
        {
            unsafe
            {
                // The colored facet-visibility mode has only an Add variant, which passes false;
                // RemoveDrawModeColoredFacetVisibility takes it off again.
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWCOLOREDFACETVISIBILITY, false);
            }
        }
        public void RemoveDrawModeFacetVisibility()
        {
            unsafe
            {
                // Removal takes only the mode, with no flag, whether a Set or an Add call put it
                // on.
                Module1.partDrawControl_removeDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWFACETVISIBILITY);
            }
        }
        public void RemoveDrawModeColoredFacetVisibility()
        {
            unsafe
            {
                Module1.partDrawControl_removeDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWCOLOREDFACETVISIBILITY);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInsertDirPrepLine()
        {
            unsafe
            {
                // Returns the native answer unchanged; the one-byte marshalling on the return
                // matches a native bool.
                return Module1.partDrawControl_isInsertDirPrepLine(mpControl);
            }
        }
        public void SetDrawModeBoundingBox()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWBOUNDINGBOX, true);
            }
        }
        public void AddDrawModeBoundingBox()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWBOUNDINGBOX, false);
            }
        }
        public void SetDrawModeBoundingBoxDimX()
        {
            unsafe
            {
                // The X, Y and Z dimension modes have only Set variants, and each passes true.
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWBOUNDINGBOXDIMX, true);
            }
        }
        public void SetDrawModeBoundingBoxDimY()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWBOUNDINGBOXDIMY, true);
            }
        }
        public void SetDrawModeBoundingBoxDimZ()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_DRAWBOUNDINGBOXDIMZ, true);
            }
        }
        public void SetDrawModeAdditionalBoundariesAll()
        {
            unsafe
            {
                // Tagged additional boundaries use E_PDRAWM_SHOWALLTAGGED, with true here and
                // false in AddDrawModeAdditionalBoundariesAll.
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_SHOWALLTAGGED, true);
            }
        }
        public void AddDrawModeAdditionalBoundariesAll()
        {
            unsafe
            {
                Module1.partDrawControl_setDrawMode(mpControl, veltezo.ePartDrawMode.E_PDRAWM_SHOWALLTAGGED, false);
            }
        }
        public void SetPrepLineInsertionDirectionFromView()
        {
            unsafe
            {
                // The insertion and buccal direction setters each make one native call that takes
                // nothing but the control, whether the direction comes from the view or from UCMA.
                Module1.partDrawControl_setPrepLineInsertionDirectionFromView(mpControl);
            }
        }
        public void SetPrepLineInsertionDirectionByUCMA()
        {
            unsafe
            {
                Module1.partDrawControl_setPrepLineInsertionDirectionByUCMA(mpControl);
            }
        }
        public void SetPartBuccalDirectionFromView()
        {
            unsafe
            {
                Module1.partDrawControl_setPartBuccalDirectionFromView(mpControl);
            }
        }
        public void SetPartInsertionDirectionByUCMA()
        {
            unsafe
            {
                Module1.partDrawControl_setPartInsertionDirectionByUCMA(mpControl);
            }
        }
        public void RotatePartCavitySideToAlignWithView()
        {
            unsafe
            {
                // Cavity and occlusal rotation share
                // partDrawControl_rotatePartCavitySideToAlignWithView. Only the ePartSide argument
                // tells them apart, so RotatePartOcclusalSideToAlignWithView passes
                // E_PART_SIDE_OCCLUSION to the same function.
                Module1.partDrawControl_rotatePartCavitySideToAlignWithView(mpControl, veltezo.ePartSide.E_PART_SIDE_CAVITY);
            }
        }
        public void RotatePartOcclusalSideToAlignWithView()
        {
            unsafe
            {
                Module1.partDrawControl_rotatePartCavitySideToAlignWithView(mpControl, veltezo.ePartSide.E_PART_SIDE_OCCLUSION);
            }
        }
        public void ApplyCurrentRotation()
        {
            unsafe
            {
                // A separate native call; neither managed Rotate method invokes it.
                Module1.partDrawControl_applyCurrentRotation(mpControl);
            }
        }
        public double RequiredHeight
        {
            get
            {
                unsafe
                {
                    // Read from the native control on every access; no value is cached on the
                    // managed side.
                    return Module1.partDrawControl_getRequiredHeight(mpControl);
                }
            }
        }
        /// <summary>
        /// Runs DisposeThread when disposing and returns at once, so DisposeFinalizer runs only
        /// when disposing is false and each call runs exactly one hook.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeThread();
                return;
            }
            DisposeFinalizer();
        }
        // Implements IDisposable.Dispose, which supports deterministic 
        // disposal of resources owned by this instance.
        public void Dispose()
        {
            // Passes true so only DisposeThread runs, then suppresses finalization for this
            // object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
