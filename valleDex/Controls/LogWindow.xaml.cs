/*
 * Shows the LogViewModel found in the DataContext, and is hidden rather than closed so the same
 * window can be shown again. ShowWindow rebuilds the message list before showing, and the rebuild
 * triggers a scroll to the newest entry. The window placement is restored when the source is
 * initialized and released when the window is hidden while visible. Copying puts the selected
 * messages on the clipboard in creation order.
 */
using valleDex.Model;
using landaRex;
using zalviNor.Settings;
using zalviNor.Utilities;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace valleDex.Controls
{
    public partial class LogWindow
    {
        #region Constructor/Destructor
        public LogWindow()
        {
            InitializeComponent();
            // Needs the DataContext set by InitializeComponent to be a LogViewModel. Otherwise
            // ViewModel is null and this subscription throws.
            ViewModel.MessagesInitialized += OnMessagesInitialized;
        }
        #endregion Constructor/Destructor

        #region Properties
        public LogViewModel ViewModel => DataContext as LogViewModel;
        #endregion Properties

        #region Methods
        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            UserActionRecordings.TryInitWindowPlacement("LogWindow", this);
        }

        #region EventHandler
        private void OnClick(object sender, RoutedEventArgs e)
        {
            // Joins each message's ToString with CRLF. Sorting by CreatedAt means the order in
            // which rows were selected does not matter.
            ClipboardUtil.SetTextToClipboard(string.Join<BatchLogMessage>("\r\n", ListBox.SelectedItems.Cast<BatchLogMessage>().OrderBy(b => b.CreatedAt)));
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the window alive for ShowWindow. Setting IsActive to false stops
            // live appends while it is hidden. The placement is released before Hide because
            // TryReleaseWindowPlacement only acts while IsVisible is true.
            e.Cancel = true;

            ViewModel.IsActive = false;
            TryReleaseWindowPlacement();
            Hide();
        }

        private void OnMessagesInitialized()
        {
            if (ListBox.Items.Count > 0)
                ListBox.ScrollIntoView(ListBox.Items[ListBox.Items.Count - 1]);
        }
        #endregion EventHandler

        public void ShowWindow()
        {
            // Rebuilding before Show also sets IsActive to true again, so live lines resume.
            ViewModel.InitMessages();
            Show();
        }

        public void TryReleaseWindowPlacement()
        {
            if (IsVisible)
                UserActionRecordings.TryReleaseWindowPlacement("LogWindow", this);
        }
        #endregion Methods
    }
}
