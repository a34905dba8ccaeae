namespace fmHyperDentWPF.Controls
{
    public class PonticControl : System.Windows.Controls.UserControl
    {
    }
}
