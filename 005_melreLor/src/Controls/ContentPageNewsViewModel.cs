#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

using Sylenix.Utils;
using melreLor.AppLogic;
using melreLor.DataHandling;
using zalviNor;
using zalviNor.Commands;
using draviLio.Serialization;

#endregion usings


namespace melreLor.Controls
{
  // ViewModel for ContentPageNews.xaml
  // View ContentPageNews
  public sealed class ContentPageNewsViewModel : INotifyPropertyChanged
  {
    #region construction and properties ----------------------------------------------------------------

    /// <summary>
    /// Initializes a new instance of the <see cref="ContentPageNewsViewModel"/> class.
    /// </summary>
    public ContentPageNewsViewModel()
    {
      LaterCommand = new RelayCommand(Execute_LaterCommand);
      NextCommand = new RelayCommand(Execute_NextCommand, CanExecute_NextCommand);
      PrevCommand = new RelayCommand(Execute_PrevCommand, CanExecute_PrevCommand);
    }


    /// <summary>
    /// Load the current application and begin downloading the news. Indicates that the ContentPageNews is loaded and the
    /// news downloading can start.
    /// </summary>
    public Task OnLoaded()
    {
      var app = CurrentApplication;
      if (app == null)
      {
        // Without the App subclass no download starts, and null is returned instead of a task.
        return null;
      }

      // The flag is read and cleared at once, so only this load treats the news as a first start;
      // later instances see false.
      mIsFirstStart = CurrentApplication.IsFirstStart;
      CurrentApplication.IsFirstStart = false;

      return StartXmlDownload(app.NewsUrlHardCoded, app.NewsUrlFromAppSettings);
    }


    // get the current App as a subclass
    private App CurrentApplication
    {
      get
      {
        return Application.Current as App;
      }
    }


    // command to set from unread to read state
    public RelayCommand LaterCommand { get; set; }

    private void Execute_LaterCommand()
    {
      // This only raises PageUnread and leaves the item's IsRead flag unchanged. Nothing is raised
      // when the item has no default-language URL.
      var defaultUrl = GetUrlForDefaultLanguage(CurrentNewsItem);

      if (string.IsNullOrEmpty(defaultUrl))
      {
        return;
      }

      // to mark it as unread the event must be handled somewhere else
      PageUnread?.Invoke(this, defaultUrl);
    }

    // command to show next page
    public RelayCommand NextCommand { get; set; }

    private void Execute_NextCommand()
    {
      // This is reached only when CanExecute found a next item.
      CurrentNewsItem = CurrentNewsItem.NextNewsItem;
      ShowCurrentNewsItem();
    }

    private bool CanExecute_NextCommand()
    {
      return CurrentNewsItem?.NextNewsItem != null;
    }

    // command to show previous page
    public RelayCommand PrevCommand { get; set; }

    private void Execute_PrevCommand()
    {
      CurrentNewsItem = CurrentNewsItem.PrevNewsItem;
      ShowCurrentNewsItem();
    }

    private bool CanExecute_PrevCommand()
    {
      return CurrentNewsItem?.PrevNewsItem != null;
    }


    // handler for pages marked as read or unread, identified by their default language url
    public delegate void PageReadEventHandler(object sender, string defaultUrl);

    public event PageReadEventHandler PageRead;
    public event PageReadEventHandler PageUnread;

    #endregion Send events to MainWindow ---------------------------------------------------------------

    #region INotifyPropertyChanged ---------------------------------------------------------------------

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;


    // Notifies the GUI when a property is updated.
    private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      // CallerMemberName fills in the name, and an empty name, which WPF reads as all properties,
      // is never raised.
      if (string.IsNullOrEmpty(propertyName))
      {
        return;
      }

      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion INotifyPropertyChanged ------------------------------------------------------------------

    #region events -------------------------------------------------------------------------------------

    // this event is raised when XmlDownloadDone
    public event EventHandler XmlDownloadDone;

