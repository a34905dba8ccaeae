/*
 * Controls which draw modes are active on the native 3D presentation of a nested part.
 * IsDrawModeSet queries one mode, and SetDrawModeStandard switches to the standard mode. The
 * Remove methods clear facet visibility modes by calling the same veltezo function once for each
 * mode.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    
    #line 1 "Sylenix.Dental"
    public sealed partial class NestedPartPresentation : Presentation
    {
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool IsDrawModeSet(PartDrawMode dm)
            {
                bool __pTmp = veltezo.ajpk(this.partPresentation3d(), (veltezo.ePartDrawMode)(dm));
                GC.KeepAlive(this);
                return (bool)(__pTmp);
            }
    
            /// <summary>
            /// Clears FacetVisibility and FacetVisibilityOutsideCavities in two calls, but leaves
            /// FacetVisibilityInsideCavities, which has its own remove method.
            /// </summary>
            public unsafe void RemoveDrawModeFacetVisibility()
            {
                veltezo.ajpj(this.partPresentation3d(), veltezo.ePartDrawMode.FacetVisibility);
                veltezo.ajpj(this.partPresentation3d(), veltezo.ePartDrawMode.FacetVisibilityOutsideCavities);
                GC.KeepAlive(this);
            }
    
            public unsafe void SetDrawModeStandard()
            {
                veltezo.ajpi(this.partPresentation3d());
                GC.KeepAlive(this);
            }
    
            public unsafe void RemoveDrawModeFacetVisibilityInsideCavities()
            {
                veltezo.ajpj(this.partPresentation3d(), veltezo.ePartDrawMode.FacetVisibilityInsideCavities);
                GC.KeepAlive(this);
            }
    
            public unsafe void RemoveDrawModeColoredFacetVisibility()
            {
                veltezo.ajpj(this.partPresentation3d(), veltezo.ePartDrawMode.ColoredFacetVisibility);
                GC.KeepAlive(this);
            }
    
            /// <summary>
            /// Returns a fixed 64, independent of any instance or native state.
            /// </summary>
            public static int MaxSupportedColorschemeLayers()
            {
                return 64;
            }
    }
    
    #line default
}
