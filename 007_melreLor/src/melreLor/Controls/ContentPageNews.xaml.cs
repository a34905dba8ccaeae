/*
 * Shows news in a web browser driven by a view model. The view model is taken from the DataContext
 * and started, and its WebBrowserSource changes are pushed to the browser on the UI thread.
 * Navigation is limited to URLs the view model knows; other web and mail links go to the system
 * shell. Script error dialogs are turned off once the browser is loaded, and again after a
 * navigation.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace melreLor.Controls {
    public sealed partial class ContentPageNews : UserControl, IRefreshable {
        #region Constructors
        public ContentPageNews() {
            InitializeComponent();

            // Requires the DataContext to hold a ContentPageNewsViewModel after
            // InitializeComponent; otherwise the next line throws.
            ViewModel = DataContext as ContentPageNewsViewModel;
            ViewModel.OnLoaded();
            ViewModel.PropertyChanged += OnPropertyChanged;
        }
        #endregion

        #region Getter
        App CurrentApplication => Application.Current as App;
        public ContentPageNewsViewModel ViewModel { get; private set; }
        #endregion

        #region Eventhandler
        /// <summary>
        /// Prevent navigation to other links than known urls
        /// </summary>
        void OnNavigating(object sender, NavigatingCancelEventArgs e) {
            // Cancelling keeps the page in place. Only http, https and mailto links are then
            // opened outside; anything else is dropped.
            if (!ViewModel.IsKnownUrl(e.Uri)) {
                e.Cancel = true;
                if (IsExternalWebUri(e.Uri)) {
                    System.Diagnostics.Process.Start(e.Uri.ToString());
                }
            }
        }
        /// <summary>
        /// Prevent any script errors
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e) {
            var webBrowser = sender as WebBrowser;
            // Detaches itself so it runs once; HideScriptErrors attaches it again only if the
            // browser is still not loaded.
            webBrowser.Loaded -= OnLoaded;
            HideScriptErrors(webBrowser);
        }
        /// <summary>
        /// Prevent any script errors
        /// </summary>
        void OnNavigated(object sender, NavigationEventArgs e) {
            var webBrowser = sender as WebBrowser;
            webBrowser.Navigated -= OnNavigated;
            HideScriptErrors(webBrowser);
        }
        #endregion

        #region IsExternalWebUri
        static bool IsExternalWebUri(Uri uri) {
            return uri != null && uri.IsAbsoluteUri &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }
        #endregion

        #region Refresh
        public void Refresh() {
            // Skips the refresh until the news XML has been downloaded, and while the browser is
            // not visible.
            if (ViewModel.IsXmlDownloadDone && WebBrowser.IsVisible) {
                WebBrowser.Refresh();
            }
        }
        #endregion

        #region HideScriptErrors
        void HideScriptErrors(WebBrowser webBrowser) {
            if (!webBrowser.IsLoaded) {
                webBrowser.Loaded += OnLoaded;
                return;
            }
            // Reads the WPF WebBrowser's private COM browser field by reflection. If the field is
            // absent or not yet set, the method returns without a change.
            var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiComWebBrowser == null) {
                return;
            }
            var objComWebBrowser = fiComWebBrowser.GetValue(webBrowser);
            if (objComWebBrowser == null) {
                return;
            }
            // Setting the COM object's Silent property to true stops it from showing script error
            // dialogs.
            objComWebBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objComWebBrowser, new Object[] { true });
        }
        #endregion

        #region OnPropertyChanged
        void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (sender is ContentPageNewsViewModel viewModel && e.PropertyName == nameof(viewModel.WebBrowserSource)) {
                // Dispatch runs the assignment through the application's dispatcher, because a WPF
                // control must be updated on its own thread.
                CurrentApplication.Dispatch(() => {
                    WebBrowser.Source = viewModel.WebBrowserSource;
                });
            }
        }
        #endregion
    }
}