    #endregion events ----------------------------------------------------------------------------------

    #region bindings -----------------------------------------------------------------------------------

    /// <summary>
    /// Gets a value indicating whether image placeholder is visible or not.
    /// </summary>
    public bool IsImagePlaceholderVisible
    {
      get
      {
        return mPlaceholderBitmapSource != null;
      }
    }


    /// <summary>
    /// Gets or sets a value indicating whether XML download is done or not.
    /// </summary>
    public bool IsXmlDownloadDone
    {
      get
      {
        return mIsXmlDownloadDone;
      }

      set
      {
        if (mIsXmlDownloadDone != value)
        {
          mIsXmlDownloadDone = value;
          NotifyPropertyChanged();
        }
      }
    }


    /// <summary>
    /// Gets or sets the bitmap source for placeholder image from Twitter, Facebook, ...
    /// </summary>
    public BitmapSource PlaceholderBitmapSource
    {
      get
      {
        return mPlaceholderBitmapSource;
      }

      set
      {
        if (mPlaceholderBitmapSource != value)
        {
          mPlaceholderBitmapSource = value;
          NotifyPropertyChanged();
          // WebBrowserVisibility and IsImagePlaceholderVisible are computed from this field, so
          // their bindings are notified too.
          NotifyPropertyChanged("WebBrowserVisibility");
          NotifyPropertyChanged("IsImagePlaceholderVisible");
        }
      }
    }


    /// <summary>
    /// Gets the unread items badge text.
    /// </summary>
    public string UnreadItemsBadgeText
    {
      get
      {
        // determine unread items
        var unreadItems = 0;

        // Only items after the current one are counted, so earlier unread items do not show in the
        // badge.
        var nextItem = CurrentNewsItem?.NextNewsItem;
        while (nextItem != null)
        {
          if (!nextItem.IsRead)
          {
            unreadItems++;
          }

          nextItem = nextItem.NextNewsItem;
        }

        // The count is capped for display, so 100 or more unread items give "99+".
        return unreadItems <= 99 ? unreadItems.ToString() : "99+";
      }
    }


    /// <summary>
    /// Gets the unread items badge visibility.
    /// </summary>
    public Visibility UnreadItemsBadgeVisibility
    {
      get
      {
        return UnreadItemsBadgeText == "0" ? Visibility.Hidden : Visibility.Visible;
      }
    }


    /// <summary>
    /// Gets or sets the web browser source.
    /// </summary>
    public Uri WebBrowserSource
    {
      get
      {
        return mWebBrowserSource;
      }

      set
      {
        if (mWebBrowserSource != value)
        {
          mWebBrowserSource = value;
          NotifyPropertyChanged();
        }
      }
    }


    /// <summary>
    /// Gets the web browser visibility.
    /// </summary>
    public Visibility WebBrowserVisibility
    {
      get
      {
        return mPlaceholderBitmapSource != null ? Visibility.Collapsed : Visibility.Visible;
      }
    }


    /// <summary>
    /// Gets or sets the web browser visibility internal.
    /// </summary>
    public Visibility WebBrowserVisibilityInternal
    {
      get
      {
        return mWebBrowserVisibilityInternal;
      }

      set
      {
        if (mWebBrowserVisibilityInternal != value)
        {
          mWebBrowserVisibilityInternal = value;
          NotifyPropertyChanged();
        }
      }
    }

    #endregion bindings --------------------------------------------------------------------------------

    #region public methods -----------------------------------------------------------------------------

    /// <summary>
    /// Checks if a URI is known including any language.
    /// </summary>
    public bool IsKnownUrl(Uri uri)
    {
      var url = uri.ToString();

      // A URI is known when its string equals any language's URL of any shown item, so links
      // between news pages stay in the control.
      return NewsListingOrderedAndFiltered.SelectMany(n => n.Url).Any(n => n.Url == url);
    }

