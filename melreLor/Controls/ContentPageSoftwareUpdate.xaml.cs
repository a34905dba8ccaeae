/*
 * Code-behind for the software-update page. InitializeComponent creates the view-model as
 * DataContext, the constructor keeps it and starts its load, and Refresh starts that load again.
 * Pressing Space in the list box flips the checked state of the selected update item.
 */
using zalviNor.DataBinding;
using System.Windows.Controls;
using System.Windows.Input;

namespace melreLor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageSoftwareUpdate.xaml
    /// </summary>
    public sealed partial class ContentPageSoftwareUpdate : UserControl, IRefreshable
    {
        /// <summary>
        /// default CTor
        /// </summary>
        public ContentPageSoftwareUpdate()
        {
            InitializeComponent();
            // The XAML must supply a ContentPageSoftwareUpdateViewModel as DataContext; otherwise
            // ViewModel is null and the next call throws.
            ViewModel = DataContext as ContentPageSoftwareUpdateViewModel;
            ViewModel.OnLoaded();
        }

        /// <summary>
        /// the view-model
        /// </summary>
        public ContentPageSoftwareUpdateViewModel ViewModel { get; private set; }

        /// <summary>
        /// refreshes the view-model
        /// </summary>
        public void Refresh()
        {
            ViewModel.OnLoaded();
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is ListBox listBox))
            {
                return;
            }
            if (e.Key == Key.Space)
            {
                // Anything other than an update item, including no selection, yields null and the
                // key is ignored.
                var item = listBox.SelectedItem as SoftwareUpdateListItem;
                if (item == null)
                {
                    return;
                }
                item.IsChecked = !item.IsChecked;
            }
        }
    }
}
