/*
 * Tests two settings widgets on shown forms. RelationControlRow is a ListView of RelationItems
 * whose check boxes change IsValid and raise ItemChecked only while user checks are on.
 * SettingsBasePanel's delete action asks for confirmation in an InformationBox, then deletes the
 * selected profiles either in one call or one at a time. A Windows Forms timer clicks the box's
 * Yes button so the modal prompt does not block the test.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using fmInterfaceBase.Settings.Panels;
using fmInterfaceBase.Windows.Panels;
using InfoBox;
using Xunit;

namespace fmInterfaceBase.Tests
{
    public class SettingsPanelTests
    {
        [Fact]
        public void UserChecksMakeItemsValidOrInvalidOnlyWhileUserCheckIsOn()
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var row = new RelationControlRow("General_PartType", "Part types");
                form.Controls.Add(row.Element);
                form.Show();
                // The crown starts checked and the bridge unchecked, which the first two
                // assertions confirm.
                var crown = new RelationItem("Crown", true, "General_PartType");
                var bridge = new RelationItem("Bridge", false, "General_PartType");
                row.AddItem(crown);
                row.AddItem(bridge);
                int reported = 0;
                row.ItemChecked += (s, e) => reported++;
                var list = (ListView)row.Element;

                Assert.Equal(new[] { crown }, row.GetCheckedItems());
                Assert.Equal(new[] { bridge }, row.GetUncheckedItems());

                // Checking the bridge in the list makes it valid and reports one ItemChecked.
                list.Items[1].Checked = true;
                Assert.True(bridge.IsValid);
                Assert.Equal(1, reported);

                // With user checks off, unchecking the crown leaves it valid and raises no event.
                // The list then shows only the bridge as checked.
                row.SetUserCheck(false);
                list.Items[0].Checked = false;
                Assert.True(crown.IsValid);
                Assert.Equal(1, reported);
                Assert.Equal(new[] { bridge }, row.GetCheckedItems());
            }
        }

        private sealed class DeletePanel : SettingsBasePanel
        {
            public readonly List<string> Calls = new List<string>();

            public DeletePanel(bool bundled)
            {
                // This flag decides whether DeleteMultipleObjects gets all selected objects at
                // once or DeleteSingleObject gets them one by one.
                GetMultiDeleteObjectsBundled = bundled;
                AllowMultiSelect = true;
                foreach (string name in new[] { "A", "B" })
                    profileOLV.AddObject(new ProfileItem(name, name, Color.Black, FontStyle.Regular));
            }

            public void DeleteAll()
            {
                // Selects both profiles and runs the delete button's handler, which shows the
                // confirmation box.
                SelectAllObjects();
                buttonDelete_Click(this, System.EventArgs.Empty);
            }

            protected override bool DeleteSingleObject(object obj)
            {
                Calls.Add("single " + obj);
                return true;
            }

            protected override bool DeleteMultipleObjects(List<object> objects)
            {
                Calls.Add("bundle " + string.Join(",", objects));
                return true;
            }
        }

        [Theory]
        [InlineData(true, "bundle A,B")]
        [InlineData(false, "single A|single B")]
        public void SelectedProfilesAreDeletedTogetherOnlyWhenBundled(bool bundled, string expected)
        {
            using (var form = new Form { ShowInTaskbar = false })
            {
                var panel = new DeletePanel(bundled) { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                // Ticks every 200 ms on the UI thread while the modal box runs its loop. At the
                // first box found, the timer stops and Yes is clicked.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<InformationBoxForm>().FirstOrDefault();
                    if (box == null)
                        return;
                    timer.Stop();
                    FindButton(box, "Yes").PerformClick();
                };
                timer.Start();
                panel.DeleteAll();
                timer.Dispose();
                Assert.Equal(expected, string.Join("|", panel.Calls));
            }
        }

        /// <summary>
        /// Searches the control tree depth-first for a button with exactly this text, and returns
        /// null if there is none.
        /// </summary>
        private static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text == text)
                    return b;
                Button inner = FindButton(c, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }
}