    #endregion public methods --------------------------------------------------------------------------

    #region public properties --------------------------------------------------------------------------

    public NewsItem CurrentNewsItem { get; private set; }

    #endregion public properties -----------------------------------------------------------------------

    #region private methods ----------------------------------------------------------------------------

    // returns the url string from the NewsUrlCollection that has the app language. If not found, the defaulUrl is used
    private Uri GetUrlForCurrentLanguage(NewsItem newsItem)
    {
      var logger = new Logger(GetType(), "GetUrlForCurrentLanguage");

      if (newsItem == null)
      {
        logger.Log_Debug("newsItem not found");
        return null;
      }

      var newsURLs = newsItem.Url;
      if (newsURLs.IsNullOrEmpty())
      {
        logger.Log_Debug("newsURLs not found");
        return null;
      }

      var language = CurrentApplication?.Language?.ToLower();

      try
      {
        // If no default-language URL exists, new Uri gets null and throws, and the outer catch
        // returns null.
        if (string.IsNullOrEmpty(language))
        {
          // no current app language, use default
          return new Uri(GetUrlForDefaultLanguage(newsItem));
        }

        // try current app language
        try
        {
          // The language match ignores case. First throws when nothing matches and new Uri throws
          // on a malformed URL; both are caught, so the next fallback is tried.
          return new Uri(newsURLs.First(n => n.Lang.ToLower() == language).Url);
        }
        catch
        {
        }

        // try default language
        try
        {
          return new Uri(newsURLs.First(n => n.IsDefaultLanguage).Url);
        }
        catch
        {
        }

        // try first element
        return new Uri(newsURLs.First().Url);
      }
      catch
      {
        // This is also reached when even the first URL is not a valid URI.
        return null;
      }
    }


    /// <summary>
    /// Returns the url string from the Url that is in the default language.
    /// </summary>
    private string GetUrlForDefaultLanguage(NewsItem newsItem)
    {
      var logger = new Logger(GetType(), "GetUrlForDefaultLanguage");

      if (newsItem == null)
      {
        logger.Log_Debug("newsItem not found");
        return null;
      }

      var newsURLs = newsItem.Url;
      if (newsURLs.IsNullOrEmpty())
      {
        logger.Log_Debug("newsURLs not found");
        return null;
      }

      return newsURLs.FirstOrDefault(n => n.IsInDefaultLanguage())?.Url;
    }


    // Initialize the filter and ordering rules and show the first page
    private void InitAndShowFirstPage()
    {
      NewsItem prevNewsItem = null;

      foreach (var newsItem in NewsListingOrderedAndFiltered)
      {
        // determine ReadStatus of the NewsItem
        // the default language url is used as an ID for every NewsItem

        // IsRead is true =>
        // 1. News of first starting of the application
        // 2. visited entries.
        // At this point, CurrentApplication.VisitedURLs contains a list of read NewsItems

        // IsRead is false =>
        // new entries
        var defaultUrl = GetUrlForDefaultLanguage(newsItem);
        bool read;
        // On the first start every item counts as read and is recorded as visited. No item is then
        // unread, and paging starts at the last item.
        if (mIsFirstStart)
        {
          read = true;
          CurrentApplication.AddVisitedUrl(defaultUrl);
        }
        else
        {
          read = CurrentApplication.VisitedURLs.Contains(defaultUrl);
        }

        newsItem.IsRead = read;

        // The page opened is the first unread item in filtered order.
        if ((CurrentNewsItem == null) && (read == false))
        {
          // the first unread NewsItem
          CurrentNewsItem = newsItem;
        }

        // This links the items into a chain in filtered order, which Next and Prev walk.
        if (prevNewsItem != null)
        {
          prevNewsItem.NextNewsItem = newsItem;
          newsItem.PrevNewsItem = prevNewsItem;
        }

        prevNewsItem = newsItem;
      }

      // Only the Standard UI mode opens a page. In other modes the chain is built but nothing is
      // shown.
      if (CurrentApplication.AppUiMode == AppUiMode.Standard)
      {
        // start at the last NewsItem
        if ((CurrentNewsItem == null) && (prevNewsItem != null))
        {
          // When every item is read, the last item of the chain is shown.
          CurrentNewsItem = prevNewsItem;
        }

        if (CurrentNewsItem == null)
        {
          // XML file has no News entries
          WebBrowserVisibilityInternal = Visibility.Collapsed;
        }
        else
        {
          ShowCurrentNewsItem();
        }
      }
    }


