namespace fmHyperDentWPF.Controls
{
    public class PreparationLineControl : System.Windows.Controls.UserControl
    {
    }
}
