/*
 * Checks that the tool builder turns a menu settings file into WinForms menus and toolbars whose
 * items run commands. The two command classes below supply each item's text and enabled state
 * through their static GetLabel and CanBeExecuted. Each test resets the shared command context in
 * its constructor. Because the run counter is static, the menu test compares it with a value read
 * just before the click rather than with zero.
 */
using System.IO;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using Sylenix.Utils;
using Xunit;

namespace fmInterfaceBase.Tests
{
    public class CountingCommand : InstantCommand
    {
        /// <summary>
        /// Static and not reset anywhere here, so it accumulates across every test in the process.
        /// </summary>
        public static int Runs;

        public static LocString GetLabel(CommandContext cc) => new LocString("Test_Counting", "Count");

        public static bool CanBeExecuted(CommandContext cc) => true;

        public override bool Execute(CommandContext cc)
        {
            Runs++;
            // Firing the end event after counting lets the command handler drop the command; the
            // menu test checks this by expecting no current command afterwards.
            FireCommandEnded();
            return true;
        }
    }

    public class DisabledCommand : InstantCommand
    {
        public static LocString GetLabel(CommandContext cc) => new LocString("Test_Disabled", "Disabled");

        /// <summary>
        /// Returning false makes the item for this command disabled, which the menu test checks on
        /// the last drop-down item.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc) => false;
    }

    public class UIToolBuilderTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so before every test this installs a fresh
        /// context and ends any command left running.
        /// </summary>
        public UIToolBuilderTests() { TestSetup.Init(); }

        // Test data beside the test assembly, not program data in config/.
        static readonly string TestMenuFile = Path.Combine(Path.GetDirectoryName(typeof(UIToolBuilderTests).Assembly.Location), "fmMenuSettingsInterfaceBaseTest.xml");

        [Fact]
        public void MenuFromSettingsRunsItsCommand()
        {
            var builder = new UIToolBuilder(TestMenuFile);
            MenuStrip menu = builder.GetMenuStrip("mainMenu");
            Assert.NotNull(menu);

            var edit = (ToolStripMenuItem)menu.Items[0];
            Assert.Equal("Edit", edit.Text);
            // The unknown command is left out; the separator stays.
            Assert.Equal(3, edit.DropDownItems.Count);
            ToolStripItem counting = edit.DropDownItems[0];
            Assert.Equal("Count", counting.Text);
            Assert.True(counting.Enabled);
            Assert.False(edit.DropDownItems[2].Enabled);

            int before = CountingCommand.Runs;
            counting.PerformClick();
            Assert.Equal(before + 1, CountingCommand.Runs);
            // No current command after the click shows that the instant command ended itself.
            Assert.Null(CommandHandler.GetInstance().CurrentCommand);
        }

        [Fact]
        public void RadioGroupChecksOneButton()
        {
            var builder = new UIToolBuilder(TestMenuFile);
            ToolStrip strip = builder.GetToolStrip("viewToolbar");
            var group = (ToolStripRadioButtonGroup)builder.GetUIGroupObjectItem("modes");

            // Checking one item by its command name unchecks the other, so the first button ends
            // up cleared and the second checked.
            group.CheckItem("DisabledCommand");
            Assert.False(((ToolStripButton)strip.Items[0]).Checked);
            Assert.True(((ToolStripButton)strip.Items[1]).Checked);
            // An unknown strip name gives null, not an exception.
            Assert.Null(builder.GetToolStrip("noSuchStrip"));
        }
    }
}
