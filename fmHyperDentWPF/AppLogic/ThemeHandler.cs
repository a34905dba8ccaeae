namespace fmHyperDentWPF.AppLogic
{
    public static class ThemeHandler
    {
    }
}
