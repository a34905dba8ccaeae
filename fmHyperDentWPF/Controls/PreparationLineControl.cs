/*
 * A prepare-mode panel that shows just the translated preparation-line title and hint text.
 */
namespace fmHyperDentWPF.Controls
{
    public class PreparationLineControl : PrepareModeControl
    {
        public PreparationLineControl()
            : base("Compact_Mode_PrepLine", "Preparation line", "Compact_Hint_PrepLine", "Check the preparation line of the part.")
        {
        }
    }
}
