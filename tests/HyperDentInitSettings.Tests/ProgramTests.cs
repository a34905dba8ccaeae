/*
 * Each test loads the program's assembly and runs its Main in-process on an STA thread, against a
 * folder under the user's application data named after AppId. That folder is deleted before and
 * after each test. Parallel runs are disabled because the tests share this folder and
 * Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sylenix.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgramTests : IDisposable
{
    private const string AppId = "InitSettingsTests";
    private readonly string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", AppId);

    public ProgramTests()
    {
        // Settings left over from an earlier run would change what the program finds, such as an
        // existing backup.
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    public void Dispose()
    {
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    // Runs the program's Main on an STA thread; every window it opens is read and closed.
    private static int Run(List<string> shown, params string[] args)
    {
        // Main is looked up whether it is public or not.
        MethodInfo main = Assembly.Load("HyperDentInitSettings").GetType("fmHyperDent.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        int exitCode = -1;
        var thread = new Thread(() =>
        {
            // A Windows Forms timer ticks only while the thread pumps messages, so forms are
            // collected while Main shows them, for example inside a modal message box.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first, because closing a form removes it from the
                // collection being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The text of the form and of all its nested controls is recorded as one
                    // space-joined entry.
                    shown.Add(string.Join(" ", Texts(form)));
                    form.Close();
                }
            };
            timer.Start();
            // The cast requires Main to return an int. While Main runs, exitCode stays -1.
            exitCode = (int)main.Invoke(null, new object[] { args });
            timer.Stop();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // A program that hangs fails the test after 60 seconds instead of blocking the run.
        Assert.True(thread.Join(60000));
        return exitCode;
    }

    private static IEnumerable<string> Texts(Control control)
    {
        yield return control.Text;
        foreach (Control child in control.Controls)
            foreach (string text in Texts(child))
                yield return text;
    }

    [Fact]
    public void WithoutAppIdItEndsWithTheCommandLineCode()
    {
        var shown = new List<string>();
        Assert.Equal(ExitCode.EXC_CMDLINE(), Run(shown, "-overlay:lab"));
        Assert.Single(shown);   // its message box (Mono draws the text, so only the box is seen)
    }

    [Fact]
    public void WithAppIdItWritesTheSettingsAndEndsOk()
    {
        var shown = new List<string>();
        Assert.Equal(ExitCode.EXC_OK(), Run(shown, "-appid:" + AppId, "-overlay:lab"));
        // The overlay "lab" prefixes the settings file name, giving lab_settings.xml.
        Assert.True(File.Exists(Path.Combine(dir, "lab_settings.xml")));
        Assert.Empty(shown);
    }

    [Fact]
    public void CorruptSettingsAreReplacedByTheBackupWithAWarning()
    {
        var shown = new List<string>();
        string file = Path.Combine(dir, "settings.xml");
        // The backup is expected after the second run, which finds settings already written by the
        // first.
        Assert.Equal(ExitCode.EXC_OK(), Run(shown, "-appid:" + AppId));
        Assert.Equal(ExitCode.EXC_OK(), Run(shown, "-appid:" + AppId));
        Assert.True(File.Exists(file + ".bak"));
        Assert.Empty(shown);

        // Truncated XML makes the existing settings unreadable.
        File.WriteAllText(file, "<settings><broken");
        Assert.Equal(ExitCode.EXC_OK(), Run(shown, "-appid:" + AppId));
        Assert.Contains(shown, t => t.Contains("Backup settings file is used"));
        // The file is restored from the backup: it holds XML again, without the broken content.
        Assert.Contains("<", File.ReadAllText(file));
        Assert.DoesNotContain("<broken", File.ReadAllText(file));
    }
}
