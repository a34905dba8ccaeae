/*
 * Drives the software update list. OnLoaded starts a background download of an update XML and
 * filters its entries into list items, which are exposed both flat and grouped by product class.
 * Item property changes feed the CanExecute state of the download and install commands, and those
 * commands act on the checked items through the application object. When the download task ends, a
 * continuation marks the load done, refreshes the commands and raises XmlDownloadDone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using draviLio;
using draviLio.Serialization;
using melreLor.AppLogic;
using zalviNor.Commands;
using Sylenix.Utils;
using draviLio.Constants;
using MoreLinq;
using RelayCommand = zalviNor.Commands.RelayCommand;

namespace melreLor.Controls
{
  public sealed class ContentPageSoftwareUpdateViewModel : INotifyPropertyChanged
  {
    #region ctors

    /// <summary>
    /// Only the commands are set up here; nothing is loaded until OnLoaded is called.
    /// </summary>
    public ContentPageSoftwareUpdateViewModel()
    {
      /* commands */
      {
        var log = new Logger(GetType(), ".ctor");
        log.Log_Debug("entered");

        DownloadCommand = new RelayCommand(Execute_DownloadCommand, CanExecute_DownloadCommand);
        InstallCommand = new RelayCommand(Execute_InstallCommand, CanExecute_InstallCommand);
        SelectAllCommand = new RelayCommand(Execute_SelectAllCommand, CanExecute_SelectAllCommand);

        log.Log_Debug("passed");
      }
    }

    #endregion

    #region public methods

    /// <summary>
    /// Load data when the view is loaded.
    /// </summary>
    public Task OnLoaded()
    {
      var app = CurrentApplication;
      // Returns null rather than a task when there is no App instance, so callers must handle a
      // null result.
      if (app == null) { return null; }

      return StartXmlDownload(app.SoftwareUpdateUrl, app.ApplicationIdLower, app.OverlayLower);
    }

    #endregion

    #region private methods

    private App CurrentApplication
    {
      get { return System.Windows.Application.Current as App; }
    }

    #endregion

    #region relay commands

    public RelayCommand DownloadCommand { get; set; }

    public void Execute_DownloadCommand()
    {
      var checkedItems = CheckedItems;

      // at least one item selected
      if (!checkedItems.Any()) { return; }

      // Skip(1).Any() is true when more than one item is checked, which picks the plural folder
      // prompt; a single checked item gets the singular one.
      var downloadPath = GetDownloadPath(checkedItems.Skip(1).Any());
      // An empty path means the dialog was not confirmed, so nothing is downloaded.
      if (string.IsNullOrEmpty(downloadPath)) { return; }

      // The chosen folder is remembered only when the download call reports success.
      if (CurrentApplication.DownloadSoftwareUpdates(checkedItems, downloadPath))
      {
        CurrentApplication.SaveLastDownloadPath(downloadPath);
      }

    }

    public bool CanExecute_DownloadCommand()
    {
      if (!CheckedItems.Any()) { return false; }

      // Before the XML load has finished, download is allowed only if no checked item still has to
      // be downloaded.
      return IsXmlDownloadDone || !CheckedItems.Any(i => i.HasToBeDownloaded);
    }

    private string GetDownloadPath(bool isMultipleFiles)
    {
      var message = isMultipleFiles
        ? new LocString("UpdateCenter_Message_SelectFolder", "Select a folder for your downloads.")
        : new LocString("UpdateCenter_Message_SelectFolder1", "Select a folder for your download.");

      var dialog = new FolderBrowserDialog
        {
          Description = message.GetString(),
          ShowNewFolderButton = true,
          SelectedPath = CurrentApplication.LoadLastDownloadPath()
        };

      // Preselects the last saved folder; any result other than OK yields an empty string.
      return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
    }

    public RelayCommand InstallCommand { get; set; }

    public void Execute_InstallCommand()
    {
      /* check */
      var items = CheckedItems;
      if (!items.Any()) { return; }

      CurrentApplication.InstallSoftwareUpdates(items);
    }

    public bool CanExecute_InstallCommand()
    {
      /* at least one item is checked,
 * the list is loaded or none of the checked items has to be downloaded,
 * and at most one item per product class is checked */
      if (!CheckedItems.Any()) { return false; }

      // Product classes are compared lowercased, so checking items of class "Viewer" and "viewer"
      // together disables install, while one item from each of two different classes allows it.
      return (IsXmlDownloadDone || !CheckedItems.Any(i => i.HasToBeDownloaded)) &&
             CheckedItems.GroupBy(i => i.ProductClass.ToLower()).All(g => g.Count() == 1);

    }

    public RelayCommand SelectAllCommand { get; set; }

    public void Execute_SelectAllCommand()
    {
      // Acts as a toggle: if any enabled item is unchecked, all enabled items become checked; if
      // all are already checked, they are all unchecked. Disabled items keep their state.
      var performCheck = EnabledItems.Any(i => !i.IsChecked);

      foreach (var item in EnabledItems)
      {
        item.IsChecked = performCheck;
      }
    }

    public bool CanExecute_SelectAllCommand()
    {
      return EnabledItems.Any();
    }

    #endregion

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
    {
      if (string.IsNullOrEmpty(propertyName)) { return; }

      if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
    }

    #endregion

    #region events

    public event EventHandler XmlDownloadDone;

    #endregion

    #region public auto updated properties

    /// <summary>
    /// Try to get the latest overlay compliant update for the given
    /// app identifier.
    /// </summary>
    /// <param name="appId">Application id</param>
    /// <param name="overlay">Application overlay</param>
    /// <returns>First item from the sorted list of data if found</returns>
    public SoftwareUpdateListItem GetLatestAvailableUpdateFor(string appId, string overlay)
    {
      var log = new Logger(GetType(), "GetLatestAvailableUpdateFor");
      try
      {
        // A null overlay matches items whose overlay is empty; app id and overlay are compared
        // case-insensitively.
        if (overlay == null) { overlay = string.Empty; }

        /* find all update items for a given overlay and add the best version first
         * the first item from this list will always be the best choice*/
        var availableUpdateItems = EnabledItems
          .Where(s => s.AppId.ToLower() == appId.ToLower() && s.Overlay.ToLower() == overlay.ToLower())
          .OrderByDescending(s => s.Version);

        /* check and take the first item whose file size could be determined */
        foreach (var item in availableUpdateItems)
        {
          // Candidates are visited from the highest Version down; the first whose size is not
          // negative is checked and returned, so a newer version whose size cannot be determined
          // is passed over for an older one.
          item.DetermineFileSize();

          if (item.FileSize < 0) continue;

          item.IsChecked = true;
          return item;

        }

        // Null when no enabled item matches or none has a usable size; any exception is logged and
        // also ends in null.
        return null;
      }
      catch (Exception e)
      {
        log.Log_Debug(e.Message);
        return null;
      }
    }

    #endregion

    #region public observable properties

    public bool IsListEmpty
    {
      // False while nothing has been loaded (mItems null), so the list counts as empty only after
      // a load produced zero items.
      get { return mItems != null && !Items.Any(); }
    }

    public IEnumerable<SoftwareUpdateListItem> Items
    {
      get { return mItems ?? Enumerable.Empty<SoftwareUpdateListItem>(); }
      private set
      {
        // The incoming sequence is copied into a new collection, and each item's PropertyChanged
        // is routed to OnPropertyChanged so checkbox changes keep the command states current.
        mItems = new System.Collections.ObjectModel.ObservableCollection<SoftwareUpdateListItem>(value);
        foreach (var item in mItems)
        {
          item.PropertyChanged += OnPropertyChanged;
        }
        // Items, GroupedItems and IsListEmpty are announced together because all three derive from
        // mItems.
        NotifyPropertyChanged("Items");
        NotifyPropertyChanged("GroupedItems");
        NotifyPropertyChanged("IsListEmpty");
        if (SelectAllCommand != null)
          SelectAllCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Items grouped by product class.
    /// </summary>
    public ICollectionView GroupedItems
    {
      get
      {
        if (mItems == null) { return null; }

        if (mGroupedItems == null)
        {
          // The default view is built once and cached; DownloadSoftwareUpdateXml clears
          // mGroupedItems before assigning Items so that a new load gets a new view.
          mGroupedItems = CollectionViewSource.GetDefaultView(mItems);
          /* group only if more than one group */
          if (mItems.Select(i => i.ProductClass).Distinct().Skip(1).Any())
          {
            // Group headers are added only when at least two distinct product classes exist; a
            // list with a single class stays flat.
            mGroupedItems.GroupDescriptions.Add(new PropertyGroupDescription("ProductClass"));
          }
        }

        return mGroupedItems;
      }
    }

    /// <summary>
    /// Get all ticked items.
    /// </summary>
    private IEnumerable<SoftwareUpdateListItem> CheckedItems
    {
      // Lazy queries that are evaluated again on every access, so they follow the current
      // IsChecked and IsEnabled values.
      get { return Items.Where(i => i.IsChecked); }
    }

    /// <summary>
    /// Get all enabled items.
    /// </summary>
    private IEnumerable<SoftwareUpdateListItem> EnabledItems
    {
      get { return Items.Where(i => i.IsEnabled); }
    }

    #endregion

    #region private event handling

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var log = new Logger(GetType(), "OnPropertyChanged");
      try
      {
        if (e.PropertyName == "IsChecked")
        {
          if (DownloadCommand != null) { DownloadCommand.RaiseCanExecuteChanged(); }
          if (InstallCommand != null) { InstallCommand.RaiseCanExecuteChanged(); }
        }
        else if (e.PropertyName == "VisibilityDownloadIcon")
        {
          // The flag stops recursion: re-raising VisibilityDownloadIcon on every item calls back
          // into this handler, which then does nothing until the loop has finished.
          if (!mIgnoreVisibilityDownloadIcon)
          {
            mIgnoreVisibilityDownloadIcon = true;
            Items.ForEach(s => s.NotifyPropertyChanged(e.PropertyName));
            mIgnoreVisibilityDownloadIcon = false;
          }
        }
        else if (e.PropertyName == "IsEnabled")
        {
          if (InstallCommand != null) { InstallCommand.RaiseCanExecuteChanged(); }
          if (DownloadCommand != null) { DownloadCommand.RaiseCanExecuteChanged(); }
        }
      }
      catch (Exception ex)
      {
        log.Log_Debug(ex.Message);
      }
    }

    #endregion

    #region private auto-updated properties

    public LocString LabelUpdatesAvailable
    {
      get
      {
        // A new localized string is built on each read, with the application name filling the
        // placeholder.
        var labelUpdatesAvailable = new LocString("UpdateCenter_Label_UpdatesAvailable", "Updates available for [application]");
        labelUpdatesAvailable.InsertParameter("application", CurrentApplication.ApplicationName);
        return labelUpdatesAvailable;
      }
    }

    #endregion

    #region public observable properties

    public SoftwareUpdateListItem SelectedItem
    {
      get { return mSelectedItem; }
      set
      {
        if (mSelectedItem == value) { return; }
        mSelectedItem = value;
        NotifyPropertyChanged();
      }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Start background thread that downloads software-update.xml from the given url.
    /// </summary>
    private Task StartXmlDownload(Uri softwareUpdateXmlUrl, string appId, string overlay)
    {
      /* check */
      var log = new Logger(GetType(), "StartXmlDownload");
      log.Log_Debug($"entered softwareUpdateXmlUrl:{softwareUpdateXmlUrl} appId:{appId} overlay:{overlay}");
      // Returns null without starting anything when the URL is missing or the app id is empty.
      if ((softwareUpdateXmlUrl == null) || string.IsNullOrEmpty(appId)) { return null; }

      /* start background task to download the xml */
      var action = new Action(() => DownloadSoftwareUpdateXml(softwareUpdateXmlUrl, appId, overlay));
      var xmlDownloadTask = new Task(action);
      // The continuation is attached before the task is started, so AfterDownloadXml runs once the
      // download method returns, whether it succeeded, gave up or threw.
      xmlDownloadTask.ContinueWith(AfterDownloadXml);
      BackgroundThreads.AddAndStart(xmlDownloadTask);

      log.Log_Debug("passed");
      // The returned task is the download itself, not its continuation, so waiting on it does not
      // ensure AfterDownloadXml has run.
      return xmlDownloadTask;
    }

    /// <summary>
    /// Download software-update.xml and fill with SoftwareUpdate elements.
    /// </summary>
    private void DownloadSoftwareUpdateXml(Uri url, string appId, string overlay)
    {
      var log = new Logger(GetType(), "DownloadSoftwareUpdateXml");
      log.Log_Debug($"entered url:{url} appId:{appId} overlay:{overlay}");

      /* determine file name and construct url */
      var last = url.Segments.Last();
      // A last segment without a dot is taken as a folder and a file name is appended: overlay
      // "ov" with app id "app" gives "ov_app.xml", and no overlay gives "app.xml".
      var containsFilename = last.Contains('.');
      if (!containsFilename)
      {
        url = string.IsNullOrEmpty(overlay)
        ? UrlHelper.UrlCombine(url, appId + ".xml")
        : UrlHelper.UrlCombine(url, overlay + "_" + appId + ".xml");
      }

      /* download and deserialize */
      const int xmlDownloadMaxTries = 5;
      SoftwareUpdates softwareUpdates = null;
      var tries = 0;
      do
      {
        var xml = CurrentApplication.DownloadString(url);
        // An empty response counts as a failed try and waits one second before the next; the fifth
        // empty response ends the method, so there are at most five requests with four pauses.
        if (string.IsNullOrEmpty(xml))
        {
          if (++tries == xmlDownloadMaxTries)
          {
            log.Log_Debug($"Giving up after {tries} tries");
            return;
          }
          System.Threading.Thread.Sleep(1000); continue;
        }
        try
        {
          // A parse error returns at once without retrying; only a successful parse sets the flag
          // that ends the loop.
          softwareUpdates = SerializableBase.LoadFromString<SoftwareUpdates>(xml);
          mIsSoftwareUpdateXmlDownloaded = true;
        }
        catch (Exception e)
        {
          log.Log_Debug("Exception in LoadFromString(): " + e.Message);
          return;
        }
      }
      while (!mIsSoftwareUpdateXmlDownloaded);

      /* process */
      try
      {
        // Clearing the cached view must come before the Items assignment, because that setter
        // announces GroupedItems and the getter then builds a view over the new collection.
        mGroupedItems = null;
        // Updates with an empty AvailableFor list are always kept; others only when they apply to
        // the installed version and an install location exists for their app id and overlay.
        Items = softwareUpdates.SoftwareUpdate
          .Where(s => s.AvailableFor.Count == 0 ||
           (CurrentApplication.IsAvailableForCurrentlyInstalledVersion(s) && CurrentApplication.IsInstallLocationSpecified(s.AppId, s.Overlay)))
          .Select(s => new SoftwareUpdateListItem(s));
        log.Log_Debug("all items:" + string.Join(";", Items.Select(i => i.Title)));
      }
      catch (Exception e)
      {
        log.Log_Debug("Exception in SoftwareUpdate: " + e.Message);
      }


      // In hidden UI mode the file sizes are fetched in the background one after another: each
      // DetermineFileSize continuation is chained to the previous task, and starting the first
      // empty task runs the whole chain.
      if (CurrentApplication.AppUiMode == AppUiMode.Hidden)
      {
        var task = new Task(() => { });
        var continuedTask = task;
        foreach (var item in Items)
        {
          task = task.ContinueWith(t => item.DetermineFileSize());
        }
        BackgroundThreads.AddAndStart(continuedTask);
      }

      log.Log_Debug("passed");
    }

    private void AfterDownloadXml(Task task)
    {
      /* set flag */
      var log = new Logger(GetType(), "AfterDownloadXml");
      log.Log_Debug("entered");
      // Set even when the download failed, so the commands stop waiting for the list; the update
      // timestamp is saved only after a successful parse.
      IsXmlDownloadDone = true;

      if (mIsSoftwareUpdateXmlDownloaded)
      {
        CurrentApplication.SaveLastUpdateTimestamp();
      }

      /* enable install button */
      if (InstallCommand != null) { InstallCommand.RaiseCanExecuteChanged(); }

      /* enable download button */
      if (DownloadCommand != null) { DownloadCommand.RaiseCanExecuteChanged(); }

      /* notify add-updates action */
      var eventHandler = XmlDownloadDone;
      if (eventHandler != null) { XmlDownloadDone(this, EventArgs.Empty); }

      log.Log_Debug("passed");
    }

    public bool IsXmlDownloadDone
    {
      get { return mIsXmlDownloadDone; }
      set
      {
        if (mIsXmlDownloadDone == value) { return; }
        mIsXmlDownloadDone = value;
        NotifyPropertyChanged();
      }
    }

    #endregion

    #region private fields

    private System.Collections.ObjectModel.ObservableCollection<SoftwareUpdateListItem> mItems;
    private ICollectionView mGroupedItems;
    /// <summary>
    /// Guards the VisibilityDownloadIcon re-broadcast in OnPropertyChanged.
    /// </summary>
    private bool mIgnoreVisibilityDownloadIcon;
    private SoftwareUpdateListItem mSelectedItem;
    /// <summary>
    /// Set only after a successful parse; it ends the retry loop and controls whether the update
    /// timestamp is saved.
    /// </summary>
    private bool mIsSoftwareUpdateXmlDownloaded;
    private bool mIsXmlDownloadDone;

    #endregion

  }
}
