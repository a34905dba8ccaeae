namespace fmHyperDentCompact
{
    public class fmHyperDentCompactWindow : fmHyperDentWPF.fmHyperDentWPFWindow
    {
    }
}
