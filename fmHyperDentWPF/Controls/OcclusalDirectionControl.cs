namespace fmHyperDentWPF.Controls
{
    public class OcclusalDirectionControl : System.Windows.Controls.UserControl
    {
    }
}
