/*
 * A prepare-mode panel that shows just the translated part-properties title and hint text.
 */
namespace fmHyperDentWPF.Controls
{
    public class PartPropertiesControl : PrepareModeControl
    {
        public PartPropertiesControl()
            : base("Compact_Mode_PartProps", "Part properties", "Compact_Hint_PartProps", "Check the properties of the part.")
        {
        }
    }
}
