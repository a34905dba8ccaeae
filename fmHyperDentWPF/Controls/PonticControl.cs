/*
 * A prepare-mode panel that shows just the translated pontic title and hint.
 */
namespace fmHyperDentWPF.Controls
{
    public class PonticControl : PrepareModeControl
    {
        public PonticControl()
            : base("Compact_Mode_Pontic", "Pontic", "Compact_Hint_Pontic", "Choose the pontics of the bridge.")
        {
        }
    }
}
