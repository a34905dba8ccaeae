namespace fmHyperDentWPF.Controls
{
    public class EnvironmentProcessControl : System.Windows.Controls.UserControl
    {
    }
}
