/*
 * Hosts the software update list page and takes its view model from the DataContext, which is only
 * available once InitializeComponent has run. Creating the page and calling Refresh both start a
 * fresh load through OnLoaded.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace melreLor.Controls
{
  /// <summary>
  /// Interaction logic for ContentPageSoftwareUpdate.xaml
  /// </summary>
  public sealed partial class ContentPageSoftwareUpdate : IRefreshable
  {
    public ContentPageSoftwareUpdate()
    {
      InitializeComponent();
      ViewModel = DataContext as ContentPageSoftwareUpdateViewModel;
      ViewModel.OnLoaded();
    }

    public ContentPageSoftwareUpdateViewModel ViewModel { get; private set; }

    public void Refresh()
    {
      ViewModel.OnLoaded();
    }

    /* toggle check box with space */
    private void OnKeyUp(object sender, KeyEventArgs e)
    {
      var listbox = sender as ListBox;
      if ((listbox == null) || (e.Key != Key.Space)) { return; }

      // Space flips the checkbox of the selected list entry; other keys, other senders or an empty
      // selection do nothing.
      var item = listbox.SelectedItem as SoftwareUpdateListItem;
      if (item == null) { return; }

      // change selection
      item.IsChecked = !item.IsChecked;
    }
  }
}
