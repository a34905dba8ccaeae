namespace rallaRix.Controls
{
    /// <summary>
    /// The Express wizard's calculation panel in the bottom dock.
    /// </summary>
    public sealed class CalculationOperationControl : fmHyperDentWPF.Controls.CalculationOperationPanel
    {
    }
}
