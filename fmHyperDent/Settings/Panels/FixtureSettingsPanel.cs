using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel of the fixture types.
    /// </summary>
    public class FixtureSettingsPanel : ObjectListSettingsPanel
    {
        public FixtureSettingsPanel()
            : base("Milling_Fixtures", "Fixtures", () => FixtureTypeSet.GetAll())
        {
        }
    }
}
