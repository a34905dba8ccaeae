/*
 * Starts the main form in its own AppDomain through UiRunner and checks two things: the STL files
 * named on the command line become parts of the first blank model, and the status strip has a
 * fixed height. The "main form" collection keeps these tests from running alongside the other
 * tests of that collection.
 */
using System;
using System.IO;
using System.Linq;
using fmHyperDent;
using Xunit;

[Collection("main form")]
public class MainFormStartTests
{
    [Fact]
    public void PartFilesNamedOnTheCommandLineAreOpenedWhenTheFormShows()
    {
        string folder = Path.Combine(Path.GetTempPath(), "hd-args-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            // The "-ns" switch between the two files must not turn into a part, and the part names
            // come out in argument order without the ".stl" extension.
            string[] args = { WriteStl(folder, "first"), "-ns", WriteStl(folder, "second") };

            object[] result = runner.RunInMainForm(PartNames, args);

            Assert.Equal(new object[] { "first", "second" }, result);
        }
        finally
        {
            // Unloading the domain drops the application objects the form built there, and the
            // folder is deleted recursively together with its files.
            AppDomain.Unload(domain);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TheStatusBarIsAsTallAsItsStrip()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(form => new object[] { form.Controls.OfType<fmInterfaceBase.Toolbars.InterfaceBaseStatusStrip>().Single().Height });

            // The close buttons' 44 px images, with the strip's padding.
            Assert.Equal(new object[] { 51 }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static string WriteStl(string folder, string name)
    {
        string file = Path.Combine(folder, name + ".stl");
        // A one-facet ASCII STL whose solid is named after the file.
        File.WriteAllText(file, "solid " + name + "\nfacet normal 0 0 0\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 0 10 0\nendloop\nendfacet\nendsolid\n");
        return file;
    }

    static object[] PartNames(fmHyperDentForm form)
    {
        return form.Model.GetBlankmodelAt(0).GetParts().Select(p => (object)p.Part.Name).ToArray();
    }
}
