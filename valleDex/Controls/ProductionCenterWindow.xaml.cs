using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using valleDex.DataBinding;

namespace valleDex.Controls
{
  /// <summary>
  /// The production center's window: the in-queue above, the processed batches below, and the log
  /// window of the selected batch. Closing it only hides it; the program runs on in the tray.
  /// </summary>
  public partial class ProductionCenterWindow
  {
    private readonly LogWindow mLogWindow = new LogWindow();

    public ProductionCenterWindow()
    {
      InitializeComponent();
      Title = Globals.GetInstance()?.TranslatedAppName;
      Closing += OnClosingHide;
      ViewModel.PropertyChanged += OnViewModelPropertyChanged;
      mLogWindow.IsVisibleChanged += (s, e) => ViewModel.IsShowingLogWindow &= mLogWindow.IsVisible;
    }

    public ProductionCenterViewModel ViewModel => DataContext as ProductionCenterViewModel;

    /// <summary>
    /// Lets the window close for good (on exit).
    /// </summary>
    public void DetachFromClosing()
    {
      Closing -= OnClosingHide;
      mLogWindow.TryReleaseWindowPlacement();
    }

    private void OnClosingHide(object sender, CancelEventArgs e)
    {
      e.Cancel = true;
      ViewModel.IsShowingLogWindow = false;
      Hide();
    }

    private void OnOutputSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ViewModel.SelectedItemsOutput = OutputList.SelectedItems.OfType<BatchItem>().ToList();
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(ProductionCenterViewModel.CurrentItem):
          mLogWindow.ViewModel.SetCurrentBatchItem(ViewModel.CurrentItem);
          break;
        case nameof(ProductionCenterViewModel.IsShowingLogWindow):
          if (ViewModel.IsShowingLogWindow)
          {
            mLogWindow.ViewModel.SetCurrentBatchItem(ViewModel.CurrentItem);
            mLogWindow.ShowWindow();
          }
          else if (mLogWindow.IsVisible)
          {
            mLogWindow.Close();
          }
          break;
      }
    }
  }
}
