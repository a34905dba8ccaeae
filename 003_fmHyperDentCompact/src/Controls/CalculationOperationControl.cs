namespace fmHyperDentCompact.Controls
{
    public class CalculationOperationControl : System.Windows.Controls.UserControl
    {
    }
}
