/*
 * Changes how a nested part's 3D presentation draws, in two ways: through native draw-mode calls,
 * and by reading and writing fields at fixed byte offsets of the object that partPresentation3d
 * returns. These offsets must match that native layout.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class gxPartPresentation.
	/// </summary>
	public partial class NestedPartPresentation : Presentation
    {
        public unsafe void SetDrawModeStandard()
        {
            Module1.hhl(partPresentation3d());
        }

        public unsafe void SetDrawModeFacetVisibility()
        {
            // Set and Add pass the same mode to hhn and differ only in the last argument: true
            // here, false in AddDrawModeFacetVisibility.
            Module1.hhn(partPresentation3d(), veltezo.ePartDrawMode.FacetVisibility, true);
        }

        public unsafe void AddDrawModeFacetVisibility()
        {
            Module1.hhn(partPresentation3d(), veltezo.ePartDrawMode.FacetVisibility, false);
        }

        public unsafe void RemoveDrawModeFacetVisibility()
        {
            Module1.hhm(partPresentation3d(), veltezo.ePartDrawMode.FacetVisibility);
        }

        public unsafe void ToggleDrawModeFacetVisibility()
        {
            Module1.hho(partPresentation3d(), veltezo.ePartDrawMode.FacetVisibility);
        }

        public unsafe bool DrawResultMesh
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return partPresentation3d() != null ? *((byte*)partPresentation3d() + 85) == 0 ? false : true : false; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (partPresentation3d() != null) *((byte*)partPresentation3d() + 85) = value == false ? (byte)0 : (byte)1; }
        }

        public unsafe bool DrawOffsetMesh
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return partPresentation3d() != null ? *((byte*)partPresentation3d() + 84) == 0 ? false : true : false; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (partPresentation3d() != null) *((byte*)partPresentation3d() + 84) = value == false ? (byte)0 : (byte)1; }
        }

        public unsafe double Transparency
        {
            // The getter reads the double at offset 88 directly and returns 0 when the
            // presentation is null. The setter calls drt instead of writing to memory.
            get { return partPresentation3d() != null ? *(double*)((byte*)partPresentation3d() + 88) : 0; }
            set { if (partPresentation3d() != null) Module1.drt(partPresentation3d(), value); }
        }
    }
}