    // Returns the nesw listing sorted according to the following rules
    private IEnumerable<NewsItem> NewsListingOrdered
    {
      get
      {
        IEnumerable<NewsItem> sort(IEnumerable<NewsItem> src)
        {
          // CreationDate decides first, and the later keys only order items with equal creation
          // dates. Each comparer returns the second weight minus the first, so a higher weight
          // sorts earlier. Version weights are 4 for exact, the number of dots for a wildcard, and
          // 0 for none: "5.2.1" is 4, "5.2.*" is 2, "5.*" is 1. Overlay weights are 2 for
          // specific, 1 for "*" and 0 for none. A non-empty IgnoreOverlay or AppId weighs 1.
          return src.OrderBy(n => n.CreationDate)
                    // exact versions before wildcard versions, more specific wildcards before less specific ones, no version last
                    .ThenBy(n => n.Version, Comparer<string>.Create((v1, v2) => (v2 == null ? 0 : (v2.EndsWith("*") ? v2.Split('.').Length - 1 : 4)) - (v1 == null ? 0 : (v1.EndsWith("*") ? v1.Split('.').Length - 1 : 4))))
                    // NewsItems with a specific overlay before NewsItems with overlay "*" before NewsItems without overlay attribute
                    .ThenBy(n => n.Overlay, Comparer<string>.Create((o1, o2) => (o2 == null ? 0 : (o2 == "*" ? 1 : 2)) - (o1 == null ? 0 : (o1 == "*" ? 1 : 2))))
                    // NewsItems with ignoreOverlay attribute before NewsItems without ignoreOverlay attribute
                    .ThenBy(n => n.IgnoreOverlay, Comparer<List<string>>.Create((l1, l2) => (l2.IsNullOrEmpty() ? 0 : 1) - (l1.IsNullOrEmpty() ? 0 : 1)))
                    // NewsItems with appId attribute before NewsItems without appId attribute
                    .ThenBy(n => n.AppId, Comparer<string>.Create((a1, a2) => (string.IsNullOrEmpty(a2) ? 0 : 1) - (string.IsNullOrEmpty(a1) ? 0 : 1)))
                    // DoNotShowBefore: lower dates before higher dates
                    .ThenBy(n => n.DoNotShowBefore)
                    // ExpiresOn: lower dates before higher dates
                    .ThenBy(n => n.ExpiresOn);
        }

        // Default items of both listings are sorted apart from the company and product specific
        // ones and always come before them. Empty is returned only when neither listing was
        // loaded.
        if ((mNewsListing1 == null) && (mNewsListing2 == null))
        {
          return Enumerable.Empty<NewsItem>();
        }

        // default news
        IEnumerable<NewsItem> defaultNews =
          Enumerable.Empty<NewsItem>().AppendIfNotNull(mNewsListing1?.DefaultNewsItem).AppendIfNotNull(mNewsListing2?.DefaultNewsItem);

        // company specific and product specific news
        IEnumerable<NewsItem> specificNews =
          Enumerable.Empty<NewsItem>()
                    .TryConcat(mNewsListing1?.CompanySpecific)
                    .TryConcat(mNewsListing2?.CompanySpecific)
                    .TryConcat(mNewsListing1?.ProductSpecific)
                    .TryConcat(mNewsListing2?.ProductSpecific);

        // concat defaults first and specific news later
        return sort(defaultNews).TryConcat(sort(specificNews));
      }
    }


