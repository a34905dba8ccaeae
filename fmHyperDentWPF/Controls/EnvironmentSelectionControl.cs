namespace fmHyperDentWPF.Controls
{
    public class EnvironmentSelectionControl : System.Windows.Controls.UserControl
    {
    }
}
