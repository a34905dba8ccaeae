using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the building element (connector) profiles.
    /// </summary>
    public class BuildingElementSettingsDialog : ObjectListSettingsDialog
    {
        public BuildingElementSettingsDialog()
            : base("Form_Settings_BuildingElements", "Building elements", new ObjectListSettingsPanel("Menu_Settings_BuildingElements", "building element (connector) profiles", () => new ConnectorProfileSet().GetAll()))
        {
        }
    }
}