    // Returns the filtered news listing. Filtering rules include:
    // - appId attribute
    // - version attribute
    // - doNotShowBefore and expiresOn attribute
    // - overlay and ignoreOverlay attribute
    private IEnumerable<NewsItem> NewsListingOrderedAndFiltered
    {
      get
      {
        var logger = new Logger(GetType(), "NewsListingOrderedAndFiltered");

        // The list is built once and then reused by paging, the badge and IsKnownUrl.
        if (mNewsListingOrderedAndFiltered == null)
        {
          var app = CurrentApplication;
          if (app == null)
          {
            logger.Log_Debug("CurrentApplication not found");
            // The empty result is not cached, so a later call can still build the list.
            return Enumerable.Empty<NewsItem>();
          }

          var appId = app.ApplicationIdLower;
          var appVersion = CurrentApplication.Version;
          var overlay = app.OverlayLower ?? string.Empty;
          var hasOverlay = overlay.Length > 0;
          var today = DateTime.Today;

          Predicate<string> newsItemVersionPredicate = newsItemVersion =>
                                                       {
                                                         if (string.IsNullOrEmpty(newsItemVersion))
                                                         {
                                                           // An item without a version applies to every app
                                                           // version.
                                                           return true;
                                                         }

                                                         var sAppVersion = appVersion.ToString();

                                                         if (newsItemVersion.EndsWith("*"))
                                                         {
                                                           var sNewsVersion = newsItemVersion.TrimEnd('*');
                                                           // This is a prefix match on the version string with
                                                           // the trailing dot kept, so "5.2.*" matches an app
                                                           // version string "5.2.3" but not "5.20.1".
                                                           return sAppVersion.StartsWith(sNewsVersion);
                                                         }

                                                         return newsItemVersion == sAppVersion;
                                                       };

          // An item shows from its DoNotShowBefore day inclusive and is gone on its ExpiresOn day.
          // An overlay "*" item matches only when the app has an overlay, and an item without
          // overlay matches every app.
          mNewsListingOrderedAndFiltered =
            NewsListingOrdered.Where(n => n.AppId == null || n.AppId.ToLower() == appId)
                              .Where(n => n.DoNotShowBefore <= today)
                              .Where(n => n.ExpiresOn > today)
                              .Where(n => !n.IgnoreOverlay.Select(o => o.ToLower()).Contains(overlay))
                              .Where(n => n.Overlay == null || (hasOverlay && n.Overlay == "*") || n.Overlay == overlay)
                              .Where(n => newsItemVersionPredicate(n.Version))
                              .ToList();
        }

        return mNewsListingOrderedAndFiltered;
      }
    }


    // Sets the WebBrowser href to the currentNewsItem. Called from NextCommand and PrevCommand
    private void ShowCurrentNewsItem()
    {
      var logger = new Logger(GetType(), "ShowCurrentNewsItem");

      var currentNewsItem = CurrentNewsItem;
      if (currentNewsItem == null)
      {
        logger.Log_Debug("CurrentNewsItem not found");
        return;
      }

      WebBrowserSource = GetUrlForCurrentLanguage(currentNewsItem);
      // Next and Prev depend on the neighbours of the new item, so their CanExecute is queried
      // again.
      NextCommand.RaiseCanExecuteChanged(null);
      PrevCommand.RaiseCanExecuteChanged(null);

      // set ReadStatus to true and publish it
      var defaultUrl = GetUrlForDefaultLanguage(currentNewsItem);

      // An item without a default-language URL is shown but never marked read, and the badge is
      // not refreshed.
      if (string.IsNullOrEmpty(defaultUrl))
      {
        // no url suitable to mark news as read found
        return;
      }

      PageRead?.Invoke(this, defaultUrl);

      currentNewsItem.IsRead = true;

      // Show badge or not on page scrolling
      NotifyPropertyChanged("UnreadItemsBadgeText");
      NotifyPropertyChanged("UnreadItemsBadgeVisibility");
    }

