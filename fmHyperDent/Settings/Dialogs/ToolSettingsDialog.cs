using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the tools.
    /// </summary>
    public class ToolSettingsDialog : ObjectListSettingsDialog
    {
        public ToolSettingsDialog()
            : base("Form_Settings_Tools", "Tools", new ObjectListSettingsPanel("Menu_Settings_Tools", "Tools", () => new ToolSet().GetAll(fmHyperDent.Globals.GetCommandContext()?.Model)))
        {
        }

        /// <summary>
        /// Selects the tool with the name.
        /// </summary>
        public void SelectTool(string name)
        {
            SettingsPanel.SelectByName(name);
        }
    }
}
