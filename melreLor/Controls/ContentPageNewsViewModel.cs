/*
 * Drives a news page that downloads one or two news listings, filters and orders their items for
 * the running application, and lets the user step through them in a browser view. OnLoaded reads
 * the first-start flag and starts the download on a background task. Its continuation,
 * AfterDownloadXml, builds the filtered list, chains the items through PrevNewsItem/NextNewsItem
 * and picks the current item. Next and Prev walk that chain, and ShowCurrentNewsItem points the
 * browser at the item's URL for the UI language, raises PageRead with the default-language URL and
 * refreshes the unread badge. The background task writes the listing fields, which are read when
 * the filtered list is first built.
 */
#region Using directives
using melreLor;
using melreLor.AppLogic;
using melreLor.DataHandling;
using landaRex;
using zalviNor.Commands;
using zalviNor.DataBinding;
using Sylenix.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
#endregion

namespace melreLor.Controls
{
	public sealed class ContentPageNewsViewModel : NotifyPropertyChangedBase
	{
		#region Constructors
		public ContentPageNewsViewModel()
		{
			// LaterCommand
			LaterCommand = new RelayCommand(Execute_LaterCommand);

			// NextCommand
			NextCommand = new RelayCommand(Execute_NextCommand, CanExecute_NextCommand);

			// PrevCommand
			PrevCommand = new RelayCommand(Execute_PrevCommand, CanExecute_PrevCommand);
		}
		#endregion

		#region Public methods

		public Task OnLoaded()
		{
			App application;

			application = App.Instance;

			// Get IsFirstStart
			mIsFirstStart = application.IsFirstStart;
			// Clearing the application flag means a later OnLoaded reads false unless something
			// sets it again.
			application.IsFirstStart = false;

			// Start Download News Xml
			return StartXmlDownload(application.NewsUrlHardCoded, application.NewsUrlFromAppSettings);
		}
		#endregion

		#region Public events

		public delegate void PageReadEventHandler(object sender, string defaultUrl);

		public event PageReadEventHandler PageRead;
		public event PageReadEventHandler PageUnread;
		public event EventHandler XmlDownloadDone;
		#endregion

		#region Public properties

		/// <summary>
		/// Captured once in OnLoaded; when true, InitAndShowFirstPage treats every item as already
		/// read and records its URL as visited.
		/// </summary>
		private bool mIsFirstStart;

