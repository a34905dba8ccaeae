/*
 * Shows news pages in a WPF WebBrowser driven by ContentPageNewsViewModel, taken from the XAML
 * DataContext; changes to the view model's WebBrowserSource are pushed into the browser on the UI
 * thread. Navigation stays inside the control only for URLs the view model recognises. Other http
 * or https links open externally, and anything else is dropped. Script error dialogs are silenced
 * through the browser's underlying ActiveX object, and this step waits until the control has
 * loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using melreLor.Controls.BaseClasses;

namespace melreLor.Controls
{
    public sealed partial class ContentPageNews : UserControl, IRefreshable
    {
        public ContentPageNews()
        {
            InitializeComponent();
            // The DataContext must already hold a ContentPageNewsViewModel once
            // InitializeComponent returns; otherwise ViewModel is null and the next line throws.
            this.ViewModel = this.DataContext as ContentPageNewsViewModel;
            this.ViewModel.OnLoaded();
            this.ViewModel.PropertyChanged += OnPropertyChanged;
        }

        public ContentPageNewsViewModel ViewModel { get; }

        public void Refresh()
        {
            // Reloads only after the view model reports that its XML download has finished and the
            // browser is shown, so a hidden or still-empty browser is left alone.
            if (this.ViewModel.IsXmlDownloadDone)
            {
                if (this.WebBrowser.IsVisible)
                {
                    this.WebBrowser.Refresh();
                }
            }
        }

        private void OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
            Uri uri = e.Uri;
            if (this.ViewModel.IsKnownUrl(uri))
            {
                return;
            }

            // Cancelling keeps unknown targets out of the embedded browser. Only absolute http or
            // https URIs are passed to Process.Start, so a mailto: or file: link, for example,
            // does nothing.
            e.Cancel = true;
            if (IsWebUri(uri))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        private static bool IsWebUri(Uri uri)
        {
            return uri != null
                && uri.IsAbsoluteUri
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            WebBrowser webBrowser = sender as WebBrowser;
            // The handler removes itself before retrying, so HideScriptErrors subscribes it again
            // only if the control is still not loaded.
            webBrowser.Loaded -= this.OnLoaded;

            HideScriptErrors(webBrowser);
        }

        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            WebBrowser webBrowser = sender as WebBrowser;
            // Detaching means only the first navigation after each subscription reapplies the
            // setting.
            webBrowser.Navigated -= this.OnNavigated;

            HideScriptErrors(webBrowser);
        }

        // https://stackoverflow.com/questions/14756459/how-to-hide-scripts-and-ole-errors-from-wpf-webbrowser-control
        /// <summary>
        /// Hide a WPF WebBrowser control's COM script errors
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        private void HideScriptErrors(WebBrowser webBrowser)
        {
            if (!webBrowser.IsLoaded)
            {
                webBrowser.Loaded += this.OnLoaded;
                return;
            }
            // The ActiveX browser object is only reachable through the non-public _axIWebBrowser2
            // field; if the field is absent or its value is null, the method returns without
            // effect.
            object activeXInstance = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(webBrowser);
            if (activeXInstance == null)
            {
                return;
            }
            // Setting Silent to true on that COM object suppresses the script error dialogs.
            activeXInstance.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, activeXInstance, new object[] { true });
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is ContentPageNewsViewModel viewModel)
            {
                if (e.PropertyName == nameof(viewModel.WebBrowserSource))
                {
                    // Set the source on the main thread
                    App.Instance.Dispatch(() =>
                    {
                        // WebBrowser is a UI element, so its Source must be set on the thread that
                        // owns it, while the view model may raise PropertyChanged from another
                        // thread.
                        this.WebBrowser.Source = viewModel.WebBrowserSource;
                    });
                }
            }
        }
    }
}
