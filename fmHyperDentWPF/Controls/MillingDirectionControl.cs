/*
 * A prepare-mode panel that shows just the translated milling-direction title and hint, with
 * nothing more.
 */
namespace fmHyperDentWPF.Controls
{
    public class MillingDirectionControl : PrepareModeControl
    {
        public MillingDirectionControl()
            : base("Compact_Mode_MainDir", "Milling direction", "Compact_Hint_MainDir", "Turn the view to look along the milling direction of the part.")
        {
        }
    }
}