		private bool mIsXmlDownloadDone;
		public bool IsImagePlaceholderVisible
		{
			get
			{
				return (PlaceholderBitmapSource != null);
			}
		}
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
					NotifyPropertyChanged(nameof(IsXmlDownloadDone));
				}
			}
		}

		private BitmapSource mPlaceholderBitmapSource;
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
					NotifyPropertyChanged(nameof(PlaceholderBitmapSource));
					// Both derived properties are computed from PlaceholderBitmapSource, so they
					// are raised here to keep their bindings in step.
					NotifyPropertyChanged(nameof(WebBrowserVisibility));
					NotifyPropertyChanged(nameof(IsImagePlaceholderVisible));
				}
			}
		}

		public string UnreadItemsBadgeText
		{
			get
			{
				int count;

				count = 0;
				// Counts unread items after the current one only, walking NextNewsItem; for
				// example, 120 unread later items give "99+", and none give "0".
				for(NewsItem item = CurrentNewsItem?.NextNewsItem; item != null; item = item.NextNewsItem)
				{
					if (!item.IsRead)
					{
						++count;
					}
				}
				if (count > 99)
				{
					return "99+";
				}

				return count.ToString();
			}
		}

		public Visibility UnreadItemsBadgeVisibility
		{
			get
			{
				// Hidden rather than Collapsed keeps the badge's layout space when the count is
				// zero.
				return UnreadItemsBadgeText == "0" ? Visibility.Hidden : Visibility.Visible;
			}
		}

		private Uri mWebBrowserSource;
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
					NotifyPropertyChanged(nameof(WebBrowserSource));
				}
			}
		}

		public Visibility WebBrowserVisibility
		{
			get
			{
				return PlaceholderBitmapSource != null ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		private Visibility mWebBrowserVisibilityInternal;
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
					NotifyPropertyChanged(nameof(WebBrowserVisibilityInternal));
				}
			}
		}


		public bool IsKnownUrl(Uri uri)
		{
			string url;

			url = uri.ToString();
			// Compares against the URLs of every language of every filtered item, as exact strings
			// from uri.ToString().
			return NewsListingOrderedAndFiltered.SelectMany(n => n.Url).Any(n => n.Url == url);
		}
		#endregion

		#region Properties

		public NewsItem CurrentNewsItem
		{
			get;
			private set;
		}
		#endregion

		#region Private methods

		private Uri GetUrlForCurrentLanguage(NewsItem newsItem)
		{
			Logger logger = new Logger(GetType(), nameof(GetUrlForCurrentLanguage));

			if (newsItem == null)
			{
				logger.Log_Debug($"{nameof(newsItem)} not found");
				return null;
			}
			List<NewsUrl> newsUrls = newsItem.Url;
			if (newsUrls.IsNullOrEmpty())
			{
				logger.Log_Debug("newsURLs not found");
				return null;
			}

			string language;
			language = App.Instance.Language?.ToLower();
			try
			{
				// Without a UI language only the default-language URL is tried; if there is none,
				// new Uri(null) throws and the outer catch returns null.
				if (String.IsNullOrEmpty(language))
				{
					// return default url
					return new Uri(GetUrlForDefaultLanguage(newsItem));
				}

				// first try to find the url in ui language
				try
				{
					// Each fallback step has its own try because First throws when nothing matches
					// and Uri throws on a malformed string. Either failure moves on to the next
					// step: UI language, then IsDefaultLanguage, then the first entry.
					return new Uri(newsUrls.First(n => n.Lang.ToLower() == language).Url);
				}
				catch
				{
				}
				// second return default url
				try
				{
					return new Uri(newsUrls.First(n => n.IsDefaultLanguage).Url);
				}
				catch
				{
				}
				// third, at least return the first url found;
				return new Uri(newsUrls.First().Url);
			}
			catch
			{
				// no url found
				return null;
			}
		}

		private string GetUrlForDefaultLanguage(NewsItem newsItem)
		{
			Logger logger = new Logger(GetType(), nameof(GetUrlForDefaultLanguage));

			if (newsItem == null)
			{
				logger.Log_Debug($"{nameof(newsItem)} not found");
				return null;
			}

			List<NewsUrl> newsUrls = newsItem.Url;
			if (newsUrls.IsNullOrEmpty())
			{
				logger.Log_Debug("newsURLs not found");
				return null;
			}

			// Returns null when no entry satisfies IsInDefaultLanguage; callers then skip read
			// tracking for that item.
			return newsUrls.FirstOrDefault(n => n.IsInDefaultLanguage())?.Url;
		}

		private void InitAndShowFirstPage()
		{
			NewsItem prev;

			#region Set IsRead of each news item
			prev = null;
			App application = App.Instance;
			foreach(NewsItem newsItem in NewsListingOrderedAndFiltered)
			{
				string url;
				bool isRead;

				// The default-language URL is the key for visited and read state, so that state
				// does not depend on the UI language.
				url = GetUrlForDefaultLanguage(newsItem);

				if (mIsFirstStart)
				{
					isRead = true;
					application.AddVisitedUrl(url);
				}
				else
				{
					isRead = application.VisitedURLs.Contains(url);
				}
				newsItem.IsRead = isRead;
				// CurrentNewsItem ends up as the first unread item in list order, because it is
				// only set while still null.
				if ((CurrentNewsItem == null) && (!isRead))
				{
					CurrentNewsItem = newsItem;
				}

				// Links each item to its predecessor, so after the loop the items form a chain in
				// list order and prev holds the last item.
				if (prev != null)
				{
					prev.NextNewsItem = newsItem;
					newsItem.PrevNewsItem = prev;
				}
				prev = newsItem;
			}
			#endregion

			// Outside Regular mode the current item may be chosen, but nothing is shown.
			if (application.AppUiMode == Shared.UiMode.Regular)
			{
				#region Set CurrentNewsItem
				// With no unread item, the last item in list order is shown instead.
				if ((CurrentNewsItem == null) && (prev != null))
				{
					CurrentNewsItem = prev;
				}
				#endregion

				#region Show CurrentNewsItem
				if (CurrentNewsItem == null)
				{
					// Hides the browser when the filtered list is empty.
					WebBrowserVisibilityInternal = Visibility.Collapsed;
				}
				else
				{
					ShowCurrentNewsItem();
				}
				#endregion
			}
		}
		#endregion

		#region Lists

		private IEnumerable<NewsItem> NewsListingOrdered
		{
			get
			{
				if ((mNewsListing1 == null) && (mNewsListing2 == null))
				{
					return Enumerable.Empty<NewsItem>();
				}
				// Default items from both listings form one group and company/product-specific
				// items another; each group is sorted on its own and defaults come first, so a
				// default item precedes every specific item whatever its date.
				IEnumerable<NewsItem> defaultNews = Enumerable.Empty<NewsItem>().AppendIfNotNull(mNewsListing1?.DefaultNewsItem).AppendIfNotNull(mNewsListing2?.DefaultNewsItem);
				IEnumerable<NewsItem> specificNews = Enumerable.Empty<NewsItem>().TryConcat(mNewsListing1?.CompanySpecific).TryConcat(mNewsListing2?.CompanySpecific).TryConcat(mNewsListing1?.ProductSpecific).TryConcat(mNewsListing2?.ProductSpecific);
				return sort(defaultNews).TryConcat(sort(specificNews));

				// local function used to order news items
				IEnumerable<NewsItem> sort(IEnumerable<NewsItem> src)
				{
					// Sorts by creation date ascending, then puts more specific entries first.
					// Version ranks an exact version 4, "x.y.*" by its dot count ("1.2.*" is 2,
					// "1.*" is 1) and null 0; the comparer subtracts the first rank from the
					// second, so higher ranks sort earlier. Overlay ranks a named overlay 2, "*" 1
					// and null 0. Non-empty IgnoreOverlay and AppId precede empty ones, and
					// DoNotShowBefore and ExpiresOn ascending come last.
					return	src.OrderBy(n => n.CreationDate)
						.ThenBy(n => n.Version, Comparer<string>.Create((v1, v2) =>
							(v2 == null ? 0 : v2.EndsWith("*") ? v2.Split('.').Length - 1 : 4) - (v1 == null ? 0 : v1.EndsWith("*") ? v1.Split('.').Length - 1 : 4)))
						.ThenBy(n => n.Overlay, Comparer<string>.Create((o1, o2) =>
							(o2 != null ? o2 == "*" ? 1 : 2 : 0) - (o1 != null ? o1 == "*" ? 1 : 2 : 0)))
						.ThenBy(n => n.IgnoreOverlay, Comparer<List<string>>.Create((l1, l2) =>
							(l2.IsNullOrEmpty() ? 0 : 1) - (l1.IsNullOrEmpty() ? 0 : 1)))
						.ThenBy(n => n.AppId, Comparer<string>.Create((a1, a2) =>
							(String.IsNullOrEmpty(a2) ? 0 : 1) - (String.IsNullOrEmpty(a1) ? 0 : 1)))
						.ThenBy(n => n.DoNotShowBefore)
						.ThenBy(n => n.ExpiresOn);
				}
			}
		}

		private List<NewsItem> mNewsListingOrderedAndFiltered;
		private IEnumerable<NewsItem> NewsListingOrderedAndFiltered
		{
			get
			{
				new Logger(GetType(), nameof(NewsListingOrderedAndFiltered));

				// Built on first access and never rebuilt, so it reflects whatever listings are
				// loaded at that moment.
				if (mNewsListingOrderedAndFiltered == null)
				{
					// variables used in the query can be local
					string appId;
					System.Version appVersion;
					DateTime today;
					string overlay;
					bool hasOverlay;

					App application = App.Instance;
					appId = application.ApplicationIdLower;
					appVersion = application.Version;
					overlay = application.OverlayLower ?? String.Empty;
					hasOverlay = overlay.Length > 0;
					today = DateTime.Today;

					// list is ordered AND fltered!
					mNewsListingOrderedAndFiltered = NewsListingOrdered.Where(
						// filter appId
						n => n.AppId == null || n.AppId.ToLower() == appId)
					.Where(
						// filter dates
						n => n.DoNotShowBefore <= today)
					.Where(
						// filter dates
						n => n.ExpiresOn > today)
					.Where(
						n => !n.IgnoreOverlay.Select(o => o.ToLower()).Contains(overlay))
					.Where(
						n => (n.Overlay == null) || (hasOverlay && (n.Overlay == "*")) || (n.Overlay == overlay))
					.Where(
						n =>
						{
							string newsItemVersion = n.Version;

							if (String.IsNullOrEmpty(newsItemVersion))
							{
								return true;
							}
							string applicationVersion = appVersion.ToString();

							if (newsItemVersion.EndsWith("*"))
							{
								string newsItemVersionWithoutStar = newsItemVersion.TrimEnd('*');
								return applicationVersion.StartsWith(newsItemVersionWithoutStar);
							}

							return newsItemVersion == applicationVersion;
						}
					).ToList();
				}

				return mNewsListingOrderedAndFiltered;
			}
		}
		#endregion // Lists

		#region Show News Item

		private void ShowCurrentNewsItem()
		{
			Logger logger = new Logger(GetType(), nameof(ShowCurrentNewsItem));

			NewsItem newsItem = CurrentNewsItem;
			if (newsItem == null)
			{
				logger.Log_Debug($"{nameof(CurrentNewsItem)} not found");
				return;
			}

			WebBrowserSource = GetUrlForCurrentLanguage(newsItem);

			// The current item changed, so Next and Prev re-query their CanExecute.
			NextCommand.RaiseCanExecuteChanged();
			PrevCommand.RaiseCanExecuteChanged();

			string defaultUrl;
			defaultUrl = GetUrlForDefaultLanguage(newsItem);
			// Without a default-language URL the page is shown, but PageRead is not raised and the
			// item stays unread.
			if (String.IsNullOrEmpty(defaultUrl))
			{
				return;
			}

			PageRead?.Invoke(this, defaultUrl);
			newsItem.IsRead = true;
			// Marking the item read changes the badge count, so both badge properties are raised.
			NotifyPropertyChanged(nameof(UnreadItemsBadgeText));
			NotifyPropertyChanged(nameof(UnreadItemsBadgeVisibility));
		}
		#endregion

		#region Commands

		#region LaterCommand

		public RelayCommand LaterCommand { get; set; }

		/// <summary>
		/// Raises PageUnread for the current item's default URL; the local IsRead flag is left
		/// unchanged.
		/// </summary>
		private void Execute_LaterCommand()
		{
			string defaultUrl;
			defaultUrl = GetUrlForDefaultLanguage(CurrentNewsItem);
			if (String.IsNullOrEmpty(defaultUrl))
			{
				return;
			}
			PageUnread?.Invoke(this, defaultUrl);
		}
		#endregion

		#region NextCommand

		public RelayCommand NextCommand { get; set; }

		private void Execute_NextCommand()
		{
			// Relies on CanExecute_NextCommand having confirmed that a next item exists.
			CurrentNewsItem = CurrentNewsItem.NextNewsItem;
			ShowCurrentNewsItem();
		}

		private bool CanExecute_NextCommand()
		{
			return CurrentNewsItem?.NextNewsItem != null;
		}
		#endregion

		#region PrevCommand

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
		#endregion
		#endregion

		#region Download Xml

		private Task StartXmlDownload(Uri newsXmlUrl1, Uri newsXmlUrl2)
		{
			Logger logger = new Logger(GetType(), nameof(StartXmlDownload));
			logger.Log_Debug($"entered {nameof(newsXmlUrl1)}:{newsXmlUrl1}; {nameof(newsXmlUrl2)}:{newsXmlUrl2}");

			if (newsXmlUrl1 == null)
			{
				return null;
			}

			// The task is created unstarted and handed to BackgroundThreads to start; ContinueWith
			// without options runs AfterDownloadXml whether the download completes or faults.
			Task task = new Task(() => DownloadNewsXml(newsXmlUrl1, newsXmlUrl2));
			task.ContinueWith(AfterDownloadXml);
			BackgroundThreads.AddAndStart(task);

			logger.Log_Debug("passed");
			return task;
		}

		private NewsListing mNewsListing1;
		private NewsListing mNewsListing2;

		private void DownloadNewsXml(Uri url1, Uri url2)
		{
			Logger logger = new Logger(GetType(), nameof(DownloadNewsXml));
			logger.Log_Debug($"entered {nameof(url1)}:{url1};{nameof(url2)}:{url2}");

			mNewsListing1 = load(url1);
			// The second listing is optional; mNewsListing2 keeps its previous value when no URL
			// is given.
			if (url2 != null)
			{
				mNewsListing2 = load(url2);
			}
			return;

			NewsListing load(Uri url)
			{
				NewsListing result = null;
				int count = 0;
				bool success = false;

				// Empty responses are retried: five empty results mean four one-second sleeps
				// before giving up with null. A parse failure returns null at once, without
				// retrying.
				do
				{
					string xml = App.Instance.DownloadString(url);
					if (String.IsNullOrEmpty(xml))
					{
						++count;
						if (count == 5)
						{
							logger.Log_Debug($"Giving up after {count} tries");

							return null;
						}
						System.Threading.Thread.Sleep(1000);   // wait a bit, before the retry
					}
					else
					{
						try
						{
							result = SerializableBase.LoadFromString<NewsListing>(xml);
							success = true;
						}
						catch(Exception ex)
						{
							logger.Log_Debug("Exception in LoadFromString(): " + ex.Message);

							// no success
							return null;
						}
					}
				}
				while(!success);
			
				return result;
			}
		}

		private void AfterDownloadXml(Task task)
		{
			Logger logger = new Logger(GetType(), nameof(AfterDownloadXml));

			logger.Log_Debug("entered");
			// Set before the list is built, so bindings on IsXmlDownloadDone update before
			// CurrentNewsItem is chosen.
			IsXmlDownloadDone = true;

			InitAndShowFirstPage();
			XmlDownloadDone?.Invoke(this, EventArgs.Empty);
			logger.Log_Debug("passed");
		}
		#endregion
	}
}
