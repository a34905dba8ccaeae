namespace fmHyperDentWPF.DataBinding
{
    public class PartTypeItem
    {
    }
}
