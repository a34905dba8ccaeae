/*
 * Controls how a nested part is drawn by setting, clearing, ensuring and toggling ePartDrawMode
 * flags on the native presentation from partPresentation3d(). Each method makes one native call
 * for a single mode. The variants differ only in which native function they call and in the
 * trailing true/false argument, whose effect the native side decides.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Sylenix.Dental
{
	#region NestedPartPresentation

	public sealed partial class NestedPartPresentation : Presentation
	{
		#region Partpresentation3d - options access

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsDrawModeSet(PartDrawMode dm)
		{
			// The cast converts PartDrawMode by numeric value, so its numbering must match
			// veltezo.ePartDrawMode.
			return veltezo.Module1.partPresentation3d_isDrawModeSet(partPresentation3d(), (veltezo.ePartDrawMode)dm);
		}

		public unsafe void SetDrawModeStandard()
		{
			veltezo.Module1.partPresentation3d_setDrawModeStandard(partPresentation3d());
		}

		public unsafe void SetDrawModeFacetVisibility()
		{
			// Makes the same call as AddDrawModeFacetVisibility, except for the final argument,
			// which is true here and false there.
			veltezo.Module1.partPresentation3d_setDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsVisible, true);
		}

		public unsafe void AddDrawModeFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_setDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsVisible, false);
		}

		public unsafe void RemoveDrawModeFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_clearDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsVisible);
		}

		public unsafe void RemoveDrawModeColoredFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_clearDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsColored);
		}

		public unsafe void EnsureDrawModeFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_ensureDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsVisible, true);
		}

		public unsafe void EnsureDrawModeColoredFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_ensureDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsColored, true);
		}

		public unsafe void ToggleDrawModeFacetVisibility()
		{
			veltezo.Module1.partPresentation3d_toggleDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsVisible, true);
		}

		public unsafe void ToggleDrawModeColoredFacetVisibility()
		{
			// Uses switchDrawMode with no flag, unlike the visible-facet toggle, which calls
			// toggleDrawMode with true.
			veltezo.Module1.partPresentation3d_switchDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseFacetsColored);
		}

		public unsafe void EnsureDrawModeAutomaticUDAs()
		{
			// Passes false as the last argument, whereas the facet ensure calls pass true.
			veltezo.Module1.partPresentation3d_ensureDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseDirectionalAOUDAs, false);
		}

		public unsafe void ToggleDrawModeAutomaticUDAs()
		{
			veltezo.Module1.partPresentation3d_toggleDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseDirectionalAOUDAs, false);
		}

		public unsafe void RemoveDrawModeAutomaticUDAs()
		{
			veltezo.Module1.partPresentation3d_clearDrawMode(partPresentation3d(), veltezo.ePartDrawMode.kUseDirectionalAOUDAs);
		}

		/// <summary>
		/// Returns a fixed constant without a native query, so the value does not vary with the
		/// presentation.
		/// </summary>
		public static int MaxSupportedColorschemeLayers()
		{
			return 64;
		}

		#endregion // Partpresentation3d - options access
	}

	#endregion // NestedPartPresentation
}
