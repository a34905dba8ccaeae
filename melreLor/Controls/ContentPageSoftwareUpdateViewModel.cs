/*
 * View-model that loads the list of available software updates in the background and drives the
 * download, install and select-all commands over it. OnLoaded starts a task that fetches and
 * parses the update XML, filters it by the application's rules and puts the result into Items; a
 * continuation then marks the load as done, re-evaluates the commands and raises XmlDownloadDone.
 * Every item's PropertyChanged is routed to this class, so checking or enabling an item refreshes
 * the commands' can-execute state. Download and install both act on the checked items, and may
 * also run before the XML load has finished if none of the checked items has to be downloaded.
 */
using Sylenix.Utils;
using draviLio.Serialization;
using SerializableBase = draviLio.Serialization.SerializableBase;
using melreLor;
using melreLor.AppLogic;
using landaRex;
using zalviNor.Commands;
using zalviNor.DataBinding;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Threading;

namespace melreLor.Controls
{
    /// <summary>
    /// the view-model of ContentPageSoftwareUpdate
    /// </summary>
    public sealed class ContentPageSoftwareUpdateViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Null until a list has been loaded; IsListEmpty relies on this to tell "not loaded yet"
        /// apart from "loaded but empty".
        /// </summary>
        private ObservableCollection<SoftwareUpdateListItem> mItems;
        /// <summary>
        /// Cached default view of mItems; it must be set to null before Items is replaced so that
        /// GroupedItems builds a new view with fresh grouping.
        /// </summary>
        private ICollectionView mGroupedItems;
        /// <summary>
        /// Re-entrancy guard for forwarding VisibilityDownloadIcon notifications in
        /// OnPropertyChanged.
        /// </summary>
        private bool mIgnoreVisibilityDownloadIcon;
        private SoftwareUpdateListItem mSelectedItem;
        /// <summary>
        /// Set once the XML has been parsed; it ends the retry loop and tells AfterDownloadXml to
        /// save the update timestamp.
        /// </summary>
        private bool mIsSoftwareUpdateXmlDownloaded;
        private bool mIsXmlDownloadDone;

        /// <summary>
        /// default CTor
        /// </summary>
        public ContentPageSoftwareUpdateViewModel()
        {
            var logger = new Logger(GetType(), ".ctor");
            logger.Log_Debug("entered");

            // The can-execute methods depend on the items' state, so they are re-evaluated
            // explicitly through RaiseCanExecuteChanged whenever items change.
            DownloadCommand = new RelayCommand(Execute_DownloadCommand, CanExecute_DownloadCommand);
            InstallCommand = new RelayCommand(Execute_InstallCommand, CanExecute_InstallCommand);
            SelectAllCommand = new RelayCommand(Execute_SelectAllCommand, CanExecute_SelectAllCommand);

            logger.Log_Debug("passed");
        }

        /// <summary>
        /// is called when the view is loaded
        /// </summary>
        public Task OnLoaded()
        {
            var app = App.Instance;
            // Without an application instance this returns a null Task and nothing is loaded.
            return app == null ? 
                default :
                StartXmlDownload(app.SoftwareUpdateUrl, app.ApplicationIdLower, app.OverlayLower);
        }

        /// <summary>
        /// the command called on clicking the download button
        /// </summary>
        public RelayCommand DownloadCommand { get; set; }

        /// <summary>
        /// is called on clicking the download button
        /// </summary>
        public void Execute_DownloadCommand()
        {
            var checkedItems = CheckedItems;
            if (!checkedItems.Any())
            {
                return;
            }
            // Skip(1).Any() is true only for two or more checked items, which selects the plural
            // dialog text; with a single checked item the singular text is shown.
            var downloadPath = GetDownloadPath(checkedItems.Skip(1).Any());
            // An empty path means the user cancelled the folder dialog.
            if (string.IsNullOrEmpty(downloadPath))
            {
                return;
            }
            var app = App.Instance;
            // The folder is remembered only when the download reports success; GetDownloadPath
            // preselects it the next time.
            if (app.DownloadSoftwareUpdates(checkedItems, downloadPath))
            {
                app.SaveLastDownloadPath(downloadPath);
            }
        }

        /// <summary>
        /// can execute of downloadCommand
        /// </summary>
        public bool CanExecute_DownloadCommand()
        {
            // True when at least one item is checked and either the XML load has finished or none
            // of the checked items has to be downloaded.
            return CheckedItems.Any() 
                && (IsXmlDownloadDone || !CheckedItems.Any(i => i.HasToBeDownloaded));
        }

