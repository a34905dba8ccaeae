namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Where a window of the main form is docked.
    /// </summary>
    public enum DockPosition
    {
        Document,
        Left,
        Right,
        Top,
        Bottom,
        Float
    }
}
