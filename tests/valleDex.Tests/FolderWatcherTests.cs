/*
 * Checks that FolderWatcher, watching the folder set as ProductionCenterPath, reports only project
 * files. The .done file and the text file written beside the project produce no event. Deleting
 * the project gives a Deleted event after the Added one. The application is started for its class
 * model and settings and exited in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using landaRex;
using Sylenix.Dental;
using valleDex.AppLogic;
using Xunit;

public class FolderWatcherTests
{
    [Fact]
    public void ProjectFilesThatAppearAndGoAreReportedAsAddedAndDeleted()
    {
        string folder = Path.Combine(Path.GetTempPath(), "valleDexWatch" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var app = new ProductionCenterApp("valleDexTests", null);
        try
        {
            app.InitClassModel();
            AppGlobals.Instance().SetValue("ProductionCenterPath", folder);
            var events = new List<Tuple<DataChangedEventType, string>>();
            var watcher = new FolderWatcher();
            // The handler may run on the watcher's thread, so the list is locked here and in
            // WaitFor.
            watcher.DataChanged += (s, e) => { lock (events) events.AddRange(e.Items.Cast<FileInfo>().Select(f => Tuple.Create(e.Type, f.Name))); };

            File.WriteAllText(Path.Combine(folder, "a.hdproj"), "");
            File.WriteAllText(Path.Combine(folder, "a.hdproj.done"), "");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
            Assert.True(WaitFor(events, 1));
            File.Delete(Path.Combine(folder, "a.hdproj"));
            Assert.True(WaitFor(events, 2));

            Assert.Equal(new[] { Tuple.Create(DataChangedEventType.Added, "a.hdproj"), Tuple.Create(DataChangedEventType.Deleted, "a.hdproj") }, events);
        }
        finally
        {
            app.Exit();
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Polls up to 100 times at 100 ms, about ten seconds, and returns false on timeout so the
    /// assert fails instead of hanging.
    /// </summary>
    static bool WaitFor(List<Tuple<DataChangedEventType, string>> events, int count)
    {
        for (int i = 0; i < 100; i++)
        {
            lock (events)
                if (events.Count >= count)
                    return true;
            Thread.Sleep(100);
        }
        return false;
    }
}