    #endregion private methods -------------------------------------------------------------------------

    #region download and process news xml file ---------------------------------------------------------

    /// <summary>
    /// Start downloading the news xml files.
    /// </summary>
    private Task StartXmlDownload(Uri newsXmlUrl1, Uri newsXmlUrl2)
    {
      var logger = new Logger(GetType(), "StartXmlDownload");

      logger.Log_Debug($"entered {nameof(newsXmlUrl1)}:{newsXmlUrl1}; {nameof(newsXmlUrl2)}:{newsXmlUrl2}");

      if (newsXmlUrl1 == null)
      {
        // Without a first URL no download starts and IsXmlDownloadDone stays false.
        return null;
      }

      // The task is created unstarted so the continuation is attached before the work begins.
      var task = new Task(delegate
                          {
                            this.DownloadNewsXml(newsXmlUrl1, newsXmlUrl2);
                          });

      // ContinueWith without options also runs when DownloadNewsXml threw, so processing and
      // XmlDownloadDone always follow the download.
      task.ContinueWith(AfterDownloadXml);

      BackgroundThreads.AddAndStart(task);
      logger.Log_Debug("passed");
      return task;
    }


    // Download the news xml file.
    // These files contains the news shown in ContentPageNews.
    private void DownloadNewsXml(Uri url1, Uri url2)
    {
      var logger = new Logger(GetType(), "DownloadNewsXml");
      logger.Log_Debug($"entered {nameof(url1)}:{url1};{nameof(url2)}:{url2}");

      NewsListing load(Uri url)
      {
        NewsListing newsListing = null;
        var tries = 0;
        var retry = false;
        do
        {
          // Empty or missing content is retried up to 5 times with a 1 s sleep between tries, so a
          // failing server adds about 4 s of waiting before this listing stays null.
          var fileContent = CurrentApplication.DownloadString(url);
          if(string.IsNullOrEmpty(fileContent))
          {
            tries++;
            if(tries == 5)
            {
              logger.Log_Debug($"Giving up after {tries} tries");
              return null;
            }
            System.Threading.Thread.Sleep(1000);
          }
          else
          {
            try
            {
              // A parse failure is not retried, and that listing stays null.
              newsListing = SerializableBase.LoadFromString<NewsListing>(fileContent);
              // Setting retry ends the loop with the parsed listing.
              retry = true;
            }
            catch(Exception ex)
            {
              logger.Log_Debug("Exception in LoadFromString(): " + ex.Message);
              return null;
            }
          }
        } while(!retry);

        return newsListing;
      }

      // The second listing is optional; with url2 null, mNewsListing2 stays null.
      mNewsListing1 = load(url1);
      if (url2 != null)
      {
        mNewsListing2 = load(url2);
      }
    }


    // gets called after xml download
    private void AfterDownloadXml(Task task)
    {
      var logger = new Logger(GetType(), "AfterDownloadXml");
      logger.Log_Debug("entered");
      IsXmlDownloadDone = true;
      InitAndShowFirstPage();
      // This is raised after CurrentNewsItem is set, so handlers already see the first page.
      XmlDownloadDone?.Invoke(this, EventArgs.Empty);
      logger.Log_Debug("passed");
    }

    #endregion download and process news xml file

    #region private data --------------------------------------------------------------------------------

    private bool mIsFirstStart;

    private bool mIsXmlDownloadDone;

    private BitmapSource mPlaceholderBitmapSource;

    private Uri mWebBrowserSource;

    private Visibility mWebBrowserVisibilityInternal;

    private List<NewsItem> mNewsListingOrderedAndFiltered;

    // news downloaded from server
    private NewsListing mNewsListing1;

    private NewsListing mNewsListing2;

    #endregion private data
  }
}
