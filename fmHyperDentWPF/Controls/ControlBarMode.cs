namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// How wide the control bar is: the user's width, the small width of the toolbars, or the
    /// full width for the calculation messages.
    /// </summary>
    public enum ControlBarMode
    {
        Default,
        Toolbars,
        CalculationMessages
    }
}
