/*
 * A prepare-mode panel that shows just the translated implant-interface title and hint text.
 */
namespace fmHyperDentWPF.Controls
{
    public class ImplantInterface : PrepareModeControl
    {
        public ImplantInterface()
            : base("Compact_Mode_ImplantInterface", "Implant interface", "Compact_Hint_ImplantInterface", "Choose the implant interface of the abutment.")
        {
        }
    }
}
