/*
 * Tests the valleDex Batch against real project files. WriteProject saves a model with one blank
 * and one part through ModelDatabase, then uses OpenMcdf to add a production-info stream to the
 * compound file, which CompoundDocUtils reads back. One test checks the after-done file actions of
 * a batch with child projects. The other checks that a batch written to the activity-log XML and
 * read back keeps its path, name, fixture folder, order, status, start time, version info, blank
 * and part ids. Each test instance works in its own temporary folder, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using OpenMcdf;
using Sylenix.Dental;
using Sylenix.Utils;
using valleDex.Model;
using Xunit;
using zalviNor.Production;

public class BatchTests : IDisposable
{
    readonly string mFolder = Path.Combine(Path.GetTempPath(), "valleDexBatch" + Guid.NewGuid().ToString("N"));

    public BatchTests()
    {
        Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
        Directory.Delete(mFolder, true);
    }

    // A project file as the main program hands it to the production center: the project as its
    // save writes it (a blank with one part), with the production info added.
    string WriteProject(string name, ProductionInfo info)
    {
        string path = Path.Combine(mFolder, name);
        using (DomainModel model = new DomainModel(true))
        {
            BlankModel blankModel = model.GetBlankmodelAt(0);
            blankModel.SetBlank(new Sylenix.Dental.Blank(null, "Zr 98"));
            blankModel.AddPart(new Sylenix.Dental.Part("crown11.stl"));
            new ModelDatabase(path).SaveModel(blankModel, null);
        }
        // The stream is added after the save has written the file; FileMode.Open needs the file to
        // exist.
        using (RootStorage root = RootStorage.Open(path, FileMode.Open))
        using (CfbStream stream = root.CreateStream(CompoundDocUtils.ProductionInfoStream))
        {
            // The stream holds the serialised info as UTF-8 bytes, the form ExtractProductionInfo
            // and Deserialize read below.
            byte[] bytes = Encoding.UTF8.GetBytes(info.SerializeToString());
            stream.Write(bytes, 0, bytes.Length);
        }
        return path;
    }

    [Fact]
    public void AfterProcessingTheProjectIsRenamedDoneAndItsChildProjectsGetTheirOwnAction()
    {
        // The child names are combined with the project file's folder.
        string project = WriteProject("batch.hdproj", new ProductionInfo
        {
            Id = "b1",
            ActionAfterDone = FileAction.Rename,
            MultiProjChildren = new List<string> { "child.hdproj", "kept.hdproj" }
        });
        string child = WriteProject("child.hdproj", new ProductionInfo { Id = "c1", ActionAfterDone = FileAction.Delete });
        string kept = WriteProject("kept.hdproj", new ProductionInfo { Id = "c2", ActionAfterDone = FileAction.None });
        // A stale .done file; the assert below expects the rename to replace it, not to keep the
        // old text.
        File.WriteAllText(project + ".done", "an earlier run");

        // The production info is read back from the file, not reused from the object, so the
        // stream written above is what drives the actions.
        var batch = new Batch(new FileInfo(project), ProductionInfo.Deserialize(CompoundDocUtils.ExtractProductionInfo(project)), new BatchInfo());
        batch.HandleActionAfterDone();

        // Rename moves the project to its .done name; the Delete child is gone and the None child
        // stays.
        Assert.False(File.Exists(project));
        Assert.NotEqual("an earlier run", File.ReadAllText(project + ".done"));
        Assert.False(File.Exists(child));
        Assert.True(File.Exists(kept));
    }

    [Fact]
    public void TheActivityLogKeepsStatusOrderAndContentOfABatch()
    {
        string project = WriteProject("log.hdproj", new ProductionInfo { Id = "b2", DisplayName = "Batch 2", FixtureFolder = @"C:\Fixtures" });
        // The BatchInfo comes from the saved project stream, so its blank name and part ids are
        // those the save wrote.
        var info = BatchInfo.ReadProject(XElement.Parse(Encoding.UTF8.GetString(CompoundDocUtils.ExtractStream(project, CompoundDocUtils.ProjectStream))));
        info.HyperDentVersion = "9.0.142";
        info.ProductContext = 12;
        var batch = new Batch(new FileInfo(project), ProductionInfo.Deserialize(CompoundDocUtils.ExtractProductionInfo(project)), info)
        {
            SortIndex = 7,
            Status = ProcessingStatus.CannotProcess,
            StartedTimestamp = new DateTime(2026, 1, 2, 3, 4, 5)
        };

        // The round trip passes through text, as a stored log would.
        Batch read = Batch.Deserialize(XElement.Parse(batch.Serialize().ToString()));

        Assert.Equal(project, read.FilePath);
        Assert.Equal("Batch 2", read.Name);
        Assert.Equal(@"C:\Fixtures", read.FixturesPath);
        Assert.Equal(7, read.SortIndex);
        Assert.Equal(ProcessingStatus.CannotProcess, read.Status);
        Assert.Equal(batch.StartedTimestamp, read.StartedTimestamp);
        Assert.Equal("9.0.142", read.Info.HyperDentVersion);
        Assert.Equal(12, read.Info.ProductContext);
        Assert.Equal("Zr 98", Assert.Single(read.Info.Blanks).Name);
        // Without a real id the equality with the read copy below would prove nothing.
        Assert.NotEqual(Guid.Empty, info.Blanks[0].Parts[0].Id);
        Assert.Equal(info.Blanks[0].Parts[0].Id, Assert.Single(read.Info.Blanks[0].Parts).Id);
        // Without production info there is no batch.
        Assert.Null(Batch.Deserialize(new XElement("Batch", new XElement("FilePath", project))));
    }
}
