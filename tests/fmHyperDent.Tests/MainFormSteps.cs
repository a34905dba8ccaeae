using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fmHyperDent;
using fmInterfaceBase.Commands;
using Sylenix.Dental;

/// <summary>
/// Steps run inside the main form, opened behind the licence check as Program.Main opens it.
/// </summary>
public sealed partial class UiRunner
{
    /// <summary>
    /// Opens the main form, runs the steps (a static method) once it shows, and closes the form.
    /// An exception of the steps or of the form's own handlers meanwhile (a paint, say) comes
    /// back to the caller.
    /// </summary>
    public object[] RunInMainForm(Func<fmHyperDentForm, object[]> steps, string[] args = null)
    {
        object[] result = null;
        Exception stepError = null;
        RunOnUiThread(() =>
        {
            InitApplication();
            ThreadExceptionEventHandler onError = (s, e) => stepError = stepError ?? e.Exception;
            Application.ThreadException += onError;
            fmHyperDentForm form = new fmHyperDentForm(args);
            form.Shown += (s, e) =>
            {
                try { result = steps(form); }
                catch (Exception ex) { stepError = stepError ?? ex; }
                CommandHandler.GetInstance().EndAllCommands();
                form.CloseFormImmediately();
            };
            using (form)
                Application.Run(form);
            Application.ThreadException -= onError;
        });
        if (stepError != null)
            throw new Exception(stepError.ToString());
        return result;
    }

    /// <summary>
    /// Clicks the command's entry in the main menu; false when the entry is disabled.
    /// </summary>
    public static bool ClickMenu(fmHyperDentForm form, string command)
    {
        ToolStripItem item = form.MainMenu.Items.OfType<ToolStripMenuItem>()
            .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Name == command);
        if (!item.Enabled)
            return false;
        item.PerformClick();
        return true;
    }

    /// <summary>
    /// Loads a small STL part as the open-part dialog does with the type chosen there, and hands
    /// it to the form; returns the part.
    /// </summary>
    public static NestedPart LoadPart(fmHyperDentForm form, PartType type)
    {
        string file = Path.Combine(Path.GetTempPath(), "fmHyperDent-test-" + Guid.NewGuid().ToString("N") + ".stl");
        File.WriteAllText(file, "solid t\n" +
            Facet("0 0 0", "10 0 0", "0 10 0") + Facet("0 0 0", "0 10 0", "0 0 10") +
            Facet("0 0 0", "0 0 10", "10 0 0") + Facet("10 0 0", "0 0 10", "0 10 0") + "endsolid t\n");
        try
        {
            NestedPart part = form.GetCommandContext().ModelView.LoadObject(file, null, 0);
            part.Part.Type = type;
            form.ObjectsDropped(new List<NestedPart> { part });
            return part;
        }
        finally
        {
            File.Delete(file);
        }
    }

    static string Facet(string a, string b, string c)
    {
        return "facet normal 0 0 0\nouter loop\nvertex " + a + "\nvertex " + b + "\nvertex " + c + "\nendloop\nendfacet\n";
    }
}
