using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the building elements: connector, bar and sinter frame profiles.
    /// </summary>
    public class BuildingElementSettingsDialog : ObjectListSettingsDialog
    {
        public BuildingElementSettingsDialog()
            : base("Form_Settings_BuildingElements", "Building elements", new ObjectListSettingsPanel("Form_Settings_Connector_Profiles", "Connector profiles", () => new ConnectorProfileSet().GetAll()),
                   new BarSettingsPanel(), new SinterFrameSettingsPanel())
        {
        }
    }
}
