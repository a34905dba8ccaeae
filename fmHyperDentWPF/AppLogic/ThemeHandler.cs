namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// The program's theme: the zalviNor theme in the application resources, with the overlay's
    /// images.
    /// </summary>
    public static class ThemeHandler
    {
        public static void InitAppThemeStyles(string overlayId)
        {
            var theme = zalviNor.Globals.GetInstance()?.Theme;
            var app = System.Windows.Application.Current;
            if (theme != null && app != null && !app.Resources.MergedDictionaries.Contains(theme))
            {
                app.Resources.MergedDictionaries.Add(theme);
            }
            fmInterfaceBase.Globals.OverlayId = overlayId ?? string.Empty;
        }
    }
}
