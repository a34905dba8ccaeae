/*
 * Tests three interface pieces: PropertyGridPanelFiltering's choice lists, the name check of
 * ParameterProfileDialog, and MultiLanguageUtil loading texts per language from a .loc file with
 * one section per language. The language test points MultiLanguageUtil back at the application's
 * language file in finally, because SetLanguage is static and its choice outlasts the test.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Xunit;

namespace fmInterfaceBase.Tests
{
    public class DialogAndLanguageTests
    {
        [Fact]
        public void FilterChoiceReportsItsValueAndTheCountOfTheList()
        {
            var panel = new PropertyGridPanelFiltering(false);
            int updates = 0;
            // The handler only counts calls; the value it returns is not checked here.
            panel.FilterValuesUpdatedEvent += () => ++updates * 10;
            // Each enumItem gives a display text, an ID, and whether it may be chosen. "-" is the
            // default and has the ID "".
            panel.AddFilter(new ArrayList
            {
                new PropertyGridPanelFiltering.enumItem("-", "", true),
                new PropertyGridPanelFiltering.enumItem("Zirconia", "Z1", true),
                new PropertyGridPanelFiltering.enumItem("PMMA", "P1", false),
            }, "Material", "-", false);
            // The value is set through the grid's property descriptor, the same path an edit in
            // the grid takes.
            PropertyDescriptor row = TypeDescriptor.GetProperties(panel.PropertyGrid.SelectedObject)["Material"];

            bool selected = true;
            Assert.Equal("", panel.GetSelectedIDFromEnum("Material", ref selected));
            row.SetValue(panel.PropertyGrid.SelectedObject, "Zirconia");
            Assert.Equal("Z1", panel.GetSelectedIDFromEnum("Material", ref selected));
            Assert.Equal(1, updates);

            // An item that may not be chosen leaves the choice as it is.
            row.SetValue(panel.PropertyGrid.SelectedObject, "PMMA");
            Assert.Equal("Z1", panel.GetSelectedIDFromEnum("Material", ref selected));
            Assert.Equal(1, updates);

            // An unknown filter name gives "" and sets selected to false.
            Assert.Equal("", panel.GetSelectedIDFromEnum("Machine", ref selected));
            Assert.False(selected);
        }

        [Fact]
        public void ProfileNameIsNewOnlyWhenNoProfileHasIt()
        {
            using (var dialog = new ParameterProfileDialog("Standard", new[] { "Standard", "Fine" }, 300, 100, 0))
            {
                // The profile name combo box is the control that gets the initial focus.
                var name = (ComboBox)dialog.DataPanel.ControlWithInitFocus;
                Assert.False(dialog.NewName);
                name.Text = "Fine";
                Assert.False(dialog.NewName);
                // Surrounding spaces are trimmed. "Coarse" matches no existing profile, so the
                // name counts as new.
                name.Text = "  Coarse ";
                Assert.True(dialog.NewName);
                Assert.Equal("Coarse", dialog.ProfileName);
            }
        }

        [Fact]
        public void SetLanguageSwitchesTheTexts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ifb-lang-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "test.loc"), new[]
            {
                "[english]", "Test_Greeting=Hello", "[german]", "Test_Greeting=Hallo",
            });
            // The label's Tag holds the string ID. TranslateCtrl sets Text from it for controls
            // inside the panel.
            var label = new Label { Tag = "Test_Greeting", Text = "Hi" };
            var panel = new Panel();
            panel.Controls.Add(label);
            try
            {
                MultiLanguageUtil.SetLanguage(dir, "test.loc", "german");
                Assert.Equal("Hallo", MultiLanguageUtil.TranslateStringID("Test_Greeting", "Hi"));
                MultiLanguageUtil.TranslateCtrl(panel);
                Assert.Equal("Hallo", label.Text);

                MultiLanguageUtil.SetLanguage(dir, "test.loc", "english");
                Assert.Equal("Hello", MultiLanguageUtil.TranslateStringID("Test_Greeting", "Hi"));
                // An ID missing from the file returns the given default text.
                Assert.Equal("Missing", MultiLanguageUtil.TranslateStringID("Test_Missing", "Missing"));
            }
            finally
            {
                MultiLanguageUtil.SetLanguage(Path.Combine(Path.GetDirectoryName(typeof(Globals).Assembly.Location), "..", "config", "Language"), "language.loc", "english");
                Directory.Delete(dir, true);
            }
        }
    }
}
