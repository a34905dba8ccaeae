namespace fmHyperDentWPF.Controls
{
    public class PartPropertiesControl : System.Windows.Controls.UserControl
    {
    }
}
