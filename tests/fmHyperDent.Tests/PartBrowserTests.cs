/*
 * Loads parts into the main form through UiRunner.LoadPart and inspects the blank and part
 * browser. The first test reads the row types after a crown is loaded, then the type dialog's
 * preselected entry and its list of type names. The second deletes a selected coping through the
 * menu and checks that Undo lists it again. The values are gathered on the UI thread and compared
 * back in the test's domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fmHyperDent;
using fmHyperDent.Dialogs.Object;
using Sylenix.Dental;
using Xunit;

[Collection("main form")]
public class PartBrowserTests
{
    [Fact]
    public void TheBrowserListsALoadedPartAndTheTypeDialogShowsItsType()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(LoadACrown);

            // A title row for the blank, then the part.
            Assert.Equal(new[] { "SubtitleItem", "NestedPart" }, (string[])result[0]);
            // The part's type is preselected among the predefined types, each under its own name.
            Assert.Equal("Crown", result[1]);
            string[] names = (string[])result[2];
            Assert.Contains("Reduced abutment crown bridge", names);
            // The distinct count matches the length only if no two predefined types share a name.
            Assert.Equal(names.Length, names.Distinct().Count());
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void DeleteRemovesTheSelectedPartAndUndoBringsItBack()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(DeleteAndUndo);

            // Delete was enabled and clicked, no NestedPart row remained, Undo was enabled and
            // clicked, and one row came back.
            Assert.Equal(new object[] { true, 0, true, 1 }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static object[] LoadACrown(fmHyperDentForm form)
    {
        NestedPart part = UiRunner.LoadPart(form, PartType.Crown());
        // The rows are drawn with their type icons; a failing paint comes back as the test's error.
        form.BlankPartBrowser.Refresh();
        string[] rows = form.BlankPartBrowser.Rows.Select(r => r.GetType().Name).ToArray();

        using (ChangeObjectTypeDialog dialog = new ChangeObjectTypeDialog(new List<NestedPart> { part }, false))
        {
            // Shown modeless, the dialog is not Modal, so the runner's dialog answering leaves it
            // open while its list is read.
            dialog.Show(form);
            ObjectTypeListView types = dialog.DataPanel.Controls.OfType<ObjectTypeListView>().Single();
            // The null-conditional yields null instead of throwing when no type is selected.
            return new object[] { rows, types.SelectedObject?.ToString(), types.AllPartTypes.Select(t => t.ToString()).ToArray() };
        }
    }

    static object[] DeleteAndUndo(fmHyperDentForm form)
    {
        NestedPart part = UiRunner.LoadPart(form, PartType.Coping());
        // The selection is reduced to this one part, and UpdateUIBuilder is called before each
        // ClickMenu, which reads the entry's Enabled.
        fmInterfaceBase.Globals.GetCommandContext().Selection.Clear();
        fmInterfaceBase.Globals.GetCommandContext().Selection.Add(part);
        form.UpdateUIBuilder();

        bool deleted = UiRunner.ClickMenu(form, "DeleteSelection");
        int listedAfterDelete = form.BlankPartBrowser.Rows.OfType<NestedPart>().Count();
        form.UpdateUIBuilder();
        bool undone = UiRunner.ClickMenu(form, "Undo");
        return new object[] { deleted, listedAfterDelete, undone, form.BlankPartBrowser.Rows.OfType<NestedPart>().Count() };
    }
}
