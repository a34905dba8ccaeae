using System.Windows.Controls;

namespace alroTia.Controls
{
    /// <summary>
    /// The progress overlay of the main window: message, bar and value of its view model.
    /// </summary>
    public partial class ProgressBarControl : UserControl
    {
        public ProgressBarControl()
        {
            InitializeComponent();
            DataContext = ViewModel;
        }

        public ProgressBarViewModel ViewModel { get; } = new ProgressBarViewModel();
    }
}
