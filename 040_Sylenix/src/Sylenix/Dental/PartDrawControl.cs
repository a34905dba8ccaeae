/*
 * Exposes drawing and orientation commands for a part view as thin forwards to Module1, each
 * passing the native control pointer in mpControl. Many public methods are the same native call
 * with a fixed argument. Draw-mode methods choose an ePartDrawMode value and a flag, scene methods
 * choose a flag, and rotation methods choose an ePartSide. No method checks mpControl, keeps
 * state, or enforces an order between attaching, setting modes and updating the drawing.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class PartDrawControl : IDisposable
	{
		/// <summary>
		/// Native control used by every method. unmanaged() hands the same pointer to other code in
		/// the assembly.
		/// </summary>
		private unsafe veltezo.partDrawControl* mpControl;
		internal unsafe veltezo.partDrawControl* unmanaged()
		{
			return mpControl;
		}

		public unsafe void CalculateFacetVisibility([MarshalAs(UnmanagedType.U1)] bool considerNegViewDir)
		{
			Module1.ipx(this.mpControl, considerNegViewDir);
		}

		/// <summary>
		/// Same as calling the overload with true.
		/// </summary>
		public unsafe void CalculateFacetVisibility()
		{
			Module1.ipx(this.mpControl, true);
		}

		public unsafe void AttachToScene()
		{
			Module1.ipq(this.mpControl, true);
		}

		/// <summary>
		/// The Unchanged variants differ from AttachToScene and DetachFromScene only by passing
		/// false instead of true.
		/// </summary>
		public unsafe void AttachToSceneUnchanged()
		{
			Module1.ipq(this.mpControl, false);
		}

		public unsafe void DetachFromScene()
		{
			Module1.ipr(this.mpControl, true);
		}

		public unsafe void DetachFromSceneUnchanged()
		{
			Module1.ipr(this.mpControl, false);
		}

		public unsafe void UpdateDrawing()
		{
			Module1.ips(this.mpControl);
		}

		public unsafe void SetDrawModeStandard()
		{
			Module1.ipy(this.mpControl);
		}

		/// <summary>
		/// Set methods pass true to iqa and Add methods pass false for the same mode.
		/// RemoveDrawModeFacetVisibility goes through ipz instead.
		/// </summary>
		public unsafe void SetDrawModeFacetVisibility()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.FacetVisibility, true);
		}

		public unsafe void AddDrawModeFacetVisibility()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.FacetVisibility, false);
		}

		public unsafe void RemoveDrawModeFacetVisibility()
		{
			Module1.ipz(this.mpControl, veltezo.ePartDrawMode.FacetVisibility);
		}

		public unsafe void SetDrawModeBoundingBox()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.BoundingBox, true);
		}

		public unsafe void AddDrawModeBoundingBox()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.BoundingBox, false);
		}

		/// <summary>
		/// The three dimension modes have only a Set form, with no Add form.
		/// </summary>
		public unsafe void SetDrawModeBoundingBoxDimX()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.BoundingBoxDimX, true);
		}

		public unsafe void SetDrawModeBoundingBoxDimY()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.BoundingBoxDimY, true);
		}

		public unsafe void SetDrawModeBoundingBoxDimZ()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.BoundingBoxDimZ, true);
		}

		public unsafe void SetDrawModeSearchCubes()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.SearchCubes, true);
		}

		public unsafe void AddDrawModeSearchCubes()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.SearchCubes, false);
		}

		public unsafe void SetDrawModeAdditionalBoundariesAll()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.AdditionalBoundariesAll, true);
		}

		public unsafe void AddDrawModeAdditionalBoundariesAll()
		{
			Module1.iqa(this.mpControl, veltezo.ePartDrawMode.AdditionalBoundariesAll, false);
		}

		public unsafe void SetPrepLineInsertionDirectionFromView()
		{
			Module1.iqc(this.mpControl);
		}

		/// <summary>
		/// Both rotation methods call iqd and differ only in the ePartSide value they pass.
		/// </summary>
		public unsafe void RotatePartCavitySideToAlignWithView()
		{
			Module1.iqd(this.mpControl, veltezo.ePartSide.Cavity);
		}

		public unsafe void RotatePartOcclusalSideToAlignWithView()
		{
			Module1.iqd(this.mpControl, veltezo.ePartSide.Occlusal);
		}

		public unsafe void ApplyCurrentRotation()
		{
			Module1.iqe(this.mpControl);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
