/*
 * Stand-in for the milling machine, a device reached through a vendor plug-in behind
 * Sylenix.Dental's mill-machine API. The plug-in manager offers one machine interface
 * ("Virtual machine interface") with one machine ("VirtualMill"); it serves calculations of any
 * machine tool. Name, firmware, serial, state,
 * status and tool magazine are values kept here that the code reads and that its calls set
 * (Initialize connects the machine: state WaitingForData; the magazine has ten empty positions
 * until a transferred tool configuration becomes the magazine). A started job is taken and
 * reported running (Machining) for its machining time, the sum of its NC info file's toolpath
 * times (g0Time + g1Time); its progress is the time passed since the start and the time
 * remaining (a connect's whole estimate, TimeJobsOverall, is its NC info file's machining time),
 * which the code polls and which is reported with the share done about once a second
 * while the job runs. When the time has passed the job ends (MachiningDoneSuccess, the connect
 * finished); cancel stops it (CancelDone). A job
 * whose NC info file is missing or does not read as one gives the machine no data: it reports a
 * system error. Nothing is milled. The NC output administration (NcDatabaseManager)
 * holds the NC info files (*.calcxml) in the folders under the setting "calculationpath":
 * <ncinfo timeStamp="..." database="FILE"><machinetool name="..."/> blank* part* tool* toolpath*
 * </ncinfo>, the database file's path taken from the NC info file's folder, the blank, part,
 * tool and toolpath elements as in calcinfo.xml (blank: index fixtureSlotIndex name height
 * nominalHeight toolpathLengthFactor; part: index blankIndex calcSuccess; tool: index id type name
 * radius length, its magazine position is its id; toolpath: g0Time g1Time as hh:mm:ss). Removing
 * a calculation deletes its NC info and database files; a machined one's files move to
 * <calculationpath>/Machined/<folder>/.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Threading;
using System.Xml.Linq;
using Sylenix.Dental;

internal unsafe partial class Module1
{
	private const string VirtualMachineName = "VirtualMill";

	private const int VirtualMagazineSize = 10;

	private static void* virtualMachineApi()
	{
		void* api = DentalKernel.Singleton("millMachineAPI");
		if (!NativeKernel.Has(api, "InterfaceName"))
		{
			NativeKernel.Set(api, "InterfaceName", "Virtual machine interface");
			NativeKernel.Set(api, "APIVersion", "1.0");
			NativeKernel.Set(api, "MachineCount", 1);
			void* machine = DentalKernel.Singleton("millMachine");
			NativeKernel.Set(machine, "Name", VirtualMachineName);
			NativeKernel.Set(machine, "Firmware", "1.0.0");
			NativeKernel.Set(machine, "Serial", "VM-0001");
			NativeKernel.Set(machine, "State", global::Sylenix.Dental.MachineState.Unknown);
			NativeKernel.Set(machine, "Status", 0u);
			NativeKernel.Set(machine, "ToolStock", Enumerable.Range(1, VirtualMagazineSize).Select(i => MagazineEntry.Create(string.Empty, i, 0, 0, 0, 0)).ToList());
		}
		return api;
	}

	/// <summary>
	/// The machine of the name; null for a machine the interface does not offer.
	/// </summary>
	private static void* virtualMachine(string name)
	{
		virtualMachineApi();
		return name == VirtualMachineName ? DentalKernel.Singleton("millMachine") : null;
	}

	private static List<MagazineEntry> machineToolStock(void* machine)
	{
		return NativeKernel.Get<List<MagazineEntry>>(machine, "ToolStock", null) ?? new List<MagazineEntry>();
	}

	private static MagazineEntry machineTool(void* machine, string toolName)
	{
		return machine == null ? null : machineToolStock(machine).Find(e => e.Name == toolName);
	}

	internal static IntPtr[] millMachinePluginManager_getAllAvailableAPIs() => new[] { (IntPtr)virtualMachineApi() };

	internal static IntPtr machineConnectManager_getAPIFromMachineName(string machineToolName) => string.IsNullOrEmpty(machineToolName) ? IntPtr.Zero : (IntPtr)virtualMachineApi();

	internal static void millMachineAPI_initialize(void* api)
	{
		void* machine = virtualMachine(VirtualMachineName);
		if (NativeKernel.Get(machine, "State", global::Sylenix.Dental.MachineState.Unknown) == global::Sylenix.Dental.MachineState.Unknown)
			NativeKernel.Set(machine, "State", global::Sylenix.Dental.MachineState.WaitingForData);
	}

	internal static string millMachineAPI_getMachineName(void* api, int index) => index == 0 ? VirtualMachineName : null;

	internal static string millMachineAPI_getValue(void* api, string machineName, string key) => NativeKernel.Get<string>(virtualMachine(machineName), key, null);

	internal static global::Sylenix.Dental.MachineState millMachineAPI_getMachineState(void* api, string machineName)
	{
		return NativeKernel.Get(virtualMachine(machineName), "State", global::Sylenix.Dental.MachineState.Unknown);
	}

	internal static uint millMachineAPI_getMachineStatus(void* api, string machineName) => NativeKernel.Get(virtualMachine(machineName), "Status", 0u);

	/// <summary>
	/// The names of the status bits set.
	/// </summary>
	internal static List<string> millMachineAPI_machineStatusToString(void* api, string machineName)
	{
		uint status = millMachineAPI_getMachineStatus(api, machineName);
		List<string> names = new List<string>();
		foreach (global::Sylenix.Dental.MachineStatus flag in Enum.GetValues(typeof(global::Sylenix.Dental.MachineStatus)))
		{
			if ((status & (uint)flag) != 0)
				names.Add(flag.ToString());
		}
		return names;
	}

	internal static void millMachineAPI_getMillProgress(void* api, string machineName, out string currentMillPath, out TimeSpan timePassed, out TimeSpan timeRemain)
	{
		void* machine = virtualMachine(machineName);
		currentMillPath = NativeKernel.Get<string>(machine, "JobFile", null);
		timePassed = currentMillPath == null ? TimeSpan.Zero : DateTime.Now - NativeKernel.Get(machine, "JobStart", DateTime.Now);
		TimeSpan jobTime = NativeKernel.Get(machine, "JobTime", TimeSpan.Zero);
		timeRemain = timePassed < jobTime ? jobTime - timePassed : TimeSpan.Zero;
	}

	/// <summary>
	/// The tool in the magazine slot (0 = position 1).
	/// </summary>
	internal static string millMachineAPI_getToolName(void* api, string machineName, int slot)
	{
		void* machine = virtualMachine(machineName);
		MagazineEntry entry = machine == null ? null : machineToolStock(machine).Find(e => e.Position == slot + 1);
		return entry?.Name;
	}

	internal static ulong millMachineAPI_getToolReplaceTime(void* api, string machineName, string toolName) => machineTool(virtualMachine(machineName), toolName)?.MaxLifeTimeMinutes ?? 0u;

	internal static ulong millMachineAPI_getToolWorkTime(void* api, string machineName, string toolName) => machineTool(virtualMachine(machineName), toolName)?.WorkTimeMinutes ?? 0u;

	internal static List<MagazineEntry> millMachineAPI_getToolStock(void* api, string machineName)
	{
		void* machine = virtualMachine(machineName);
		return machine == null ? null : new List<MagazineEntry>(machineToolStock(machine));
	}

	/// <summary>
	/// The machine takes a tool configuration while it waits for data.
	/// </summary>
	internal static bool millMachineAPI_transferToolConfig(void* api, string machineName, List<MagazineEntry> entries)
	{
		void* machine = virtualMachine(machineName);
		if (machine == null || entries == null || millMachineAPI_getMachineState(api, machineName) != global::Sylenix.Dental.MachineState.WaitingForData)
			return false;
		NativeKernel.Set(machine, "ToolStock", new List<MagazineEntry>(entries));
		DentalKernel.Raise(api, "raise_MachineDataChanged");
		return true;
	}

	/// <summary>
	/// The virtual machine has no control panel program.
	/// </summary>
	internal static bool millMachineAPI_openVPanel(void* api, string machineName) => false;

	internal static void millMachineAPI_collectAPIdata(void* api) => DentalKernel.Raise(api, "raise_MachineDataChanged");

	internal static global::veltezo.machineConnect* machineConnect_new(void* api, string machineName)
	{
		void* connect = DentalKernel.New("machineConnect");
		NativeKernel.Set(connect, "MachineName", machineName);
		return (global::veltezo.machineConnect*)connect;
	}

	internal static void machineConnect_setMachineProcess(global::veltezo.machineConnect* connect, MillMachineProcess process) => NativeKernel.Set(connect, "MachineProcess", process);

	internal static void machineConnect_setValue(global::veltezo.machineConnect* connect, string key, object value) => DentalKernel.Set(connect, key, value);

	internal static object machineConnect_getValue(global::veltezo.machineConnect* connect, string key) => NativeKernel.Get<object>(connect, key, null);

	private static void* connectMachine(global::veltezo.machineConnect* connect) => virtualMachine(NativeKernel.Get<string>(connect, "MachineName", null));

	/// <summary>
	/// Readies the connect for the calculation: its data are there when the NC info file is.
	/// </summary>
	internal static void machineConnect_initProcess(global::veltezo.machineConnect* connect, string ncInfoFile)
	{
		if (ncInfoFile != null)
			NativeKernel.Set(connect, "NcInfoFile", ncInfoFile);
		string file = NativeKernel.Get<string>(connect, "NcInfoFile", null);
		NativeKernel.Set(connect, "CalcDataExists", file != null && File.Exists(file));
		NativeKernel.Set(connect, "CalcStatusFailed", false);
		NativeKernel.Set(connect, "IsFinished", false);
	}

	/// <summary>
	/// While the calculation writes its progress file its data are not complete.
	/// </summary>
	internal static void machineConnect_ncCalculationStatusChanged(global::veltezo.machineConnect* connect, bool inProgress, string ncInfoFile)
	{
		NativeKernel.Set(connect, "CalcDataExists", !inProgress && ncInfoFile != null && File.Exists(ncInfoFile));
		DentalKernel.Raise(connect, "raise_MachineDataChanged");
	}

	/// <summary>
	/// The machine takes the job when it waits for data; else the connect reports no connection.
	/// A job whose NC info file is missing or does not read gives the machine no data: it reports
	/// a system error and the connect waits for the error to be solved (or the job cancelled).
	/// </summary>
	internal static void machineConnect_startProcess(global::veltezo.machineConnect* connect, string ncInfoFile)
	{
		void* machine = connectMachine(connect);
		if (machine == null || NativeKernel.Get(machine, "State", global::Sylenix.Dental.MachineState.Unknown) != global::Sylenix.Dental.MachineState.WaitingForData)
		{
			DentalKernel.Raise(connect, "raise_MachineStatusChanged", global::Sylenix.Dental.MachineConnect.NoConnect);
			return;
		}
		NativeKernel.Set(connect, "ProcessStarted", true);
		TimeSpan? jobTime = ncInfoMachiningTime(ncInfoFile);
		if (jobTime == null)
		{
			NativeKernel.Set(machine, "State", global::Sylenix.Dental.MachineState.Error);
			NativeKernel.Set(machine, "Status", (uint)global::Sylenix.Dental.MachineStatus.SystemError);
			DentalKernel.Raise(connect, "raise_MachineStatusChanged", global::Sylenix.Dental.MachineConnect.Error);
			NativeKernel.Set(connect, "WaitForErrorSolved", true);
			return;
		}
		NativeKernel.Set(machine, "State", global::Sylenix.Dental.MachineState.Milling);
		NativeKernel.Set(machine, "Status", (uint)global::Sylenix.Dental.MachineStatus.MotorOperating);
		NativeKernel.Set(machine, "JobFile", ncInfoFile);
		NativeKernel.Set(machine, "JobStart", DateTime.Now);
		NativeKernel.Set(machine, "JobTime", jobTime.Value);
		NativeKernel.Set(connect, "NcInfoFile", ncInfoFile);
		NativeKernel.Set(connect, "IsRunning", true);
		NativeKernel.Set(connect, "IsFinished", false);
		DentalKernel.Raise(connect, "raise_MachineStatusChanged", global::Sylenix.Dental.MachineConnect.Machining);
		startProgress(connect);
	}

	/// <summary>
	/// A connect's whole estimate: the machining time of its calculation's NC info file.
	/// </summary>
	internal static TimeSpan millMachineConnect_timeJobsOverall(void* connect) => ncInfoMachiningTime(NativeKernel.Get<string>(connect, "NcInfoFile", null)) ?? TimeSpan.Zero;

	private static readonly Dictionary<IntPtr, Timer> progressTimers = new Dictionary<IntPtr, Timer>();

	/// <summary>
	/// The job's machining time: the rapid and feed times of its toolpaths; none for a file that
	/// does not read as an NC info file.
	/// </summary>
	private static TimeSpan? ncInfoMachiningTime(string ncInfoFile)
	{
		try
		{
			XElement info = XDocument.Load(ncInfoFile).Root;
			return info.Name != "ncinfo" ? (TimeSpan?)null : sumTime(info.Elements("toolpath"), "g0Time", "g1Time");
		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// Reports the running job's progress about once a second (the time passed since its start,
	/// the time remaining and the share done), on the thread that started it where that has a
	/// message loop, until the job stops; when no time remains the job ends.
	/// </summary>
	private static void startProgress(global::veltezo.machineConnect* connect)
	{
		IntPtr key = (IntPtr)connect;
		SynchronizationContext context = SynchronizationContext.Current;
		stopProgress(key);
		Timer timer = new Timer(state =>
		{
			void* c = (void*)key;
			string name = NativeKernel.Get<string>(c, "MachineName", null);
			millMachineAPI_getMillProgress(null, name, out string job, out TimeSpan passed, out TimeSpan remain);
			if (!NativeKernel.Get(c, "IsRunning", false) || job != NativeKernel.Get<string>(c, "NcInfoFile", null))
			{
				stopProgress(key);
				return;
			}
			string message = millMachineAPI_getMachineState(null, name).ToString();
			bool ended = remain == TimeSpan.Zero;
			if (ended)
				stopProgress(key);
			uint share = ended ? 100u : (uint)(passed.Ticks * 100 / (passed + remain).Ticks);
			SendOrPostCallback raise = s =>
			{
				if (!ended)
					DentalKernel.Raise((void*)key, "raise_MachineProgressChanged", message, Path.GetFileName(job), 0, passed, remain, share);
				else if (NativeKernel.Get((void*)key, "IsRunning", false))
					stopJob((global::veltezo.machineConnect*)key, 0u, global::Sylenix.Dental.MachineConnect.MachiningDoneSuccess);
			};
			if (context != null)
				context.Post(raise, null);
			else
				raise(null);
		});
		lock (progressTimers)
			progressTimers[key] = timer;
		timer.Change(1000, 1000);
	}

	private static void stopProgress(IntPtr connect)
	{
		lock (progressTimers)
		{
			if (progressTimers.TryGetValue(connect, out Timer timer))
				timer.Dispose();
			progressTimers.Remove(connect);
		}
	}

	internal static void machineConnect_cancelProcess(global::veltezo.machineConnect* connect)
	{
		if (NativeKernel.Get(connect, "ProcessStarted", false))
			stopJob(connect, (uint)global::Sylenix.Dental.MachineStatus.JobCanceled, global::Sylenix.Dental.MachineConnect.CancelDone);
	}

	/// <summary>
	/// The machine leaves the job and waits for data again; the connect reports the job's end.
	/// </summary>
	private static void stopJob(global::veltezo.machineConnect* connect, uint status, global::Sylenix.Dental.MachineConnect report)
	{
		void* machine = connectMachine(connect);
		if (machine != null)
		{
			NativeKernel.Set(machine, "State", global::Sylenix.Dental.MachineState.WaitingForData);
			NativeKernel.Set(machine, "Status", status);
			NativeKernel.Remove(machine, "JobFile");
		}
		stopProgress((IntPtr)connect);
		NativeKernel.Set(connect, "ProcessStarted", false);
		NativeKernel.Set(connect, "IsRunning", false);
		NativeKernel.Set(connect, "WaitForErrorSolved", false);
		NativeKernel.Set(connect, "IsFinished", true);
		DentalKernel.Raise(connect, "raise_MachineStatusChanged", report);
	}

	/// <summary>
	/// Cancels the job when the machine runs it; false when there is none.
	/// </summary>
	internal static bool machineConnect_tryCancelJob(global::veltezo.machineConnect* connect)
	{
		bool started = NativeKernel.Get(connect, "ProcessStarted", false);
		machineConnect_cancelProcess(connect);
		return started;
	}

	internal static void machineConnect_resetProcess(global::veltezo.machineConnect* connect)
	{
		stopProgress((IntPtr)connect);
		NativeKernel.Set(connect, "ProcessStarted", false);
		NativeKernel.Set(connect, "IsRunning", false);
		NativeKernel.Set(connect, "IsFinished", false);
		NativeKernel.Set(connect, "WaitForErrorSolved", false);
	}

	internal static global::Sylenix.Dental.MachineState machineConnect_getMachineState(global::veltezo.machineConnect* connect)
	{
		return NativeKernel.Get(connectMachine(connect), "State", global::Sylenix.Dental.MachineState.Unknown);
	}

	/// <summary>
	/// The names of the error bits of the machine's status.
	/// </summary>
	internal static List<string> machineConnect_machineErrorToString(global::veltezo.machineConnect* connect)
	{
		uint status = NativeKernel.Get(connectMachine(connect), "Status", 0u);
		List<string> errors = new List<string>();
		if ((status & (uint)global::Sylenix.Dental.MachineStatus.SystemError) != 0)
			errors.Add(global::Sylenix.Dental.MachineStatus.SystemError.ToString());
		if ((status & (uint)global::Sylenix.Dental.MachineStatus.FatalError) != 0)
			errors.Add(global::Sylenix.Dental.MachineStatus.FatalError.ToString());
		return errors;
	}

	private static string calculationFolder()
	{
		string folder = global::Sylenix.Dental.AppGlobals.Instance()?.GetValue("calculationpath") as string;
		return string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : Path.GetFullPath(folder);
	}

	private static string machinedFolder(string calculationFolder) => Path.Combine(calculationFolder, "Machined");

	/// <summary>
	/// The entries of the NC info files under the calculation folder (machined ones not); a file
	/// that does not read as an NC info file is no entry.
	/// </summary>
	private static List<IntPtr> ncDatabaseEntries()
	{
		List<IntPtr> entries = new List<IntPtr>();
		string root = calculationFolder();
		if (root == null)
			return entries;
		string machined = machinedFolder(root) + Path.DirectorySeparatorChar;
		foreach (string file in Directory.GetFiles(root, "*.calcxml", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
		{
			if (file.StartsWith(machined, StringComparison.OrdinalIgnoreCase))
				continue;
			try
			{
				XElement info = XDocument.Load(file).Root;
				if (info?.Name != "ncinfo")
					continue;
				void* item = DentalKernel.New("ncDatabaseManagerItem");
				NativeKernel.Set(item, "EntryFile", file);
				NativeKernel.Set(item, "NcInfoFile", file);
				NativeKernel.Set(item, "MachinetoolName", (string)info.Element("machinetool")?.Attribute("name"));
				string database = (string)info.Attribute("database");
				NativeKernel.Set(item, "DatabaseFile", string.IsNullOrEmpty(database) ? null : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), database)));
				NativeKernel.Set(item, "DateTime", (DateTime?)info.Attribute("timeStamp") ?? File.GetLastWriteTime(file));
				setCalculationInfos(item, info, file);
				entries.Add((IntPtr)item);
			}
			catch (Exception)
			{
			}
		}
		return entries;
	}

	private static void readBlankInfo(global::veltezo.blankInfoType* blank, XElement e)
	{
		blank->index = (int?)e.Attribute("index") ?? 0;
		blank->fixtureSlotIndex = (int?)e.Attribute("fixtureSlotIndex") ?? 0;
		blank->height = (double?)e.Attribute("height") ?? 0.0;
		blank->nominalHeight = (double?)e.Attribute("nominalHeight") ?? 0.0;
		blank->tpLengthFactor = (double?)e.Attribute("toolpathLengthFactor") ?? 1.0;
	}

	/// <summary>
	/// The calculation's blanks, parts (each with its blank) and tools of its NC info file, and
	/// the tools it needs by magazine position (a tool's id).
	/// </summary>
	private static void setCalculationInfos(void* item, XElement info, string file)
	{
		List<global::Sylenix.Dental.BlankInfoType> blanks = new List<global::Sylenix.Dental.BlankInfoType>();
		List<global::Sylenix.Dental.PartInfoType> parts = new List<global::Sylenix.Dental.PartInfoType>();
		List<global::Sylenix.Dental.ToolInfoType> tools = new List<global::Sylenix.Dental.ToolInfoType>();
		List<MagazineEntry> magazine = new List<MagazineEntry>();
		foreach (XElement e in info.Elements("blank"))
		{
			global::veltezo.blankInfoType* blank = (global::veltezo.blankInfoType*)NativeKernel.Alloc((ulong)sizeof(global::veltezo.blankInfoType));
			readBlankInfo(blank, e);
			NativeKernel.Set(blank, "Name", (string)e.Attribute("name"));
			blanks.Add(new global::Sylenix.Dental.BlankInfoType(blank));
			NativeKernel.Free(blank);
		}
		foreach (XElement e in info.Elements("part"))
		{
			global::veltezo.partInfoType* part = (global::veltezo.partInfoType*)NativeKernel.Alloc((ulong)sizeof(global::veltezo.partInfoType));
			part->index = (int?)e.Attribute("index") ?? 0;
			part->calcSuccess = (bool?)e.Attribute("calcSuccess") == true ? 1 : 0;
			int blankIndex = (int?)e.Attribute("blankIndex") ?? 0;
			XElement blank = info.Elements("blank").FirstOrDefault(b => (int?)b.Attribute("index") == blankIndex);
			if (blank != null)
				readBlankInfo(&part->blank, blank);
			part->blank.index = blankIndex;
			parts.Add(new global::Sylenix.Dental.PartInfoType(part));
			NativeKernel.Free(part);
		}
		foreach (XElement e in info.Elements("tool"))
		{
			global::veltezo.toolInfoType* tool = (global::veltezo.toolInfoType*)NativeKernel.Alloc((ulong)sizeof(global::veltezo.toolInfoType));
			tool->index = (int?)e.Attribute("index") ?? 0;
			tool->Type = (int?)e.Attribute("type") ?? 0;
			tool->Radius = (double?)e.Attribute("radius") ?? 0.0;
			tool->Length = (double?)e.Attribute("length") ?? 0.0;
			int id = (int?)e.Attribute("id") ?? 0;
			NativeKernel.Set(tool, "ID", id);
			tools.Add(new global::Sylenix.Dental.ToolInfoType(tool));
			magazine.Add(MagazineEntry.Create((string)e.Attribute("name") ?? string.Empty, id, id, tool->Type, tool->Radius, tool->Length));
			NativeKernel.Free(tool);
		}
		NativeKernel.Set(item, "BlankInfos", blanks);
		NativeKernel.Set(item, "PartInfos", parts);
		NativeKernel.Set(item, "ToolInfos", tools);
		NativeKernel.Set(item, "ToolMagazine", global::Sylenix.Dental.ToolMagazine.Create(Path.GetFileNameWithoutExtension(file), magazine));
	}

	private static readonly Action<global::Sylenix.Dental.NcDatabaseManagerItem, IntPtr> setItemInfo = itemInfoSetter();

	/// <summary>
	/// Hands a native entry to a new wrapper, as the kernel's item list does.
	/// </summary>
	private static Action<global::Sylenix.Dental.NcDatabaseManagerItem, IntPtr> itemInfoSetter()
	{
		Type type = typeof(global::Sylenix.Dental.NcDatabaseManagerItem);
		DynamicMethod method = new DynamicMethod("setInfo", null, new[] { type, typeof(IntPtr) }, type, true);
		ILGenerator il = method.GetILGenerator();
		il.Emit(OpCodes.Ldarg_0);
		il.Emit(OpCodes.Ldarg_1);
		il.Emit(OpCodes.Stfld, type.GetField("mpInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
		il.Emit(OpCodes.Ret);
		return (Action<global::Sylenix.Dental.NcDatabaseManagerItem, IntPtr>)method.CreateDelegate(typeof(Action<global::Sylenix.Dental.NcDatabaseManagerItem, IntPtr>));
	}

	internal static global::Sylenix.Dental.NcDatabaseManagerItem[] ncDatabaseManager_getAll()
	{
		return ncDatabaseEntries().Select(p =>
		{
			global::Sylenix.Dental.NcDatabaseManagerItem item = new global::Sylenix.Dental.NcDatabaseManagerItem();
			setItemInfo(item, p);
			return item;
		}).ToArray();
	}

	private static bool samePath(string a, string b) => !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b) && string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// Deletes the calculations of the database: their NC info (and progress) files and the
	/// database file; false when no entry names it.
	/// </summary>
	internal static bool ncDatabaseManager_removeModelDatabase(string databaseFile)
	{
		List<IntPtr> entries = ncDatabaseEntries().FindAll(p => samePath(NativeKernel.Get<string>((void*)p, "DatabaseFile", null), databaseFile));
		foreach (IntPtr p in entries)
		{
			string ncInfoFile = NativeKernel.Get<string>((void*)p, "NcInfoFile", null);
			File.Delete(ncInfoFile);
			File.Delete(ncInfoFile + ".progress");
		}
		if (entries.Count > 0 && File.Exists(databaseFile))
			File.Delete(databaseFile);
		return entries.Count > 0;
	}

	/// <summary>
	/// Moves the calculation's NC info file and database file to the machined folder, in a folder
	/// named as its calculation folder; false when no entry has the NC info file.
	/// </summary>
	internal static bool ncDatabaseManager_moveModelDatabaseToMachined(string ncInfoFile)
	{
		IntPtr entry = ncDatabaseEntries().Find(p => samePath(NativeKernel.Get<string>((void*)p, "NcInfoFile", null), ncInfoFile));
		if (entry == IntPtr.Zero)
			return false;
		string target = Path.Combine(machinedFolder(calculationFolder()), Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(ncInfoFile))));
		Directory.CreateDirectory(target);
		foreach (string file in new[] { NativeKernel.Get<string>((void*)entry, "NcInfoFile", null), NativeKernel.Get<string>((void*)entry, "DatabaseFile", null) })
		{
			if (File.Exists(file))
				File.Move(file, Path.Combine(target, Path.GetFileName(file)));
		}
		return true;
	}

	internal static global::veltezo.ncDatabaseManagerItem* ncDatabaseManagerItem_copy(global::veltezo.ncDatabaseManagerItem* item)
	{
		return item == null ? null : (global::veltezo.ncDatabaseManagerItem*)NativeKernel.Copy(DentalKernel.New("ncDatabaseManagerItem"), item);
	}

	internal static object ncDatabaseManagerItem_getValue(global::veltezo.ncDatabaseManagerItem* item, string key) => item == null ? null : NativeKernel.Get<object>(item, key, null);

	internal static void* magazineEntry_new() => DentalKernel.New("magazineEntry");

}
