/*
 * A user control that reloads its view model on creation and on Refresh, and lets Space toggle the
 * selected update's check mark.
 */
using System.Windows.Controls;
using System.Windows.Input;

using melreLor.DD;

namespace melreLor.Controls
{
    public sealed partial class ContentPageSoftwareUpdate : UserControl, IRefreshable
    {
        public ContentPageSoftwareUpdate()
        {
            InitializeComponent();

            // DataContext must already hold this view model after InitializeComponent, or the cast
            // leaves ViewModel null.
            ViewModel = DataContext as ContentPageSoftwareUpdateViewModel;
            ViewModel.OnLoaded();
        }

        public ContentPageSoftwareUpdateViewModel ViewModel { get; private set; }

        public void Refresh()
        {
            ViewModel.OnLoaded();
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            ListBox l;

            if ((l = sender as ListBox) != null && e.Key == Key.Space)
            {
                SoftwareUpdateListItem i;

                // With nothing selected, Space does nothing.
                if ((i = l.SelectedItem as SoftwareUpdateListItem) == null) return;

                i.IsChecked = !i.IsChecked;
            }
        }
    }
}
