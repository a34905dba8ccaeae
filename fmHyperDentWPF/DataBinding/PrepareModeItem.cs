namespace fmHyperDentWPF.DataBinding
{
    public class PrepareModeItem
    {
    }
}
