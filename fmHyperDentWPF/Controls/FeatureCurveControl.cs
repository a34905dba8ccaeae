namespace fmHyperDentWPF.Controls
{
    public class FeatureCurveControl : System.Windows.Controls.UserControl
    {
    }
}