        /// <summary>
        /// gets the path to download to
        /// </summary>
        private string GetDownloadPath(bool isMultipleFiles)
        {
            var headerLoc = new LocString("UpdateCenter_Message_SelectFolder", "Select a folder for your downloads.");
            if (!isMultipleFiles)
            {
                headerLoc = new LocString("UpdateCenter_Message_SelectFolder1", "Select a folder for your download.");
            }
            var dialog = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = headerLoc.GetString(),
                ShowNewFolderButton = true,
                SelectedPath = App.Instance.LoadLastDownloadPath()
            };
            // Cancelling the dialog returns an empty string rather than null.
            return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? 
                dialog.SelectedPath : 
                string.Empty;
        }

        /// <summary>
        /// the command called on clicking the install button
        /// </summary>
        public RelayCommand InstallCommand { get; set; }

        /// <summary>
        /// is called on clicking the install button
        /// </summary>
        public void Execute_InstallCommand()
        {
            if (!CheckedItems.Any())
            {
                return;
            }
            App.Instance.InstallSoftwareUpdates(CheckedItems);
        }

        /// <summary>
        /// can execute of InstallCommand 
        /// </summary>
        public bool CanExecute_InstallCommand()
        {
            // The last condition also needs every checked item to have a distinct product class,
            // compared case-insensitively; for example, checked items of class "Tool" and "tool"
            // disable install.
            return CheckedItems.Any() &&
                (IsXmlDownloadDone || !CheckedItems.Any(i => i.HasToBeDownloaded)) &&
                CheckedItems.GroupBy(i => i.ProductClass.ToLower()).All(g => g.Count() == 1);
        }

        /// <summary>
        /// the command called on clicking the select all button
        /// </summary>
        public RelayCommand SelectAllCommand { get; set; }

        /// <summary>
        /// is called on clicking the select all button
        /// </summary>
        public void Execute_SelectAllCommand()
        {
            // Checks all enabled items if any of them is unchecked; it unchecks them only when all
            // are already checked. With three enabled items and two checked, one press checks all
            // three and a second press clears them. Disabled items are not changed.
            var areItemsToBeChecked = EnabledItems.Any(i => !i.IsChecked);
            foreach (var item in EnabledItems)
            {
                item.IsChecked = areItemsToBeChecked;
            }
        }

        /// <summary>
        /// can execute of SelectAllCommand 
        /// </summary>
        public bool CanExecute_SelectAllCommand()
        {
            return EnabledItems.Any();
        }

        /// <summary>
        /// is raised when the download of the XML is done
        /// </summary>
        public event EventHandler XmlDownloadDone;

        /// <summary>
        /// gets the latest update for appId and overlay which is available
        /// (it checks if the file on the server can be accessed)
        /// </summary>
        public SoftwareUpdateListItem GetLatestAvailableUpdateFor(string appId, string overlay)
        {
            var logger = new Logger(GetType(), "GetLatestAvailableUpdateFor");
            try
            {
                // A null overlay is matched like an empty one.
                if (overlay == null)
                {
                    overlay = string.Empty;
                }
                // Matches appId and overlay case-insensitively and tries the newest version first,
                // so the first item with a known file size wins and is checked. If nothing
                // matches, null is returned; a null appId throws, is logged, and also gives null.
                foreach (var item in EnabledItems
                    .Where(s => s.AppId.ToLower() == appId.ToLower() && s.Overlay.ToLower() == overlay.ToLower())
                    .OrderByDescending(s => s.Version))
                {
                    item.DetermineFileSize();
                    if (item.FileSize > -1)
                    {
                        item.IsChecked = true;
                        return item;
                    }
                }
                return default;
            }
            catch (Exception ex)
            {
                logger.Log_Debug(ex.Message);
                return default;
            }
        }

        /// <summary>
        /// is the item list empty?
        /// </summary>
        public bool IsListEmpty => mItems != null && !Items.Any();

        /// <summary>
        /// gets the items of the list box
        /// </summary>
        public IEnumerable<SoftwareUpdateListItem> Items
        {
            get => mItems ?? Enumerable.Empty<SoftwareUpdateListItem>();
            private set
            {
                // The sequence is copied into a new collection, so a LINQ query passed in is run
                // once here.
                mItems = new ObservableCollection<SoftwareUpdateListItem>(value);
                foreach (var item in mItems)
                {
                    // Subscribing each item is what lets checking or enabling it refresh the
                    // commands.
                    item.PropertyChanged += OnPropertyChanged;
                }
                NotifyPropertyChanged("Items");
                NotifyPropertyChanged("GroupedItems");
                NotifyPropertyChanged("IsListEmpty");
                SelectAllCommand?.RaiseCanExecuteChanged(null);
            }
        }

        /// <summary>
        /// gets the items of the list box grouped
        /// </summary>
        public ICollectionView GroupedItems
        {
            get
            {
                if (mItems == null)
                {
                    return default;
                }
                if (mGroupedItems == null)
                {
                    mGroupedItems = CollectionViewSource.GetDefaultView(mItems);
                    // Grouping is added only when at least two distinct product classes exist;
                    // with a single class the list is shown flat.
                    if (mItems.Select(i => i.ProductClass).Distinct().Skip(1).Any())
                    {
                        mGroupedItems.GroupDescriptions.Add(new PropertyGroupDescription("ProductClass"));
                    }
                }
                return mGroupedItems;
            }
        }

        /// <summary>
        /// gets the items of the list box which are checked
        /// </summary>
        private IEnumerable<SoftwareUpdateListItem> CheckedItems => Items.Where(i => i.IsChecked);

        /// <summary>
        /// gets the items of the list box which are enabled
        /// </summary>
        private IEnumerable<SoftwareUpdateListItem> EnabledItems => Items.Where(i => i.IsEnabled);

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var logger = new Logger(GetType(), "OnPropertyChanged");
            try
            {
                // A change of IsChecked or IsEnabled can change whether download and install are
                // allowed.
                if (e.PropertyName == "IsChecked")
                {
                    DownloadCommand?.RaiseCanExecuteChanged(null);
                    InstallCommand?.RaiseCanExecuteChanged(null);
                }
                else if (e.PropertyName == "VisibilityDownloadIcon")
                {
                    if (!mIgnoreVisibilityDownloadIcon)
                    {
                        // Re-raising the notification on every item calls this handler again for
                        // each of them; the flag stops that from recursing.
                        mIgnoreVisibilityDownloadIcon = true;
                        Items.ForEach(s => s.NotifyPropertyChanged(e.PropertyName));
                        mIgnoreVisibilityDownloadIcon = false;
                    }
                }
                else if (e.PropertyName == "IsEnabled")
                {
                    InstallCommand?.RaiseCanExecuteChanged(null);
                    DownloadCommand?.RaiseCanExecuteChanged(null);
                }
            }
            catch (Exception ex)
            {
                logger.Log_Debug(ex.Message);
            }
        }

        /// <summary>
        /// gets the "app-name Updates available" label
        /// </summary>
        public LocString LabelUpdatesAvailable
        {
            get
            {
                var result = new LocString("UpdateCenter_Label_UpdatesAvailable", "Updates available for [application]");
                result.InsertParameter("application", App.Instance.ApplicationName);
                return result;
            }
        }

        /// <summary>
        /// gets or sets the selected item in the list
        /// </summary>
        public SoftwareUpdateListItem SelectedItem
        {
            get => mSelectedItem;
            set
            {
                if (mSelectedItem != value)
                {
                    mSelectedItem = value;
                    NotifyPropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// starts the XML download in the background (calls DownloadSoftwareUpdateXml())
        /// </summary>
        private Task StartXmlDownload(Uri softwareUpdateXmlUrl, string appId, string overlay)
        {
            var logger = new Logger(GetType(), "StartXmlDownload");
            logger.Log_Debug($"entered softwareUpdateXmlUrl:{softwareUpdateXmlUrl} appId:{appId} overlay:{overlay}");

            // A missing URL or an empty appId skips the load and returns a null Task, so
            // AfterDownloadXml never runs and IsXmlDownloadDone stays false.
            if (softwareUpdateXmlUrl == default || string.IsNullOrEmpty(appId))
            {
                return default;
            }

            // The task is created unstarted and the continuation is attached before it is handed
            // to BackgroundThreads.AddAndStart. A default ContinueWith runs after the download
            // ends in any way, including its early returns. The returned task is the download
            // itself, not the continuation.
            var thread = new Task(() => DownloadSoftwareUpdateXml(softwareUpdateXmlUrl, appId, overlay));
            thread.ContinueWith(AfterDownloadXml);
            BackgroundThreads.AddAndStart(thread);

            logger.Log_Debug("passed");
            return thread;
        }

        /// <summary>
        /// starts the download of the XML
        /// </summary>
        private void DownloadSoftwareUpdateXml(Uri url, string appId, string overlay)
        {
            var logger = new Logger(GetType(), "DownloadSoftwareUpdateXml");
            logger.Log_Debug($"entered url:{url} appId:{appId} overlay:{overlay}");

            var app = App.Instance;
            // A last segment without a dot is treated as a folder and the file name is appended:
            // appId "abc" gives "abc.xml", or "x_abc.xml" with overlay "x".
            if (!url.Segments.Last().Contains('.'))
            { 
                url = string.IsNullOrEmpty(overlay) ? 
                    url.UrlCombine($"{appId}.xml") :
                    url.UrlCombine($"{overlay}_{appId}.xml"); 
            }

            SoftwareUpdates softwareUpdates = null;
            int i = 0;
            // An empty response is retried after one second; the fifth empty response gives up,
            // after four waits. A parse error returns at once without retrying. The continue
            // statement jumps to the while condition, which ends the loop only after a successful
            // parse.
            do
            {
                var content = app.DownloadString(url);
                if (string.IsNullOrEmpty(content))
                {
                    if (++i == 5)
                    {
                        logger.Log_Debug($"Giving up after {i} tries");
                        return;
                    }
                    Thread.Sleep(1000);
                    continue;
                }
                try
                {
                    softwareUpdates = SerializableBase.LoadFromString<SoftwareUpdates>(content);
                    mIsSoftwareUpdateXmlDownloaded = true;
                }
                catch(Exception ex)
                {
                    logger.Log_Debug("Exception in LoadFromString(): " + ex.Message);
                    return;
                }
            }
            while (!mIsSoftwareUpdateXmlDownloaded);

            try
            {
                // The cached view is cleared first so that the Items setter's GroupedItems
                // notification leads to a newly built view.
                mGroupedItems = null;
                // Keeps updates that either list no AvailableFor entries or apply to the installed
                // version, and only those whose AppId and Overlay have an install location. If
                // this throws, the error is logged and the previous Items remain.
                Items = softwareUpdates.SoftwareUpdate
                    .Where(s => 
                        (!s.AvailableFor.Any() || app.IsAvailableForCurrentlyInstalledVersion(s)) && 
                        app.IsInstallLocationSpecified(s.AppId, s.Overlay))
                    .Select(s => new SoftwareUpdateListItem(s));
                logger.Log_Debug($"all items:{string.Join(";", Items.Select(s => s.Title))}");
            }
            catch (Exception ex)
            {
                logger.Log_Debug("Exception in SoftwareUpdate: " + ex.Message);
            }

            // Each DetermineFileSize call is chained as a continuation of the previous one, so the
            // sizes are determined one item at a time in list order. The empty first task only
            // starts the chain, and each lambda captures its own loop variable.
            if (app.AppUiMode == Shared.UiMode.Regular)
            {
                // determinte the filesize of all items automatically;
                // if a remote-access-URL has expired a re-query would be done anyway on clicking the button
                // so it is okay if the determination(-request) fails
                var lastTaskInLine = new Task(() => { });
                var firstTaskInLine = lastTaskInLine;
                foreach (var item in Items)
                {
                    lastTaskInLine = lastTaskInLine.ContinueWith(t => item.DetermineFileSize());
                }
                BackgroundThreads.AddAndStart(firstTaskInLine);
            }
            logger.Log_Debug("passed");
        }

        private void AfterDownloadXml(Task task)
        {
            var logger = new Logger(GetType(), "AfterDownloadXml");
            logger.Log_Debug("entered");

            // Marked done even when the load failed; only a successful parse saves the update
            // timestamp.
            IsXmlDownloadDone = true;
            if (mIsSoftwareUpdateXmlDownloaded)
            {
                App.Instance.SaveLastUpdateTimestamp();
            }
            InstallCommand?.RaiseCanExecuteChanged(null);
            DownloadCommand?.RaiseCanExecuteChanged(null);

            // Listeners are notified only after the commands have been re-evaluated.
            XmlDownloadDone?.Invoke(this, System.EventArgs.Empty);

            logger.Log_Debug("passed");
        }

        /// <summary>
        /// is the XML download done
        /// </summary>
        public bool IsXmlDownloadDone
        {
            get => mIsXmlDownloadDone;
            set
            {
                if (mIsXmlDownloadDone != value)
                {
                    mIsXmlDownloadDone = value;
                    NotifyPropertyChanged("IsXmlDownloadDone");
                }
            }
        }
    }
}
