using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Panels;
using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Data panel of a dental settings profile: additional data rows on top, the relation rows
    /// (part types, machines) with the items the profile is valid for, the defaults list (one
    /// line for each combination of valid relation items, checked where the profile is the
    /// default for it) and the profile's messages at the bottom.
    /// </summary>
    public class DentalRelationSettingsPanel : UserControl
    {
        protected const string Material = "General_Material";
        private const string PartTypeRelationID = "General_PartType";
        private const string MachineRelationID = "Milling_Machines";

        /// <summary>
        /// A list view whose check events count as the user's only while UserCheck is set.
        /// </summary>
        protected sealed class DefaultsListView : ListView
        {
            public bool UserCheck { get; set; } = true;
        }

        protected List<IRelationControlRow> relations = new List<IRelationControlRow>();
        protected IPartType[] allPartTypes;
        protected Machinetool[] allMachines;
        protected DefaultsListView listViewDefaults;

        /// <summary>
        /// Rows: the additional data, the relation rows, the defaults.
        /// </summary>
        protected CustomTableLayoutPanel CustomTableLayoutPanelData;
        protected CustomTableLayoutPanel CustomTableLayoutPanelMessages;

        private readonly CustomTableLayoutPanel mRelationPanel;
        private readonly GroupBox mGroupBoxDefaults;
        private Control mAdditionalDataPanel;
        private bool mAllMachinesDefault;

        /// <summary>
        /// A change of the defaults is saved at once (else the owner saves it later).
        /// </summary>
        public bool SaveImmediatley { get; set; } = true;

        public DentalRelationSettingsPanel()
        {
            allPartTypes = new UserPartTypeSet().GetAllTypesSorted();
            allMachines = MachinetoolSet.GetMachinetools();

            mRelationPanel = new CustomTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 0, RowCount = 1, Margin = new Padding(0) };
            mRelationPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            listViewDefaults = new DefaultsListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, HideSelection = false };
            listViewDefaults.ItemChecked += OnDefaultsItemChecked;
            mGroupBoxDefaults = new GroupBox { Dock = DockStyle.Fill, Text = "Default", Tag = "General_Default" };
            mGroupBoxDefaults.Controls.Add(listViewDefaults);

            CustomTableLayoutPanelData = new CustomTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3, Margin = new Padding(0) };
            CustomTableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            CustomTableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            CustomTableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            CustomTableLayoutPanelData.Controls.Add(mRelationPanel, 0, 1);
            CustomTableLayoutPanelData.Controls.Add(mGroupBoxDefaults, 0, 2);

            CustomTableLayoutPanelMessages = new CustomTableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 1, RowCount = 1, Visible = false, Height = 4 * Globals.CustomTableLayoutPanelRowHeight };
            CustomTableLayoutPanelMessages.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelMessages.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            Controls.Add(CustomTableLayoutPanelData);
            Controls.Add(CustomTableLayoutPanelMessages);
        }

        #region layout

        /// <summary>
        /// Puts the panel of additional data rows on top.
        /// </summary>
        protected void InsertAdditionalDataPanel(Control panel)
        {
            if (mAdditionalDataPanel != null)
                CustomTableLayoutPanelData.Controls.Remove(mAdditionalDataPanel);
            mAdditionalDataPanel = panel;
            if (panel != null)
                CustomTableLayoutPanelData.Controls.Add(panel, 0, 0);
        }

        /// <summary>
        /// The additional data row takes the height of the table's absolute rows.
        /// </summary>
        protected void InitializeAdditionalDataPanelSize(TableLayoutPanel panel)
        {
            float height = 0;
            if (panel != null)
            {
                foreach (RowStyle style in panel.RowStyles)
                {
                    if (style.SizeType == SizeType.Absolute)
                        height += style.Height;
                }
            }
            CustomTableLayoutPanelData.RowStyles[0] = new RowStyle(SizeType.Absolute, height);
        }

        public void HideAdditionalDataPanel()
        {
            CustomTableLayoutPanelData.RowStyles[0] = new RowStyle(SizeType.Absolute, 0F);
            if (mAdditionalDataPanel != null)
                mAdditionalDataPanel.Visible = false;
        }

        /// <summary>
        /// Shows the messages area at the bottom.
        /// </summary>
        protected void ShowMessages()
        {
            CustomTableLayoutPanelMessages.Visible = true;
        }

        /// <summary>
        /// Height the panel needs: the additional data, a list row of each relation and the
        /// defaults, and the messages.
        /// </summary>
        public int GetMinimumHeight()
        {
            int height = (int)CustomTableLayoutPanelData.RowStyles[0].Height;
            height += 2 * 5 * Globals.CustomTableLayoutPanelRowHeight;
            if (CustomTableLayoutPanelMessages.Visible)
                height += CustomTableLayoutPanelMessages.Height;
            return height;
        }

        public void EnableRelationBoxes(bool enable)
        {
            foreach (IRelationControlRow row in relations)
                row.Enable(enable);
        }

        public void EnableDefaultBox(bool enable)
        {
            mGroupBoxDefaults.Enabled = enable;
        }

        /// <summary>
        /// The defaults' columns share the list's width.
        /// </summary>
        public void ListViewDefaultsResize()
        {
            int count = listViewDefaults.Columns.Count;
            if (count == 0)
                return;
            int width = Math.Max((listViewDefaults.ClientSize.Width - 4) / count, 20);
            foreach (ColumnHeader column in listViewDefaults.Columns)
                column.Width = width;
        }

        /// <summary>
        /// Lays out the relation rows' lists again.
        /// </summary>
        protected void ListViewLayout()
        {
            foreach (IRelationControlRow row in relations)
            {
                row.InitializeColumnWidth();
                row.PerformListViewLayout();
            }
        }

        #endregion

        #region relations

        protected IRelationControlRow GetRow(string key)
        {
            foreach (IRelationControlRow row in relations)
            {
                if (row.GetColumnStringID() == key)
                    return row;
            }
            return null;
        }

        private void InsertRelation(IRelationControlRow row)
        {
            relations.Add(row);
            int column = mRelationPanel.ColumnCount;
            mRelationPanel.ColumnCount = column + 1;
            mRelationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mRelationPanel.Controls.Add(row.Element, column, 0);
            if (row is RelationControlRow checkRow)
                checkRow.ItemChecked += (s, e) => InsertDefaults();
        }

        /// <summary>
        /// Adds the part type row, filled for the profile.
        /// </summary>
        protected void InsertPartTypeRelation(MillStrategyProfile profile)
        {
            InsertRelation(new RelationControlRow(PartTypeRelationID, "Part types"));
            UpdatePartTypeItems(profile);
        }

        /// <param name="allMachinesDefault">The defaults also offer "all machines".</param>
        /// <param name="show">The row is shown.</param>
        protected void InsertMachineRelation(bool allMachinesDefault, bool show)
        {
            mAllMachinesDefault = allMachinesDefault;
            IRelationControlRow row = new RelationControlRow(MachineRelationID, "Machines");
            InsertRelation(row);
            row.ShowControl(show);
        }

        /// <summary>
        /// The template types of the part types the profile is valid for.
        /// </summary>
        protected MillTemplateType[] GetValidPartTypes(MillStrategyProfile profile)
        {
            if (profile == null || allPartTypes == null)
                return null;
            var types = new List<MillTemplateType>();
            foreach (IPartType partType in allPartTypes)
                types.Add(MillTemplateType.PartTypeDependent(partType));
            return types.ToArray();
        }

        /// <summary>
        /// Fills the part type row: every part type, checked where the profile is valid for it.
        /// </summary>
        protected virtual void UpdatePartTypeItems(MillStrategyProfile profile)
        {
            IRelationControlRow row = GetRow(PartTypeRelationID);
            if (row == null)
                return;
            row.ClearItemList();
            row.ShowControl(profile != null);
            if (profile == null || allPartTypes == null)
                return;
            MillTemplateType[] validTypes = GetValidPartTypes(profile);
            row.SetUserCheck(false);
            foreach (IPartType partType in allPartTypes)
            {
                bool valid = false;
                if (validTypes != null)
                {
                    foreach (MillTemplateType type in validTypes)
                    {
                        if (type != null && type.GetPartType().IdentifierString == partType.IdentifierString)
                        {
                            valid = true;
                            break;
                        }
                    }
                }
                row.AddItem(new PartTypeItem(partType, valid, PartTypeRelationID, partType.IdentifierString));
            }
            row.SetUserCheck(true);
        }

        /// <summary>
        /// The machines the profile is restricted to; null or none when it is valid for all.
        /// </summary>
        protected virtual Machinetool[] GetValidMachines()
        {
            return null;
        }

        /// <summary>
        /// Fills the machine row: every machine, checked where the profile is valid for it. Empty
        /// (no profile) leaves the row without items.
        /// </summary>
        protected void UpdateMachineItems(bool empty)
        {
            IRelationControlRow row = GetRow(MachineRelationID);
            if (row == null)
                return;
            row.ClearItemList();
            if (empty || allMachines == null)
                return;
            Machinetool[] validMachines = GetValidMachines();
            row.SetUserCheck(false);
            foreach (Machinetool machine in allMachines)
            {
                if (machine == null)
                    continue;
                bool valid = validMachines == null || validMachines.Length == 0 || Array.Exists(validMachines, m => m != null && m.ID == machine.ID);
                row.AddItem(new MachineItem(machine, valid, MachineRelationID));
            }
            row.SetUserCheck(true);
        }

        /// <summary>
        /// The machine row for several profiles: as for one, but it cannot be changed.
        /// </summary>
        protected void UpdateMachineItemsMultiProfs(bool empty)
        {
            UpdateMachineItems(empty);
            GetRow(MachineRelationID)?.Enable(false);
        }

        #endregion

        #region defaults

        protected virtual bool ProfileSelected
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the profile is the default for the item's relations.
        /// </summary>
        protected virtual bool IsDefault(DefaultItem defaultItem)
        {
            return defaultItem != null && defaultItem.IsDefault;
        }

        /// <summary>
        /// Handles the check of a defaults line; true when handled (else the line's check is
        /// taken as its default state).
        /// </summary>
        protected virtual bool Defaults_ItemChecked_During(object sender, ItemCheckedEventArgs e)
        {
            return false;
        }

        /// <param name="isItemsLeftForEvent">More lines of the same user action are still to be checked.</param>
        protected virtual void Defaults_ItemChecked_After(object sender, ItemCheckedEventArgs e, bool isItemsLeftForEvent)
        {
        }

        /// <summary>
        /// Fills the defaults list with each combination of the relation rows' valid items (a
        /// machine row also offers "all machines" where asked), checked where IsDefault says so.
        /// </summary>
        protected void InsertDefaults()
        {
            listViewDefaults.UserCheck = false;
            listViewDefaults.BeginUpdate();
            try
            {
                listViewDefaults.Items.Clear();
                listViewDefaults.Columns.Clear();
                if (!ProfileSelected)
                    return;

                var combinations = new List<List<RelationItem>> { new List<RelationItem>() };
                foreach (IRelationControlRow row in relations)
                {
                    List<RelationItem> items = row.GetCheckedItems() ?? new List<RelationItem>();
                    if (row.GetColumnStringID() == MachineRelationID && mAllMachinesDefault)
                        items.Insert(0, new RelationItem(null, ValidState.Valid, MachineRelationID));
                    if (items.Count == 0)
                        continue;
                    listViewDefaults.Columns.Add(row.GetColumnStringName());
                    var next = new List<List<RelationItem>>();
                    foreach (List<RelationItem> combination in combinations)
                    {
                        foreach (RelationItem item in items)
                            next.Add(new List<RelationItem>(combination) { item });
                    }
                    combinations = next;
                }
                if (listViewDefaults.Columns.Count == 0)
                    return;

                string allMachines = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllMachines", "All machines");
                foreach (List<RelationItem> combination in combinations)
                {
                    var defaultItem = new DefaultItem(combination, false);
                    defaultItem.IsDefault = IsDefault(defaultItem);
                    var texts = new List<string>();
                    foreach (RelationItem item in combination)
                        texts.Add(item.RelationObject == null ? allMachines : item.ToString().Trim());
                    listViewDefaults.Items.Add(new ListViewItem(texts.ToArray()) { Tag = defaultItem, Checked = defaultItem.IsDefault });
                }
            }
            finally
            {
                listViewDefaults.EndUpdate();
                listViewDefaults.UserCheck = true;
            }
            ListViewDefaultsResize();
        }

        private void OnDefaultsItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!listViewDefaults.UserCheck)
                return;
            if (!Defaults_ItemChecked_During(sender, e) && e.Item.Tag is DefaultItem defaultItem)
                defaultItem.IsDefault = e.Item.Checked;
            Defaults_ItemChecked_After(sender, e, false);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                listViewDefaults.ItemChecked -= OnDefaultsItemChecked;
                foreach (IRelationControlRow row in relations)
                    (row as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
