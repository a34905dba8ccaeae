/*
 * Wraps one NC output item from the database as a bindable view model that links it to a milling
 * machine and reports its state through PropertyChanged. The constructor stamps the item's time
 * and builds the part list, pairing each part with its blank by blank index. FindMachines fills
 * MachineCollection from the machine API chosen by the machinetool name, and assigning MachineItem
 * subscribes to that machine so the brush, remaining time and activity bindings refresh. GetTools
 * runs on the first ToolCollection read and again through MachineDataChanged; it compares the
 * calculation's magazine entries with the machine's tool stock and marks each slot as used,
 * available, near lifetime or over lifetime. Progress and queue callbacks feed RemainTime and
 * Priority, whose text forms show values only while the machine process is active.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using landaRex;
using landaRex.Data;
using Sylenix.Dental;
using fmUtils;
using zalviNor.Utilities;
using Sylenix.Utils;
using System.Text;
using talneZo.Machine;

namespace talneZo.Calculation
{
    #region NcConnectItem
    /// <summary>
    /// Connect of NC-Administration with machines
    /// </summary>
    public class NcConnectItem : NcDatabaseManagerItem, INotifyPropertyChanged
    {
        /// <summary>
        /// TimeSpan-Textformat
        /// </summary>
        public const string TimeSpanFormat = "hh\\:mm\\:ss";

        /// <summary>
        /// Maxmimum tool chars
        /// </summary>
        public const int MaxToolChars = 20;


        #region Delegates
        /// <summary>
        /// Signature for reporting an item whose data cannot be used; message is the localized text
        /// that explains why.
        /// </summary>
        public delegate void InvalidNcConnectItemDetectedHandler(NcConnectItem ncItem, string message);
        #endregion Delegates

        #region Events
        /// <summary>
        /// The event is static, so one subscription receives reports from every instance; GetTools
        /// raises it when a magazine position lies beyond the machine's stock, and then stops
        /// building the tool list.
        /// </summary>
        public static event InvalidNcConnectItemDetectedHandler InvalidNcConnectItemDetected;
        #endregion Events


        #region inherited from INotifyPropertyChanged
        /// <summary>
        /// Raised through NotifyPropertyChanged; many setters also raise it for properties derived
        /// from them, such as BackBrush, so that bindings read those properties again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion inherited from INotifyPropertyChanged


        #region Members

        /// <summary>
        /// Machines can connect to
        /// </summary>
        private ObservableCollection<MachineConnectItem> mMachineCollection = null;

        /// <summary>
        /// Current cyrelio
        /// </summary>
        private MachineConnectItem mMachItem = null;

        /// <summary>
        /// Jobs is currently on machine
        /// </summary>
        private bool mIsOnMachine = false;

        /// <summary>
        /// Required tools magazine
        /// </summary>
        private ObservableCollection<MagazineEntryItem> mToolCollection = null;

        /// <summary>
        /// Parts in Order
        /// </summary>
        private ObservableCollection<PartBlankConnectItem> mPartCollection = null;

        /// <summary>
        /// All parts are processed
        /// </summary>
        private bool mProcessDone = false;

        /// <summary>
        /// Exception is raised during milling
        /// </summary>
        private bool mErrorExist = false;

        /// <summary>
        /// MillMachineAPI of Machine
        /// </summary>
        private MillMachineAPI mMillMachineAPI = null;

        /// <summary>
        /// Image from project sketch
        /// </summary>
        private ImageSource mProjectSketchSrc = null;

        /// <summary>
        /// TimeStamp of NcFile
        /// </summary>
        private DateTimeCompare mTimeStamp;

        /// <summary>
        /// Remaining time
        /// </summary>
        private TimeSpan mRemainTime;

        /// <summary>
        /// Priority in process queue
        /// </summary>
        private short mPriority = 0;
        #endregion Members


        #region Constructor
        /// <summary>
        /// NcConnectItem
        /// </summary>
        public NcConnectItem(NcDatabaseManagerItem ncItem)
            : base(ncItem)
        {
            // A null source item leaves the timestamp at its default and PartCollection null;
            // HighlightPart checks for that null, so it then finds no parts.
            if (ncItem != null)
            {
                mTimeStamp = new DateTimeCompare(ncItem.DateTime);
                // GetParts reads PartInfos and BlankInfos, which this class does not declare, so
                // the base constructor must have run first, as it has by this point.
                GetParts();
            }
        }
        #endregion Constructor


        #region Properties
        /// <summary>
        /// Machines can connect to
        /// </summary>
        public ObservableCollection<MachineConnectItem> MachineCollection
        {
            get { return mMachineCollection; }
            set
            {
                // Assigning the same collection again raises no notification.
                if (mMachineCollection != value)
                {
                    mMachineCollection = value;

                    NotifyPropertyChanged("MachineCollection");
                }
            }
        }

        /// <summary>
        /// Current cyrelio
        /// </summary>
        public MachineConnectItem MachineItem
        {
            get { return mMachItem; }
            set
            {
                // The status file name is read from the outgoing machine so that it can be handed
                // on to the incoming one.
                string fileName = string.Empty;
                if (mMachItem != null)
                {
                    // Unsubscribing first stops a replaced machine from still driving this item's
                    // notifications.
                    mMachItem.PropertyChanged -= OnMachineItemPropertyChanged;

                    if (mMachItem.MachineConnect != null)
                    {
                        fileName = mMachItem.MachineConnect.NcStatusFile;
                    }
                }

                mMachItem = value;

                // Only a non-empty name is copied; if the old machine had none, or there was no
                // old machine, the new machine keeps its own NcStatusFile.
                if (mMachItem != null && mMachItem.MachineConnect != null && !string.IsNullOrEmpty(fileName))
                {
                    mMachItem.MachineConnect.NcStatusFile = fileName;
                }

                // MachinetoolName and IsProcessActive depend on MachineItem, so their bindings are
                // told as well; these three are raised even when the same machine is assigned
                // again.
                NotifyPropertyChanged("MachineItem");
                NotifyPropertyChanged("MachinetoolName");
                NotifyPropertyChanged("IsProcessActive");

                if (mMachItem != null)
                {
                    // Subscribing after the notifications means the handler reacts only to later
                    // changes of the new machine.
                    mMachItem.PropertyChanged += OnMachineItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Machine item property changed
        /// </summary>
        private void OnMachineItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // refresh items
            if (e.PropertyName == "ProcessActive")
            {
                // Only a ProcessActive change of the machine is forwarded; any other machine
                // property change is ignored here.
                NotifyPropertyChanged("BackBrush");
                NotifyPropertyChanged("RemainTime");
                NotifyPropertyChanged("IsProcessActive");
            }
        }

        /// <summary>
        /// progress changed
        /// </summary>
        private void OnMachineProgressChanged(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted)
        {
            // The event carries a message, a job name, a part index, the elapsed time and a
            // percentage, but only the remaining time is used, and only when the sender is a
            // MillMachineConnect.
            if (sender == null)
                return;

            MillMachineConnect machConnect = sender as MillMachineConnect;
            if (machConnect == null)
                return;

            // calculate remain time
            UpdateRemainTime(machConnect, timeRemain);
        }

        /// <summary>
        /// update remain time
        /// </summary>
        public void UpdateRemainTime(MillMachineConnect machConnect, TimeSpan timeRemain)
        {
            // Without a selected machine and connection there is nothing to compare the sender
            // with, so the update is dropped.
            if (machConnect == null || MachineItem == null || MachineItem.MachineConnect == null)
                return;

            // Progress from any connection other than the selected machine's connection is
            // ignored; only that connection may set RemainTime.
            if (machConnect != MachineItem.MachineConnect)
                return;

            // When this job is running on the machine, the reported remaining time is taken as it
            // is; otherwise the connection's TimeJobsOverall estimate is used.
            if (IsOnMachine)
            {
                RemainTime = timeRemain;
                return;
            }

            // calculate remain time by complete estimated time
            RemainTime = machConnect.TimeJobsOverall;
        }

        /// <summary>
        /// Jobs is currently on machine
        /// </summary>
        public bool IsOnMachine
        {
            get { return mIsOnMachine; }
            set
            {
                // Notification happens only on a real change; BackBrush is raised too because its
                // run colour depends on this flag.
                if (mIsOnMachine != value)
                {
                    mIsOnMachine = value;
                    NotifyPropertyChanged("IsOnMachine");
                    NotifyPropertyChanged("BackBrush");
                }
            }
        }

        /// <summary>
        /// Process on connected Machine is active
        /// </summary>
        public bool ProcessActive
        {
            get
            {
                // With no machine selected, the process counts as inactive.
                if (MachineItem == null)
                    return false;

                return MachineItem.ProcessActive;
            }
        }

        /// <summary>
        /// Calculation data exists
        /// </summary>
        public bool CalcDataExists
        {
            get
            {
                // Both calculation flags return false when no machine or connection is selected,
                // so a missing connection reads as neither existing nor failed data.
                if (MachineItem == null || MachineItem.MachineConnect == null)
                    return false;

                return MachineItem.MachineConnect.CalcDataExists;
            }
        }

        /// <summary>
        /// Calculation status fails
        /// </summary>
        public bool CalcStatusFailed
        {
            get
            {
                if (MachineItem == null || MachineItem.MachineConnect == null)
                    return false;

                return MachineItem.MachineConnect.CalcStatusFailed;
            }
        }

        /// <summary>
        /// Process start time stamp is active
        /// </summary>
        public DateTime ProcStartTimeStamp
        {
            get
            {
                // DateTime.MinValue is returned when no machine is selected.
                if (MachineItem == null)
                    return DateTime.MinValue;

                return MachineItem.ProcStartTimeStamp;
            }
        }

        /// <summary>
        /// Required tools magazine
        /// </summary>
        public ObservableCollection<MagazineEntryItem> ToolCollection
        {
            get
            {
                // The tool list is built on the first read; later reads return the cached
                // collection until MachineDataChanged rebuilds it.
                if (mToolCollection == null)
                {
                    GetTools();
                }

                return mToolCollection;
            }
        }

        /// <summary>
        /// Machined data have been changed
        /// </summary>
        public void MachineDataChanged()
        {
            // Rebuilds the tool list and raises ToolCollection, so bindings receive a fresh
            // collection rather than changes to the old one.
            GetTools();
        }

        /// <summary>
        /// Get all required toollist
        /// </summary>
        private void GetTools()
        {
            // Items start as one available item per non-null stock slot, in stock order; the
            // calculation's magazine entries below then update these items in place.
            List<MagazineEntryItem> items = new List<MagazineEntryItem>();

            if (MachineItem != null)
            {
                // TriggerToolStockChanged is called before ToolStock is read on the next line.
                MachineItem.TriggerToolStockChanged();
            }

            // stock comes from the selected machine, while entries and toolInfos come from this NC
            // item; any of the three may be null, and each use below checks for that.
            List<MagazineEntryItem> stock = MachineItem != null ? MachineItem.ToolStock : null;
            List<MagazineEntry> entries = ToolMagazine != null ? ToolMagazine.Entries : null;
            List<ToolInfoType> toolInfos = ToolInfos;

            if (stock != null)
            {
                // all available
                foreach (MagazineEntry entry in stock)
                {
                    if (entry == null)
                        continue;

                    // convert to item
                    MagazineEntryItem item = new MagazineEntryItem(entry);
                    item.IsAvailable = true;
                    items.Add(item);
                }
            }

            // Lifetime flags come from the machine process when there is one; they are indexed
            // first by tool type minus one, then by stock slot minus one.
            bool[][] overLifeTimes = null;
            bool[][] nearLifeTimes = null;
            MillMachineProcess machProc = MachineItem != null && MachineItem.MachineConnect != null ? MachineItem.MachineConnect.MachineProcess : null;
            // check tool lifetimes dynamically
            if (machProc != null)
            {
                overLifeTimes = machProc.GetToolOverLifeTimes();
                nearLifeTimes = machProc.GetToolNearLifeTimes();
            }

            if (entries != null && entries.Count > 0)
            {
                // An exception during the comparison ends the loop; the items updated so far still
                // become the new collection below.
                try
                {
                    for (int i = 0; i < entries.Count; i++)
                    {
                        MagazineEntry entry = entries[i];
                        if (entry != null)
                        {
                            // Entry names are cut to MaxToolChars on the entry object itself; for
                            // example, a 25-character name keeps its first 20 characters.
                            entry.Name = entry.Name.Substring(0, Math.Min(MaxToolChars, entry.Name.Length));
                        }

                        // A position more than one past the end of the stock is reported and the
                        // method returns at once, leaving the previous collection, or null on the
                        // first read. For example, with 10 stock slots position 12 triggers this,
                        // while position 11 passes and then finds no stock entry.
                        if (entry != null && stock != null && entry.Position > stock.Count + 1)
                        {
                            LocString invalidToolPos = new LocString("MachineConnect_InvalidToolPos", "Magazine entry can not be defined at position '[pos]'. Calculation will be removed from nc output administration.");
                            invalidToolPos.InsertParameter("pos", entry.Position);
                            InvalidNcConnectItemDetected?.Invoke(this, invalidToolPos.GetString());
                            return;
                        }

                        // Positions are 1-based, so position 3 maps to stock[2] and later to
                        // items[2]; a null entry gets -1 and therefore no stock entry.
                        int pos = entry != null ? entry.Position : -1;
                        MagazineEntry stockEntry = stock != null && stock.Count > pos - 1 && pos - 1 >= 0 ? stock[pos - 1] : null;

                        if (entry != null && stockEntry != null)
                        {
                            // check if tool is in machinetool definition
                            bool isUsed = false;
                            bool isAvailable = true;
                            int type = entry.Type;
                            string desiredName = string.Empty;

                            // The tool counts as used when any tool info ID equals either the
                            // entry's position or its id.
                            if (toolInfos != null)
                            {
                                foreach (ToolInfoType toolInfo in toolInfos)
                                {
                                    if (toolInfo == null)
                                        continue;

                                    if (toolInfo.ID == entry.Position || toolInfo.ID == entry.Id)
                                    {
                                        isUsed = true;
                                        break;
                                    }
                                }
                            }

                            // A named entry facing an unnamed stock slot means the required tool
                            // is missing; desiredName keeps the required name for display.
                            if ((!string.IsNullOrEmpty(entry.Name)) && (string.IsNullOrEmpty(stockEntry.Name)))
                            {
                                // not available
                                isAvailable = false;
                                desiredName = entry.Name;
                            }

                            if (isAvailable)
                            {
                                if (string.IsNullOrEmpty(entry.Name))
                                {
                                    // search also in index above
                                    bool foundTool = false;
                                    // For an unnamed entry the slot is available only if the same
                                    // stock name appears at an earlier slot. For position 4, slots
                                    // 1 to 3 are searched; position 1 searches nothing and so
                                    // counts as unavailable.
                                    for (int j = 0; j < pos - 1; j++)
                                    {
                                        MagazineEntry entryCheck = stock != null && stock.Count > j ? stock[j] : null;
                                        if (entryCheck != null && stockEntry.Name == entryCheck.Name)
                                        {
                                            foundTool = true;
                                            break;
                                        }
                                    }

                                    isAvailable = foundTool;
                                }
                                else
                                {
                                    // Check for transponder data
                                    if (!entry.Name.Contains(stockEntry.Name))
                                    {
                                        // not available
                                        isAvailable = false;
                                        // A named entry matches when its name contains the stock
                                        // slot's name, so a stock name "D2" satisfies a required
                                        // "D2 long"; on a mismatch the required name is kept for
                                        // display.
                                        desiredName = entry.Name;
                                    }
                                }
                            }


                            // The item to update is looked up by the same 1-based position in the
                            // list built from the stock.
                            var findItem = items != null && items.Count > pos - 1 && pos - 1 >= 0 ? items[pos - 1] : null;

                            if (findItem != null)
                            {
                                // The item's current Type, which came from the machine stock, is
                                // kept as APIType before Type is replaced by the calculation
                                // entry's type; apiType is what indexes the lifetime arrays below.
                                int apiType = findItem.Type;
                                findItem.IsUsed = isUsed;
                                findItem.IsAvailable = isAvailable;
                                findItem.DesiredName = desiredName;
                                findItem.Type = type;
                                findItem.APIType = apiType;
                                if (isUsed)
                                {
                                    // Both flags start true and are cleared only by a stock tool
                                    // whose name is contained in this item's name; with no stock
                                    // they stay true.
                                    bool isOverLifeTime = true;
                                    bool isNearLifeTime = true;
                                    if (stock != null)
                                    {
                                        // stockPos counts every stock slot, including null and
                                        // unnamed ones, so it remains the 1-based slot number.
                                        int stockPos = 1;
                                        foreach (MagazineEntry toolStock in stock)
                                        {
                                            if (toolStock != null && !string.IsNullOrEmpty(toolStock.Name))
                                            {
                                                if (findItem.Name.Contains(toolStock.Name))
                                                {
                                                    // Worked index: an apiType of 2 and a match at the
                                                    // third stock slot read overLifeTimes[1][2]; indices
                                                    // out of range leave the flag as it was.
                                                    int apiTypeIdx = apiType - 1;
                                                    int stockPosIdx = stockPos - 1;

                                                    // dynamically
                                                    if (overLifeTimes != null)
                                                    {
                                                        if (apiTypeIdx < overLifeTimes.Length && stockPosIdx < overLifeTimes[apiTypeIdx].Length && !overLifeTimes[apiTypeIdx][stockPosIdx])
                                                        {
                                                            // lifeTime is not over
                                                            isOverLifeTime = false;
                                                        }
                                                    }
                                                    else if(MachineItem != null)
                                                    {
                                                        // Without process lifetime data, the machine item's
                                                        // recorded work time is compared with the tool's
                                                        // replace time; equal times do not count as over.
                                                        uint replaceTime = MachineItem.GetToolReplaceTime(toolStock.Name);
                                                        isOverLifeTime = MachineItem.GetToolWorkTime(toolStock.Name) > replaceTime;
                                                    }
                                                    else
                                                    {
                                                        // With neither process data nor a machine item, the
                                                        // tool is treated as not over its lifetime.
                                                        isOverLifeTime = false;
                                                    }

                                                    // dynamically
                                                    if (nearLifeTimes != null)
                                                    {
                                                        if (apiTypeIdx < nearLifeTimes.Length && stockPosIdx < nearLifeTimes[apiTypeIdx].Length && !nearLifeTimes[apiTypeIdx][stockPosIdx])
                                                        {
                                                            // lifeTime is not near
                                                            isNearLifeTime = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Missing near-lifetime data means not near; unlike
                                                        // the over-lifetime check, this one has no fallback
                                                        // to work times.
                                                        isNearLifeTime = false;
                                                    }
                                                }
                                            }

                                            stockPos++;
                                        }
                                    }

                                    // Lifetime flags are written only for used tools; other items
                                    // keep the values their constructor gave them.
                                    findItem.IsOverLifetime = isOverLifeTime;
                                    findItem.IsNearLifetime = isNearLifeTime;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // create new collection
            mToolCollection = new ObservableCollection<MagazineEntryItem>(items);

            // notify binding that magazine has changed
            NotifyPropertyChanged("ToolCollection");
        }
        #endregion Properties


        #region Methods
        /// <summary>
        /// Get all parts with blanks
        /// </summary>
        private void GetParts()
        {
            // Each part is paired with the first blank whose Index equals the part's BlankIndex,
            // or with null when none matches; parts keep the order of PartInfos.
            List<PartBlankConnectItem> items = new List<PartBlankConnectItem>();
            if (PartInfos != null)
            {
                foreach (PartInfoType partInfo in PartInfos)
                {
                    if (partInfo != null)
                    {
                        BlankInfoType blankInfo = null;
                        if (BlankInfos != null)
                        {
                            foreach (BlankInfoType blank in BlankInfos)
                            {
                                if (blank != null && partInfo.BlankIndex == blank.Index)
                                {
                                    blankInfo = blank;
                                    break;
                                }
                            }
                        }

                        // Each part item receives this NC item along with its part and blank data.
                        items.Add(new PartBlankConnectItem(partInfo, blankInfo, this));
                    }
                }
            }

            // create new collection
            PartCollection = new ObservableCollection<PartBlankConnectItem>(items);
        }

        /// <summary>
        /// Parts in Order
        /// </summary>
        public ObservableCollection<PartBlankConnectItem> PartCollection
        {
            get { return mPartCollection; }
            set
            {
                if (mPartCollection != value)
                {
                    mPartCollection = value;

                    NotifyPropertyChanged("PartCollection");
                    // Each newly assigned collection gets its default view grouped by the blank's
                    // name, so parts are listed under their blank; the guard above adds the group
                    // only when the collection really changes.
                    CollectionViewSource.GetDefaultView(this.PartCollection).GroupDescriptions.
                        Add(new PropertyGroupDescription("BlankInfo.Name"));
                }
            }
        }

        /// <summary>
        /// Highlight the part at the given index
        /// </summary>
        public void HighlightPart(int partIdx)
        {
            if (PartCollection != null)
            {
                // Only the part at partIdx ends up highlighted and all others are cleared; an
                // index outside the list, such as -1, clears them all.
                for (int i = 0; i < PartCollection.Count; i++)
                {
                    PartCollection[i].IsHighlighted = (i == partIdx);
                }
            }
        }

        #region All parts is proccessed
        /// <summary>
        /// All parts are processed
        /// </summary>
        public bool ProcessDone
        {
            get { return mProcessDone; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged.
                mProcessDone = value;

                NotifyPropertyChanged("ProcessDone");
            }
        }
        #endregion All parts is proccessed

        #region Error during processing
        /// <summary>
        /// An Error occurred while processing
        /// </summary>
        public bool ErrorExist
        {
            get { return mErrorExist; }
            set
            {
                // Notifies on every assignment; BackBrush is raised too because the error colour
                // takes precedence there.
                mErrorExist = value;

                NotifyPropertyChanged("ErrorExist");
                NotifyPropertyChanged("BackBrush");
            }
        }
        #endregion Error during processing

        /// <summary>
        /// Backgourd Brush based on MachineConnect state
        /// </summary>
        public Brush BackBrush
        {
            get
            {
                // Order of precedence: error colour, then running colour, then suspended colour,
                // each taken from a named application resource; a missing resource falls through
                // to the next check, and Transparent comes last.
                if (ErrorExist)
                {
                    object colorObj = Globals.GetInstance().GetResource("ProgressErrorBrush");

                    if (colorObj != null)
                        return colorObj as Brush;
                }

                if (IsOnMachine)
                {
                    object colorObj = Globals.GetInstance().GetResource("ProgressRunBrush");

                    if (colorObj != null)
                        return colorObj as Brush;
                }
                
                object colorSusObj = Globals.GetInstance().GetResource("ProgressSuspendedBrush");

                if (colorSusObj != null)
                    return colorSusObj as Brush;
                

                return Brushes.Transparent;
            }
        }

        #region Find Machines
        /// <summary>
        /// look for machines that can connect to
        /// </summary>
        public int FindMachines()
        {
            Logger log = new Logger(GetType(), "FindMachines");

            log.Log_Debug("FindMachines begin");

            // The API is resolved from MachinetoolName and initialized only once, then reused by
            // later calls; MachinetoolName is the base name until a machine is selected.
            if (mMillMachineAPI == null)
            {
                log.Log_Debug("Find MillMachineAPI");
                mMillMachineAPI = MachineConnectManager.GetAPIFromMachineName(MachinetoolName);
                if (mMillMachineAPI != null)
                {
                    mMillMachineAPI.Initialize();
                }
            }

            if (mMillMachineAPI != null)
            {
                // One name is taken per machine index the API reports; empty names still count
                // toward the returned number but get no item.
                List<string> fileList = new List<string>();
                if (mMillMachineAPI != null)
                {
                    for(int i = 0; i < mMillMachineAPI.MachineCount; i++)
                    {
                        fileList.Add(mMillMachineAPI.GetMachineName(i));
                    }
                }

                log.Log_Trace(string.Format("Found machine: {0}", fileList.Count));

                // update machine collection
                if (MachineCollection == null)
                {
                    // The first call builds the collection from scratch; later calls merge into
                    // it, so existing MachineConnectItem objects, including the selected one, stay
                    // in place.
                    log.Log_Trace("Build new machine collection");
                    // create new collection
                    List<MachineConnectItem> machines = new List<MachineConnectItem>();
                    foreach (string machName in fileList)
                    {
                        // add new collection
                        if (!string.IsNullOrEmpty(machName))
                        {
                            machines.Add(new MachineConnectItem(machName, mMillMachineAPI));
                        }
                    }

                    MachineCollection = new ObservableCollection<MachineConnectItem>(machines);
                }
                else
                {
                    log.Log_Trace("Update current machine collection");
                    // add not existing
                    List<MachineConnectItem> addMachines = new List<MachineConnectItem>();
                    List<MachineConnectItem> removeMachines = new List<MachineConnectItem>();

                    // find new
                    foreach (string machName in fileList)
                    {
                        if (!string.IsNullOrEmpty(machName))
                        {
                            bool found = false;
                            foreach (MachineConnectItem machItem in MachineCollection)
                            {
                                // Machines are matched by exact name, both when looking for new
                                // ones and when looking for obsolete ones.
                                if (machItem != null && machItem.Name == machName)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            // add new collection
                            if (!found)
                            {
                                log.Log_Trace(string.Format("Add new machine: {0}", machName));
                                addMachines.Add(new MachineConnectItem(machName, mMillMachineAPI));
                            }
                        }
                    }

                    // find obsolete
                    foreach (MachineConnectItem machItem in MachineCollection)
                    {
                        if (machItem != null)
                        {
                            bool found = false;
                            foreach (string machName in fileList)
                            {
                                if (!string.IsNullOrEmpty(machName) && machName == machItem.Name)
                                {
                                    found = true;
                                    break;
                                }
                            }

                            // remove
                            if (!found)
                            {
                                log.Log_Trace(string.Format("Remove machine: {0}", machItem.Name));
                                removeMachines.Add(machItem);
                            }
                        }
                    }
                    foreach (MachineConnectItem machItem in addMachines)
                    {
                        if (machItem != null)
                        {
                            MachineCollection.Add(machItem);
                        }
                    }
                    foreach (MachineConnectItem machItem in removeMachines)
                    {
                        if (machItem != null)
                        {
                            MachineCollection.Remove(machItem);

                            // if remove item is under edit, remove from edit
                            if (MachineItem != null && MachineItem == machItem)
                            {
                                // Clearing MachineItem also unsubscribes from the removed machine
                                // and raises the dependent notifications.
                                MachineItem = null;
                            }
                        }
                    }
                }

                // Returns the number of names the API reported, empty ones included, and 0 when no
                // API could be found.
                return fileList.Count;
            }
            else
            {
                log.Log_Debug("MillMachineAPI not found");
            }

            return 0;
        }
        #endregion Find Machines

        #region Image Src
        /// <summary>
        /// Image from project sketch
        /// </summary>
        public ImageSource ProjectSketchSrc
        {
            get
            {
                // The sketch is loaded once and cached; a missing file or a failed load leaves it
                // null, so the next read tries again.
                if (mProjectSketchSrc == null)
                {
                    string sketchPngFile = string.Empty;
                    if (!string.IsNullOrEmpty(NcInfoFile))
                    {
                        string sketchPngDir = Path.GetDirectoryName(NcInfoFile);
                        string sketchPngName = Path.GetFileNameWithoutExtension(NcInfoFile);
                        // The PNG sits beside NcInfoFile and is named after the first piece
                        // StringUtil.SeperateString yields when splitting the extension-less name
                        // on '.'.
                        string[] splitted = StringUtil.SeperateString(sketchPngName, '.');
                        if (splitted != null && splitted.Length > 0)
                        {
                            sketchPngName = splitted[0];
                        }

                        sketchPngFile = Path.Combine(sketchPngDir, sketchPngName + ".png");
                    }

                    // When NcInfoFile is empty the path stays empty, so File.Exists returns false
                    // and no image is loaded.
                    if (File.Exists(sketchPngFile))
                    {
                        try
                        {
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            bi.UriSource = new Uri(sketchPngFile, UriKind.Absolute);
                            // OnLoad reads the whole file during EndInit so the PNG is not held
                            // open afterwards, and Freeze makes the image usable from other
                            // threads.
                            bi.CacheOption = BitmapCacheOption.OnLoad;
                            bi.EndInit();
                            bi.Freeze();

                            mProjectSketchSrc = bi;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }

                return mProjectSketchSrc; 
            }
        }
        #endregion Image Src

        #region TimeStamp
        /// <summary>
        /// Modify time has been changed since last read
        /// </summary>
        public DateTimeCompare TimeStampCompare
        {
            get { return mTimeStamp; }
        }
        #endregion TimeStamp

        /// <summary>
        /// Remaining time
        /// </summary>
        public TimeSpan RemainTime
        {
            get { return mRemainTime; }
            set
            {
                // Notifies on every assignment and also raises RemainTimeText, which formats this
                // value.
                mRemainTime = value;
                NotifyPropertyChanged("RemainTime");
                NotifyPropertyChanged("RemainTimeText");
            }
        }

        /// <summary>
        /// Remaining time
        /// </summary>
        public string RemainTimeText
        {
            get
            {
                // Text appears only while the machine process is active and uses TimeSpanFormat; 1
                // h 5 min 9 s gives 01:05:09, and the day part of longer spans is not shown.
                if (MachineItem != null && MachineItem.ProcessActive)
                    return RemainTime.ToString(TimeSpanFormat);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Priority in process queue
        /// </summary>
        public short Priority
        {
            get { return mPriority; }
            set
            {
                mPriority = value;
                NotifyPropertyChanged("Priority");
                NotifyPropertyChanged("PriorityText");
            }
        }

        public string PriorityText
        {
            get 
            {
                // The queue position is shown only for an active process whose job is not already
                // on the machine; otherwise the translated none text appears, "-" by default.
                if (MachineItem != null && MachineItem.ProcessActive && !IsOnMachine)
                    return Priority.ToString();
                else
                    return MultiLanguageUtil.TranslateStringID("General_Filter_None", @"-");
            }
        }

        /// <summary>
        /// Machine name
        /// </summary>
        public override string MachinetoolName
        {
            get 
            {
                // Once a machine is selected, its name replaces the stored machinetool name.
                if (MachineItem == null)
                    return base.MachinetoolName;

                return MachineItem.Name; 
            }
        }

        /// <summary>
        /// Names of all blanks
        /// </summary>
        public string BlankNames
        {
            get
            {
                StringBuilder retStr = new StringBuilder();
                if (BlankInfos != null)
                {
                    foreach (BlankInfoType blank in BlankInfos)
                    {
                        if (blank == null)
                            continue;

                        // Names are joined with "; " and null blanks are skipped, so blanks A,
                        // null and B give "A; B".
                        if (retStr.Length > 0)
                        {
                            retStr.Append(@"; ");
                        }
                        retStr.Append(blank.Name);
                    }
                }

                return retStr.ToString();
            }
        }

        /// <summary>
        /// Process on connected Machine is active
        /// </summary>
        public bool IsProcessActive 
        {
            get
            {
                if (MachineItem == null)
                    return false;

                return MachineItem.ProcessActive;
            }
        }

        /// <summary>
        /// Machine Api connection queue has been changed.
        /// Update if NcItem is in queue
        /// </summary>
        public void MachineQueueChanged(ConnectQueue queue)
        {
            // With no queue or no selected machine, Priority keeps its previous value.
            if (queue == null || MachineItem == null)
                return;

            short count = 0;
            if (queue.ConnectsInQueue != null)
            {
                for (int i = 0; i < queue.ConnectsInQueue.Count; i++)
                {
                    if (queue.ConnectsInQueue[i].Connect == MachineItem.MachineConnect)
                    {
                        // Priority is the 1-based queue position of the selected machine's
                        // connection, so a match at index 2 gives 3; a connection not in the queue
                        // gives 0.
                        count = (short)(i + 1);
                        break;
                    }
                }
            }

            Priority = count;
        }
        #endregion Methods


        #region NotifyPropertyChanged
        private void NotifyPropertyChanged(String propertyName)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a call through null.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion NotifyPropertyChanged
    }
    #endregion NcConnectItem
}
