namespace fmHyperDentWPF.Controls
{
    public class MillingDirectionControl : System.Windows.Controls.UserControl
    {
    }
}
