namespace fmHyperDentWPF.Controls
{
    public class PartTypeControl : System.Windows.Controls.UserControl
    {
    }
}
