namespace fmHyperDentWPF.Operation
{
    public class SelectionOperationManager
    {
    }
}
