/*
 * Backs a machine-connect page that lists NC calculations, lets the user pick one and send it to a
 * milling machine. Items are loaded from NcDatabaseManager or added when the file watcher reports
 * a new entry file, and each is matched to an item in Collection by entry file, connect instance
 * or machine name. Events from the watcher, from the MachineProcessHandler singleton and from the
 * machine APIs update those items. Changing SelectedItem rewires the handlers on the selected
 * item's connect through InitProcess, which then reruns CheckEnvironment to recompute CanConfirm,
 * CanGoToMachineSetup, CanCancelJob and EnvStatusMsg for binding. The expected call order is
 * constructor, OnLoadedFirst, OnLoaded on each load, and OnClosing, which removes every
 * subscription that the earlier steps made.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;

using zalviNor.Utilities;

using Sylenix.Dental;
using Sylenix.Utils;

using talneZo.DataBinding;
using talneZo.Calculation;
using talneZo.Machine;

using landaRex;

using InfoBox;

namespace talneZo.Controls
{
    public partial class MachineConnectViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Asks the host to bring a page to the front; in this class it is raised only with the id
        /// "calculation", when a new calculation item is found.
        /// </summary>
        public delegate void PageFocusRequestHandler(string pageId);
        public event PageFocusRequestHandler PageFocusRequestEvent;

        private string mHeader;
        private string mEnvStatusMsg = string.Empty;
        /// <summary>
        /// Bound list of calculation items. The constructor creates it empty and GetCalculations
        /// replaces it with a new instance, so handlers read it through Collection and check it for
        /// null.
        /// </summary>
        private ObservableCollection<NcConnectItem> mCollection;
        /// <summary>
        /// Current item. The SelectedItem setter attaches and detaches its PropertyChanged handler
        /// and the handlers on its connect, so assignments must go through the property to keep
        /// those subscriptions in step.
        /// </summary>
        private NcConnectItem mSelectedItem;
        /// <summary>
        /// Cleared on every selection change and set to true in CheckEnvironment once the machine
        /// constraints pass.
        /// </summary>
        private bool mSelectedItemToolCheckValid;
        private MagazineEntryItem mToolSelectedMagazineEntry;
        private bool mIsSelectedItemValid;
        private bool mShowActiveProcsOnTop;
        /// <summary>
        /// Created only when the view model is built without a preset item; OnClosing detaches it
        /// and disposes it.
        /// </summary>
        private ProcessFileWatcher mProcessFileWatcher;
        /// <summary>
        /// Starts true; the constructor turns it off when a single item is handed in, which hides
        /// the list of recent calculations.
        /// </summary>
        private bool mRecentCalculationsEnabled = true;
        private bool mCanGoToMachineSetup;
        private bool mCanConfirm;
        private bool mCanCancelJob;
        private MagazineEntry mHighlightMagazineEntry;

        /// <summary>
        /// Disposes any earlier watcher before its replacement is created, then hooks the changed
        /// and deleted callbacks; OnClosing removes the same two handlers.
        /// </summary>
        private void InitProcessFileWatcher()
        {
            Logger log = new Logger(GetType(), "InitProcessFileWatcher");
            log.Log_Debug("InitProcessFileWatcher begin");

            this.mProcessFileWatcher?.Dispose();
            this.mProcessFileWatcher = new ProcessFileWatcher();
            this.mProcessFileWatcher.NcInfoFileChanged += OnNcInfoFileChanged;
            this.mProcessFileWatcher.NcInfoFileDeleted += OnNcInfoFileDeleted;
        }

        /// <summary>
        /// Handles a new or changed NC info file: it finds the database entry for the path, passes
        /// the status to the connect of an existing item, or else adds a new item and selects it.
        /// The body runs through Dispatcher.Invoke on the application's UI thread, where the bound
        /// collection and the selection are changed.
        /// </summary>
        private void OnNcInfoFileChanged(string filepath)
        {
            Logger logger = new Logger(GetType(), "OnNcInfoFileChanged");
            logger.Log_Debug("OnNcInfoFileChanged begin");

            // A null or empty path is ignored before any dispatcher work.
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }

            System.Windows.Application.Current.Dispatcher.Invoke(delegate {
                string ncInfofile = string.Empty;
                bool alreadyContained = false;
                NcConnectItem existingInstance = null;
                NcDatabaseManager ncDBManager = new NcDatabaseManager();
                // A null result means the path is not a known entry file: nothing matches,
                // currentConnect stays null, and the add step below is skipped, so the event has
                // no effect.
                NcDatabaseManagerItem item = ncDBManager.GetItemByEntryFile(filepath);
                if (item != null)
                {
                    // Entries without a machine-tool name are dropped at once, before any status
                    // is forwarded and before any item is added.
                    if (String.IsNullOrEmpty(item.MachinetoolName))
                    {
                        return;
                    }

                    if (this.Collection != null)
                    {
                        foreach (NcConnectItem connectItem in this.Collection)
                        {
                            if (connectItem != null)
                            {
                                // Items are matched by EntryFile. ncInfofile is set only on a
                                // match, so for a new item the File.Exists check below is false
                                // and no status is forwarded.
                                if (connectItem.EntryFile == item.EntryFile)
                                {
                                    logger.Log_Debug("Instance is already included here");
                                    alreadyContained = true;
                                    ncInfofile = item.NcInfoFile;
                                    existingInstance = connectItem;
                                    break;
                                }
                            }
                        }
                    }
                }

                MillMachineConnect currentConnect = existingInstance?.MachineItem?.MachineConnect;
                if (currentConnect != null && File.Exists(ncInfofile))
                {
                    logger.Log_Debug("Call NCCalculationStatusChanged");
                    // The first argument is true when the watched path ends in "progress",
                    // compared ordinally and case-sensitively: "job.nc.progress" gives true and
                    // "job.nc" gives false. The connect receives the item's NcInfoFile, not the
                    // watched path.
                    currentConnect.NCCalculationStatusChanged(filepath.EndsWith("progress", StringComparison.Ordinal), ncInfofile);
                }
                
                // A known item stops here; it is neither added again nor reselected.
                if (alreadyContained)
                {
                    logger.Log_Debug("Is already contained");
                    return;
                }

                if (item != null)
                {
                    // The focus request goes out before the item is added and selected.
                    this.PageFocusRequestEvent?.Invoke("calculation");

                    logger.Log_Debug("Create new NcConnectItem");
                    NcConnectItem newNcConnectItem = new NcConnectItem(item);
                    // The Add already raises CollectionChanged. Setting SelectedItem afterwards
                    // runs InitProcess for the new item, which attaches its connect and runs the
                    // environment checks.
                    this.Collection.Add(newNcConnectItem);
                    this.NotifyPropertyChanged("Collection");
                    this.SelectedItem = newNcConnectItem;
                }

                return;
            });
        }

        /// <summary>
        /// Handles a deleted entry file. It finds the item whose EntryFile equals the path exactly
        /// and, if that item has an active process, either removes the queued job or cancels the
        /// job on the machine. The item stays in Collection, and the flags are recomputed
        /// afterwards.
        /// </summary>
        private void OnNcInfoFileDeleted(string filepath)
        {
            Logger logger = new Logger(GetType(), "OnNcInfoFileDeleted");
            logger.Log_Debug("OnNcInfoFileDeleted begin");

            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }

            System.Windows.Application.Current.Dispatcher.Invoke(delegate
            {
                string ncInfofile = string.Empty;
                NcConnectItem existedInstance = null;
                NcDatabaseManager ncDBManager = new NcDatabaseManager();
                if (this.Collection != null)
                {
                    foreach (NcConnectItem connectItem in this.Collection)
                    {
                        if (connectItem != null)
                        {
                            if (connectItem.EntryFile == filepath)
                            {
                                logger.Log_Debug(string.Format(@"Found item - path='{0}'", filepath));

                                ncInfofile = filepath;
                                existedInstance = connectItem;
                                break;
                            }
                        }
                    }
                }

                MillMachineConnect currentConnect = existedInstance?.MachineItem?.MachineConnect;
                // Items without a connect or without an active process are left alone; only the
                // environment check below runs.
                if (existedInstance != null && currentConnect != null && existedInstance.IsProcessActive)
                {
                    // remove pending job in queue if not running
                    if (!existedInstance.IsOnMachine)
                    {
                        // The queued job is removed from the handler first, and only then is the
                        // machine item told that it was cancelled.
                        MachineProcessHandler.Instance.RemoveProcessFromConnect(currentConnect);

                        if (existedInstance.MachineItem != null)
                        {
                            logger.Log_Debug("Call ProcessCancelled");
                            existedInstance.MachineItem.ProcessCancelled();
                        }
                    }
                    else
                    {
                        // A job already on the machine is cancelled only if the connect reports
                        // that its process has started; otherwise no request is sent.
                        if (currentConnect.ProcessStarted)
                        {
                            logger.Log_Debug("Call CancelProcess");
                            currentConnect.CancelProcess();
                        }
                    }
                }

                // Runs for every non-empty path, even when no item matched, so the status flags
                // follow the deletion.
                this.CheckEnvironment();
                return;
            });
        }

        /// <summary>
        /// Works in two modes. With a given item, the recent list is disabled and only that item is
        /// selected: Collection stays empty and no watcher starts. With null, all calculations are
        /// loaded, the item named in Globals.CalcInfoFile is preselected and the file watcher is
        /// started.
        /// </summary>
        public MachineConnectViewModel(NcConnectItem ncConnect)
        {
            // Must exist before SelectedItem or GetCalculations run, because GetCalculations calls
            // Clear on it and the handlers iterate it.
            this.mCollection = new ObservableCollection<NcConnectItem>();

            if (ncConnect != null)
            {
                this.RecentCalculationsEnabled = false;
                this.SelectedItem = ncConnect;
            }
            else
            {
                // Loading has to come before SelectPresetCalculation, which searches the loaded
                // Collection for the preset file.
                this.GetCalculations();
                this.SelectPresetCalculation();
                this.InitProcessFileWatcher();
            }

            //init outputPath
            MachineWriter.SetDirectory();
        }

        /// <summary>
        /// Subscribes this instance to the process-handler singleton, to every machine API and to
        /// the static NcConnectItem event. An event source holds a reference to each subscriber, so
        /// every subscription made here must be matched by the removal in OnClosing or the instance
        /// keeps receiving calls after the page closes.
        /// </summary>
        public void OnLoadedFirst()
        {
            Logger log = new Logger(GetType(), "OnLoadedFirst");
            log.Log_Debug("OnLoadedFirst begin");

            MachineProcessHandler.Instance.MachineConnectStatusChanged += this.OnMachineConnectStatusChanged;
            MachineProcessHandler.Instance.MachineConnectProgressChanged += this.OnMachineConnectProgressChanged;
            MachineProcessHandler.Instance.IsOnMachineChanged += this.OnIsOnMachineChanged;
            MachineProcessHandler.Instance.MachineQueueChanged += this.OnMachineQueueChanged;
            MachineProcessHandler.Instance.ConnectQueueCancelled += this.OnConnectQueueCancelled;

            List<MillMachineAPI> machineAPIs = MachineProcessHandler.Instance.MachineAPIs;
            if (machineAPIs!=null)
            {
                foreach (MillMachineAPI api in machineAPIs)
                {
                    if (api != null)
                    {
                        api.MachinesAdded += this.OnMachinesAdded;
                        api.MachinesRemoved += this.OnMachinesRemoved;

                        log.Log_Debug(string.Format(@"Call Initialize for API '{0}'", api.InterfaceName));
                        // The add and remove handlers are attached before Initialize, so any
                        // machines it reports are already handled by OnMachinesAdded.
                        api.Initialize();
                    }
                }
            }

            NcConnectItem.InvalidNcConnectItemDetected += OnInvalidNcConnectItemDetected;

            // Raised again so the view picks up the value set in the constructor.
            NotifyPropertyChanged("RecentCalculationsEnabled");
        }

        /// <summary>
        /// Runs on every load: it re-notifies the selection and reruns the environment checks, so
        /// the flags and the message match the machine state at that moment.
        /// </summary>
        public void OnLoaded()
        {
            this.NotifyPropertyChanged("SelectedItem");

            this.CheckEnvironment();
        }

        public void OnUnloaded()
        {
        }

        /// <summary>
        /// Undoes the setup: the file watcher, the running process of the selected connect, the
        /// connect handlers, the selected item's handler, then the singleton, API and static
        /// subscriptions. StopProcess is called while the connect handlers are still attached.
        /// </summary>
        public void OnClosing()
        {
            Logger log = new Logger(GetType(), "OnClosing");
            log.Log_Debug("OnClosing begin");

            if (mProcessFileWatcher != null)
            {
                mProcessFileWatcher.NcInfoFileChanged -= OnNcInfoFileChanged;
                mProcessFileWatcher.NcInfoFileDeleted -= OnNcInfoFileDeleted;
                mProcessFileWatcher.Dispose();
                mProcessFileWatcher = null;
            }

            if(this.ConnectInstance != null)
            {
                log.Log_Debug("Call StopProcess for ConnectInstance");
                // Only the connect of the selected item is stopped; connects of other items in
                // Collection are not touched here.
                this.ConnectInstance.StopProcess();
            }

            MillMachineConnect connect = this.ConnectInstance;
            if (connect != null)
            {
                connect.MachineStatusChanged -= this.OnMachineStatusChanged;
                connect.MachineDataChanged -= this.OnMachineDataChanged;
                connect.MachineProgressChanged -= this.OnMachineProgressChanged;
            }

            if (mSelectedItem != null)
            {
                mSelectedItem.PropertyChanged -= this.OnSelectedItem_PropertyChanged;
            }

            MachineProcessHandler.Instance.MachineConnectStatusChanged -= this.OnMachineConnectStatusChanged;
            MachineProcessHandler.Instance.IsOnMachineChanged -= this.OnIsOnMachineChanged;
            MachineProcessHandler.Instance.MachineConnectProgressChanged -= this.OnMachineConnectProgressChanged;
            MachineProcessHandler.Instance.MachineQueueChanged -= this.OnMachineQueueChanged;
            MachineProcessHandler.Instance.ConnectQueueCancelled -= this.OnConnectQueueCancelled;

            List<MillMachineAPI> machineAPIs = MachineProcessHandler.Instance.MachineAPIs;
            if (machineAPIs != null)
            {
                foreach (MillMachineAPI api in machineAPIs)
                {
                    if (api != null)
                    {
                        api.MachinesAdded -= this.OnMachinesAdded;
                        api.MachinesRemoved -= this.OnMachinesRemoved;
                    }
                }
            }

            NcConnectItem.InvalidNcConnectItemDetected -= OnInvalidNcConnectItemDetected;
        }


        /// <summary>
        /// Shared refresh path used by the connect's data event, by machine add and remove, and
        /// directly by InitProcess. It recomputes the environment flags first and then whether the
        /// job can be cancelled; the sender is not used.
        /// </summary>
        private void OnMachineDataChanged(object sender)
        {
            Logger log = new Logger(GetType(), "OnMachineDataChanged");
            log.Log_Debug("OnMachineDataChanged begin");

            this.CheckEnvironment();

            this.CheckMachineStatusDependent();
        }


        /* CheckEnvironment steps:
         *   1. find machines (supporting the chosen calculation)
         *   2. check machine constraints (specific for cyrelio implementations)
         *   3. find tools in machine
         *   4. check tool wear */
        private void CheckEnvironment()
        {
            Logger log = new Logger(GetType(), "CheckEnvironment");
            log.Log_Debug("CheckEnvironment begin");

            // Read once at entry. The first value decides which constraint check applies and
            // whether machine setup may be enabled; the second blocks CanConfirm in the finally
            // block.
            bool machineHasActiveProcess = MachineProcessHandler.Instance?.MachineHasActiveProcess(this.ConnectInstance) ?? false;
            bool anyMachineConnectStarted = ConnectInstance?.IsInProcess ?? false;
            bool errorOccured = false;
            // Starts true and is cleared by every early return. The finally block sets CanConfirm
            // = actionStarted && !anyMachineConnectStarted, which overrides each branch's own
            // assignment. For example, when all checks pass and no connect is in process,
            // CanConfirm is true; when all checks pass but a connect is in process, it is false.
            bool actionStarted = true;
            // Becomes true only once the tool step is reached. On any earlier exit the finally
            // block still runs both tool checks so the tool list is refreshed, and their results
            // are discarded.
            bool toolCheckValid = false;
            try
            {
                // With nothing selected, errorOccured stays false, so the finally block clears the
                // message.
                if (this.SelectedItem == null)
                {
                    log.Log_Debug("No item selected");
                    this.CanConfirm = false;
                    this.CanGoToMachineSetup = false;
                    actionStarted = false;
                    return;
                }

                // The removed and failed checks apply only once a cyrelio is attached.
                // Otherwise the method goes straight on to finding machines.
                if (this.SelectedItem.MachineItem != null && this.SelectedItem.MachineItem.MachineConnect != null)
                {
                    // A removed calculation is reported before a failed one; both checks are
                    // skipped when no connect is attached.
                    if (!this.SelectedItem.CalcDataExists)
                    {
                        this.CanConfirm = false;
                        this.CanGoToMachineSetup = false;
                        this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("MachineConnect_Calculation_Removed", "Calculation was removed.");
                        errorOccured = true;
                        actionStarted = false;
                        return;
                    }
                    else
                    {
                        if (this.SelectedItem.CalcStatusFailed)
                        {
                            this.CanConfirm = false;
                            this.CanGoToMachineSetup = false;
                            this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("MachineConnect_Calculation_Failed", "Calculation failed.");
                            errorOccured = true;
                            actionStarted = false;
                            return;
                        }
                    }
                }

                // May switch SelectedItem.MachineItem to the first machine found, so
                // ConnectInstance after this call can differ from the one read at the top of the
                // method.
                int nMachines = this.FindMachines();
                if (nMachines == 0)
                {
                    log.Log_Debug("No machine available");
                    this.CanConfirm = false;
                    this.CanGoToMachineSetup = false;
                    this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("Form_MachConnect_Setup_NoMachine",
                        "No machine available. Please switch on the machine.");
                    errorOccured = true;
                    actionStarted = false;
                    return;
                }

                log.Log_Debug("Call CheckMachineConstraints");
                string failMessage = string.Empty;
                // The connect fills failMessage; when there is no connect, CheckMachineConstraints
                // supplies the no-machine text. ErrorToString feeds only the log line, not the
                // message shown to the user.
                if (!this.CheckMachineConstraints(machineHasActiveProcess, ref failMessage))
                {
                    string errorString = this.ErrorToString();
                    log.Log_Debug(failMessage + ": " + errorString);
                    this.CanConfirm = false;
                    this.CanGoToMachineSetup = false;
                    this.EnvStatusMsg = failMessage;
                    errorOccured = true;
                    actionStarted = false;
                    return;
                }

                if (!mSelectedItemToolCheckValid)
                {
                    mSelectedItemToolCheckValid = true;
                }

                // Machine setup is enabled only when no process is active on the machine and the
                // API supports tool setup. While a process is active, CanGoToMachineSetup keeps
                // its previous value.
                if (!machineHasActiveProcess)
                {
                    log.Log_Debug("Check magazineSupported");
                    this.CanGoToMachineSetup = this.SelectedItem?.MachineItem?.MachineConnect?.MachineAPI?.ToolSetupSupported ?? false;
                }

                log.Log_Debug("Call FindToolsInMachine");
                toolCheckValid = true;
                // On a tool failure CanGoToMachineSetup is left as set above, so setup stays
                // reachable while confirming is blocked.
                if (!this.FindToolsInMachine())
                {
                    log.Log_Debug("Needed tools do not match.");
                    this.CanConfirm = false;
                    this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("Form_MachConnect_ToolsMissing",
                        "Needed tools do not match. Please check tool stock.");
                    errorOccured = true;
                    actionStarted = false;
                    return;
                }

                log.Log_Debug("Call CheckToolWear");
                // Runs after FindToolsInMachine has refreshed the tool list; CheckToolWear reads
                // that list without refreshing it.
                if (!this.CheckToolWear())
                {
                    log.Log_Debug("At least one tool reached the replace time.");
                    this.CanConfirm = false;
                    this.EnvStatusMsg = MultiLanguageUtil.TranslateStringID("Form_MachConnect_ToolWearExpired",
                        "At least one tool reached the replace time. Please check tool stock.");
                    errorOccured = true;
                    actionStarted = false;
                    return;
                }
            }
            finally
            {
                if (!toolCheckValid)
                {
                    this.FindToolsInMachine();
                    this.CheckToolWear();
                }

                // Any run that ends without an error clears the message; a failed run keeps the
                // text it set.
                if (!errorOccured)
                {
                    this.EnvStatusMsg = string.Empty;
                }
                
                this.CanConfirm = actionStarted && !anyMachineConnectStarted;
            }
        }

        /// <summary>
        /// Returns the number of machines that SelectedItem.FindMachines reports, or 0 when nothing
        /// is selected. The item keeps its current machine if it is still in MachineCollection and
        /// otherwise falls back to the first entry: with machine "A" chosen and a collection of [B,
        /// C], MachineItem becomes B. If the machine is unchanged, "SelectedItem" is re-notified
        /// instead so bindings refresh.
        /// </summary>
        private int FindMachines()
        {
            Logger log = new Logger(GetType(), "FindMachines");
            log.Log_Debug("FindMachines begin");

            MachineConnectItem selectedMachine = this.SelectedItem?.MachineItem;
            log.Log_Debug(string.Format(@"Selected Machine:{0}", selectedMachine != null ? selectedMachine.Name : "null"));

            if (this.SelectedItem != null)
            {
                int machineFound = this.SelectedItem.FindMachines();
                log.Log_Debug(string.Format(@"Machine Count: {0}", machineFound));

                if (machineFound > 0)
                {
                    selectedMachine = this.SelectedItem?.MachineItem;
                    if (selectedMachine == null || !(this.SelectedItem.MachineCollection?.Contains(selectedMachine) ?? false))
                    {
                        selectedMachine = this.SelectedItem.MachineCollection[0];
                    }

                    if (this.SelectedItem.MachineItem != selectedMachine)
                    {
                        this.SelectedItem.MachineItem = selectedMachine;
                    }
                    else
                    {
                        this.NotifyPropertyChanged("SelectedItem");
                    }
                }

                log.Log_Debug("FindMachines end");
                return machineFound;
            }

            log.Log_Debug("FindMachines end");
            return 0;
        }

        /// <summary>
        /// Picks the queue check when the machine already has an active process and the initial
        /// check otherwise. The connect's out message overwrites msg; without a connect it returns
        /// false with the no-machine text.
        /// </summary>
        private bool CheckMachineConstraints(bool machineHasActiveProcess, ref string msg)
        {
            Logger log = new Logger(GetType(), "CheckMachineConstraints");
            log.Log_Debug("CheckMachineConstraints begin");

            if(this.ConnectInstance != null)
            {
                if (machineHasActiveProcess)
                {
                    log.Log_Debug("Call ConstraintsValidInqueue");
                    return this.ConnectInstance.ConstraintsValidInqueue(out msg);
                }
                else
                {
                    log.Log_Debug("Call ConstraintsValidInitial");
                    return this.ConnectInstance.ConstraintsValidInitial(out msg);
                }
            }

            msg = MultiLanguageUtil.TranslateStringID(@"Form_MachConnect_Setup_NoMachine", "No machine available. Please switch on the machine.");
            return false;
        }

        /// <summary>
        /// Tells the selected item to refresh its machine data, then fails on the first tool entry
        /// that is needed but not available. Returns true without a machine item, leaving that case
        /// for FindMachines to report.
        /// </summary>
        private bool FindToolsInMachine()
        {
            Logger log = new Logger(GetType(), "FindToolsInMachine");
            log.Log_Debug("FindToolsInMachine begin");

            if (this.SelectedItem?.MachineItem == null)
            {
                return true;
            }

            log.Log_Debug("Call SelectedItem.MachineDataChanged");
            this.SelectedItem.MachineDataChanged();

            if (this.SelectedItem?.ToolCollection != null)
            {
                foreach (MagazineEntryItem item in this.SelectedItem.ToolCollection)
                {
                    if (item != null)
                    {
                        // For example, an entry that is used and not available fails the check; an
                        // entry flagged IsExtendedEmpty is skipped even if it is used; unused
                        // entries never fail it.
                        if ((!item.IsExtendedEmpty && item.IsUsed && !item.IsAvailable))
                        {
                            log.Log_Debug("Item is not available -> false");
                            return false;
                        }
                    }
                }
            }

            log.Log_Debug("Find tools success -> true");
            return true;
        }

        /// <summary>
        /// Fails on the first tool that is past its lifetime and not empty; an empty slot over
        /// lifetime is ignored. Returns true without a machine item or without a tool list.
        /// </summary>
        private bool CheckToolWear()
        {
            Logger log = new Logger(GetType(), "CheckToolWear");
            log.Log_Debug("CheckToolWear begin");

            if (this.SelectedItem?.MachineItem == null)
            {
                log.Log_Debug("No machine available - No tools to be checked");
                return true;
            }

            if (this.SelectedItem?.ToolCollection != null)
            {
                foreach (MagazineEntryItem item in this.SelectedItem.ToolCollection)
                {
                    if (item != null)
                    {
                        if ((item.IsOverLifetime && !item.IsEmpty))
                        {
                            log.Log_Debug("IsOverLifetime=true + ItemEmpty=false -> false");
                            return false;
                        }
                    }
                }
            }

            log.Log_Debug("CheckToolWear OK -> true");
            return true;
        }

        /// <summary>
        /// Joins the connect's non-empty error texts with ", ": ["E1", "", "E2"] gives "E1, E2".
        /// Returns an empty string without a connect or when the list is null.
        /// </summary>
        private string ErrorToString()
        {
            if (this.ConnectInstance != null)
            {
                List<string> errorMsgs = this.ConnectInstance.MachineErrorToString();
                if(errorMsgs != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string msg in errorMsgs)
                    {
                        if (!String.IsNullOrEmpty(msg))
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(@", ");
                            }

                            sb.Append(msg);
                        }
                    }

                    return sb.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A job can be cancelled when the selected item is queued, meaning its process is active
        /// but not yet on the machine, or when the connect's machine process reports any state
        /// other than unknown.
        /// </summary>
        private void CheckMachineStatusDependent()
        {
            Logger log = new Logger(GetType(), "CheckMachineStatusDependent");
            log.Log_Debug("CheckMachineStatusDependent begin");

            bool canCancel = false;

            if(this.SelectedItem != null)
            {
                if (this.SelectedItem.IsProcessActive && !this.SelectedItem.IsOnMachine)
                {
                    log.Log_Debug(@"Pending calculation in queue - > Can always be cancelled");
                    canCancel = true;
                }
            }

            if (!canCancel)
            {
                if(this.ConnectInstance != null && this.ConnectInstance.MachineProcess != null)
                {
                    if(this.ConnectInstance.MachineProcess.GetMachineState() != Sylenix.Dental.MachineState.stateUnknown)
                    {
                        log.Log_Debug(@"Machine state != Unknown - > Can cancel");
                        canCancel = true;
                    }
                }
            }


            log.Log_Debug(string.Format(@"set canCancelJob to '{0}'", canCancel));
            this.CanCancelJob = canCancel;
        }

        /// <summary>
        /// Subscribed and unsubscribed together with the other connect events, but takes no action.
        /// </summary>
        private void OnMachineStatusChanged(object sender, Sylenix.Dental.MachineConnect machStatus)
        {
        }

        /// <summary>
        /// Fires only for the selected item's connect, since InitProcess attaches it there; only
        /// the part index is used, to highlight that part.
        /// </summary>
        private void OnMachineProgressChanged(object sender, string message, string jobName, int partIdx,
            System.TimeSpan timePassed, System.TimeSpan timeRemain, uint percentCompleted)
        {
            this.SelectedItem?.HighlightPart(partIdx);
        }

        /// <summary>
        /// Adding and removing machines both trigger the same full refresh; the lists of machine
        /// names are not read.
        /// </summary>
        private void OnMachinesAdded(object sender, List<string> machines)
        {
            this.OnMachineDataChanged(sender);
        }

        private void OnMachinesRemoved(object sender, List<string> machines)
        {
            this.OnMachineDataChanged(sender);
        }

        /// <summary>
        /// Finds the first item in Collection whose connect is this instance by reference and
        /// clears its error flag for every status. Cancelled and fatal errors end the process and
        /// mark the item done; ended also moves the database to the machined folder and removes the
        /// item; error sets ErrorExist; other statuses only log. A status from a connect with no
        /// item changes nothing.
        /// </summary>
        private void OnMachineConnectStatusChanged(MillMachineConnect machineConnect, MachineConnect status)
        {
            Logger log = new Logger(GetType(), "OnMachineConnectStatusChanged");
            log.Log_Debug("OnMachineConnectStatusChanged begin");

            if (machineConnect == null)
            {
                return;
            }

            NcConnectItem ncItem = null;
            if (this.Collection != null)
            {
                foreach (NcConnectItem it in this.Collection)
                {
                    if (it?.MachineItem?.MachineConnect != null && it.MachineItem.MachineConnect == machineConnect)
                    {
                        log.Log_Debug("ncItem found");
                        ncItem = it;
                        break;
                    }
                }
            }

            if (ncItem != null)
            {
                log.Log_Debug("set ErrorExist to 'false'");
                ncItem.ErrorExist = false;
            }

            switch(status)
            {
                case MachineConnect.statusCancelled:
                    log.Log_Debug(@"status => Cancelled");
                    if (ncItem != null)
                    {
                        if (ncItem.MachineItem != null)
                        {
                            log.Log_Debug("Call ProcessEnded");
                            ncItem.MachineItem.ProcessEnded();
                        }

                        ncItem.ProcessDone = true;
                    }
                    break;

                case MachineConnect.statusEnded:
                    log.Log_Debug(@"status => Ended");
                    if (ncItem != null)
                    {
                        try
                        {
                            string ncInfoFile = ncItem.NcInfoFile;
                            // If the info file is missing, the ".progress" suffix is stripped and
                            // the check repeated, so "x.nc.progress" becomes "x.nc". That result
                            // only decides whether the move is tried; the move receives the item's
                            // NcInfoFile.
                            if (!File.Exists(ncInfoFile))
                            {
                                ncInfoFile = ncInfoFile.Replace(@".progress", string.Empty);
                            }

                            if (File.Exists(ncInfoFile))
                            {
                                NcDatabaseManager dbHandler = new NcDatabaseManager();
                                log.Log_Debug(@"Try move to machined folder");
                                dbHandler.MoveModelDatabaseToMachined(ncItem.NcInfoFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
                        }

                        if (ncItem.MachineItem != null)
                        {
                            log.Log_Debug("Call ProcessEnded");
                            ncItem.MachineItem.ProcessEnded();
                        }

                        log.Log_Debug("Set ProcessDone to 'true'");
                        ncItem.ProcessDone = true;

                        // The selected item is deselected before it is removed, so the setter
                        // detaches its handlers and connect events first.
                        if (ncItem == this.SelectedItem)
                        {
                            log.Log_Debug("Unselect and remove");
                            NcConnectItem item = this.SelectedItem;
                            this.SelectedItem = null;

                            if (this.Collection != null)
                            {
                                if (item != null)
                                {
                                    log.Log_Debug("Remove selected item");
                                    this.Collection.Remove(item);
                                }

                                this.NotifyPropertyChanged("Collection");
                            }
                        }
                        else
                        {
                            log.Log_Debug("Search in Collection");
                            if (this.Collection != null)
                            {
                                foreach (NcConnectItem it in this.Collection)
                                {
                                    if (it != null && ncItem == it)
                                    {
                                        log.Log_Debug("Remove selected item");
                                        // The loop breaks right after Remove, because moving the
                                        // enumerator on after the collection has changed would
                                        // throw.
                                        this.Collection.Remove(it);
                                        this.NotifyPropertyChanged("Collection");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case MachineConnect.statusError: 
                    log.Log_Debug(@"status => Error");
                    if (ncItem != null)
                    {
                        log.Log_Debug("Set ErrorExist to 'true'");
                        ncItem.ErrorExist = true;
                    }
                    break;

                case MachineConnect.statusFatalError:
                    log.Log_Debug(@"status => ErrorFatal");
                    if (ncItem != null)
                    {
                        if (ncItem.MachineItem != null)
                        {
                            log.Log_Debug("Call ProcessEnded");
                            ncItem.MachineItem.ProcessEnded();
                        }

                        ncItem.ProcessDone = true;
                    }
                    break;

                case MachineConnect.statusPaused:
                    log.Log_Debug(@"status => Paused");
                    break;

                case MachineConnect.statusResumed:
                    log.Log_Debug(@"status => Resumed");
                    break;

                case MachineConnect.statusStarted:
                    log.Log_Debug(@"status => Started");
                    break;

                case MachineConnect.statusSuspended:
                    log.Log_Debug(@"status => Suspended");
                    break;

                case MachineConnect.statusUnknown:
                    log.Log_Debug(@"status => Unknown");
                    break;

                case MachineConnect.statusWaitingForData:
                    log.Log_Debug(@"status => WaitingForData");
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Each progress update goes to every item together with the sending connect; no filtering
        /// happens here.
        /// </summary>
        private void OnMachineConnectProgressChanged(MillMachineConnect machineConnect, string message, string jobName,
                int partIdx, System.TimeSpan timePassed, System.TimeSpan timeRemain, uint percentCompleted)
        {
            Logger log = new Logger(GetType(), "OnMachineConnectProgressChanged");
            log.Log_Debug("OnMachineConnectProgressChanged begin");

            if (this.Collection != null)
            {
                foreach (NcConnectItem it in this.Collection)
                {
                    if (it != null)
                    {
                        log.Log_Debug("Call UpdateRemainTime");
                        it.UpdateRemainTime(machineConnect, timeRemain);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first item using this connect is updated; a null connect is ignored.
        /// </summary>
        private void OnIsOnMachineChanged(MillMachineConnect connect, bool isOnMachine)
        {
            Logger log = new Logger(GetType(), "OnIsOnMachineChanged");
            log.Log_Debug("OnIsOnMachineChanged begin");
            if (connect == null)
            {
                return;
            }
            if (this.Collection != null)
            {
                foreach (NcConnectItem it in this.Collection)
                {
                    if(it?.MachineItem?.MachineConnect != null && it.MachineItem.MachineConnect == connect)
                    {
                        log.Log_Debug(string.Format(@"IsOnMachine set to '{0}'", isOnMachine));
                        it.IsOnMachine = isOnMachine;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Items are matched by machine name rather than by connect, and every item on that machine
        /// is updated, not only the first.
        /// </summary>
        private void OnMachineQueueChanged(ConnectQueue queue)
        {
            Logger log = new Logger(GetType(), "OnMachineQueueChanged");
            log.Log_Debug("OnMachineQueueChanged begin");

            if (queue == null)
            {
                return;
            }

            if (this.Collection != null)
            {
                foreach (NcConnectItem it in this.Collection)
                {
                    if ((it?.MachineItem != null) && it.MachineItem.Name == queue.MachineName)
                    {
                        log.Log_Debug("Call MachineQueueChanged");
                        it.MachineQueueChanged(queue);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the process of the first item bound to the cancelled connect. ProcessDone is not
        /// set here, unlike the cancelled branch of the status handler.
        /// </summary>
        private void OnConnectQueueCancelled(MillMachineConnect connect)
        {
            Logger log = new Logger(GetType(), "OnConnectQueueCancelled");
            log.Log_Debug("OnConnectQueueCancelled begin");

            if (connect == null)
            {
                return;
            }

            if (this.Collection != null)
            {
                foreach (NcConnectItem it in this.Collection)
                {
                    if (it?.MachineItem?.MachineConnect != null && it.MachineItem.MachineConnect == connect)
                    {
                        log.Log_Debug("Call ProcessEnded");
                        it.MachineItem.ProcessEnded();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to a static event that any NcConnectItem can raise. It shows the message and then
        /// calls RemoveCalc, which acts on SelectedItem; the ncItem argument is not used.
        /// </summary>
        private void OnInvalidNcConnectItemDetected(NcConnectItem ncItem, string message)
        {
            Logger log = new Logger(GetType(), "OnInvalidNcConnectItemDetected");
            log.Log_Debug("OnInvalidNcConnectItemDetected begin");

            CustomMessageBox.ShowMessageBox(message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);

            log.Log_Debug("Call RemoveCalc");
            this.RemoveCalc();
        }


        /// <summary>
        /// Raises a notification only when the value actually changes.
        /// </summary>
        public string Header
        {
            get
            {
                return this.mHeader;
            }
            set
            {
                if (this.mHeader != value)
                {
                    this.mHeader = value;
                    this.NotifyPropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Clears the list, then replaces it with a new collection built from every non-null
        /// database entry; if GetAll returns null, the cleared list stays. Replacing the collection
        /// raises one "Collection" notification instead of one per added item.
        /// </summary>
        public void GetCalculations()
        {
            Logger log = new Logger(GetType(), "GetCalculations");
            log.Log_Debug("GetCalculations begin");

            this.Collection.Clear();
            NcDatabaseManagerItem[] ncDbItems = new NcDatabaseManager().GetAll();
            if (ncDbItems != null)
            {
                List<NcConnectItem> ncItemList = new List<NcConnectItem>();
                foreach (NcDatabaseManagerItem item in ncDbItems)
                {
                    if (item != null)
                    {
                        log.Log_Debug(string.Format(@"Add item - EntryFile='{0}'", item.EntryFile));

                        ncItemList.Add(new NcConnectItem(item));
                    }
                }

                this.Collection = new ObservableCollection<NcConnectItem>(ncItemList);
            }
        }


        /// <summary>
        /// Selects the first item whose database file name, cut at '.', equals
        /// Globals.CalcInfoFile. The name compared is the first element SeperateString returns, or
        /// the whole name if it returns none. string.Equals is ordinal and case-sensitive.
        /// Selecting goes through the setter, so InitProcess runs, and any exception is shown in an
        /// error box.
        /// </summary>
        public void SelectPresetCalculation()
        {
            Logger log = new Logger(GetType(), "SelectPresetCalculation");
            log.Log_Debug("SelectPresetCalculation begin");

            try
            {
                string calcFile = Globals.GetInstance().CalcInfoFile;
                if (string.IsNullOrEmpty(calcFile))
                {
                    return;
                }

                if (this.Collection?.Count > 0)
                {
                    foreach (NcConnectItem item in this.Collection)
                    {
                        if (!string.IsNullOrEmpty(item?.DatabaseFile))
                        {
                            string fileName = Path.GetFileName(item.DatabaseFile);
                            string[] fileNameSplitted = landaRex.StringUtil.SeperateString(fileName, '.');
                            if ((fileNameSplitted != null && fileNameSplitted.Length != 0 ? fileNameSplitted[0] : fileName).Equals(calcFile))
                            {
                                log.Log_Debug(string.Format(@"Set selected item to EntryFile '{0}'", item.EntryFile));
                                this.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        public ObservableCollection<NcConnectItem> Collection
        {
            get
            {
                return this.mCollection;
            }
            set
            {
                // Compares by reference, so assigning a new collection with the same items still
                // notifies.
                if(this.mCollection != value)
                {
                    this.mCollection = value;
                    NotifyPropertyChanged("Collection");
                }
            }
        }

        /// <summary>
        /// The order matters. The old item and old connect are detached first, while
        /// ConnectInstance, which is derived from SelectedItem, still returns the old connect. Then
        /// the value is assigned and notified, the flags are reset, validity is recomputed,
        /// InitProcess attaches the new connect, and the new item's PropertyChanged handler is
        /// added last.
        /// </summary>
        public NcConnectItem SelectedItem
        {
            get
            {
                return this.mSelectedItem;
            }
            set
            {
                if(this.mSelectedItem != value)
                {
                    if (this.mSelectedItem != null)
                    {
                        this.mSelectedItem.PropertyChanged -= this.OnSelectedItem_PropertyChanged;
                    }

                    MillMachineConnect oldConnect = this.ConnectInstance;
                    if (oldConnect != null)
                    {
                        oldConnect.MachineDataChanged -= this.OnMachineDataChanged;
                        oldConnect.MachineStatusChanged -= this.OnMachineStatusChanged;
                        oldConnect.MachineProgressChanged -= this.OnMachineProgressChanged;
                    }

                    this.mSelectedItem = value;
                    this.NotifyPropertyChanged("SelectedItem");
                    new Logger(GetType(), "SelectedItem").Log_Debug(string.Format(@"Selected item has changed: {0}", this.mSelectedItem?.EntryFile ?? "none"));

                    if (this.mSelectedItem == null)
                    {
                        this.CanGoToMachineSetup = false;
                        this.CanConfirm = false;
                    }

                    this.mSelectedItemToolCheckValid = false;
                    this.UpdateIsSelectedItemValid();

                    // InitProcess runs before the item's PropertyChanged handler is attached, so a
                    // MachineItem change made by its FindMachines call does not re-enter through
                    // OnSelectedItem_PropertyChanged.
                    this.InitProcess();

                    if (this.mSelectedItem != null)
                    {
                        this.mSelectedItem.PropertyChanged += this.OnSelectedItem_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// A machine change clears both flags and reruns InitProcess, whose environment check sets
        /// them again. Both spellings of the process-active property refresh IsSelectedItemValid.
        /// </summary>
        private void OnSelectedItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger log = new Logger(GetType(), "OnSelectedItem_PropertyChanged");
            log.Log_Debug("OnSelectedItem_PropertyChanged begin");

            if(e.PropertyName == "MachineItem")
            {
                this.CanGoToMachineSetup = false;
                this.CanConfirm = false;

                log.Log_Debug("Call InitProcess");
                this.InitProcess();
                return;
            }

            if(e.PropertyName == "ProcessActive" || e.PropertyName == "IsProcessActive")
            {
                this.UpdateIsSelectedItemValid();
                return;
            }
        }

        /// <summary>
        /// Raises a notification only on a real change, by reference.
        /// </summary>
        public MagazineEntryItem ToolSelectedMagazineEntry
        {
            get
            {
                return mToolSelectedMagazineEntry;
            }
            set
            {
                if (mToolSelectedMagazineEntry != value)
                {
                    mToolSelectedMagazineEntry = value;
                    NotifyPropertyChanged("ToolSelectedMagazineEntry");
                }
            }
        }

        /// <summary>
        /// Raises a notification only on a real change; its value is computed by
        /// UpdateIsSelectedItemValid.
        /// </summary>
        public bool IsSelectedItemValid
        {
            get
            {
                return mIsSelectedItemValid;
            }
            set
            {
                if (mIsSelectedItemValid != value)
                {
                    mIsSelectedItemValid = value;
                    NotifyPropertyChanged("IsSelectedItemValid");
                }
            }
        }

        /// <summary>
        /// Valid means an item is selected and its ProcessActive is false; with no selection it is
        /// false.
        /// </summary>
        public void UpdateIsSelectedItemValid()
        {
            this.IsSelectedItemValid = this.mSelectedItem != null && !this.mSelectedItem.ProcessActive;
        }

        /// <summary>
        /// Raises a notification only on a real change.
        /// </summary>
        public bool ShowActiveProcsOnTop
        {
            get
            {
                return mShowActiveProcsOnTop;
            }
            set
            {
                if (mShowActiveProcsOnTop != value)
                {
                    mShowActiveProcsOnTop = value;
                    NotifyPropertyChanged("ShowActiveProcsOnTop");
                }
            }
        }

        /// <summary>
        /// Computed on every read with no caching, so it follows any change to SelectedItem or to
        /// its MachineItem; it is null when either is missing.
        /// </summary>
        public MillMachineConnect ConnectInstance
        {
            get
            {
                return this.SelectedItem?.MachineItem?.MachineConnect;
            }
        }

        /// <summary>
        /// Detaches handlers from the current connect, picks the machine, then for a connect:
        /// initializes a process with the item's info file only if none is running, so a running
        /// job is not reset; it then reattaches the handlers, registers the connect with the
        /// process handler and runs the refresh.
        /// </summary>
        private void InitProcess()
        {
            Logger log = new Logger(GetType(), "InitProcess");
            log.Log_Debug("InitProcess begin");

            if (this.ConnectInstance != null)
            {
                this.ConnectInstance.MachineDataChanged -= this.OnMachineDataChanged;
                this.ConnectInstance.MachineStatusChanged -= this.OnMachineStatusChanged;
                this.ConnectInstance.MachineProgressChanged -= this.OnMachineProgressChanged;
            }

            this.FindMachines();

            if (this.ConnectInstance != null)
            {
                if (this.ConnectInstance.IsInProcess)
                {
                    log.Log_Debug("ConnectInstance.IsInProcess=true");
                }
                else
                {
                    log.Log_Debug("ConnectInstance.IsInProcess=false");

                    this.ConnectInstance.InitProcess(this.SelectedItem.NcInfoFile);
                }

                this.ConnectInstance.MachineDataChanged += this.OnMachineDataChanged;
                this.ConnectInstance.MachineStatusChanged += this.OnMachineStatusChanged;
                this.ConnectInstance.MachineProgressChanged += this.OnMachineProgressChanged;

                MachineProcessHandler machProcHandler = MachineProcessHandler.Instance;
                if (machProcHandler != null)
                {
                    log.Log_Debug("ProcHandler call SetMachineConnect");
                    // The id is the database file followed directly by the machine name: "a.db"
                    // and "M1" give "a.dbM1". A missing part contributes an empty string.
                    string id = this.SelectedItem?.DatabaseFile ?? string.Empty;
                    id += this.SelectedItem?.MachineItem?.Name ?? string.Empty;
                    machProcHandler.SetMachineConnect(id, this.ConnectInstance);
                }

                // Called directly so that CheckEnvironment and CheckMachineStatusDependent run
                // once per initialization even if no machine event arrives.
                this.OnMachineDataChanged(this.ConnectInstance);
            }

            log.Log_Debug("InitProcess end");
        }

        /// <summary>
        /// Notifies on every assignment, even with the same text; CanGoToMachineSetup and
        /// CanConfirm below behave the same way, so each assignment in CheckEnvironment raises a
        /// notification.
        /// </summary>
        public string EnvStatusMsg
        {
            get
            {
                return this.mEnvStatusMsg;
            }
            set
            {
                this.mEnvStatusMsg = value;
                this.NotifyPropertyChanged("EnvStatusMsg");
            }
        }

        public bool CanGoToMachineSetup
        {
            get
            {
                return this.mCanGoToMachineSetup;
            }
            set
            {
                this.mCanGoToMachineSetup = value;
                this.NotifyPropertyChanged("CanGoToMachineSetup");
            }
        }

        public bool CanConfirm
        {
            get
            {
                return this.mCanConfirm;
            }
            set
            {
                this.mCanConfirm = value;
                this.NotifyPropertyChanged("CanConfirm");
            }
        }

        /// <summary>
        /// True if any item's machine item reports an active process. It is computed on each read,
        /// and this class raises no change notification for it.
        /// </summary>
        public bool ProcessActive
        {
            get
            {
                if (this.Collection != null)
                {
                    foreach (NcConnectItem item in this.Collection)
                    {
                        if (item?.MachineItem != null)
                        {
                            if (item.MachineItem.ProcessActive)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Marks the selected machine item as started, passes the connect and the info file to the
        /// process handler, then recomputes validity and turns off setup and confirm. Without a
        /// selection the handler receives an empty file path.
        /// </summary>
        public void ProcessStarted()
        {
            Logger log = new Logger(GetType(), "ProcessStarted");
            log.Log_Debug("ProcessStarted begin");

            if (this.SelectedItem != null)
            {
                log.Log_Debug("Call ProcessStarted");
                this.SelectedItem.MachineItem.ProcessStarted();
            }

            log.Log_Debug("Start process for selected item");
            MachineProcessHandler.Instance.StartProcessForConnect(this.ConnectInstance, this.SelectedItem != null ? this.SelectedItem.NcInfoFile : string.Empty);

            log.Log_Debug("Call UpdateIsSelectedItemValid");
            this.UpdateIsSelectedItemValid();
            this.CanGoToMachineSetup = false;
            this.CanConfirm = false;
        }

        /// <summary>
        /// Set by CheckMachineStatusDependent and checked first by TryCancelJob; a notification is
        /// raised only on a real change.
        /// </summary>
        public bool CanCancelJob
        {
            get
            {
                return this.mCanCancelJob;
            }
            set
            {
                if (this.mCanCancelJob != value)
                {
                    this.mCanCancelJob = value;
                    this.NotifyPropertyChanged("CanCancelJob");
                }
            }
        }

        /// <summary>
        /// Does nothing unless CanCancelJob is set. A queued job is removed from the handler's
        /// queue; otherwise the connect is asked to cancel. A failed request shows a warning, and a
        /// successful one tells the machine item it was cancelled.
        /// </summary>
        public void TryCancelJob()
        {
            Logger log = new Logger(GetType(), "TryCancelJob");
            log.Log_Debug("TryCancelJob begin");

            if (!this.CanCancelJob)
            {
                return;
            }

            if (this.SelectedItem != null && this.SelectedItem.IsProcessActive && !this.SelectedItem.IsOnMachine)
            {
                log.Log_Debug(@"Pending calculation in queue - > Can always be cancelled");
                MachineProcessHandler.Instance.RemoveProcessFromConnect(this.ConnectInstance);

                if (this.SelectedItem.MachineItem != null)
                {
                    log.Log_Debug("ProcessCancelled called");
                    this.SelectedItem.MachineItem.ProcessCancelled();
                }
            }
            else
            {
                if (this.ConnectInstance != null)
                {
                    if (!this.ConnectInstance.TryCancelJob())
                    {
                        log.Log_Debug("TryCancelJob failed");
                        CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID(@"MachineConnect_Error_CancelJobError", "An error occured during call of 'Cancel Job'."), 
                            Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning);
                    }
                    else
                    {
                        if (this.SelectedItem.MachineItem != null)
                        {
                            log.Log_Debug("ProcessCancelled called");
                            this.SelectedItem.MachineItem.ProcessCancelled();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Notifies on every assignment, not only on change.
        /// </summary>
        public bool RecentCalculationsEnabled
        {
            get
            {
                return mRecentCalculationsEnabled;
            }
            set
            {
                mRecentCalculationsEnabled = value;
                NotifyPropertyChanged("RecentCalculationsEnabled");
            }
        }

        /// <summary>
        /// Raises a notification only on a real change, by reference.
        /// </summary>
        public MagazineEntry HighlightMagazineEntry
        {
            get
            {
                return this.mHighlightMagazineEntry;
            }
            set
            {
                if (this.mHighlightMagazineEntry != value)
                {
                    this.mHighlightMagazineEntry = value;
                    this.NotifyPropertyChanged("HighlightMagazineEntry");
                }
            }
        }

        /// <summary>
        /// Deletes the database of the selected item, removes the item from Collection, then clears
        /// the selection, which detaches its handlers and connect events. With nothing selected it
        /// does nothing.
        /// </summary>
        public void RemoveCalc()
        {
            Logger log = new Logger(GetType(), "RemoveCalc");
            log.Log_Debug("RemoveCalc begin");

            if (this.SelectedItem == null) { return; }

            NcDatabaseManager ncDBManager = new NcDatabaseManager();
            ncDBManager.RemoveModelDatabase(this.SelectedItem.DatabaseFile);

            this.Collection.Remove(this.SelectedItem);
            NotifyPropertyChanged("Collection");
            this.SelectedItem = null;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills the name when it is omitted. A null or empty name is dropped
        /// instead of raising a notification that all properties changed.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
