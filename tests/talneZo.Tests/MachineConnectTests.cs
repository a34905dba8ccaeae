using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Sylenix.Dental;
using talneZo.AppLogic;
using talneZo.Calculation;
using talneZo.DataBinding;
using talneZo.Machine;
using MachineState = Sylenix.Dental.MachineState;
using zalviNor.Controls.UserControls;
using Xunit;

// The machine handler, the virtual machine and the application object are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MachineConnectTests
{
    static string TempFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "talneZo-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// An NC info file whose one toolpath takes the given time.
    /// </summary>
    static string NcInfoFile(string folder, string name, string time)
    {
        string file = Path.Combine(folder, name);
        File.WriteAllText(file, "<ncinfo><toolpath g0Time=\"00:00:00\" g1Time=\"" + time + "\"/></ncinfo>");
        return file;
    }

    static MillMachineAPI ConnectedApi()
    {
        MillMachineAPI api = MillMachinePluginManager.GetAllAvailableAPIs().Single();
        api.Initialize();
        return api;
    }

    static MachineConnectApp StartApp(string calculationPath)
    {
        var app = new MachineConnectApp("talneZoTests");
        app.InitClassModel();
        AppGlobals.Instance().SetValue("calculationpath", calculationPath);
        return app;
    }

    static readonly string ConfigFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(MachineConnectTests).Assembly.Location), "..", "config"));

    // The Calculations page (its view model and NcConnectItem) needs WPF, which does not load under
    // Mono: these go through the NC output administration the page calls.
    [Fact]
    public void Calculations_ListsTheSampleNcInfoFile()
    {
        MachineConnectApp app = StartApp(ConfigFolder);
        try
        {
            NcDatabaseManagerItem sample = new NcDatabaseManager().GetAll().Single(i => Path.GetFileName(i.EntryFile) == "SAMPLE.calcxml");
            Assert.Equal(sample.EntryFile, sample.NcInfoFile);
            Assert.Equal("Mill 5X", sample.MachinetoolName);
            Assert.Equal(Path.Combine(ConfigFolder, "SampleCalculation", "SAMPLE.hdproj"), sample.DatabaseFile);
        }
        finally
        {
            app.Exit();
        }
    }

    /// <summary>
    /// AddCalc finds a new NC info file by its path; RemoveCalc deletes it from the administration,
    /// and an ended job moves its calculation to the machined folder.
    /// </summary>
    [Fact]
    public void NcDatabase_FindsRemovesAndMovesCalculations()
    {
        string root = TempFolder();
        MachineConnectApp app = StartApp(root);
        try
        {
            string[] files = { Path.Combine(root, "calc1", "job.calcxml"), Path.Combine(root, "calc2", "job.calcxml") };
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(Path.Combine(ConfigFolder, "SampleCalculation", "SAMPLE.calcxml"), file);
            }
            var manager = new NcDatabaseManager();
            NcDatabaseManagerItem added = manager.GetItemByEntryFile(files[0]);
            Assert.Equal(files[0], added?.NcInfoFile);

            Assert.True(manager.RemoveModelDatabase(added.DatabaseFile));
            Assert.True(manager.MoveModelDatabaseToMachined(files[1]));

            Assert.Empty(manager.GetAll());
            Assert.False(File.Exists(files[0]));
            Assert.True(File.Exists(Path.Combine(root, "Machined", "calc2", "job.calcxml")));
        }
        finally
        {
            app.Exit();
        }
    }

    /// <summary>
    /// The running job reports the time passed about once a second until it is cancelled.
    /// </summary>
    [Fact]
    public void ProcessHandler_ReportsProgressUntilCancelled()
    {
        string nc = NcInfoFile(TempFolder(), "job.calcxml", "00:10:00");
        var item = new MachineConnectItem("VirtualMill", ConnectedApi());
        var passed = new List<TimeSpan>();
        MachineProcessHandler handler = MachineProcessHandler.Instance;
        MachineProcessHandler.MachineProgressChangedHandler onProgress = (message, job, part, p, remain, percent) => { lock (passed) passed.Add(p); };
        handler.MachineProgressChanged += onProgress;
        try
        {
            handler.SetMachineConnect("job", item.MachineConnect);
            item.ProcessStarted();
            handler.StartProcessForConnect(item.MachineConnect, nc);
            Thread.Sleep(2500);
            item.MachineConnect.CancelProcess();
            int reported = passed.Count;
            Thread.Sleep(1500);

            Assert.InRange(reported, 1, 3);
            Assert.True(passed[0] >= TimeSpan.FromSeconds(0.9));
            Assert.Equal(reported, passed.Count);
        }
        finally
        {
            handler.MachineProgressChanged -= onProgress;
            handler.SetMachineConnect(null, null);
            item.ProcessEnded();
        }
    }

    [Fact]
    public void CommandLine_FindsFlagsIgnoringCase()
    {
        // The runner is started with -noshadow (test.sh, README).
        Assert.True(CommandLineHandler.IsCommandLineParamExisting("-NoShadow"));
        Assert.False(CommandLineHandler.IsCommandLineParamExisting("-messagebardemo"));
        Assert.False(CommandLineHandler.IsCommandLineParamExisting("-noshado"));
        string value = "x";
        Assert.False(CommandLineHandler.GetCommandLineValue("-appid:", ref value));
        Assert.Null(value);
    }

    /// <summary>
    /// Two calculations for the one machine: the first is started on it, the second waits in the
    /// machine's queue; cancelling the first ends it with a message and starts the second.
    /// </summary>
    [Fact]
    public void ProcessHandler_QueuesPerMachineAndStartsTheNextAfterCancel()
    {
        string folder = TempFolder();
        string ncA = NcInfoFile(folder, "a.calcxml", "00:10:00"), ncB = NcInfoFile(folder, "b.calcxml", "00:10:00");
        MillMachineAPI api = ConnectedApi();
        var first = new MachineConnectItem("VirtualMill", api);
        var second = new MachineConnectItem("VirtualMill", api);
        var messages = new List<string>();
        var statuses = new List<MachineConnect>();
        MachineProcessHandler handler = MachineProcessHandler.Instance;
        MachineProcessHandler.MessageRequiredHandler onMessage = (type, message, options, id) => messages.Add(message);
        MachineProcessHandler.MachineConnectStatusChangedHandler onStatus = (connect, status) => statuses.Add(status);
        handler.MessageRequired += onMessage;
        handler.MachineConnectStatusChanged += onStatus;
        try
        {
            first.ProcessStarted();
            second.ProcessStarted();
            handler.StartProcessForConnect(first.MachineConnect, ncA);
            handler.StartProcessForConnect(second.MachineConnect, ncB);

            Assert.True(first.MachineConnect.IsOnMachine);
            Assert.True(first.MachineConnect.ProcessStarted);
            Assert.False(second.MachineConnect.ProcessStarted);
            Assert.True(second.MachineConnect.IsInProcess);
            Assert.Equal(MachineState.Milling, api.GetMachineState("VirtualMill"));
            api.GetMillProgress("VirtualMill", out string job, out TimeSpan passed, out TimeSpan remain);
            Assert.Equal(ncA, job);

            first.MachineConnect.CancelProcess();

            Assert.Contains(MachineConnect.CancelDone, statuses);
            Assert.Contains("Process cancelled on machine 'VirtualMill'.", messages);
            Assert.False(first.MachineConnect.IsInProcess);
            Assert.True(second.MachineConnect.IsOnMachine);
            Assert.True(second.MachineConnect.ProcessStarted);
            api.GetMillProgress("VirtualMill", out job, out passed, out remain);
            Assert.Equal(ncB, job);

            second.MachineConnect.CancelProcess();
            Assert.False(handler.MachineHasActiveProcess(second.MachineConnect));
        }
        finally
        {
            handler.MessageRequired -= onMessage;
            handler.MachineConnectStatusChanged -= onStatus;
            first.ProcessEnded();
            second.ProcessEnded();
        }
    }

    /// <summary>
    /// A job runs for its NC info file's machining time with a falling remaining time, then ends
    /// with the status on which the Calculations page moves the calculation to the machined
    /// folder; the machine waits for the next job.
    /// </summary>
    [Fact]
    public void ProcessHandler_EndsTheJobWhenItsMachiningTimeHasPassed()
    {
        string nc = NcInfoFile(TempFolder(), "job.calcxml", "00:00:03");
        MillMachineAPI api = ConnectedApi();
        var item = new MachineConnectItem("VirtualMill", api);
        var progress = new List<Tuple<TimeSpan, uint>>();
        var statuses = new List<MachineConnect>();
        var messages = new List<string>();
        MachineProcessHandler handler = MachineProcessHandler.Instance;
        MachineProcessHandler.MachineConnectProgressChangedHandler onProgress = (c, m, job, part, passed, remain, percent) => { lock (progress) progress.Add(Tuple.Create(remain, percent)); };
        MachineProcessHandler.MachineConnectStatusChangedHandler onStatus = (connect, status) => { lock (statuses) statuses.Add(status); };
        MachineProcessHandler.MessageRequiredHandler onMessage = (type, message, options, id) => { lock (messages) messages.Add(message); };
        handler.MachineConnectProgressChanged += onProgress;
        handler.MachineConnectStatusChanged += onStatus;
        handler.MessageRequired += onMessage;
        try
        {
            item.ProcessStarted();
            handler.StartProcessForConnect(item.MachineConnect, nc);
            Assert.Equal(TimeSpan.FromSeconds(3), item.MachineConnect.TimeJobsOverall);
            for (int i = 0; i < 300 && !item.MachineConnect.IsFinished; i++)
                Thread.Sleep(100);
            Thread.Sleep(200);

            // From the start (3 s remaining, none done) each report has less time remaining and no
            // smaller share done (two ticks that slip may report the same share).
            var reports = new[] { Tuple.Create(TimeSpan.FromSeconds(3), 0u) }.Concat(progress).ToList();
            Assert.NotEmpty(progress);
            Assert.All(reports.Zip(reports.Skip(1), (a, b) => a.Item1 > b.Item1 && a.Item2 <= b.Item2), Assert.True);
            Assert.Contains(MachineConnect.statusEnded, statuses);
            Assert.Contains("Machining process on 'VirtualMill' has been successfully finished.", messages);
            Assert.False(item.MachineConnect.IsInProcess);
            Assert.Equal(MachineState.WaitingForData, api.GetMachineState("VirtualMill"));
        }
        finally
        {
            handler.MachineConnectProgressChanged -= onProgress;
            handler.MachineConnectStatusChanged -= onStatus;
            handler.MessageRequired -= onMessage;
            item.ProcessEnded();
        }
    }

    /// <summary>
    /// A job whose NC info file is missing gives the machine no data: its error is shown with
    /// the machine's error names, and the message offers to cancel the process.
    /// </summary>
    [Fact]
    public void ProcessHandler_ShowsTheMachineError()
    {
        MillMachineAPI api = ConnectedApi();
        var item = new MachineConnectItem("VirtualMill", api);
        var messages = new List<Tuple<MessageItemType, string>>();
        MachineProcessHandler handler = MachineProcessHandler.Instance;
        MachineProcessHandler.MessageRequiredHandler onMessage = (type, message, options, id) => messages.Add(Tuple.Create(type, message));
        handler.MessageRequired += onMessage;
        try
        {
            item.ProcessStarted();
            handler.StartProcessForConnect(item.MachineConnect, Path.Combine(TempFolder(), "missing.calcxml"));

            var error = messages.Single();
            Assert.Equal(MessageItemType.MachineConnectEndedError, error.Item1);
            Assert.Equal("Please fix the machine error on 'VirtualMill' to continue.\nSystemError", error.Item2);

            item.MachineConnect.CancelProcess();
            Assert.Equal(MachineState.WaitingForData, api.GetMachineState("VirtualMill"));
        }
        finally
        {
            handler.MessageRequired -= onMessage;
            item.MachineConnect.CancelProcess();
            item.ProcessEnded();
            handler.RemoveProcessFromConnect(item.MachineConnect);
        }
    }

    /// <summary>
    /// The machine takes a tool configuration while it waits for data; the magazine is then read
    /// back by position, and a tool past its replace time counts as worn.
    /// </summary>
    [Fact]
    public void ToolMagazine_TransferredConfigurationIsTheMachinesStock()
    {
        MillMachineAPI api = ConnectedApi();
        var item = new MachineConnectItem("VirtualMill", api);
        MagazineEntry worn = MagazineEntry.Create("Ball 1.0", 2, 7, 1, 0.5, 18, TimeSpan.Zero, TimeSpan.Zero, 60u, 75u);
        MagazineEntry fresh = MagazineEntry.Create("End 2.5", 1, 5, 0, 1.25, 22, TimeSpan.Zero, TimeSpan.Zero, 60u, 10u);

        Assert.True(item.TryTransferToolConfig(new List<MagazineEntry> { fresh, worn }));

        List<MagazineEntryItem> stock = item.ToolStock;
        Assert.Equal(new[] { "End 2.5", "Ball 1.0" }, stock.Select(e => e.Name));
        Assert.Equal("Ball 1.0", api.GetToolName("VirtualMill", 1));
        Assert.True(item.GetToolWorkTime("Ball 1.0") > item.GetToolReplaceTime("Ball 1.0"));
        Assert.False(item.GetToolWorkTime("End 2.5") > item.GetToolReplaceTime("End 2.5"));
        Assert.False(stock[0].IsExtendedEmpty);
    }

    /// <summary>
    /// The snapshot of the machine interface is written as machInfo_*.xml with the machine's
    /// values and tools.
    /// </summary>
    [Fact]
    public void MachineWriter_WritesTheMachineStateSnapshot()
    {
        string folder = TempFolder();
        MillMachineAPI api = ConnectedApi();
        MachineWriter.SetDirectory();
        VirtualAPI.Instance.CheckLogging(folder, api);

        string file = Directory.GetFiles(folder, "machInfo_*.xml", SearchOption.AllDirectories).Single();
        var doc = new System.Xml.XmlDocument();
        doc.Load(file);
        System.Xml.XmlElement machine = (System.Xml.XmlElement)doc.SelectSingleNode("/VirtualAPI/Machines/Machine");
        Assert.Equal("VirtualMill", machine.GetAttribute("Name"));
        Assert.Equal("VM-0001", machine.GetAttribute("Serial"));
        Assert.Equal(((int)api.GetMachineState("VirtualMill")).ToString(), machine.GetAttribute("State"));
    }

    /// <summary>
    /// NC info and progress files are reported when written and when deleted; other files are not.
    /// </summary>
    [Fact]
    public void ProcessFileWatcher_ReportsNcInfoAndProgressFiles()
    {
        string folder = TempFolder();
        var changed = new List<string>();
        var deleted = new List<string>();
        using (var watcher = new ProcessFileWatcher(folder))
        {
            watcher.NcInfoFileChanged += f => { lock (changed) changed.Add(Path.GetFileName(f)); };
            watcher.NcInfoFileDeleted += f => { lock (deleted) deleted.Add(Path.GetFileName(f)); };
            File.WriteAllText(Path.Combine(folder, "job.calcxml.progress"), "10");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "x");
            File.Delete(Path.Combine(folder, "job.calcxml.progress"));
            for (int i = 0; i < 50 && deleted.Count == 0; i++)
                Thread.Sleep(100);
        }
        lock (changed)
        {
            Assert.Contains("job.calcxml.progress", changed);
            Assert.DoesNotContain("notes.txt", changed);
        }
        Assert.Contains("job.calcxml.progress", deleted);
    }
}
