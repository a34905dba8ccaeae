using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sylenix.Dental;

namespace talneZo.Calculation
{
    /// <summary>
    /// A machine a calculation can be sent to: its connection, tool stock and whether a job of
    /// this program runs on it.
    /// </summary>
    public class MachineConnectItem : INotifyPropertyChanged
    {
        public delegate void ProcessHandler(MillMachineConnect machCon);

        /// <summary>
        /// A job of an item started / ended; the process handler follows the connection meanwhile.
        /// </summary>
        public static event ProcessHandler ProcessStart;
        public static event ProcessHandler ProcessEnd;

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly MillMachineAPI mMachineAPI;
        private bool mProcessActive;

        public MachineConnectItem(string name, MillMachineAPI api)
        {
            Name = name;
            mMachineAPI = api;
            MachineConnect = new MillMachineConnect(api, name);
        }

        public string Name { get; }

        public MillMachineConnect MachineConnect { get; }

        public DateTime ProcStartTimeStamp { get; private set; } = DateTime.MinValue;

        public bool ProcessActive
        {
            get { return mProcessActive; }
            private set
            {
                mProcessActive = value;
                NotifyPropertyChanged("ProcessActive");
            }
        }

        public void ProcessStarted()
        {
            ProcStartTimeStamp = DateTime.Now;
            ProcessActive = true;
            ProcessStart?.Invoke(MachineConnect);
        }

        public void ProcessEnded()
        {
            ProcessActive = false;
            ProcessEnd?.Invoke(MachineConnect);
        }

        /// <summary>
        /// The job was cancelled before it ended.
        /// </summary>
        public void ProcessCancelled()
        {
            ProcessEnded();
        }

        /// <summary>
        /// The machine's tool magazine, by position.
        /// </summary>
        public List<MagazineEntryItem> ToolStock
        {
            get
            {
                List<MagazineEntry> entries = mMachineAPI?.GetToolStock(Name);
                return entries?.ConvertAll(e => new MagazineEntryItem(e));
            }
        }

        /// <summary>
        /// The magazines kept for the machine besides its current stock.
        /// </summary>
        public List<ToolMagazine> ToolMagazines { get; } = new List<ToolMagazine>();

        public void TriggerToolStockChanged()
        {
            NotifyPropertyChanged("ToolStock");
        }

        public void TriggerMachStatusChanged()
        {
            NotifyPropertyChanged("MachineStatus");
        }

        /// <summary>
        /// Sends the tool configuration to the machine; false when it does not take it.
        /// </summary>
        public bool TryTransferToolConfig(List<MagazineEntry> entries)
        {
            bool transferred = mMachineAPI != null && mMachineAPI.TransferToolConfig(Name, entries);
            if (transferred)
                TriggerToolStockChanged();
            return transferred;
        }

        public uint GetToolReplaceTime(string toolName)
        {
            return mMachineAPI == null ? 0u : (uint)mMachineAPI.GetToolReplaceTime(Name, toolName);
        }

        public uint GetToolWorkTime(string toolName)
        {
            return mMachineAPI == null ? 0u : (uint)mMachineAPI.GetToolWorkTime(Name, toolName);
        }

        /// <summary>
        /// Opens the machine's control panel; false when the machine has none to open.
        /// </summary>
        public bool OpenVPanel()
        {
            return mMachineAPI != null && mMachineAPI.OpenVPanel(Name);
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A tool magazine entry as the calculation and machine pages show it: whether the
    /// calculation uses it, the machine holds it, and its wear.
    /// </summary>
    public class MagazineEntryItem : MagazineEntry, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool mIsHighlighted;

        public MagazineEntryItem(MagazineEntry entry)
        {
            if (entry == null)
                return;
            Name = entry.Name;
            Position = entry.Position;
            Id = entry.Id;
            Type = entry.Type;
            Radius = entry.Radius;
            Length = entry.Length;
            MaxLifeTime = entry.MaxLifeTime;
            WorkTime = entry.WorkTime;
            MaxLifeTimeMinutes = entry.MaxLifeTimeMinutes;
            WorkTimeMinutes = entry.WorkTimeMinutes;
        }

        public bool IsUsed { get; set; }

        public bool IsAvailable { get; set; }

        public bool IsOverLifetime { get; set; }

        public bool IsNearLifetime { get; set; }

        /// <summary>
        /// The tool the calculation wants at this position when the machine holds another one.
        /// </summary>
        public string DesiredName { get; set; }

        /// <summary>
        /// The tool type the machine reports for the position.
        /// </summary>
        public int APIType { get; set; }

        /// <summary>
        /// Empty, and wanted by the calculation under no name either.
        /// </summary>
        public bool IsExtendedEmpty
        {
            get { return IsEmpty && string.IsNullOrEmpty(DesiredName); }
        }

        public bool IsHighlighted
        {
            get { return mIsHighlighted; }
            set
            {
                mIsHighlighted = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsHighlighted"));
            }
        }
    }

    /// <summary>
    /// A part of the calculation with the blank it is milled from.
    /// </summary>
    public class PartBlankConnectItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool mIsHighlighted;

        public PartBlankConnectItem(PartInfoType partInfo, BlankInfoType blankInfo, NcConnectItem ncItem)
        {
            PartInfo = partInfo;
            BlankInfo = blankInfo;
            NcItem = ncItem;
        }

        public PartInfoType PartInfo { get; }

        public BlankInfoType BlankInfo { get; }

        public NcConnectItem NcItem { get; }

        /// <summary>
        /// The part being milled.
        /// </summary>
        public bool IsHighlighted
        {
            get { return mIsHighlighted; }
            set
            {
                mIsHighlighted = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsHighlighted"));
            }
        }
    }
}
