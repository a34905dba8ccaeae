/*
 * Drives the main form's operation panels and settings dialogs through menu clicks, control
 * lookups by name and reflection. Each test creates a runner with its own AppDomain, passes one
 * static scenario to RunInMainForm, compares the returned object array with the expected values,
 * and unloads the domain in a finally block. A scenario returns names, texts, flags and control
 * values in a fixed order that the assertion matches element by element. SelectLoadedPart is
 * shared by several scenarios: it loads a coping and makes it the only selection before a panel is
 * opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fmHyperDent;
using fmInterfaceBase;
using Xunit;

[Collection("main form")]
public class OperationPanelTests
{
    [Fact]
    public void AnOperationCommandShowsItsPanelInTheOperationWindowAndClosingItFreesTheMenu()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ShowAndCloseUndercutPanel);

            // The five values are: the menu click succeeded, the type name of the shown panel, the
            // main menu was disabled while the panel was shown, there was no current panel after
            // Close, and the menu was enabled again.
            Assert.Equal(new object[] { true, "OperationEditUndercutsPanel", false, null, true }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheTagPanelCreatesTagsWithItsValues()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(CreateTagFromPanel);

            // The tag panel is named twice because it is current before the click and still
            // current after it, while CreateTag is the first command reported running after the
            // click.
            Assert.Equal(new object[] { "OperationTagPanel", "CreateTag", "OperationTagPanel" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void ThePartTypePanelGivesTheSelectedPartTheChosenType()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ChangeTypeInPanel);

            // The panel preselects the type the part was loaded with (Coping, from
            // SelectLoadedPart), and after Accept the part's type is Onlay.
            Assert.Equal(new object[] { "Coping", "Onlay" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheIntendedPropertiesPanelGivesTheSelectedPartItsColour()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(SetIntendedColour);

            // The colour box opens empty, and Accept writes "A2" to the part's IntendedColor.
            Assert.Equal(new object[] { "", "A2" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheSupportStructurePanelOpensWithTheDefaultParameters()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ShowSupportStructurePanel);

            // config/Database/DefaultParams.xml: pin diameter 0.5.
            Assert.Equal(new object[] { true, "OperationSupportStructurePanel", 0.5m }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheSupportStructurePanelOpensWithATagTextDepthBelowOne()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ShowSupportStructurePanelWithThinTags);

            // The maximum text length is a count of 1 to 100, not the 0.5 text depth.
            Assert.Equal(new object[] { "OperationSupportStructurePanel", 1m }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheMachiningSettingsFixturesTabListsTheFixtureTypesOfTheDatabase()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ShowFixturesTab);

            // The list shows both fixture types of the database and the property grid shows the
            // first, so "Disc holder" appears twice: once as a row and once as the appended grid
            // object name.
            Assert.Equal(new object[] { "Disc holder", "Disc holder 2x", "Disc holder" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheCategoryMappingDialogMovesTheFocusOnWithTheTabKey()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(PressTabInCategoryMapping);

            // The first flag is whether PreProcessMessage handled the Tab key; the second is
            // whether ActiveControl changed because of it.
            Assert.Equal(new object[] { true, true }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void CopyingSeveralMappingsSkipsOnlyTheOneWhoseNameIsLeftEmpty()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(CopyMappingsWithTheFirstNameEmpty);

            // Two mappings are selected and given the new names "" and "Plane B (1)"; only the
            // non-empty name yields a copy, so the sorted result is the two originals plus that
            // one.
            Assert.Equal(new object[] { "Plane A", "Plane B", "Plane B (1)" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// The names of all Planes mappings in the set are read after the panel and host are disposed
    /// and are then sorted, so the result does not depend on list order.
    /// </summary>
    static object[] CopyMappingsWithTheFirstNameEmpty(fmHyperDentForm form)
    {
        var type = Sylenix.Dental.CategoryMappingType.Planes;
        var set = new Sylenix.Dental.CategoryMappingSet();
        set.CreateNew("Plane A", 1, type);
        set.CreateNew("Plane B", 2, type);
        using (var panel = new fmHyperDent.Settings.Panels.CategoryMappingCommonSettingsPanel(type))
        using (var host = new Form())
        {
            host.Controls.Add(panel);
            host.Show();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // profileOLV is a private field of SettingsBasePanel, so it is looked up on that base
            // type; GetField on the derived panel type with NonPublic does not return private
            // fields of base classes.
            var list = (BrightIdeasSoftware.ObjectListView)typeof(fmInterfaceBase.Settings.Panels.SettingsBasePanel).GetField("profileOLV", flags).GetValue(panel);
            list.SelectedObjects = list.Objects.Cast<object>().ToList();
            // The name list has one entry per selected object, in selection order; the empty first
            // entry is the case under test.
            panel.GetType().GetMethod("CopySelectedObjects", flags).Invoke(panel, new object[] { new List<string> { "", "Plane B (1)" } });
        }
        return set.GetAll().Where(c => c.Type == type).Select(c => (object)c.Name).OrderBy(n => n).ToArray();
    }

    static object[] PressTabInCategoryMapping(fmHyperDentForm form)
    {
        using (var dialog = new fmHyperDent.Settings.Dialogs.CategoryMappingSettingsDialog())
        {
            dialog.Show();
            Control before = dialog.ActiveControl;
            // A WM_KEYDOWN message (0x100) for Tab goes through PreProcessMessage, the path a key
            // takes before the focused control handles it.
            Message keyDown = Message.Create(dialog.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
            bool handled = dialog.PreProcessMessage(ref keyDown);
            return new object[] { handled, dialog.ActiveControl != before };
        }
    }

    static object[] ShowFixturesTab(fmHyperDentForm form)
    {
        using (var dialog = new fmHyperDent.Settings.Dialogs.MachiningSettingsDialog())
        {
            dialog.Show();
            Func<Control, IEnumerable<Control>> all = null;
            // The delegate is declared as null first so the lambda can call itself; it yields each
            // child followed by all of that child's descendants, depth first.
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            var tab = (TabPage)dialog.Controls.Find("tabPageFixtures", true)[0];
            ((TabControl)tab.Parent).SelectedTab = tab;
            // Single() requires exactly one ListView under the tab; the rows are the texts of its
            // items in list order.
            var rows = all(tab).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => (object)i.Text);
            var type = (Sylenix.Dental.FixtureType)all(tab).OfType<PropertyGrid>().Single().SelectedObject;
            return rows.Concat(new object[] { type.Name }).ToArray();
        }
    }

    static object[] ShowSupportStructurePanel(fmHyperDentForm form)
    {
        SelectLoadedPart(form);
        // Blank model 0 gets a blank of the first listed blank type with the argument "B1", and
        // UpdateUIBuilder then refreshes the UI for this state before the menu is clicked.
        form.Model.GetBlankmodelAt(0).SetBlank(new Sylenix.Dental.Blank(new Sylenix.Dental.BlankTypeSet().GetAll()[0], "B1"));
        form.UpdateUIBuilder();
        bool clicked = UiRunner.ClickMenu(form, "ShowOperationSupportStructurePanel");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        // The pin diameter is the only numeric control inside the table layout panel of that name.
        var pin = panel.Controls.Find("CustomTableLayoutPanelPinDiameter", true)[0].Controls.OfType<fmInterfaceBase.Components.CustomNumericUpDownControl>().Single();
        return new object[] { clicked, panel.GetType().Name, pin.Value };
    }

    static object[] ShowSupportStructurePanelWithThinTags(fmHyperDentForm form)
    {
        // The process-wide default labeled tag parameters are changed before the panel opens, so
        // the panel is built with a text depth of 0.5.
        Sylenix.Dental.LabeledTagParams tags = Sylenix.Dental.LabeledTags.GetDefaultParams();
        tags.TextDepth = 0.5;
        Sylenix.Dental.LabeledTags.SetDefaultParams(tags);
        ShowSupportStructurePanel(form);
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        // With no panel open, both results become null instead of throwing, and the assertion then
        // reports the mismatch.
        var maxChars = panel?.Controls.Find("CustomTableLayoutPanelTextContentMaxChars", true)[0].Controls.OfType<fmInterfaceBase.Components.CustomNumericUpDownControl>().Single();
        return new object[] { panel?.GetType().Name, maxChars?.Value };
    }

    static object[] SetIntendedColour(fmHyperDentForm form)
    {
        Sylenix.Dental.NestedPart part = SelectLoadedPart(form);
        UiRunner.ClickMenu(form, "ShowOperationIntendedProperties");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;

        // The text is read before "A2" is written, so the first result is the value the panel
        // opened with.
        Control colour = panel.Controls.Find("textBoxColor", true)[0];
        string shown = colour.Text;
        colour.Text = "A2";
        ((Button)panel.Controls.Find("buttonAccept", true)[0]).PerformClick();
        return new object[] { shown, part.Part.IntendedColor };
    }

    /// <summary>
    /// Loads a coping, clears the command context selection and adds only this part, then rebuilds
    /// the UI so menu entries that depend on the selection see it; the part is returned so callers
    /// can check it after Accept.
    /// </summary>
    static Sylenix.Dental.NestedPart SelectLoadedPart(fmHyperDentForm form)
    {
        Sylenix.Dental.NestedPart part = UiRunner.LoadPart(form, Sylenix.Dental.PartType.Coping());
        fmInterfaceBase.Globals.GetCommandContext().Selection.Clear();
        fmInterfaceBase.Globals.GetCommandContext().Selection.Add(part);
        form.UpdateUIBuilder();
        return part;
    }

    static object[] ChangeTypeInPanel(fmHyperDentForm form)
    {
        Sylenix.Dental.NestedPart part = SelectLoadedPart(form);
        UiRunner.ClickMenu(form, "ShowOperationPartType");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;

        var types = (fmHyperDent.Dialogs.Object.ObjectTypeListView)panel.Controls.Find("objectTypeListView", true)[0];
        // This is null if the list has no selection, which would fail the comparison with
        // "Coping".
        string preselected = types.SelectedObject?.ToString();
        types.SelectedObject = Sylenix.Dental.PartType.Onlay();
        ((Button)panel.Controls.Find("buttonAccept", true)[0]).PerformClick();
        return new object[] { preselected, part.Part.Type?.ToString() };
    }

    static object[] CreateTagFromPanel(fmHyperDentForm form)
    {
        // The crown is loaded but not selected, unlike the parts that go through SelectLoadedPart.
        UiRunner.LoadPart(form, Sylenix.Dental.PartType.Crown());
        UiRunner.ClickMenu(form, "ShowOperationTagPanel");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        string started = null;
        // The handler is attached after the panel has opened, so the panel's own command is not
        // recorded; ?? keeps only the first command name reported after that.
        fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandRunningEvent += cmd => started = started ?? cmd.GetType().Name;

        panel.Controls.Find("comboBoxTextContent", true)[0].Text = "A1";
        ((Button)panel.Controls.Find("buttonCreateTag", true)[0]).PerformClick();
        // The tag command runs beside the panel's own, which keeps the panel open.
        return new object[] { panel.GetType().Name, started, form.OperationWindow.CurrentPanel?.GetType().Name };
    }

    static object[] ShowAndCloseUndercutPanel(fmHyperDentForm form)
    {
        bool clicked = UiRunner.ClickMenu(form, "EditUndercuts");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        string shown = panel?.GetType().Name;
        // The menu state is read while the panel is still shown, before Close is clicked.
        bool menuWhileShown = form.MainMenu.Enabled;

        ((Button)panel.Controls.Find("buttonClose", true)[0]).PerformClick();
        // CurrentPanel is expected to be null after Close, and the menu is read again to see that
        // it is enabled.
        return new object[] { clicked, shown, menuWhileShown, form.OperationWindow.CurrentPanel, form.MainMenu.Enabled };
    }
}
