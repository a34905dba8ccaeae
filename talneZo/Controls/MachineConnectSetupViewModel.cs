/*
 * Lists the milling machines reported by every MillMachineAPI in MachineProcessHandler, and for
 * the chosen machine exposes its magazines and the entries of the chosen magazine for WPF binding.
 * Selection cascades. A new Collection picks SelectedItem, which discards the cached magazine
 * list, starts the machine connection and picks a magazine. That in turn discards the cached entry
 * list, and both lists are rebuilt lazily on their next get. Machine API events, hooked in
 * GetMachines and unhooked in OnClosing, reconcile the machine list and refresh status, tool stock
 * and CanTransfer. SetTakeAccrossMagazine puts a temporary magazine at index 1, and
 * TryTransferToolStock sends the shown entries to the machine on a background worker before
 * rebuilding the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

using Sylenix;
using Sylenix.Dental;
using Sylenix.Utils;

using zalviNor;
using zalviNor.Utilities;
using zalviNor.Process;

using talneZo;
using talneZo.Machine;
using talneZo.Calculation;

namespace talneZo.Controls
{
    /// <summary>
    /// View model behind the machine connect setup view. Every public list or selection change is
    /// announced through PropertyChanged so bindings re-read it.
    /// </summary>
    public class MachineConnectSetupViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Machine items shown in the view. GetMachines and CheckMachineCollection assign a new
        /// collection through the Collection setter rather than editing it in place, so the
        /// selection rules in that setter run.
        /// </summary>
        private ObservableCollection<MachineConnectItem> mCollection = null;
        private MachineConnectItem mSelectedItem = null;

        /// <summary>
        /// Lazy cache of the selected machine's magazines; null means the MagazineCollection getter
        /// rebuilds it. When the machine reports a tool stock, index 0 holds that stock, and the
        /// refresh and insert logic below relies on this.
        /// </summary>
        private ObservableCollection<ToolMagazine> mMagazineCollection = null;
        private ToolMagazine mSelectedMagazineItem = null;

        /// <summary>
        /// Lazy cache of the entries of SelectedMagazineItem; null means the next get rebuilds it
        /// from the magazine.
        /// </summary>
        private ObservableCollection<MagazineEntryItem> mSelectedMagazineEntries = null;
        /// <summary>
        /// Entry selections in the view. This class only stores and announces them.
        /// </summary>
        private MagazineEntryItem mCurrentSelectedMagazineEntry = null;
        private MagazineEntryItem mNewSelectedMagazineEntry = null;
        /// <summary>
        /// Temporary magazine inserted at index 1 by SetTakeAccrossMagazine. It is kept so a later
        /// call can remove it from MagazineCollection again.
        /// </summary>
        private ToolMagazine mTempMagazine = null;

        /// <summary>
        /// Current transfer worker. Its two handlers are stored in the fields below so they can be
        /// detached before the worker is disposed or replaced.
        /// </summary>
        private WaitForProcess mTransToolsProcess = null;
        private DoWorkEventHandler transToolsDoWorkDelegate = null;
        private RunWorkerCompletedEventHandler transToolsRunWorkerCompletedDelegate = null;

        /// <summary>
        /// Starts with an empty collection so bindings and the Clear call in GetMachines never meet
        /// null.
        /// </summary>
        public MachineConnectSetupViewModel()
        {
            // constructor
            mCollection = new ObservableCollection<MachineConnectItem>();
        }

        /// <summary>
        /// First load builds the machine list and hooks the machine API events.
        /// </summary>
        public void OnLoadedFirst()
        {
            GetMachines();
        }

        /// <summary>
        /// Re-announces SelectedItem so bindings re-read the current selection when the view is
        /// loaded again.
        /// </summary>
        public void OnLoaded()
        {
            NotifyPropertyChanged("SelectedItem");
        }

        /// <summary>
        /// Passes a null magazine, which drops any temporary magazine and reselects the first
        /// magazine. Reselecting the same machine name changes nothing, because the SelectedItem
        /// setter ignores an unchanged value.
        /// </summary>
        public void OnUnloaded()
        {
            string machName = (SelectedItem != null) ? SelectedItem.Name : String.Empty;
            SetTakeAccrossMagazine(machName, null);
        }

        /// <summary>
        /// Unhooks the machine API events first, then detaches both worker handlers before
        /// disposing the worker, so neither the APIs nor the worker keep calling into this
        /// instance.
        /// </summary>
        public void OnClosing()
        {
            Logger Logger = new Logger(this.GetType(), "OnClosing");
            Logger.Log_Debug("OnClosing begin");

            StopMachConnect();

            if (mTransToolsProcess != null)
            {
                if (transToolsDoWorkDelegate != null)
                {
                    mTransToolsProcess.DoWork -= transToolsDoWorkDelegate;
                }
                if (transToolsRunWorkerCompletedDelegate != null)
                {
                    mTransToolsProcess.RunWorkerCompleted -= transToolsRunWorkerCompletedDelegate;
                }
                mTransToolsProcess.Dispose();
            }
        }

        #region Getter / Setter

        /// <summary>
        /// For each non-null API, every index from 0 to MachineCount - 1 whose name is not null or
        /// empty becomes one MachineConnectItem. Example: an API with 3 machines where index 1 has
        /// an empty name yields 2 items.
        /// </summary>
        public void GetMachines()
        {
            Logger Logger = new Logger(this.GetType(), "GetMachines");
            Logger.Log_Debug("GetMachines begin");

            // Empties the list currently shown while the new item list is built.
            Collection.Clear();

            List<MachineConnectItem> machCollection = new List<MachineConnectItem>();
            List<MillMachineAPI> machAPIs = MachineProcessHandler.Instance.MachineAPIs;
            if (machAPIs != null)
            {
                foreach (MillMachineAPI machAPI in machAPIs)
                {
                    if (machAPI != null)
                    {
                        for (int i = 0; i < machAPI.MachineCount; i++)
                        {
                            string name = machAPI.GetMachineName(i);
                            if (!String.IsNullOrEmpty(name))
                            {
                                Logger.Log_Debug(String.Format("New MachineConnectItem - Name={0}", name));
                                MachineConnectItem item = new MachineConnectItem(name, machAPI);
                                machCollection.Add(item);
                            }
                        }
                        // Handlers are attached before Initialize is called, so any event
                        // Initialize raises already reaches this view model.
                        machAPI.MachineDataChanged += new MachineDataChangedHandler(OnMachineDataChanged);
                        machAPI.MachinesAdded += new MachinesAddedHandler(OnMachinesAdded);
                        machAPI.MachinesRemoved += new MachinesRemovedHandler(OnMachinesRemoved);

                        Logger.Log_Debug("Call MillMachineAPI Initialize");
                        machAPI.Initialize();
                    }
                }
            }

            // Assigning a new instance runs the Collection setter, which announces the change and
            // fixes up SelectedItem.
            Collection = new ObservableCollection<MachineConnectItem>(machCollection);
        }

        public ObservableCollection<MachineConnectItem> Collection
        {
            get { return mCollection; }
            // The setter only acts on a different instance. With no selection and a non-empty
            // list, the first item becomes selected. A selection that is missing from the new
            // list, or a null list, sets the selection to null. A missing selection goes to null
            // even when other items exist, not to the first item.
            set
            {
                if (mCollection != value)
                {
                    mCollection = value;
                    NotifyPropertyChanged("Collection");

                    if ((SelectedItem == null) &&
                        (mCollection != null) && (mCollection.Count > 0))
                    {
                        SelectedItem = mCollection[0];
                    }
                    else if ((SelectedItem != null) &&
                        ((mCollection == null) || (!mCollection.Contains(SelectedItem))))
                    {
                        SelectedItem = null;
                    }
                }
            }
        }

        public MachineConnectItem SelectedItem
        {
            get { return mSelectedItem; }
            // Order matters here. The magazine cache is discarded before InitMachConnect, so the
            // announced MagazineCollection is rebuilt from the new machine. The magazine selection
            // is then set from that rebuilt list, which in turn discards the cached entries.
            set
            {
                if (mSelectedItem != value)
                {
                    mSelectedItem = value;
                    NotifyPropertyChanged("SelectedItem");

                    Logger Logger = new Logger(this.GetType(), "SelectedItem");
                    Logger.Log_Debug(String.Format("Set SelectedItem to '{0}'",
                        (mSelectedItem != null) ? mSelectedItem.Name : "none"));

                    WindowUtil.WaitForRendering();

                    // Forces the MagazineCollection getter to rebuild for the new machine.
                    mMagazineCollection = null;

                    InitMachConnect();

                    NotifyPropertyChanged("MagazineCollection");

                    WindowUtil.WaitForRendering();

                    if ((SelectedMagazineItem == null) &&
                        (MagazineCollection != null) && (MagazineCollection.Count > 0))
                    {
                        SelectedMagazineItem = MagazineCollection[0];
                    }
                    else
                    {
                        SelectedMagazineItem = null;
                    }
                }
            }
        }

        public ObservableCollection<ToolMagazine> MagazineCollection
        {
            // Builds the list once per invalidation. The current tool stock, if the machine
            // reports one, is wrapped under a translated name at index 0, followed by each
            // non-null magazine of the machine. Example: a stock and 2 magazines give 3 items with
            // the stock first. With no machine selected, the list is empty rather than null.
            get 
            {
                Logger Logger = new Logger(this.GetType(), "MagazineCollection");
                Logger.Log_Debug("Get MagazineCollection");

                if (mMagazineCollection == null)
                {
                    ObservableCollection<ToolMagazine> magCollection = new ObservableCollection<ToolMagazine>();
                    if (SelectedItem != null)
                    {
                        List<MagazineEntryItem> stock = SelectedItem.ToolStock;
                        if (stock != null)
                        {
                            magCollection.Add(ToolMagazine.Create(
                                MultiLanguageUtil.TranslateStringID("MachineConnect_CurToolStock", "Current tool stock"),
                                stock.Cast<MagazineEntry>().ToList()));
                        }

                        if (SelectedItem.ToolMagazines != null)
                        {
                            foreach (ToolMagazine magazine in SelectedItem.ToolMagazines)
                            {
                                if (magazine != null)
                                {
                                    magCollection.Add(magazine);
                                }
                            }
                        }
                    }
                    mMagazineCollection = magCollection;
                }
                return mMagazineCollection;
            }
        }

        public ToolMagazine SelectedMagazineItem
        {
            get { return mSelectedMagazineItem; }
            // A different magazine discards the cached entries and announces
            // SelectedMagazineEntries, so the view rebuilds the entry list from the new magazine.
            set
            {
                if (mSelectedMagazineItem != value)
                {
                    mSelectedMagazineItem = value;
                    NotifyPropertyChanged("SelectedMagazineItem");

                    Logger Logger = new Logger(this.GetType(), "SelectedMagazineItem");
                    Logger.Log_Debug(String.Format("Set SelectedMagazineItem to '{0}'",
                        (mSelectedMagazineItem != null) ? mSelectedMagazineItem.Name : "none"));

                    WindowUtil.WaitForRendering();

                    mSelectedMagazineEntries = null;

                    NotifyPropertyChanged("SelectedMagazineEntries");
                }
            }
        }

        public ObservableCollection<MagazineEntryItem> SelectedMagazineEntries
        {
            // Wraps each non-null entry of the selected magazine in a new MagazineEntryItem. With
            // no magazine selected, or a null entry list, the result is an empty collection.
            get
            {
                Logger Logger = new Logger(this.GetType(), "SelectedMagazineEntries");
                Logger.Log_Debug("Get SelectedMagazineEntries");

                if (mSelectedMagazineEntries == null)
                {
                    ObservableCollection<MagazineEntryItem> entCollection = new ObservableCollection<MagazineEntryItem>();
                    if (SelectedMagazineItem != null)
                    {
                        List<MagazineEntry> entries = SelectedMagazineItem.Entries;
                        if (entries != null)
                        {
                            foreach (MagazineEntry entry in entries)
                            {
                                if (entry != null)
                                {
                                    entCollection.Add(new MagazineEntryItem(entry));
                                }
                            }
                        }
                    }
                    mSelectedMagazineEntries = entCollection;
                }
                return mSelectedMagazineEntries;
            }
        }

        public MagazineEntryItem CurrentSelectedMagazineEntry
        {
            get { return mCurrentSelectedMagazineEntry; }
            set
            {
                if (mCurrentSelectedMagazineEntry != value)
                {
                    mCurrentSelectedMagazineEntry = value;
                    NotifyPropertyChanged("CurrentSelectedMagazineEntry");
                }
            }
        }

        public MagazineEntryItem NewSelectedMagazineEntry
        {
            get { return mNewSelectedMagazineEntry; }
            set
            {
                if (mNewSelectedMagazineEntry != value)
                {
                    mNewSelectedMagazineEntry = value;
                    NotifyPropertyChanged("NewSelectedMagazineEntry");
                }
            }
        }

        /// <summary>
        /// The connection of the selected machine, or null when no machine is selected.
        /// </summary>
        public MillMachineConnect ConnectInstance
        {
            get
            {
                return SelectedItem?.MachineConnect;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// InitProcess runs only when a connection exists. CheckFlagProps always runs, so
        /// CanTransfer is recomputed even when no machine is selected.
        /// </summary>
        private void InitMachConnect()
        {
            Logger Logger = new Logger(this.GetType(), "InitMachConnect");
            Logger.Log_Debug("InitMachConnect begin");

            if (ConnectInstance != null)
            {
                Logger.Log_Debug("Call InitProcess");
                ConnectInstance.InitProcess();
            }

            Logger.Log_Debug("Call CheckFlagProps");
            CheckFlagProps();
        }

        /// <summary>
        /// Removing with freshly created delegates works because delegate equality compares target
        /// and method. This takes off the subscriptions that GetMachines added.
        /// </summary>
        private void StopMachConnect()
        {
            Logger Logger = new Logger(this.GetType(), "StopMachConnect");
            Logger.Log_Debug("StopMachConnect begin");

            List<MillMachineAPI> machAPIs = MachineProcessHandler.Instance.MachineAPIs;
            if (machAPIs != null)
            {
                foreach (MillMachineAPI machAPI in machAPIs)
                {
                    if (machAPI != null)
                    {
                        machAPI.MachineDataChanged -= new MachineDataChangedHandler(OnMachineDataChanged);
                        machAPI.MachinesAdded -= new MachinesAddedHandler(OnMachinesAdded);
                        machAPI.MachinesRemoved -= new MachinesRemovedHandler(OnMachinesRemoved);
                    }
                }
            }
        }

        /// <summary>
        /// Events without a sender are ignored. Otherwise, the selected machine's status and tool
        /// stock bindings are triggered. If the magazine at index 0 (normally the current tool
        /// stock) is selected, the magazine list is rebuilt so it shows fresh data.
        /// </summary>
        private void OnMachineDataChanged(object sender)
        {
            Logger Logger = new Logger(this.GetType(), "OnMachineDataChanged");
            Logger.Log_Debug("OnMachineDataChanged begin");

            if (sender == null)
            {
                return;
            }

            if (SelectedItem != null)
            {
                SelectedItem.TriggerMachStatusChanged();
                SelectedItem.TriggerToolStockChanged();

                if ((MagazineCollection != null) && (MagazineCollection.Count > 0) &&
                    (SelectedMagazineItem == MagazineCollection[0]))
                {
                    Logger.Log_Debug("Current tool stock selected -> Trigger update");
                    mMagazineCollection = null;

                    NotifyPropertyChanged("MagazineCollection");

                    WindowUtil.WaitForRendering();

                    // The field is cleared directly so the setter below sees a change even if the
                    // rebuilt list returns the same object. This makes it discard and rebuild the
                    // cached entries.
                    mSelectedMagazineItem = null;
                    SelectedMagazineItem = ((MagazineCollection != null) && (MagazineCollection.Count > 0))
                        ? MagazineCollection[0] : null;
                }

                // Flags are only rechecked once the connection has a machine process.
                if ((SelectedItem.MachineConnect != null) &&
                    (SelectedItem.MachineConnect.MachineProcess != null))
                {
                    Logger.Log_Debug("Call CheckFlagProps");
                    CheckFlagProps();
                }
            }
        }

        /// <summary>
        /// Reconciles the machine list with the sending API, then refreshes as for a data change.
        /// </summary>
        private void OnMachinesAdded(object sender, List<string> machines)
        {
            Logger Logger = new Logger(this.GetType(), "OnMachinesAdded");
            Logger.Log_Debug("OnMachinesAdded begin");

            CheckMachineCollection(sender, machines);

            OnMachineDataChanged(sender);
        }

        /// <summary>
        /// Same handling as for added machines, because CheckMachineCollection handles additions
        /// and removals alike.
        /// </summary>
        private void OnMachinesRemoved(object sender, List<string> machines)
        {
            Logger Logger = new Logger(this.GetType(), "OnMachinesRemoved");
            Logger.Log_Debug("OnMachinesRemoved begin");

            CheckMachineCollection(sender, machines);

            OnMachineDataChanged(sender);
        }

        /// <summary>
        /// Merges the sender's current machine names into the list. Items of other APIs are kept.
        /// Items matched by name to a machine the sender still reports are kept. New names become
        /// new items at the end. Existing items keep their order. Example: [A(api1), B(api2)] with
        /// api2 now reporting only C becomes [A, C], with B dropped and C appended.
        /// </summary>
        private void CheckMachineCollection(object sender, List<string> machines)
        {
            Logger Logger = new Logger(this.GetType(), "CheckMachineCollection");
            Logger.Log_Debug("CheckMachineCollection begin");

            // Only a MillMachineAPI sender can be reconciled; anything else leaves the list
            // unchanged.
            MillMachineAPI machAPI = sender as MillMachineAPI;
            if (machAPI == null)
            {
                return;
            }

            bool changed = false;

            List<MachineConnectItem> collection = new List<MachineConnectItem>();
            List<MachineConnectItem> machItems = new List<MachineConnectItem>();

            if (Collection != null)
            {
                foreach (MachineConnectItem item in Collection)
                {
                    if (item != null)
                    {
                        collection.Add(item);

                        // Items whose connection has no MillMachineAPI are not kept here. They
                        // survive only if the sender reports a machine with their name.
                        if (item?.MachineConnect?.MachineAPI is MillMachineAPI itemMachAPI)
                        {
                            if (!itemMachAPI.Equals(machAPI))
                            {
                                machItems.Add(item);
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < machAPI.MachineCount; i++)
            {
                string name = machAPI.GetMachineName(i);
                if (!String.IsNullOrEmpty(name))
                {
                    bool present = false;
                    if (Collection != null)
                    {
                        // Matching is by name against the snapshot taken above, and the first item
                        // with that name is reused instead of creating a new one.
                        foreach (MachineConnectItem item in collection)
                        {
                            if ((item != null) && (item.Name == name))
                            {
                                machItems.Add(item);
                                present = true;
                                break;
                            }
                        }
                    }

                    if (!present)
                    {
                        machItems.Add(new MachineConnectItem(name, machAPI));
                        changed = true;
                    }
                }
            }

            // Walks the old order, so surviving items keep their positions. Any old item not in
            // machItems counts as a change.
            List<MachineConnectItem> machSortedItems = new List<MachineConnectItem>();
            foreach (MachineConnectItem item in collection)
            {
                if (item != null)
                {
                    if (machItems.Contains(item))
                    {
                        machSortedItems.Add(item);
                    }
                    else
                    {
                        changed = true;
                    }
                }
            }

            // Items not yet placed are the newly created ones, and they are appended after all
            // survivors.
            foreach (MachineConnectItem item in machItems)
            {
                if ((item != null) && (!machSortedItems.Contains(item)))
                {
                    machSortedItems.Add(item);
                    changed = true;
                }
            }

            // The collection is replaced only on a real change, so repeated events with the same
            // machines do not disturb the selection.
            if (changed)
            {
                Collection = new ObservableCollection<MachineConnectItem>(machSortedItems);
            }
        }

        /// <summary>
        /// CanTransfer is true only when the machine API supports tool setup and the machine
        /// process reports a free session. Any null along either chain yields false.
        /// </summary>
        private void CheckFlagProps()
        {
            Logger Logger = new Logger(this.GetType(), "CheckFlagProps");
            Logger.Log_Debug("CheckFlagProps begin");

            CanTransfer =
                (SelectedItem?.MachineConnect?.MachineAPI?.ToolSetupSupported) == true &&
                (ConnectInstance?.MachineProcess?.GetMachineState() == Sylenix.Dental.MachineState.FreeSession);

            if (SelectedItem != null)
            {
                SelectedItem.TriggerMachStatusChanged();
                SelectedItem.TriggerToolStockChanged();
            }
        }

        /// <summary>
        /// Selects the first machine whose name matches, if one is found, then replaces any earlier
        /// temporary magazine with one built from the given magazine.
        /// </summary>
        public void SetTakeAccrossMagazine(string machName, ToolMagazine magazine)
        {
            Logger Logger = new Logger(this.GetType(), "SetTakeAccrossMagazine");
            Logger.Log_Debug("SetTakeAccrossMagazine begin");

            if ((!String.IsNullOrEmpty(machName)) && (Collection != null))
            {
                foreach (MachineConnectItem item in Collection)
                {
                    if ((item != null) && (item.Name == machName))
                    {
                        SelectedItem = item;
                        break;
                    }
                }
            }

            // Runs on a null magazine or when a temporary magazine already exists. It removes that
            // temporary magazine and reselects index 0, so at most one temporary magazine is ever
            // in the list.
            if ((magazine == null) || (mTempMagazine != null))
            {
                if (MagazineCollection != null)
                {
                    if (mTempMagazine != null)
                    {
                        MagazineCollection.Remove(mTempMagazine);
                    }

                    mTempMagazine = null;

                    SelectedMagazineItem = (MagazineCollection.Count > 0) ? MagazineCollection[0] : null;

                    NotifyPropertyChanged("MagazineCollection");
                    NotifyPropertyChanged("SelectedMagazineItem");
                }
            }

            // A null magazine only removes the temporary magazine; no new one is built.
            if (magazine == null)
            {
                return;
            }

            // Builds one slot per position 1..N, where N is the entry count of the magazine
            // selected at this point. For each position, every entry of the given magazine with
            // that Position is taken; an empty position gets a blank placeholder. Example: N = 3
            // and entries at positions 1 and 3 give [entry 1, blank 2, entry 3]. Entries at
            // positions above N are dropped.
            List<MagazineEntry> entries = new List<MagazineEntry>();
            // The loop runs from position 1, so a magazine whose entries are numbered from 0 loses
            // its position 0 entry.
            int entryCount = ((SelectedMagazineEntries != null) ? SelectedMagazineEntries.Count : 0);
            for (int i = 1; i <= entryCount; i++)
            {
                bool present = false;
                if (magazine.Entries != null)
                {
                    foreach (MagazineEntry entry in magazine.Entries)
                    {
                        if ((entry != null) && (entry.Position == i))
                        {
                            entries.Add(entry);
                            present = true;
                        }
                    }
                }

                if (!present)
                {
                    // Blank slot carrying only its position, with every other value zero or empty.
                    entries.Add(MagazineEntry.Create(String.Empty, i, 0, 0, 0.0d, 0.0d, TimeSpan.Zero, TimeSpan.Zero, 0U, 0U));
                }
            }
            mTempMagazine = ToolMagazine.Create(MultiLanguageUtil.TranslateStringID("MachineConnect_TempMagazine", "Temporary magazine"), entries);

            if ((MagazineCollection != null) && (MagazineCollection.Count > 0))
            {
                // Inserting at index 1 keeps the current tool stock at index 0. If the magazine
                // list is empty, the temporary magazine is kept in the field but is neither shown
                // nor selected.
                MagazineCollection.Insert(1, mTempMagazine);

                SelectedMagazineItem = (MagazineCollection.Count > 1) ? MagazineCollection[1] : null;
            }

            NotifyPropertyChanged("MagazineCollection");
            NotifyPropertyChanged("SelectedMagazineItem");
        }

        /// <summary>
        /// Does nothing unless the entry list is available. Any previous worker is detached and
        /// disposed first, so each call runs one worker with one set of handlers.
        /// </summary>
        public void TryTransferToolStock()
        {
            Logger Logger = new Logger(this.GetType(), "TryTransferToolStock");
            Logger.Log_Debug("TryTransferToolStock begin");

            if (SelectedMagazineEntries != null)
            {
                if (mTransToolsProcess != null)
                {
                    if (transToolsDoWorkDelegate != null)
                    {
                        mTransToolsProcess.DoWork -= transToolsDoWorkDelegate;
                    }
                    if (transToolsRunWorkerCompletedDelegate != null)
                    {
                        mTransToolsProcess.RunWorkerCompleted -= transToolsRunWorkerCompletedDelegate;
                    }
                    mTransToolsProcess.Dispose();
                }

                // The worker is bound to the toolbar content panel of the main window, which this
                // code expects to be a MachineConnectWindow.
                mTransToolsProcess = new WaitForProcess((Globals.GetInstance().GetMainAppWindow() as MachineConnectWindow).MachineConnectToolbarContentPanel);

                transToolsDoWorkDelegate = (s, e) =>
                {
                    try
                    {
                        // The entries are copied into a new list before the transfer. Afterwards
                        // the API's data is collected again so the machine's new tool stock can be
                        // read.
                        IEnumerable<MagazineEntry> entries = SelectedMagazineEntries;
                        SelectedItem.TryTransferToolConfig(new List<MagazineEntry>(entries));

                        if (ConnectInstance?.MachineAPI is MillMachineAPI machAPI)
                        {
                            machAPI.CollectAPIdata();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are not rethrown. They are reported through the worker's
                        // ProcessMessage with the exception text appended.
                        mTransToolsProcess.ProcessMessage.SetInfo(false,
                            MultiLanguageUtil.TranslateStringID("MeshReducer_Process_ProcessFailed", "Error while processing mesh reducing.")
                            + "\n" + ex.Message);
                    }
                };
                mTransToolsProcess.DoWork += transToolsDoWorkDelegate;

                // When the worker finishes, the tool stock binding is triggered, the magazine list
                // is rebuilt and index 0 is selected again, so the view shows the stock after the
                // transfer.
                transToolsRunWorkerCompletedDelegate = (s, e) =>
                {
                    SelectedItem.TriggerToolStockChanged();

                    mMagazineCollection = null;

                    NotifyPropertyChanged("MagazineCollection");

                    WindowUtil.WaitForRendering();

                    SelectedMagazineItem = (MagazineCollection != null) && (MagazineCollection.Count > 0)
                        ? MagazineCollection[0] : null;
                };
                mTransToolsProcess.RunWorkerCompleted += transToolsRunWorkerCompletedDelegate;

                mTransToolsProcess.StartWorker();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Backing value for CanTransfer, computed by CheckFlagProps.
        /// </summary>
        private bool mCanTransfer = false;

        public bool CanTransfer
        {
            get { return mCanTransfer; }
            // Announces every assignment, even when the value is unchanged.
            set
            {
                mCanTransfer = value;
                NotifyPropertyChanged("CanTransfer");
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling member's name. A null or empty
        /// name is ignored rather than raised as an "all properties changed" notification.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (String.IsNullOrEmpty(propertyName))
            {
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
