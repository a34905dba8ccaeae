namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel of the fixture types. The kernel offers no list of all fixture types, so
    /// the panel shows the fixture type of the current project.
    /// </summary>
    public class FixtureSettingsPanel : ObjectListSettingsPanel
    {
        public FixtureSettingsPanel()
            : base("Milling_Fixtures", "Fixtures", () => new object[] { fmHyperDent.Globals.GetCommandContext()?.Model?.GetFixture()?.Type })
        {
        }
    }
}
