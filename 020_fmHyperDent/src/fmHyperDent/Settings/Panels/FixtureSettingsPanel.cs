using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel of the fixture types; it fills itself, as its dialog does not.
    /// </summary>
    public class FixtureSettingsPanel : ObjectListSettingsPanel
    {
        public FixtureSettingsPanel()
            : base("Milling_Fixtures", "Fixtures", () => FixtureTypeSet.GetAll())
        {
            InitializeData();
        }
    }
}
