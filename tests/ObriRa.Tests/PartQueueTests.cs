/*
 * The tests cover reading queue files of semicolon-separated part lines, filtering parts by
 * manufacturer, writing the offered parts to the application's folder and reading them back, and
 * building the command line with the checked parts. Each test instance gets its own temporary
 * folder. Dispose exits the process-wide application that HD3SConnectApp creates, which is why the
 * tests do not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObriRa.AppLogic;
using ObriRa.DataHandling;
using Sylenix.Dental;
using Xunit;

// The application object is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartQueueTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits without dashes. Since a new instance is made for each
    /// test, no two tests share a folder.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "ObriRaTests_" + Guid.NewGuid().ToString("N"));

    public PartQueueTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        // Instance is null when the test created no application.
        Sylenix.AppBase.Application.Instance?.Exit();
        Directory.Delete(dir, true);
    }

    private string QueueFile(string name, params string[] lines)
    {
        string file = Path.Combine(dir, name);
        File.WriteAllLines(file, lines);
        return file;
    }

    [Fact]
    public void PartsOfEveryReadableQueueFileAreReadInOrder()
    {
        // The expectations show that the "#" comment line and the blank line are skipped and that
        // spaces around fields are trimmed. A relative file name resolves against the queue file's
        // folder, as the check on parts[1].FilePath shows.
        string first = QueueFile("a.3ox", "# queue", "Crown 16;Zirconia;MAN01;crown16.stl", "", "Inlay 26 ; PMMA ; MAN02 ; inlay26.stl");
        // An empty manufacturer field is kept as "", and a line without separators such as "not a
        // part" yields no part.
        string second = QueueFile("b.3ox", "Coping 11;CoCr;;coping11.stl", "not a part");
        string unreadable = Path.Combine(dir, "missing.3ox");

        // The missing file in the middle adds nothing and throws nothing, and the parts of the
        // other files keep their file order.
        List<PartItem> parts = PartItemWriter.ReadPartItems(new List<string> { first, unreadable, second });

        Assert.Equal(new[] { "Crown 16", "Inlay 26", "Coping 11" }, parts.Select(p => p.Name));
        Assert.Equal(new[] { "Zirconia", "PMMA", "CoCr" }, parts.Select(p => p.Material));
        Assert.Equal(new[] { "MAN01", "MAN02", "" }, parts.Select(p => p.ManufacturerID));
        Assert.Equal(Path.Combine(dir, "inlay26.stl"), parts[1].FilePath);
        Assert.All(parts, p => Assert.False(p.Checked));
    }

    [Fact]
    public void OnlyPartsOfTheGivenManufacturersAreOfferedAndPartsWithoutOneNever()
    {
        var parts = new List<PartItem>
        {
            new PartItem("Crown", "Zirconia", "MAN01", "crown.stl"),
            new PartItem("Inlay", "PMMA", "man02", "inlay.stl"),
            new PartItem("Bridge", "Zirconia", "OTHER", "bridge.stl"),
            new PartItem("Coping", "CoCr", "", "coping.stl"),
            null,
        };

        // "man02" matches MAN02 regardless of case. "MAN*" matches by prefix. A null list keeps
        // every part that has a manufacturer. The null entry and the part without a manufacturer
        // are never kept, and "MAN0" alone matches nothing, so names without a wildcard match
        // whole.
        Assert.Equal(new[] { "Crown", "Inlay" }, ManufacturerFilter.FilterPartItems(parts, new List<string> { "MAN01", "MAN02" }).Select(p => p.Name));
        Assert.Equal(new[] { "Crown", "Inlay" }, ManufacturerFilter.FilterPartItems(parts, new List<string> { "MAN*" }).Select(p => p.Name));
        Assert.Equal(new[] { "Crown", "Inlay", "Bridge" }, ManufacturerFilter.FilterPartItems(parts, null).Select(p => p.Name));
        Assert.Empty(ManufacturerFilter.FilterPartItems(parts, new List<string> { "MAN0" }));
    }

    [Fact]
    public void TheOfferedPartsAreWrittenToTheApplicationsFolderAndReadBack()
    {
        // Constructing the app sets the application name that PartItemInfosFile's folder is built
        // from.
        new HD3SConnectApp("ObriRaTests");
        var parts = new List<PartItem> { new PartItem("Crown", "Zirconia", "MAN01", "crown.stl"), new PartItem("Inlay", "PMMA", "MAN02", "inlay.stl") };
        try
        {
            Assert.True(PartItemWriter.WritePartItemInfos(parts));
            Assert.StartsWith(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", "ObriRaTests"), PartItemWriter.PartItemInfosFile);

            List<PartItem> read = PartItemWriter.ReadPartItems(new List<string> { PartItemWriter.PartItemInfosFile });
            string folder = Path.GetDirectoryName(PartItemWriter.PartItemInfosFile);
            // File names written as relative are read back resolved against the folder of the
            // infos file.
            Assert.Equal(new[] { "Crown;Zirconia;MAN01;" + Path.Combine(folder, "crown.stl"), "Inlay;PMMA;MAN02;" + Path.Combine(folder, "inlay.stl") },
                read.Select(p => string.Join(";", p.Name, p.Material, p.ManufacturerID, p.FilePath)));
        }
        finally
        {
            // The folder is removed even when an assertion fails, so the next run starts empty.
            Directory.Delete(Path.GetDirectoryName(PartItemWriter.PartItemInfosFile), true);
        }
    }

    [Fact]
    public void HyperDentIsCalledBesideThisProgramWithTheOverlayAndTheCheckedPartsFiles()
    {
        var app = new HD3SConnectApp("ObriRaTests");
        var parts = new List<PartItem> { new PartItem("Crown", "Zirconia", "MAN01", @"C:\parts\crown 16.stl"), new PartItem("Inlay", "PMMA", "MAN02", "inlay.stl") };

        // Each path is quoted and the paths are joined by spaces, so "crown 16.stl" stays one
        // argument.
        Assert.Equal("\"C:\\parts\\crown 16.stl\" \"inlay.stl\"", HyperDentCaller.BuildCommandLine(parts));
        app.InitOverlay("lab");
        // After InitOverlay, the overlay switch comes before the part files.
        Assert.Equal("-overlay:lab \"C:\\parts\\crown 16.stl\" \"inlay.stl\"", HyperDentCaller.BuildCommandLine(parts));
        Assert.Equal("fmHyperDent.exe", Path.GetFileName(HyperDentCaller.HyperDentPath));
        // HyperDentPath lies in the same directory as the assembly that holds HyperDentCaller.
        Assert.Equal(Path.GetDirectoryName(typeof(HyperDentCaller).Assembly.Location), Path.GetDirectoryName(HyperDentCaller.HyperDentPath));
    }
}
