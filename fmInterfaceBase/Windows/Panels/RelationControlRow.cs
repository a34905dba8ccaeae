/*
 * Shows a relation row as a single-column checkbox ListView. Each RelationItem becomes one line
 * whose Tag holds the item, and the getters read items back by walking the lines in order. The
 * mUserCheck flag tells check changes made in code, such as AddItem applying a validation state,
 * apart from user clicks. Only user clicks update the item's IsValid and raise ItemChecked.
 * BeginBuildMode and EndBuildMode bracket bulk adds so the list redraws once, and the single
 * column follows the list's width as it resizes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

namespace fmInterfaceBase.Windows.Panels
{
    /// <summary>
    /// A relation row as a flat check list: the row's name as the column header and one checked
    /// (valid) or unchecked (invalid) line per item, in the order the items are added. A user's
    /// check makes the item valid or invalid and is reported by ItemChecked.
    /// </summary>
    public class RelationControlRow : IRelationControlRow, IDisposable
    {
        private readonly string mColumnID;
        private readonly string mColumnDefault;
        private readonly ListView mListView;
        /// <summary>
        /// True while check changes count as user actions. AddItem clears it for its own work, and
        /// callers can clear it through SetUserCheck(false).
        /// </summary>
        private bool mUserCheck = true;

        /// <summary>
        /// A user checked or unchecked an item.
        /// </summary>
        public event ItemCheckedEventHandler ItemChecked;

        public RelationControlRow(string stringID, string stringDefault)
        {
            mColumnID = stringID;
            mColumnDefault = stringDefault;
            mListView = new ListView
            {
                View = View.Details,
                CheckBoxes = true,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                Dock = DockStyle.Fill,
                Margin = new Padding(2),
            };
            // The header text comes from translating the column's string id, with mColumnDefault
            // passed along as the default.
            mListView.Columns.Add(GetColumnStringName());
            mListView.ItemChecked += OnItemChecked;
            // Keeps the single column spanning the list whenever the list changes size.
            mListView.Resize += (s, e) => InitializeColumnWidth();
        }

        public Control Element => mListView;

        public int ItemCount => mListView.Items.Count;

        public bool Sorting => false;

        public RelationItem GetItem(int index)
        {
            // An index outside 0..Count-1 gives null, and so does a line whose Tag is not a
            // RelationItem.
            return index >= 0 && index < mListView.Items.Count ? mListView.Items[index].Tag as RelationItem : null;
        }

        public List<RelationItem> GetItems()
        {
            return Collect(item => true);
        }

        public List<RelationItem> GetCheckedItems()
        {
            return Collect(item => item.Checked);
        }

        public List<RelationItem> GetUncheckedItems()
        {
            return Collect(item => !item.Checked);
        }

        private List<RelationItem> Collect(Predicate<ListViewItem> match)
        {
            var result = new List<RelationItem>();
            foreach (ListViewItem item in mListView.Items)
            {
                // Lines whose Tag is not a RelationItem are skipped, so the lists can be shorter
                // than ItemCount.
                if (match(item) && item.Tag is RelationItem relationItem)
                    result.Add(relationItem);
            }
            return result;
        }

        /// <summary>
        /// The items of a flat list have no parent.
        /// </summary>
        public bool IsParentChecked(RelationItem item) => false;

        /// <summary>
        /// No line has a parent, so any item counts as having an expanded one.
        /// </summary>
        public bool WasParentExpanded(RelationItem item) => true;

        public void InitializeColumnWidth()
        {
            if (mListView.Columns.Count > 0)
                mListView.Columns[0].Width = Math.Max(mListView.ClientSize.Width - 4, 20);
        }

        public string GetColumnStringID() => mColumnID;

        public string GetColumnStringName() => MultiLanguageUtil.TranslateStringID(mColumnID, mColumnDefault);

        public void PerformListViewLayout()
        {
            mListView.PerformLayout();
        }

        public void Enable(bool enable)
        {
            mListView.Enabled = enable;
        }

        public void ClearItemList()
        {
            mListView.Items.Clear();
        }

        public void ShowControl(bool show)
        {
            mListView.Visible = show;
        }

        public void SetUserCheck(bool userCheck)
        {
            mUserCheck = userCheck;
        }

        public void AddItem(RelationItem item)
        {
            // A null item adds nothing.
            if (item == null)
                return;
            // Saves the flag and turns it off, so check changes caused by adding the line and
            // setting its validation state are not taken as user checks. Restoring the saved value
            // keeps a caller's SetUserCheck(false) in force.
            bool userCheck = mUserCheck;
            mUserCheck = false;
            var listItem = new CustomListViewItem(item.ToString()) { Tag = item };
            mListView.Items.Add(listItem);
            listItem.ValidationState = item.ValidationState;
            mUserCheck = userCheck;
        }

        public void BeginBuildMode()
        {
            mListView.BeginUpdate();
        }

        public void EndBuildMode()
        {
            mListView.EndUpdate();
        }

        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Ignores changes made while mUserCheck is off, as well as lines that carry no
            // RelationItem.
            if (!mUserCheck || !(e.Item.Tag is RelationItem item))
                return;
            // Maps checked to Valid and unchecked to Invalid, so an indeterminate item becomes one
            // of the two after a user click.
            item.IsValid = e.Item.Checked;
            ItemChecked?.Invoke(this, e);
        }

        public void Dispose()
        {
            // Only detaches the check handler; the ListView itself is not disposed here.
            mListView.ItemChecked -= OnItemChecked;
        }
    }
}
