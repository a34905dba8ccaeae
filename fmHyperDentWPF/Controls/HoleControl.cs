namespace fmHyperDentWPF.Controls
{
    public class HoleControl : System.Windows.Controls.UserControl
    {
    }
}
