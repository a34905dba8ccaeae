/*
 * Shows one wizard step by wrapping it in a WizardStepViewModel as the data context, which
 * ViewModel exposes again.
 */
using System.Windows.Controls;
using fensaNor.Wizard;

namespace fensaNor.Controls
{
    public partial class WizardStepControl : UserControl
    {
        public WizardStepControl(WizardStep step)
        {
            InitializeComponent();
            DataContext = new WizardStepViewModel(step);
        }

        public WizardStepViewModel ViewModel => DataContext as WizardStepViewModel;
    }
}
