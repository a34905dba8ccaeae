namespace fmHyperDentWPF.AppLogic
{
    public class CalculationHandler
    {
    }
}
