using System;
using System.Collections.Generic;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	// The mill-machine API as the machine-connect program calls it: the plug-ins and their
	// machines, a connection of a calculation to a machine, its process, and the NC output
	// administration.

	public sealed partial class MillMachinePluginManager
	{
		/// <summary>
		/// The machine interfaces of all plug-ins found.
		/// </summary>
		public static unsafe List<MillMachineAPI> GetAllAvailableAPIs()
		{
			List<MillMachineAPI> apis = new List<MillMachineAPI>();
			foreach (IntPtr p in Module1.millMachinePluginManager_getAllAvailableAPIs())
				apis.Add(MillMachineAPI.FromNative(p));
			return apis;
		}
	}

	public sealed partial class MachineConnectManager
	{
		/// <summary>
		/// The machine interface serving machines of the machine tool; null when none does.
		/// </summary>
		public static MillMachineAPI GetAPIFromMachineName(string machineToolName)
		{
			return MillMachineAPI.FromNative(Module1.machineConnectManager_getAPIFromMachineName(machineToolName));
		}
	}

	public sealed partial class MillMachineAPI
	{
		private unsafe MillMachineAPI(valmebex.iRefObj* p) : base(p, true)
		{
		}

		internal static unsafe MillMachineAPI FromNative(IntPtr p)
		{
			if (p == IntPtr.Zero)
				return null;
			return ManagedObjectsManager.Instance.GetWrapper((void*)p) as MillMachineAPI ?? new MillMachineAPI((valmebex.iRefObj*)p);
		}

		/// <summary>
		/// Connects the interface to its machines.
		/// </summary>
		public unsafe void Initialize() => Module1.millMachineAPI_initialize(this.Unmanaged());

		public unsafe string GetMachineName(int index) => Module1.millMachineAPI_getMachineName(this.Unmanaged(), index);

		public unsafe string GetFirmwareVer(string machineName) => Module1.millMachineAPI_getValue(this.Unmanaged(), machineName, "Firmware");

		public unsafe string GetSerialNumber(string machineName) => Module1.millMachineAPI_getValue(this.Unmanaged(), machineName, "Serial");

		public unsafe MachineState GetMachineState(string machineName) => Module1.millMachineAPI_getMachineState(this.Unmanaged(), machineName);

		/// <summary>
		/// The machine's status bits (MachineStatus).
		/// </summary>
		public unsafe uint GetMachineStatus(string machineName) => Module1.millMachineAPI_getMachineStatus(this.Unmanaged(), machineName);

		public List<string> MachineStateToString(string machineName) => new List<string> { GetMachineState(machineName).ToString() };

		public unsafe List<string> MachineStatusToString(string machineName) => Module1.millMachineAPI_machineStatusToString(this.Unmanaged(), machineName);

		/// <summary>
		/// The job being milled, the time since it started and the time it still takes.
		/// </summary>
		public unsafe void GetMillProgress(string machineName, out string currentMillPath, out TimeSpan timePassed, out TimeSpan timeRemain)
		{
			Module1.millMachineAPI_getMillProgress(this.Unmanaged(), machineName, out currentMillPath, out timePassed, out timeRemain);
		}

		/// <summary>
		/// The tool in the magazine slot (0 = position 1); null for an empty slot.
		/// </summary>
		public unsafe string GetToolName(string machineName, int slot) => Module1.millMachineAPI_getToolName(this.Unmanaged(), machineName, slot);

		/// <summary>
		/// Minutes after which the tool is to be replaced.
		/// </summary>
		public unsafe ulong GetToolReplaceTime(string machineName, string toolName) => Module1.millMachineAPI_getToolReplaceTime(this.Unmanaged(), machineName, toolName);

		/// <summary>
		/// Minutes the tool has worked.
		/// </summary>
		public unsafe ulong GetToolWorkTime(string machineName, string toolName) => Module1.millMachineAPI_getToolWorkTime(this.Unmanaged(), machineName, toolName);

		/// <summary>
		/// The machine's tool magazine, by position.
		/// </summary>
		public unsafe List<MagazineEntry> GetToolStock(string machineName) => Module1.millMachineAPI_getToolStock(this.Unmanaged(), machineName);

		/// <summary>
		/// Sends a tool configuration to the machine; false when the machine does not take it.
		/// </summary>
		public unsafe bool TransferToolConfig(string machineName, List<MagazineEntry> entries) => Module1.millMachineAPI_transferToolConfig(this.Unmanaged(), machineName, entries);

		/// <summary>
		/// Reads the machines' data again; MachineDataChanged reports it.
		/// </summary>
		public unsafe void CollectAPIdata() => Module1.millMachineAPI_collectAPIdata(this.Unmanaged());

		/// <summary>
		/// Opens the machine's control panel; false when it cannot be opened.
		/// </summary>
		public unsafe bool OpenVPanel(string machineName) => Module1.millMachineAPI_openVPanel(this.Unmanaged(), machineName);

		/// <summary>
		/// The interface can send a tool configuration to its machines.
		/// </summary>
		public bool ToolSetupSupported => true;
	}

	public sealed partial class MillMachineConnect
	{
		/// <summary>
		/// A connection to the named machine of the interface.
		/// </summary>
		public unsafe MillMachineConnect(MillMachineAPI api, string machineName)
		{
			this.SetUnmanaged((valmebex.iRefObj*)Module1.machineConnect_new(api == null ? null : api.Unmanaged(), machineName));
			this.mpMachAPI = api;
			this.mpMachProc = new MillMachineProcess(this.machineConnect());
			Module1.machineConnect_setMachineProcess(this.machineConnect(), this.mpMachProc);
		}

		/// <summary>
		/// The file of the calculation's NC status.
		/// </summary>
		public unsafe string NcStatusFile
		{
			get { return Module1.machineConnect_getValue(this.machineConnect(), "NcStatusFile") as string; }
			set { Module1.machineConnect_setValue(this.machineConnect(), "NcStatusFile", value); }
		}

		public void InitProcess() => this.InitProcess(null);

		/// <summary>
		/// Readies the connection for the calculation of the NC info file.
		/// </summary>
		public unsafe void InitProcess(string ncInfoFile) => Module1.machineConnect_initProcess(this.machineConnect(), ncInfoFile);

		/// <summary>
		/// Sends the calculation's job to the machine.
		/// </summary>
		public unsafe void StartProcess(string ncInfoFile) => Module1.machineConnect_startProcess(this.machineConnect(), ncInfoFile);

		/// <summary>
		/// The calculation's files changed; inProgress while it is still being calculated.
		/// </summary>
		public unsafe void NCCalculationStatusChanged(bool inProgress, string ncInfoFile) => Module1.machineConnect_ncCalculationStatusChanged(this.machineConnect(), inProgress, ncInfoFile);

		public unsafe List<string> MachineErrorToString() => Module1.machineConnect_machineErrorToString(this.machineConnect());

		/// <summary>
		/// A job can be queued for a machine the interface offers.
		/// </summary>
		public bool ConstraintsValidInqueue(out string message)
		{
			bool valid = this.MachineAPI != null && this.MachineProcess.GetMachineState() != MachineState.Unknown;
			message = valid ? string.Empty : new LocString("MachineConnect_NoMachine", "No machine available. Please switch on the machine.").GetString();
			return valid;
		}

		/// <summary>
		/// A job can be started when the machine waits for data.
		/// </summary>
		public bool ConstraintsValidInitial(out string message)
		{
			if (!this.ConstraintsValidInqueue(out message))
				return false;
			bool valid = this.MachineProcess.GetMachineState() == MachineState.FreeSession;
			message = valid ? string.Empty : new LocString("MachineConnect_MachineBusy", "The machine is not ready for a new job.").GetString();
			return valid;
		}
	}

	public sealed partial class MillMachineProcess
	{
		internal unsafe MillMachineProcess(veltezo.machineConnect* connect) : base((valmebex.iRefObj*)connect, false)
		{
		}

		public unsafe MachineState GetMachineState() => Module1.machineConnect_getMachineState((veltezo.machineConnect*)this.Unmanaged());

		/// <summary>
		/// Per tool type and magazine position, whether the tool is over its life time; null when
		/// the machine does not report it (callers then compare work and replace times).
		/// </summary>
		public bool[][] GetToolOverLifeTimes() => null;

		/// <summary>
		/// Per tool type and magazine position, whether the tool is near its life time; null when
		/// the machine does not report it.
		/// </summary>
		public bool[][] GetToolNearLifeTimes() => null;
	}

	public partial class MagazineEntry
	{
		public unsafe MagazineEntry()
		{
			this.SetUnmanaged((valmebex.iRefObj*)Module1.magazineEntry_new());
		}
	}

	public sealed partial class NcDatabaseManager
	{
		/// <summary>
		/// The entries of the NC output administration.
		/// </summary>
		public NcDatabaseManagerItem[] GetAll() => Module1.ncDatabaseManager_getAll();

		/// <summary>
		/// The entry of the entry file; null when there is none.
		/// </summary>
		public NcDatabaseManagerItem GetItemByEntryFile(string entryFile)
		{
			return Array.Find(this.GetAll(), i => i != null && string.Equals(i.EntryFile, entryFile, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Removes the calculation's database from the administration; false when it was not removed.
		/// </summary>
		public bool RemoveModelDatabase(string databaseFile) => Module1.ncDatabaseManager_removeModelDatabase(databaseFile);

		/// <summary>
		/// Moves the calculation to the machined ones; false when it was not moved.
		/// </summary>
		public bool MoveModelDatabaseToMachined(string ncInfoFile) => Module1.ncDatabaseManager_moveModelDatabaseToMachined(ncInfoFile);
	}

	public partial class NcDatabaseManagerItem
	{
		/// <summary>
		/// A copy of the entry.
		/// </summary>
		public unsafe NcDatabaseManagerItem(NcDatabaseManagerItem item)
		{
			mpInfo = item == null ? null : Module1.ncDatabaseManagerItem_copy(item.mpInfo);
		}

		private unsafe T value<T>(string key) where T : class => Module1.ncDatabaseManagerItem_getValue(this.mpInfo, key) as T;

		public string DatabaseFile => this.value<string>("DatabaseFile");

		public List<PartInfoType> PartInfos => this.value<List<PartInfoType>>("PartInfos");

		public List<BlankInfoType> BlankInfos => this.value<List<BlankInfoType>>("BlankInfos");

		public List<ToolInfoType> ToolInfos => this.value<List<ToolInfoType>>("ToolInfos");

		/// <summary>
		/// The tools the calculation needs, by magazine position.
		/// </summary>
		public ToolMagazine ToolMagazine => this.value<ToolMagazine>("ToolMagazine");
	}
}
