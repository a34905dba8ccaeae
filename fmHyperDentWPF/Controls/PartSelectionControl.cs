namespace fmHyperDentWPF.Controls
{
    public class PartSelectionControl : System.Windows.Controls.UserControl
    {
    }
}
