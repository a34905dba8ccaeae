using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the part identification (labeled tag) profiles.
    /// </summary>
    public class PartIdentificationSettingsDialog : ObjectListSettingsDialog
    {
        public PartIdentificationSettingsDialog()
            : base("Form_Settings_PartIdentification", "Part identification", new ObjectListSettingsPanel("Menu_Settings_PartIdentification", "Labeled tag profiles", () => new LabeledTagProfileSet().GetAll()))
        {
        }
    }
}
