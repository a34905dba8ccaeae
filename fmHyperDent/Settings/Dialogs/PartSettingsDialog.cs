using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the part information of the project.
    /// </summary>
    public class PartSettingsDialog : ObjectListSettingsDialog
    {
        public PartSettingsDialog(DomainModel model)
            : base("Form_Settings_Parts", "Part settings", new ObjectListSettingsPanel("Menu_Settings_Parts", "Part information", () => new PartInformationSet().GetAll()))
        {
        }
    }
}
