/*
 * A prepare-mode panel that shows just the translated occlusal-direction title and hint, with
 * nothing more.
 */
namespace fmHyperDentWPF.Controls
{
    public class OcclusalDirectionControl : PrepareModeControl
    {
        public OcclusalDirectionControl()
            : base("Compact_Mode_OccDir", "Occlusal direction", "Compact_Hint_OccDir", "Turn the view to look onto the occlusal side of the part.")
        {
        }
    }
}
