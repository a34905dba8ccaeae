/*
 * A prepare-mode panel that shows just the translated screw-hole title and hint.
 */
namespace fmHyperDentWPF.Controls
{
    public class HoleControl : PrepareModeControl
    {
        public HoleControl()
            : base("Compact_Mode_Hole", "Screw hole", "Compact_Hint_Hole", "Check the screw channel of the abutment.")
        {
        }
    }
}
