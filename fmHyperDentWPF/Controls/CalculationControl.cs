using System.Windows.Controls;

namespace fmHyperDentWPF.Controls
{
    public class CalculationControl : UserControl
    {
    }
}
