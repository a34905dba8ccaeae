/*
 * Tests the calculation merge program. One test starts the whole program on an STA thread and
 * drives it from the UI idle loop; the others call the merger and the command-line parsing
 * directly. SampleCalculations writes calculation folders whose calcinfo.xml is built from short
 * "name:value" strings, and the tests read them back with CalculationReader. The merger tests call
 * GetMergedParts and GetMergedTools, then AssignMappedIdxs, and check the merge indices left on
 * the toolpaths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brasaRio;
using brasaRio.AppLogic;
using brasaRio.Commands;
using brasaRio.DataModels;
using fmCalculationInfo;
using fmInterfaceBase.Commands;
using Xunit;

/// <summary>
/// Finished calculations written by the tests: folders holding calcinfo.xml.
/// </summary>
static class SampleCalculations
{
    public static string NewFolder()
    {
        // A new GUID per call, so calculations written by different tests never share a folder.
        string folder = Path.Combine(Path.GetTempPath(), "brasaRio-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// A calculation of one blank in "Slot 1" (or in the given slot of "Disc holder 2x") with parts
    /// "name:calcSuccess" on tools "name:index" and one toolpath per successful part and tool.
    /// </summary>
    public static string Write(string parent, string name, string machine, string blank, string[] parts, string[] tools, bool image = false, int slot = -1)
    {
        string dir = Path.Combine(parent, name);
        Directory.CreateDirectory(dir);
        // With a slot the fixture is "Disc holder 2x" with two slots and the blank sits in that
        // slot; without one it is "Disc holder" and the blank sits in slot 0.
        var xml = new List<string>
        {
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
            "<calcinfo timeStamp=\"" + DateTime.Now.ToString("s") + "\" ncOutput=\"" + name + ".nc\" jobCount=\"1\">",
            "<machinetool name=\"" + machine + "\" value=\"" + machine.ToLowerInvariant() + "\" />",
            "<fixture name=\"Disc holder" + (slot < 0 ? "" : " 2x") + "\" instanceId=\"A1\" />",
            "<fixtureSlot index=\"0\" name=\"Slot 1\" />" + (slot < 0 ? "" : "<fixtureSlot index=\"1\" name=\"Slot 2\" />"),
            "<blank index=\"0\" fixtureSlotIndex=\"" + Math.Max(slot, 0) + "\" name=\"" + blank + "\" height=\"16\" />",
            "<ncs index=\"0\" origin=\"0 0 0\" x=\"1 0 0\" y=\"0 1 0\" z=\"0 0 1\" />",
        };
        // Toolpath ids start at 1 and each index is its id minus one, counted across all parts:
        // two successful parts with two tools give ids 1 to 4 and indices 0 to 3.
        int id = 1;
        for (int p = 0; p < parts.Length; p++)
        {
            string[] part = parts[p].Split(':');
            xml.Add("<part index=\"" + p + "\" blankIndex=\"0\" name=\"" + part[0] + "\" calcSuccess=\"" + part[1] + "\" />");
            // Parts with calcSuccess "0" get no toolpaths. toolIndex comes from the tool string's
            // second field, not from the tool's position in the array.
            for (int t = 0; t < tools.Length && part[1] == "1"; t++)
                xml.Add("<toolpath id=\"" + id + "\" index=\"" + (id++ - 1) + "\" name=\"Path\" partIndex=\"" + p + "\" toolIndex=\"" + tools[t].Split(':')[1] + "\" ncsIndex=\"0\" />");
        }
        foreach (string tool in tools)
        {
            string[] t = tool.Split(':');
            // A tool's index and id both come from the second field, so "Drill:0" is tool 0
            // wherever it stands.
            xml.Add("<tool index=\"" + t[1] + "\" id=\"" + t[1] + "\" type=\"1\" name=\"" + t[0] + "\" radius=\"1\" length=\"20\" />");
        }
        xml.Add("<statSummary toolChanges=\"1\" millingTime=\"00:10:00\" />");
        xml.Add("<ncFile name=\"" + name + ".nc\" status=\"OK\" g0Length=\"100\" g1Length=\"900\" g0Time=\"00:01:00\" g1Time=\"00:09:00\" />");
        xml.Add("</calcinfo>");
        File.WriteAllLines(Path.Combine(dir, "calcinfo.xml"), xml);
        if (image)
        {
            using (var bmp = new Bitmap(20, 10))
                bmp.Save(Path.Combine(dir, "screen.png"));
        }
        return dir;
    }
}

public class CalculationMergeTests
{
    /// <summary>
    /// Main, started with -appId:, -preCheck: and the calculation path, opens the form with its
    /// menus, lists the calculations found, checks the pre-checked ones, greys out the one on
    /// another machine and shows a selected calculation's parts; the merge then writes the merged
    /// sketch and one calculation with both parts, both slot blanks and one NC output holding the
    /// inputs' NC outputs, their summaries and NC files summed, and an NC info file that the NC
    /// database lists, reports each calculation taken and lists the merged calculation; a merge
    /// with an unreadable input reports the error and writes no calculation; the about and
    /// settings dialogs open; the program ends with EXC_OK.
    /// </summary>
    [Fact]
    public void Start_ListsChecksAndMergesCalculations()
    {
        // The program keeps its settings per user, with the folders of the checkout it last ran from.
        string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", "brasaRioTest");
        // Settings left by earlier runs are deleted, so the program starts from its defaults.
        if (Directory.Exists(settings))
            Directory.Delete(settings, true);
        string calcPath = SampleCalculations.NewFolder();
        // calcA and calcB run on the same machine in slots 0 and 1, and each has one successful
        // crown; calcA also has a failed part and the image.
        string a = SampleCalculations.Write(calcPath, "calcA", "Mill5X", "Zirconia", new[] { "Crown 11:1", "Failed:0" }, new[] { "Ball 2.0:0" }, image: true, slot: 0);
        string b = SampleCalculations.Write(calcPath, "calcB", "Mill5X", "PMMA", new[] { "Crown 21:1" }, new[] { "Ball 2.0:0" }, slot: 1);
        File.WriteAllText(Path.Combine(a, "calcA.nc"), "%A\n");
        File.WriteAllText(Path.Combine(b, "calcB.nc"), "%B\n");
        File.WriteAllText(Path.Combine(a, "calcA.calcxml"), "<ncinfo />");
        File.WriteAllText(Path.Combine(b, "calcB.calcxml"), "<ncinfo />");
        // calcC is on another machine, and it gets no NC file or NC info file.
        SampleCalculations.Write(calcPath, "calcC", "Other", "PMMA", new[] { "Splint:1" }, new[] { "End 2.5:0" });

        List<string> menu = new List<string>();
        List<string> listed = null, checkedCalcs = null, output = null, listedAfter = null, failedOutput = null;
        Sylenix.Dental.NcDatabaseManagerItem ncEntry = null;
        string mergeFolder = null, failedFolder = null;
        bool otherMachineValid = true;
        string blankName = null;
        int exitCode = -1;
        Exception error = null;

        var dialogTexts = new List<string>();
        List<string> shownParts = null;
        // Every modal form open at an idle is recorded by the texts of its control tree and then
        // cancelled, so the about and settings dialogs close without a user.
        EventHandler answerDialogs = (s, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                dialogTexts.Add(string.Join(" ", Texts(dialog)));
                dialog.DialogResult = DialogResult.Cancel;
            }
        };
        // Declared before it is assigned, so the handler can unsubscribe itself.
        EventHandler onIdle = null;
        onIdle = (s, e) =>
        {
            brasaRioForm form = Globals.GetApplicationForm();
            // Idles before the main form exists and is visible are skipped.
            if (form == null || !form.Visible)
                return;
            // Removed at once, so the checks run only one time.
            Application.Idle -= onIdle;
            // Posted to the form, so the checks run on the UI thread as a message of their own.
            form.BeginInvoke((Action)(() =>
            {
                try
                {
                    foreach (ToolStripMenuItem m in form.MainMenuStrip.Items.OfType<ToolStripMenuItem>())
                        menu.AddRange(m.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Name));
                    listed = form.CalculationList.Objects.Select(c => Path.GetFileName(c.DateDirectory)).OrderBy(n => n).ToList();
                    checkedCalcs = ProjectLogic.GetCheckedProjectListObjects().Select(c => Path.GetFileName(c.DateDirectory)).OrderBy(n => n).ToList();
                    // calcC is looked up by its position in the list, and on its other machine it
                    // is not valid next to the checked calculations.
                    otherMachineValid = ProjectLogic.IsProjectValidInCollection(form.CalculationList.Objects.FindIndex(c => c.DateDirectory.EndsWith("calcC")));

                    form.CalculationList.ClearSelection();
                    // Selecting calcA alone fills the selection info with calcA's parts only.
                    form.CalculationList.SelectDataRow(form.CalculationList.Objects.Single(c => c.DateDirectory.EndsWith("calcA")), true);
                    shownParts = Find<BrightIdeasSoftware.ObjectListView>(Find<brasaRio.UserControls.CalcSelectionInfo>(form).Single())
                        .SelectMany(l => l.Items.Cast<ListViewItem>()).SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(si => si.Text).ToList();

                    blankName = form.MergeInteraction.BlankName;
                    CommandHandler.GetInstance().CommandExe(new MergeCalculations());
                    // DoEvents processes pending messages, so the output list shows the merge's
                    // lines before they are read.
                    Application.DoEvents();
                    output = Find<fmInterfaceBase.ListBoxOutput>(form).Single().Items.Cast<object>().Select(o => o.ToString()).ToList();
                    // The merge writes exactly one new folder below a folder named after the
                    // blank.
                    mergeFolder = Directory.GetDirectories(Path.Combine(calcPath, blankName)).Single();
                    listedAfter = form.CalculationList.Objects.Select(c => c.DateDirectory).ToList();
                    ncEntry = new Sylenix.Dental.NcDatabaseManager().GetAll().SingleOrDefault(i => Path.GetDirectoryName(i.NcInfoFile) == mergeFolder);

                    // Both inputs are read before calcB's calcinfo.xml is overwritten with broken
                    // XML, so this merge finds calcB unreadable.
                    var inputs = new List<CalculationInstance> { CalculationReader.ReadCalculationFromDateDirectory(a, false), CalculationReader.ReadCalculationFromDateDirectory(b, false) };
                    File.WriteAllText(Path.Combine(b, "calcinfo.xml"), "<calcinfo");
                    brasaRio.DataModels.CalculationMerger.MergeCalculations(inputs, blankName, out failedFolder);
                    Application.DoEvents();
                    failedOutput = Find<fmInterfaceBase.ListBoxOutput>(form).Single().Items.Cast<object>().Select(o => o.ToString()).ToList();

                    // Both dialogs open modally, and answerDialogs cancels each one.
                    CommandHandler.GetInstance().CommandExe(new ShowHDCalcMergeAboutDialog());
                    CommandHandler.GetInstance().CommandExe(new ShowCalcMergeGeneralSettingsDialog());
                }
                catch (Exception ex)
                {
                    // Kept for the test thread, which asserts it is null after the program ends.
                    error = ex;
                }
                // Closing the form ends the program's entry point, so the thread finishes.
                form.CloseFormImmediately();
            }));
        };

        var thread = new Thread(() =>
        {
            Application.Idle += onIdle;
            Application.Idle += answerDialogs;
            // The -preCheck folders are joined by ';', and calcA's path carries a trailing '/'.
            exitCode = (int)typeof(brasaRioForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] {
                "-appId:brasaRioTest", "-s:calculationpath:" + calcPath, "-preCheck:" + a + "/;" + b } });
        });
        // Windows Forms needs a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Waits at most two minutes for the program to end.
        Assert.True(thread.Join(120000), "the program did not end");
        Assert.Null(error);

        Assert.Equal(0, exitCode);
        Assert.Equal(new[] { "AddCalculationToList", "UpdateCalculationList", "OpenExplorerCalcPathCalcMerge", "MergeCalculations",
            "ShowCalcMergeGeneralSettingsDialog", "ShowHDCalcMergeAboutDialog" }, menu);
        Assert.Equal(new[] { "calcA", "calcB", "calcC" }, listed);
        Assert.Equal(new[] { "calcA", "calcB" }, checkedCalcs);
        Assert.False(otherMachineValid);

        Assert.False(string.IsNullOrEmpty(blankName));
        Assert.True(File.Exists(Path.Combine(mergeFolder, fmHyperDent.Commands.CreateProjectSketchFile.FileName)));
        // the calculations are taken in the order of the list, which is the folders' order
        string[] taken = new[] { a, b }.OrderBy(d => output.IndexOf("Calculation '" + d + "' merged.")).ToArray();
        Assert.Equal(new[] { "Calculation started...", "Calculation '" + taken[0] + "' merged.", "Calculation '" + taken[1] + "' merged.", "Calculation done." }, output);
        Assert.False(brasaRio.DataModels.CalculationMerger.IsCalculationActive);
        CalculationInstance merged = CalculationReader.ReadCalculationFromDateDirectory(mergeFolder, false, true);
        Assert.Equal(new[] { "Crown 11", "Crown 21" }, merged.Parts.Select(p => p.Name).OrderBy(n => n));
        Assert.Equal(new[] { "Zirconia Slot 1", "PMMA Slot 2" }, merged.SlotBlanks.Select(s => s.BlankName + " " + s.SlotName));
        Assert.Equal(new[] { "Ball 2.0" }, merged.Tools.Select(t => t.Name));
        Assert.Equal(new[] { 0, 1 }, merged.Toolpaths.Select(tp => tp.PartIndex));
        // The merged NC output is the inputs' NC files joined in the order they were taken.
        Assert.Equal(taken[0] == a ? "%A\n%B\n" : "%B\n%A\n", File.ReadAllText(Path.Combine(mergeFolder, merged.NCOutput)));
        Assert.Contains(mergeFolder, listedAfter);
        // The summaries are added: 1 + 1 tool changes and 10 + 10 minutes of milling.
        Assert.Equal("2 00:20:00", merged.StatSummary.ToolChanges + " " + merged.StatSummary.MillingTime);
        NCCalcInfo ncFile = merged.NCfiles.Single();
        // The NC file values are added: g0 100 + 100, g1 900 + 900, g0 time 1 + 1 minutes and g1
        // time 9 + 9 minutes.
        Assert.Equal(merged.NCOutput + " OK 200 1800 00:02:00 00:18:00", string.Join(" ", ncFile.NCfile, ncFile.NCStatus, ncFile.G0Length, ncFile.G1Length, ncFile.G0Time, ncFile.G1Time));
        Assert.Equal(Path.Combine(mergeFolder, blankName + ".calcxml"), ncEntry?.NcInfoFile);
        Assert.Equal(new[] { 0, 1 }, ncEntry.PartInfos.Select(i => i.Index));

        Assert.Contains("The calculation '" + b + "' could not be read. The calculations were not merged.", failedOutput);
        Assert.Equal("Calculation done.", failedOutput.Last());
        // The failed merge still gives a folder, but without a calcinfo.xml.
        Assert.False(File.Exists(Path.Combine(failedFolder, "calcinfo.xml")));

        Assert.Contains("Crown 11", shownParts);
        Assert.DoesNotContain("Crown 21", shownParts);
        Assert.Equal(2, dialogTexts.Count);
        Assert.Contains("Calculation Merge", dialogTexts[0]);
        Assert.Contains("Version: 1.0.0", dialogTexts[0]);
        Assert.Contains("General settings", dialogTexts[1]);
    }

    /// <summary>
    /// Depth-first search of the control tree, the given control included.
    /// </summary>
    static IEnumerable<T> Find<T>(Control control) where T : Control
    {
        if (control is T found)
            yield return found;
        foreach (Control child in control.Controls)
            foreach (T inner in Find<T>(child))
                yield return inner;
    }

    /// <summary>
    /// Texts of the control and then of all its descendants, depth-first.
    /// </summary>
    static IEnumerable<string> Texts(Control control)
    {
        yield return control.Text;
        foreach (Control child in control.Controls)
            foreach (string text in Texts(child))
                yield return text;
    }

    /// <summary>
    /// Parts and tools are merged by name in the order of the calculations, failed parts are
    /// left out, and the merge indices reach the toolpaths.
    /// </summary>
    [Fact]
    public void Merger_MergesPartsToolsAndMapsToolpaths()
    {
        string calcPath = SampleCalculations.NewFolder();
        // a has Crown plus a failed part on tools Ball 0 and End 1; b has Crown and Bridge on
        // Drill 0 and Ball 1.
        var a = CalculationReader.ReadCalculationFromDateDirectory(SampleCalculations.Write(calcPath, "a", "M", "Z",
            new[] { "Crown:1", "Failed:0" }, new[] { "Ball:0", "End:1" }), false);
        var b = CalculationReader.ReadCalculationFromDateDirectory(SampleCalculations.Write(calcPath, "b", "M", "Z",
            new[] { "Crown:1", "Bridge:1" }, new[] { "Drill:0", "Ball:1" }), false);
        var calcs = new List<CalculationInstance> { a, b };

        List<PartCalcInfo> parts = brasaRio.DataModels.CalculationMerger.GetMergedParts(calcs);
        List<ToolCalcInfo> tools = brasaRio.DataModels.CalculationMerger.GetMergedTools(calcs);
        brasaRio.DataModels.CalculationMerger.AssignMappedIdxs(calcs);

        // The failed part is left out, and b's Crown joins a's: Crown 0, Bridge 1.
        Assert.Equal(new[] { "Crown", "Bridge" }, parts.Select(p => p.Name));
        Assert.Equal(new[] { 0, 1 }, parts.Select(p => p.IndexMerge));
        // Tools go by name in calculation order, so b's Ball joins a's: Ball 0, End 1, Drill 2.
        Assert.Equal(new[] { "Ball", "End", "Drill" }, tools.Select(t => t.Name));
        // Bridge is b's part 1 and Drill is b's tool 0; they map to merged part 1 and merged tool
        // 2.
        ToolpathCalcInfo bridgeDrill = b.Toolpaths.Single(tp => tp.PartIndex == 1 && tp.ToolIndex == 0);
        Assert.Equal(1, bridgeDrill.PartMergeIndex);
        Assert.Equal(2, bridgeDrill.ToolMergeIndex);
        // a calculation on a fixture the kernel does not know as a multi-holder gives no slot blanks
        Assert.Empty(brasaRio.DataModels.CalculationMerger.GetMergedSlotBlanks(calcs));
    }

    /// <summary>
    /// A part and a tool that a later calculation repeats under the same name at another index
    /// take the merge index of the ones kept, so their toolpaths join the kept part's and tool's.
    /// </summary>
    [Fact]
    public void Merger_MapsToolpathsOfRepeatedPartsAndToolsToTheKeptOnes()
    {
        string calcPath = SampleCalculations.NewFolder();
        var a = CalculationReader.ReadCalculationFromDateDirectory(SampleCalculations.Write(calcPath, "a", "M", "Z",
            new[] { "Crown:1" }, new[] { "Ball:0" }), false);
        var b = CalculationReader.ReadCalculationFromDateDirectory(SampleCalculations.Write(calcPath, "b", "M", "Z",
            new[] { "Bridge:1", "Crown:1" }, new[] { "End:0", "Ball:1" }), false);
        var calcs = new List<CalculationInstance> { a, b };

        brasaRio.DataModels.CalculationMerger.GetMergedParts(calcs);
        brasaRio.DataModels.CalculationMerger.GetMergedTools(calcs);
        brasaRio.DataModels.CalculationMerger.AssignMappedIdxs(calcs);

        // b's toolpaths run in the order Bridge-End, Bridge-Ball, Crown-End, Crown-Ball. With
        // merged parts Crown 0 and Bridge 1, and merged tools Ball 0 and End 1, the part indices
        // are 1,1,0,0 and the tool indices 1,0,1,0.
        Assert.Equal(new[] { 1, 1, 0, 0 }, b.Toolpaths.Select(tp => tp.PartMergeIndex));
        Assert.Equal(new[] { 1, 0, 1, 0 }, b.Toolpaths.Select(tp => tp.ToolMergeIndex));
    }

    /// <summary>
    /// The sample calculation's two-slot fixture is a multi-holder of the database: its slot
    /// blank with a successful part is listed.
    /// </summary>
    [Fact]
    public void Merger_ListsTheSlotBlanksOfTheSampleCalculation()
    {
        // The sample calculation shipped in the config folder beside the assembly.
        string sample = Path.Combine(Path.GetDirectoryName(typeof(CalculationMerger).Assembly.Location), "..", "config", "SampleCalculation");
        var calc = CalculationReader.ReadCalculationFromDateDirectory(sample, false);

        List<SlotBlankCalcInfo> slotBlanks = brasaRio.DataModels.CalculationMerger.GetMergedSlotBlanks(new List<CalculationInstance> { calc });

        Assert.Equal(new[] { "Zirconia 98x16 Slot 1" }, slotBlanks.Select(b => b.BlankName + " " + b.SlotName));
    }

    [Fact]
    public void CommandLine_ReadsAppIdAndPreCheckFolders()
    {
        // The last -appId wins, whatever the case of the switch. -preCheck values are split on
        // ';', empty entries and trailing slashes are dropped, and the folders gather across
        // repeats; an empty -preCheck adds nothing.
        CommandLineHandler.EvaluateCommandLineParameters(new[] { "-APPID:first", "-preCheck:/a/b/;;/c", "-appId:second", "-preCheck:", "-preCheck:d\\" },
            out string appId, out List<string> folders);
        Assert.Equal("second", appId);
        Assert.Equal(new[] { "/a/b", "/c", "d" }, folders);

        // Null arguments give null for both the id and the folder list.
        CommandLineHandler.EvaluateCommandLineParameters(null, out appId, out folders);
        Assert.Null(appId);
        Assert.Null(folders);
    }
}
