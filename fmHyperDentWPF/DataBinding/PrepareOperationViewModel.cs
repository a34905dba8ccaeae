namespace fmHyperDentWPF.DataBinding
{
    public class PrepareOperationViewModel
    {
    }
}
