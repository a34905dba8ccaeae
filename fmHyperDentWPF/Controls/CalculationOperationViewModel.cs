namespace fmHyperDentWPF.Controls
{
    public class CalculationOperationViewModel
    {
    }
}
