namespace fmHyperDentWPF.Controls
{
    public class CalculationOperationControl : System.Windows.Controls.UserControl
    {
    }
}
