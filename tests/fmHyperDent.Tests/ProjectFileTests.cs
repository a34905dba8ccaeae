/*
 * Runs end-to-end jobs against the real main form. Each test in ProjectFileTests creates a fresh
 * application domain and unwraps a MainFormJobRunner in it. The runner builds the application as
 * startup does and runs the form on its own STA thread. Once the form is shown, it invokes the
 * named job method by reflection. Jobs write small STL boxes into the test's temporary folder,
 * load them into the first blank, and return names, patch counts, transforms and file results
 * joined with "|" so the tests can split and compare them. Any exception comes back to the calling
 * domain as text.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fmHyperDent;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Xunit;

// Mono's AppDomain.CreateDomain can fail when two test classes create domains at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a job on the main form, opened as Program.Main opens it behind its licence check, on an
/// STA thread of its own application domain; the job's answer comes back as text.
/// </summary>
public sealed class MainFormJobRunner : MarshalByRefObject
{
    /// <summary>
    /// result and error are written by the UI thread and read only after Join. The job runs from
    /// the Shown handler, so the form is up before it starts. ExitMainForm then ends
    /// Application.Run, which lets the thread finish. job is resolved with GetMethod, so it must
    /// name a public instance method on this class that takes one string and returns a string.
    /// </summary>
    public string Run(string job, string folder)
    {
        string result = null;
        Exception error = null;
        Thread thread = new Thread(() =>
        {
            try
            {
                // Builds the application objects in this order before the form exists. The
                // command-line step gets no arguments and the settings just loaded.
                hyperDENTApp app = new hyperDENTApp("hyperDENT");
                app.InitOverlay(null);
                app.InitClassModel();
                app.LoadAppSettings();
                fmHyperDent.AppLogic.CommandLineHandler.EvaluateCommandLineParameters(null, app.AppSettings);
                fmHyperDentForm form = new fmHyperDentForm(null);
                form.Shown += (s, e) =>
                {
                    // A job's own exception reaches here wrapped by Invoke and is kept in error.
                    // The exit command still runs afterwards, so a failing job does not leave the
                    // message loop waiting for the timeout.
                    try { result = (string)typeof(MainFormJobRunner).GetMethod(job).Invoke(this, new object[] { folder }); }
                    catch (Exception x) { error = x; }
                    CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.ExitMainForm());
                };
                // The form is disposed once the message loop returns.
                using (form)
                    Application.Run(form);
            }
            catch (Exception x) { error = x; }
        });
        // Windows Forms needs a single-threaded apartment for the thread that runs the form.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Waits up to 120000 ms, that is two minutes. After a timeout the exception is thrown
        // while the UI thread may still be running.
        if (!thread.Join(120000))
            throw new TimeoutException("the UI thread did not end");
        // Only the text of the original exception, including its inner exceptions and stack
        // traces, is passed back to the caller as a plain Exception.
        if (error != null)
            throw new Exception(error.ToString());
        return result;
    }

    /// <summary>
    /// Read from the globals on every use, so each job sees the context of the form running in this
    /// domain.
    /// </summary>
    static CommandContext Context => fmInterfaceBase.Globals.GetCommandContext();

    /// <summary>
    /// A closed box of the given size as an ASCII STL file (twelve triangles).
    /// </summary>
    static string WriteBox(string folder, string name, double size)
    {
        // Corner i takes bit 0 as x, bit 1 as y and bit 2 as z, each scaled by size. For example,
        // i = 5 (binary 101) with size 10 gives (10, 0, 10).
        double[][] c = Enumerable.Range(0, 8).Select(i => new[] { (i & 1) * size, (i >> 1 & 1) * size, (i >> 2 & 1) * size }).ToArray();
        // Six quads of corner indices. Each quad is split into the triangles (0,1,2) and (0,2,3),
        // giving the twelve facets. Facet normals are written as zero.
        int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
        System.Text.StringBuilder stl = new System.Text.StringBuilder("solid " + name + "\n");
        foreach (int[] f in faces)
            foreach (int[] t in new[] { new[] { f[0], f[1], f[2] }, new[] { f[0], f[2], f[3] } })
                stl.Append("facet normal 0 0 0\nouter loop\n" + string.Concat(t.Select(v => string.Format(System.Globalization.CultureInfo.InvariantCulture, "vertex {0} {1} {2}\n", c[v][0], c[v][1], c[v][2]))) + "endloop\nendfacet\n");
        string file = Path.Combine(folder, name + ".stl");
        File.WriteAllText(file, stl.Append("endsolid\n").ToString());
        return file;
    }

    /// <summary>
    /// Opens two parts as the open-part dialog does and puts a blank of the first blank type
    /// under them as the new-blank dialog does.
    /// </summary>
    static BlankModel OpenTwoPartsIntoANewBlank(string folder)
    {
        // The cube (size 10) is loaded before the pin (size 2); the jobs and the expected strings
        // take part 0 as the cube and part 1 as the pin.
        Context.ModelView.LoadObject(WriteBox(folder, "cube", 10), null);
        Context.ModelView.LoadObject(WriteBox(folder, "pin", 2), null);
        BlankModel blankModel = Context.Model.GetBlankmodelAt(0);
        // The blank is named B1. SaveUnloadReopen later finds the saved database file by this
        // name.
        blankModel.SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        return blankModel;
    }

    /// <summary>
    /// Each part is written as name:patch count:image of the point (1,2,3) under its part-to-world
    /// transform, and parts are joined with ";". An untransformed part prints the point unchanged,
    /// as in "cube:12:1; 2; 3".
    /// </summary>
    static string Describe(BlankModel blankModel) => string.Join(";", blankModel.GetParts().Select(p =>
        p.Part.Name + ":" + p.Part.Mesh.NrOfPatches + ":" + (p.PartToWorldTransformation * new Point3d(1, 2, 3))));

    public string OpenParts(string folder)
    {
        BlankModel blankModel = OpenTwoPartsIntoANewBlank(folder);
        // Appends the width of the cube's bounding box, which is 10 for the box written above.
        return Describe(blankModel) + "|" + blankModel.GetParts()[0].BoundingBox.Width;
    }

    public string SaveUnloadReopen(string folder)
    {
        BlankModel blankModel = OpenTwoPartsIntoANewBlank(folder);
        NestedPart cube = blankModel.GetParts()[0];
        // Rotating the cube before saving makes its transform differ from the loaded one, so the
        // comparison after reopening checks that the transform was saved.
        Context.Selection.Add(cube);
        CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.Rotate180());
        string before = Describe(blankModel);
        CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.SaveProject());
        // UnloadBlank runs only if it can be executed. The info text read next is returned as the
        // fourth field.
        if (fmHyperDent.Commands.UnloadBlank.CanBeExecuted(Context))
            CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.UnloadBlank());
        string unloaded = CommandContext.CommandInfoText.Text;
        blankModel = Context.Model.GetBlankmodelAt(0);
        // Matches the database file whose name without extension is the blank name B1. The file is
        // deleted after loading so it does not stay among the database files.
        string file = Array.Find(new ModelDatabaseManager().GetDatabaseFiles(), f => Path.GetFileNameWithoutExtension(f) == "B1");
        new ModelDatabase(file).LoadModel(blankModel);
        File.Delete(file);
        return before + "|" + Describe(blankModel) + "|" + blankModel.GetBlank().Name + "|" + unloaded;
    }

    public string SaveBlankCopyBesideAPicture(string folder)
    {
        OpenTwoPartsIntoANewBlank(folder);
        // Puts a file with known text at copy.png, beside the project about to be saved. The job
        // reports that text, or "deleted" if the file is gone.
        string picture = Path.Combine(folder, "copy.png");
        File.WriteAllText(picture, "picture");
        // No preview image is made for saved blanks.
        Sylenix.Dental.AppGlobals.Instance().SetValue("savedBlanks_DisplayedData_ProjectImageType", 2);
        fmHyperDent.Commands.SaveBlankCopy save = new fmHyperDent.Commands.SaveBlankCopy();
        save.SaveNames.Add(Path.Combine(folder, "copy.hdproj"));
        CommandHandler.GetInstance().CommandExe(save);
        return File.Exists(Path.Combine(folder, "copy.hdproj")) + "|" + (File.Exists(picture) ? File.ReadAllText(picture) : "deleted");
    }

    public string ExportPart(string folder)
    {
        BlankModel blankModel = OpenTwoPartsIntoANewBlank(folder);
        // The export script comes from the setting lastUsedExportPartScript. Its file name is
        // returned so the test can check which script was used.
        string script = Sylenix.Dental.AppGlobals.Instance().GetValue("lastUsedExportPartScript") as string;
        using (PartExporter exporter = new PartExporter(blankModel, blankModel.GetParts()[1], script, folder))
            exporter.DoExport();
        // Reads the exported pin.stl back. A box of twelve triangles gives 12 patches.
        return MeshLoader.Load(Path.Combine(folder, "pin.stl"), 0.01).NrOfPatches + "|" + Path.GetFileName(script);
    }

    public string UndoRotate180(string folder)
    {
        NestedPart cube = OpenTwoPartsIntoANewBlank(folder).GetParts()[0];
        Context.Selection.Add(cube);
        // Records where the cube's origin maps to at the start, after Rotate180 and after Undo.
        // The test expects the first and third values to be equal and the second to differ.
        string start = (cube.PartToWorldTransformation * new Point3d(0, 0, 0)).ToString();
        CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.Rotate180());
        string turned = (cube.PartToWorldTransformation * new Point3d(0, 0, 0)).ToString();
        CommandHandler.GetInstance().CommandExe(new fmInterfaceBase.Commands.Undo());
        return start + "|" + turned + "|" + (cube.PartToWorldTransformation * new Point3d(0, 0, 0));
    }
}

public class ProjectFileTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own folder, which Dispose
    /// deletes with everything in it.
    /// </summary>
    readonly string mFolder = Path.Combine(Path.GetTempPath(), "hd-project-" + Guid.NewGuid().ToString("N"));

    public ProjectFileTests()
    {
        Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
        Directory.Delete(mFolder, true);
    }

    string Run(string job)
    {
        // Each job gets a new domain with the current setup information. The domain is unloaded in
        // finally even when the job throws, so no form state carries over to the next test.
        AppDomain domain = AppDomain.CreateDomain("fmHyperDent-" + Guid.NewGuid().ToString("N"), null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            // MainFormJobRunner derives from MarshalByRefObject, so this returns a proxy and Run
            // executes inside the new domain.
            MainFormJobRunner runner = (MainFormJobRunner)domain.CreateInstanceAndUnwrap(typeof(MainFormJobRunner).Assembly.FullName, typeof(MainFormJobRunner).FullName);
            return runner.Run(job, mFolder);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TwoOpenedStlPartsHaveTheirMeshesNamesAndPlacement()
    {
        // Both boxes have 12 patches and an unchanged placement, and the cube is 10 wide.
        Assert.Equal("cube:12:1; 2; 3;pin:12:1; 2; 3|10", Run("OpenParts"));
    }

    [Fact]
    public void ASavedProjectReopensWithTheSamePartsAndTransforms()
    {
        // The fields are: parts before saving, parts after reopening, blank name, and unload
        // message.
        string[] result = Run("SaveUnloadReopen").Split('|');
        Assert.Equal(result[0], result[1]);
        Assert.Equal("B1", result[2]);
        Assert.Equal("Blanks unloaded.", result[3]);
    }

    [Fact]
    public void SavingABlankCopyLeavesAPictureOfTheSameNameAlone()
    {
        // Expects the project file to exist and the picture to still hold its text.
        Assert.Equal("True|picture", Run("SaveBlankCopyBesideAPicture"));
    }

    [Fact]
    public void AnExportedPartReadsBackAsTheSameMesh()
    {
        Assert.Equal("12|stl.fmscr", Run("ExportPart"));
    }

    [Fact]
    public void Rotate180IsUndone()
    {
        string[] result = Run("UndoRotate180").Split('|');
        Assert.NotEqual(result[0], result[1]);
        Assert.Equal(result[0], result[2]);
    }
}
