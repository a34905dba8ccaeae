using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fmHyperDent;
using fmInterfaceBase.Commands;
using Sylenix.Utils;
using Xunit;

/// <summary>
/// Runs a piece of UI code on an STA thread of its own application domain, so that Program.Main
/// finds a process without windows, and answers every modal dialog that comes up while it runs,
/// keeping the dialogs' texts.
/// </summary>
public sealed partial class UiRunner : MarshalByRefObject
{
    readonly List<string> mDialogTexts = new List<string>();

    public string[] DialogTexts => mDialogTexts.ToArray();

    public int RunProgramMain(string[] args)
    {
        int exitCode = int.MinValue;
        RunOnUiThread(() => exitCode = (int)typeof(fmHyperDentForm).Assembly.EntryPoint.Invoke(null, new object[] { args }));
        return exitCode;
    }

    /// <summary>
    /// Initialises the application as Program.Main does behind its licence check, opens the
    /// main form, clicks the menu entry of the command and closes the form with the ExitMainForm
    /// command. Returns the menu entries, the scene's view direction before and after the click,
    /// and whether the form closed with its window state written to the settings.
    /// </summary>
    public object[] OpenMainForm(string menuCommand)
    {
        List<string> menus = new List<string>();
        string viewBefore = null, viewAfter = null;
        bool closed = false, stateSaved = false;
        RunOnUiThread(() =>
        {
            Sylenix.Dental.hyperDENTApp app = InitApplication();

            fmHyperDentForm form = new fmHyperDentForm(null);
            form.FormClosed += (s, e) => closed = true;
            form.Shown += (s, e) =>
            {
                foreach (ToolStripMenuItem menu in form.MainMenu.Items.OfType<ToolStripMenuItem>())
                {
                    menus.Add(menu.Text);
                    menus.AddRange(menu.DropDownItems.OfType<ToolStripItem>().Select(i => i.Name));
                }
                ToolStripItem item = form.MainMenu.Items.OfType<ToolStripMenuItem>()
                    .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Name == menuCommand);
                form.WindowState = FormWindowState.Maximized;
                viewBefore = ViewDirection();
                item.PerformClick();
                viewAfter = ViewDirection();
                CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.ExitMainForm());
            };
            using (form)
                Application.Run(form);
            stateSaved = true.Equals(app.AppSettings.GetValue("mainformMaximised"));
        });
        return new object[] { menus.ToArray(), viewBefore, viewAfter, closed, stateSaved };
    }

    /// <summary>
    /// The application objects as Program.Main creates them behind its licence check.
    /// </summary>
    static Sylenix.Dental.hyperDENTApp InitApplication()
    {
        Sylenix.Dental.hyperDENTApp app = new Sylenix.Dental.hyperDENTApp("hyperDENT");
        app.InitOverlay(null);
        app.InitClassModel();
        app.LoadAppSettings();
        fmHyperDent.AppLogic.CommandLineHandler.EvaluateCommandLineParameters(null, app.AppSettings);
        app.AppSettings.SetValue("mainformMaximised", false);
        return app;
    }

    static string ViewDirection()
    {
        fmInterfaceBase.Globals.GetCommandContext().Scene.GetViewRayAt(0, 0, out Sylenix.Geo.Point3d eye, out Sylenix.Geo.Vector3d dir);
        return dir.ToString();
    }

    void RunOnUiThread(Action action)
    {
        Exception error = null;
        Thread thread = new Thread(() =>
        {
            Application.Idle += AnswerDialogs;
            try { action(); }
            catch (Exception e) { error = e; }
            finally { Application.Idle -= AnswerDialogs; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!thread.Join(120000))
            throw new TimeoutException("the UI thread did not end");
        if (error != null)
            throw new Exception(error.ToString());
    }

    void AnswerDialogs(object sender, EventArgs e)
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
        {
            mDialogTexts.Add(string.Join(" ", Texts(form)));
            form.DialogResult = DialogAnswer?.Invoke(form) ?? DialogResult.OK;
        }
    }

    static IEnumerable<string> Texts(Control control)
    {
        yield return control.Text;
        foreach (Control child in control.Controls)
            foreach (string text in Texts(child))
                yield return text;
    }
}

[Collection("main form")]
public class MainProgramTests
{
    internal static UiRunner CreateRunner(out AppDomain domain)
    {
        domain = AppDomain.CreateDomain("fmHyperDent-" + Guid.NewGuid().ToString("N"), null, AppDomain.CurrentDomain.SetupInformation);
        return (UiRunner)domain.CreateInstanceAndUnwrap(typeof(UiRunner).Assembly.FullName, typeof(UiRunner).FullName);
    }

    [Fact]
    public void StartedAsAUserStartsItTheProgramEndsAtItsLicenceCheck()
    {
        UiRunner runner = CreateRunner(out AppDomain domain);
        try
        {
            int exitCode = runner.RunProgramMain(new string[0]);

            Assert.Equal(ExitCode.EXC_LICENSE(), exitCode);
            Assert.Contains(runner.DialogTexts, text => text.Contains("No license found"));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void BehindTheCheckTheMainFormBuildsItsMenusRunsACommandFromThemAndClosesCleanly()
    {
        UiRunner runner = CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.OpenMainForm("SetViewFront");
            string[] menus = (string[])result[0];

            // The main menu comes from config/fmMenuSettingsHyperDent.xml.
            Assert.Contains("File", menus);
            Assert.Contains("ExitMainForm", menus);
            Assert.Contains("SetViewFront", menus);
            // The front view command turns the scene's camera away from the start view.
            Assert.NotEqual((string)result[1], (string)result[2]);
            // ExitMainForm closed the form, which wrote its window state into the settings.
            Assert.True((bool)result[3], "the form did not close");
            Assert.True((bool)result[4], "the window state was not saved");
            Assert.Empty(runner.DialogTexts);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }
}
