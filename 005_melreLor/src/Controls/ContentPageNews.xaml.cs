#region usings

using System;
using System.Windows;
using System.Windows.Controls;

using Sylenix.Utils;
using zalviNor;
using draviLio.Serialization;

#endregion usings


namespace melreLor.Controls
{
  /// <summary>
  /// Interaction logic for ContentPageNews.xaml
  /// View for ViewModel ContentPageNewsViewModel
  /// </summary>
  public sealed partial class ContentPageNews : IRefreshable
  {
    #region construction and properties ----------------------------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="ContentPageNews" /> class.
    /// </summary>
    public ContentPageNews()
    {
      InitializeComponent();

      // set the data context and load and start downloading the news
      ViewModel = DataContext as ContentPageNewsViewModel;

      // ReSharper disable once PossibleNullReferenceException
      ViewModel.OnLoaded();

      ViewModel.PropertyChanged += OnPropertyChanged;
    }

    // get the current App as a subclass
    private App CurrentApplication
    {
      get
      {
        return Application.Current as App;
      }
    }


    /// <summary>
    /// Gets the ViewModel
    /// </summary>
    public ContentPageNewsViewModel ViewModel { get; }

    #endregion construction and properties -------------------------------------------------------------

    #region public methods -----------------------------------------------------------------------------

    /// <summary>
    /// Refreshes the content page.
    /// </summary>
    public void Refresh()
    {
      // Before the XML is processed there is no news page to reload.
      if ((ViewModel.IsXmlDownloadDone) && (WebBrowser.IsVisible))
      {
        WebBrowser.Refresh();
      }
    }


    #endregion public methods --------------------------------------------------------------------------

    #region event handlers -----------------------------------------------------------------------------

    // Navigating event handler: unknown web pages are not shown here but opened in the external browser
    private void OnNavigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
    {
      var uri = e.Uri;

      // allow only known uris
      if (ViewModel.IsKnownUrl(uri))
      {
        return;
      }

      // otherwise, start the web browser with the web url
      e.Cancel = true;
      // Navigation to an unknown URI is always cancelled here. Only absolute http and https links
      // go to the system browser; other schemes are dropped.
      if (uri.IsAbsoluteUri && ((uri.Scheme == Uri.UriSchemeHttp) || (uri.Scheme == Uri.UriSchemeHttps)))
      {
        System.Diagnostics.Process.Start(uri.ToString());
      }
    }


    // hide dialogs as soon as the web browser gets visible
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      var webBrowser = sender as WebBrowser;

      // The handler is removed so a later Loaded does not run the silencing again.
      webBrowser.Loaded -= OnLoaded;

      HideScriptErrors(webBrowser);
    }


    // hide dialogs as soon as the web browser has navigated
    private void OnNavigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
    {
      var webBrowser = sender as WebBrowser;

      // The handler is removed so silencing runs once, after the first navigation.
      webBrowser.Navigated -= OnNavigated;

      HideScriptErrors(webBrowser);
    }


    /// <summary>
    /// Hide dialogs in web browser.
    /// <para>
    /// Prevent pop-up dialogs like "Some files can harm your computer"
    /// </para>
    /// <para>
    /// Fields of the web browser control and documentation can be found here
    /// http://msdn.microsoft.com/en-us/library/system.windows.controls.webbrowser.aspx
    /// </para>
    /// </summary>
    private void HideScriptErrors(WebBrowser webBrowser)
    {
      // The COM object exists only once the control is loaded, so silencing is deferred to the
      // Loaded event.
      if (!webBrowser.IsLoaded)
      {
        // if not already loaded, link to event
        webBrowser.Loaded += OnLoaded;
        return;
      }

      // The underlying ActiveX IWebBrowser2 is reachable only through this private field of the
      // WPF WebBrowser. If reflection finds no such field, the dialogs are left as they are.
      var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      if (fiComWebBrowser == null)
      {
        return;
      }

      object objComWebBrowser = fiComWebBrowser.GetValue(webBrowser);
      // Setting Silent to true on the COM object suppresses script error and similar dialogs. The
      // object is null until the ActiveX control exists, and then the call is skipped.
      objComWebBrowser?.GetType().InvokeMember("Silent", System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { true });
    }


    // bind changes in ViewModel to WebBrowser source
    private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      var vm = sender as ContentPageNewsViewModel;
      if (vm != null)
      {
        switch (e.PropertyName)
        {
          case "WebBrowserSource":

            // The change can be raised from the download continuation off the UI thread, so the
            // control's Source is set through Dispatch.
            CurrentApplication.Dispatch(() =>
                                        {
                                          WebBrowser.Source = vm.WebBrowserSource;
                                        });
            break;
        }
      }
    }

    #endregion event handlers --------------------------------------------------------------------------
  }
}
