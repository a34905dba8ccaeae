/*
 * Forwards drawing, draw-mode, orientation and facet-visibility requests from managed code to a
 * native partDrawControl held in mpControl. Each method makes one native call and then calls
 * GC.KeepAlive(this), so the wrapper cannot be finalized while the native call is using its
 * pointer. Paired methods differ only in the boolean they pass. The Set draw-mode methods that
 * call setDrawMode pass true, the Add ones pass false, and the Unchanged attach and detach
 * variants pass false. Dispose(true) runs PartDrawControl_destruct and Dispose(false) runs
 * PartDrawControl_finalize.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using System.Runtime.ExceptionServices;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe partial class PartDrawControl : IDisposable
	{
		private partDrawControl* mpControl;

		/// <summary>
		/// Gives other classes in the assembly the raw native pointer, which stays usable only
		/// while this wrapper is alive and not disposed.
		/// </summary>
		internal partDrawControl* @unmanaged()
		{
			return this.mpControl;
		}

		public void CalculateFacetVisibility(bool considerNegViewDir)
		{
			this.mpControl->calculateFacetVisibility(considerNegViewDir);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Same as passing true, so negative view directions are considered by default.
		/// </summary>
		public void CalculateFacetVisibility()
		{
			this.mpControl->calculateFacetVisibility(true);
			GC.KeepAlive(this);
		}

		public void AttachToScene()
		{
			this.mpControl->attachToScene(true);
			GC.KeepAlive(this);
		}

		public void AttachToSceneUnchanged()
		{
			this.mpControl->attachToScene(false);
			GC.KeepAlive(this);
		}

		public void DetachFromScene()
		{
			this.mpControl->detachFromScene(true);
			GC.KeepAlive(this);
		}

		public void DetachFromSceneUnchanged()
		{
			this.mpControl->detachFromScene(false);
			GC.KeepAlive(this);
		}

		public void UpdateDrawing()
		{
			this.mpControl->updateDrawing();
			GC.KeepAlive(this);
		}

		public void SetDrawModeStandard()
		{
			this.mpControl->setDrawModeStandard();
			GC.KeepAlive(this);
		}

		public void SetDrawModeFacetVisibility()
		{
			// Same native call as AddDrawModeFacetVisibility except for the second argument, which
			// is true here and false there.
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_facet_visibility, true);
			GC.KeepAlive(this);
		}

		public void AddDrawModeFacetVisibility()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_facet_visibility, false);
			GC.KeepAlive(this);
		}

		public void AddDrawModeColoredFacetVisibility()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_colored_facet_visibility, false);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Passes only ePDM_facet_visibility; the colored mode has its own enum value and its own
		/// remove method.
		/// </summary>
		public void RemoveDrawModeFacetVisibility()
		{
			this.mpControl->removeDrawMode(ePartDrawMode.ePDM_facet_visibility);
			GC.KeepAlive(this);
		}

		public void RemoveDrawModeColoredFacetVisibility()
		{
			this.mpControl->removeDrawMode(ePartDrawMode.ePDM_colored_facet_visibility);
			GC.KeepAlive(this);
		}

		public bool IsInsertDirPrepLine()
		{
			bool result = this.mpControl->isInsertDirPrepLine();
			GC.KeepAlive(this);
			return result;
		}

		public void SetDrawModeBoundingBox()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_bounding_box, true);
			GC.KeepAlive(this);
		}

		public void AddDrawModeBoundingBox()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_bounding_box, false);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The three dimension methods each pass true and differ only in the axis mode they pass.
		/// </summary>
		public void SetDrawModeBoundingBoxDimX()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_bounding_box_dimX, true);
			GC.KeepAlive(this);
		}

		public void SetDrawModeBoundingBoxDimY()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_bounding_box_dimY, true);
			GC.KeepAlive(this);
		}

		public void SetDrawModeBoundingBoxDimZ()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_bounding_box_dimZ, true);
			GC.KeepAlive(this);
		}

		public void SetDrawModeAdditionalBoundariesAll()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_additional_boundaries_all, true);
			GC.KeepAlive(this);
		}

		public void AddDrawModeAdditionalBoundariesAll()
		{
			this.mpControl->setDrawMode(ePartDrawMode.ePDM_additional_boundaries_all, false);
			GC.KeepAlive(this);
		}

		public void SetPrepLineInsertionDirectionFromView()
		{
			this.mpControl->setPrepLineInsertionDirectionFromView();
			GC.KeepAlive(this);
		}

		public void SetPrepLineInsertionDirectionByUCMA()
		{
			this.mpControl->setPrepLineInsertionDirectionByUCMA();
			GC.KeepAlive(this);
		}

		public void SetPartBuccalDirectionFromView()
		{
			this.mpControl->setPartBuccalDirectionFromView();
			GC.KeepAlive(this);
		}

		public void SetPartInsertionDirectionByUCMA()
		{
			this.mpControl->setPartInsertionDirectionByUCMA();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Both rotate methods call rotatePartToAlignWithView and differ only in the ePartSide
		/// value.
		/// </summary>
		public void RotatePartCavitySideToAlignWithView()
		{
			this.mpControl->rotatePartToAlignWithView(ePartSide.ePS_cavity);
			GC.KeepAlive(this);
		}

		public void RotatePartOcclusalSideToAlignWithView()
		{
			this.mpControl->rotatePartToAlignWithView(ePartSide.ePS_occlusal);
			GC.KeepAlive(this);
		}

		public void ApplyCurrentRotation()
		{
			this.mpControl->applyCurrentRotation();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Read from the native object on every access; nothing is cached.
		/// </summary>
		public double RequiredHeight
		{
			get
			{
				double requiredHeight = this.mpControl->getRequiredHeight();
				GC.KeepAlive(this);
				return requiredHeight;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool A_0)
		{
			// A_0 selects the destruct path when true and the finalize path when false; Dispose()
			// passes true and then suppresses finalization.
			bool flag = A_0;
			if (flag)
			{
				this.PartDrawControl_destruct();
			}
			else
			{
				this.PartDrawControl_finalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
