using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the blank types and their colour schemes.
    /// </summary>
    public class BlankTypeSettingsDialog : ObjectListSettingsDialog
    {
        public BlankTypeSettingsDialog()
            : base("Form_Settings_BlankTypes", "Blank types", new ObjectListSettingsPanel("Menu_Settings_BlankTypes", "Blank types", () => new BlankTypeSet().GetAll()),
                   new ColorSchemeSettingsPanel())
        {
        }
    }
}
