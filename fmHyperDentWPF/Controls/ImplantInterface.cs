namespace fmHyperDentWPF.Controls
{
    public class ImplantInterface : System.Windows.Controls.UserControl
    {
    }
}
