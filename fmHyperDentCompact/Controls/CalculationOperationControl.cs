namespace fmHyperDentCompact.Controls
{
    /// <summary>
    /// The Compact wizard's calculation panel in the bottom dock.
    /// </summary>
    public sealed class CalculationOperationControl : fmHyperDentWPF.Controls.CalculationOperationPanel
    {
    }
}
