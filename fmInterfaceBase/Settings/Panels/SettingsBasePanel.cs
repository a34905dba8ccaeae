using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InfoBox;
using BrightIdeasSoftware;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using Color = System.Drawing.Color;

namespace fmInterfaceBase.Settings.Panels
{
    /// <summary>
    /// Tool bar of a settings panel: New, Edit, Copy, Delete, Export, Import, Reset, Print and,
    /// while editing, Apply and Cancel.
    /// </summary>
    public class SettingsToolBar : FlowLayoutPanel
    {
        public Button ButtonNew { get; } = Create("General_New", "New");
        public Button ButtonEdit { get; } = Create("General_Edit", "Edit");
        public Button ButtonCopy { get; } = Create("General_Copy", "Copy");
        public Button ButtonDelete { get; } = Create("General_Delete", "Delete");
        public Button ButtonExport { get; } = Create("General_Export", "Export");
        public Button ButtonImport { get; } = Create("General_Import", "Import");
        public Button ButtonReset { get; } = Create("General_Reset", "Reset");
        public Button ButtonPrint { get; } = Create("General_Print", "Print");
        public Button ButtonApply { get; } = Create("General_Apply", "Apply");
        public Button ButtonCancel { get; } = Create("General_Cancel", "Cancel");

        private static Button Create(string stringId, string text)
        {
            return new Button { Text = MultiLanguageUtil.TranslateStringID(stringId, text), Tag = stringId, AutoSize = true };
        }

        public SettingsToolBar()
        {
            AutoSize = true;
            FlowDirection = FlowDirection.LeftToRight;
            Controls.AddRange(new Control[] { ButtonNew, ButtonEdit, ButtonCopy, ButtonDelete, ButtonExport, ButtonImport, ButtonReset, ButtonPrint, ButtonApply, ButtonCancel });
            SetEditLayout(false);
        }

        /// <summary>
        /// While editing only Apply and Cancel are shown.
        /// </summary>
        public void SetEditLayout(bool edit)
        {
            foreach (Control c in Controls)
            {
                bool editButton = c == ButtonApply || c == ButtonCancel;
                c.Visible = edit ? editButton : !editButton && !(c.Tag is string s && s.EndsWith("#hidden"));
            }
        }

        public void Hide(Button button)
        {
            button.Tag = button.Tag + "#hidden";
            button.Visible = false;
        }

        public void EnableNewButton(bool enable) => ButtonNew.Enabled = enable;
        public void EnableEditButton(bool enable) => ButtonEdit.Enabled = enable;
        public void EnableCopyButton(bool enable) => ButtonCopy.Enabled = enable;
        public void EnableDeleteButton(bool enable) => ButtonDelete.Enabled = enable;
        public void EnableExportButton(bool enable) => ButtonExport.Enabled = enable;
        public void EnableApplyButton(bool enable) => ButtonApply.Enabled = enable;
    }

    /// <summary>
    /// Settings panel of a profile set: the profiles in a list (or tree) on the left, the
    /// selected profile's data on the right, and the tool bar. New and Edit switch the panel to
    /// edit mode (name box and data editable) until Apply or Cancel; Copy, Delete and Export act
    /// on the selected profiles. Subclasses read and write their set in the virtual steps.
    /// </summary>
    public class SettingsBasePanel : GenericSettingsBasePanel
    {
        protected CustomObjectListView profileOLV;
        protected CustomTreeListView profileTreeOLV;
        protected OLVColumn mOlvProfileName;
        protected SettingsToolBar mToolBar;
        protected Panel panelContent;
        protected TextBox textBoxNewSettingName;

        /// <summary>
        /// Size the panel needs without its data control's extra rows.
        /// </summary>
        protected Size mBasisSize = new Size(600, 200);

        protected bool mInEditMode = false;
        protected bool mInNewMode = false;
        protected bool mDisableChkDefault = false;
        protected ProfileItem mEditedObject = null;
        protected object mEditedObjectBackup = null;
        protected List<Image> mImagesToRelease = new List<Image>();

        /// <summary>
        /// The panel's table: the list column and the data column.
        /// </summary>
        protected CustomTableLayoutPanel CustomTableLayoutPanelBase;

        /// <summary>
        /// The list column: a row for a filter (empty at first) above the list.
        /// </summary>
        protected CustomTableLayoutPanel CustomTableLayoutPanelList;

        private Control mDataControl;

        /// <summary>
        /// Copy works on several selected profiles at once.
        /// </summary>
        public bool CopyMultipleAllowed { get; set; }

        /// <summary>
        /// Several selected profiles are deleted together by one DeleteMultipleObjects call;
        /// otherwise each goes through DeleteSingleObject.
        /// </summary>
        public bool GetMultiDeleteObjectsBundled { get; set; }

        /// <summary>
        /// The panel has been loaded (its Load event has run).
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// The profile rows show an icon (GetProfileIcon) of the given size.
        /// </summary>
        public bool ProfileOLV_HasIcons { get; set; }
        public Size ProfileOLV_IconSize { get; set; } = new Size(Globals.StandardListIconSize, Globals.StandardListIconSize);

        /// <summary>
        /// Factor of the panel's scaling to the screen font (1 at the designed size).
        /// </summary>
        protected SizeF CurrentScalingFactor
        {
            get { return AutoScaleDimensions.IsEmpty || CurrentAutoScaleDimensions.IsEmpty ? new SizeF(1f, 1f) : AutoScaleFactor; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IsLoaded = true;
        }

        public bool AllowMultiSelect
        {
            get { return ProfileList.MultiSelect; }
            set { ProfileList.MultiSelect = value; }
        }

        public SettingsBasePanel()
            : this(false)
        {
        }

        /// <param name="treeView">The profiles are shown as a tree (profileTreeOLV), else as a list (profileOLV).</param>
        public SettingsBasePanel(bool treeView)
        {
            mOlvProfileName = new OLVColumn(MultiLanguageUtil.TranslateStringID("General_Name", "Name"), nameof(ProfileItem.DisplayText)) { Width = 200 };
            ObjectListView list;
            if (treeView)
                list = profileTreeOLV = new CustomTreeListView();
            else
                list = profileOLV = new CustomObjectListView { UseFreeSpaceFilling = true };
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.HeaderStyle = ColumnHeaderStyle.None;
            list.Columns.Add(mOlvProfileName);
            list.OwnerDraw = true;
            mOlvProfileName.Renderer = new ProfileRenderer(this);
            list.SelectionChanged += (s, e) => { if (!mInEditMode && !mInNewMode) SetSelectedObjectData(); };

            textBoxNewSettingName = new TextBox { Dock = DockStyle.Top, Visible = false };
            panelContent = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            mToolBar = new SettingsToolBar { Dock = DockStyle.Bottom };

            CustomTableLayoutPanelList = new CustomTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2, Margin = new Padding(0) };
            CustomTableLayoutPanelList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            CustomTableLayoutPanelList.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
            CustomTableLayoutPanelList.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            CustomTableLayoutPanelList.Controls.Add(list, 0, 1);
            var right = new Panel { Dock = DockStyle.Fill };
            right.Controls.Add(panelContent);
            right.Controls.Add(textBoxNewSettingName);

            CustomTableLayoutPanelBase = new CustomTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            CustomTableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            CustomTableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            CustomTableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            CustomTableLayoutPanelBase.Controls.Add(CustomTableLayoutPanelList, 0, 0);
            CustomTableLayoutPanelBase.Controls.Add(right, 1, 0);
            Controls.Add(CustomTableLayoutPanelBase);
            Controls.Add(mToolBar);

            mToolBar.ButtonNew.Click += (s, e) => buttonNew_Click(s, e);
            mToolBar.ButtonEdit.Click += (s, e) => buttonEdit_Click(s, e);
            mToolBar.ButtonCopy.Click += (s, e) => buttonCopy_Click(s, e);
            mToolBar.ButtonDelete.Click += (s, e) => buttonDelete_Click(s, e);
            mToolBar.ButtonExport.Click += (s, e) => buttonExportDoc_Click(s, e);
            mToolBar.ButtonPrint.Click += (s, e) => buttonPrint_Click(s, e);
            mToolBar.ButtonApply.Click += (s, e) => buttonApply_Click(s, e);
            mToolBar.ButtonCancel.Click += (s, e) => buttonCancel_Click(s, e);
        }

        /// <summary>
        /// Size the panel needs (its dialog is sized from it).
        /// </summary>
        public Size BasisPanelSize => mBasisSize;

        /// <summary>
        /// Keys the dialog passes on: while editing, Enter applies and Escape cancels the edit;
        /// otherwise Escape asks the dialog to close. True when the key was handled.
        /// </summary>
        public override bool ProcessCmdKeyExtern(ref Message msg, Keys keyData)
        {
            if (mInEditMode || mInNewMode)
            {
                if (keyData == Keys.Enter)
                {
                    buttonApply_Click(this, EventArgs.Empty);
                    return true;
                }
                if (keyData == Keys.Escape)
                {
                    buttonCancel_Click(this, EventArgs.Empty);
                    return true;
                }
                return false;
            }
            return base.ProcessCmdKeyExtern(ref msg, keyData);
        }

        /// <summary>
        /// Selects the first row whose text is the name.
        /// </summary>
        protected void SelectFirstItemWithName(string name)
        {
            foreach (object o in ProfileList.Objects)
            {
                if (o is ProfileItem item && item.ToString() == name)
                {
                    ProfileList.SelectedObject = item;
                    ProfileList.EnsureModelVisible(item);
                    return;
                }
            }
        }

        /// <summary>
        /// The list (or tree) of the profiles.
        /// </summary>
        protected ObjectListView ProfileList => (ObjectListView)profileOLV ?? profileTreeOLV;

        private sealed class ProfileRenderer : BaseRenderer
        {
            private readonly SettingsBasePanel mPanel;

            public ProfileRenderer(SettingsBasePanel panel)
            {
                mPanel = panel;
            }

            public override void Render(Graphics g, Rectangle r)
            {
                DrawBackground(g, r);
                if (RowObject is ProfileItem item)
                {
                    int x = r.X + 2;
                    if (mPanel.ProfileOLV_HasIcons)
                    {
                        Size size = mPanel.ProfileOLV_IconSize;
                        Image icon = mPanel.GetProfileIcon(item);
                        if (icon != null)
                            g.DrawImage(icon, x, r.Y + (r.Height - size.Height) / 2, size.Width, size.Height);
                        x += size.Width + 2;
                    }
                    else if (item.Icon != null)
                    {
                        g.DrawImage(item.Icon, x, r.Y + (r.Height - item.Icon.Height) / 2);
                        x += item.Icon.Width + 2;
                    }
                    using (var font = new Font(Font, item.Style))
                        TextRenderer.DrawText(g, item.ToString(), font, new Rectangle(x, r.Y, r.Right - x, r.Height),
                            IsItemSelected ? SystemColors.HighlightText : item.Status == ItemStatus.Errors ? Color.Red : item.Color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        #region layout

        /// <summary>
        /// Shows the data control (and the filter control above it) beside the list.
        /// </summary>
        protected void InitializeDataControl(Control dataControl, Control filterControl = null)
        {
            mDataControl = dataControl;
            if (dataControl != null)
            {
                dataControl.Dock = DockStyle.Top;
                panelContent.Controls.Add(dataControl);
            }
            if (filterControl != null)
            {
                filterControl.Dock = DockStyle.Top;
                panelContent.Controls.Add(filterControl);
            }
            SetEditLayout(false);
        }

        /// <summary>
        /// The profiles can be looked at, exported and printed, but not created, edited, copied,
        /// deleted, imported or reset.
        /// </summary>
        protected void SetNoEdit()
        {
            foreach (Button button in new[] { mToolBar.ButtonNew, mToolBar.ButtonEdit, mToolBar.ButtonCopy, mToolBar.ButtonDelete, mToolBar.ButtonImport, mToolBar.ButtonReset })
                mToolBar.Hide(button);
        }

        /// <summary>
        /// A numeric input in cell (0,0) of the table (when one is given), stretched across it,
        /// with the standard limits (0 to 9999999999, step 1, two decimals) that the caller
        /// overrides; the identifier is kept in Tag.
        /// </summary>
        protected CustomNumericUpDownControl CreateNumericUpDown(CustomTableLayoutPanel tableLayoutPanel, string identifier)
        {
            var upDown = new CustomNumericUpDownControl();
            upDown.Size = new Size(100, upDown.Size.Height + 1);
            tableLayoutPanel?.Controls.Add(upDown, 0, 0);
            upDown.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            upDown.Minimum = 0.00M;
            upDown.Maximum = 9999999999.00M;
            upDown.Increment = 1.00M;
            upDown.DecimalPlaces = 2;
            upDown.ValMode = CustomNumericUpDownControl.ValidationMode.Float;
            upDown.Tag = identifier;
            return upDown;
        }

        /// <summary>
        /// Profiles can be edited but not created, copied or deleted.
        /// </summary>
        protected void SetNoCreateDelete()
        {
            mToolBar.Hide(mToolBar.ButtonNew);
            mToolBar.Hide(mToolBar.ButtonCopy);
            mToolBar.Hide(mToolBar.ButtonDelete);
        }

        protected void HideResetButton() => mToolBar.Hide(mToolBar.ButtonReset);
        protected void HideImportButton() => mToolBar.Hide(mToolBar.ButtonImport);
        protected void HidePrintButton() => mToolBar.Hide(mToolBar.ButtonPrint);

        /// <summary>
        /// The name column fills the list's width.
        /// </summary>
        protected void UpdateOLVSize()
        {
            ObjectListView list = ProfileList;
            if (list.Columns.Count > 0)
                list.Columns[0].Width = Math.Max(50, list.ClientSize.Width - 4);
        }

        /// <summary>
        /// Editing switches the tool bar to Apply/Cancel, shows the name box and enables the data
        /// control; the list is locked meanwhile.
        /// </summary>
        protected virtual void SetEditLayout(bool edit)
        {
            mToolBar.SetEditLayout(edit);
            textBoxNewSettingName.Visible = edit;
            ProfileList.Enabled = !edit;
            if (mDataControl != null)
                mDataControl.Enabled = edit;
        }

        #endregion

        #region selection

        /// <summary>
        /// Shows the selected profile's data; the base sets the tool bar for the selection.
        /// </summary>
        protected virtual bool SetSelectedObjectData()
        {
            int count = ProfileList.SelectedObjects.Count;
            mToolBar.EnableNewButton(true);
            mToolBar.EnableEditButton(count == 1);
            mToolBar.EnableCopyButton(count == 1 || (count > 1 && CopyMultipleAllowed));
            mToolBar.EnableDeleteButton(count > 0);
            mToolBar.EnableExportButton(count > 0);
            return true;
        }

        /// <summary>
        /// Selects the row of the profile object.
        /// </summary>
        protected virtual void SelectItem(object itemObject)
        {
            foreach (object o in ProfileList.Objects)
            {
                if (o is ProfileItem item && Equals(item.ItemObject, itemObject))
                {
                    ProfileList.SelectedObject = item;
                    ProfileList.EnsureModelVisible(item);
                    return;
                }
            }
        }

        protected virtual void SelectAllObjects()
        {
            ProfileList.SelectObjects(new ArrayList((ICollection)ProfileList.Objects));
        }

        /// <summary>
        /// Exactly one profile is selected and it has no errors.
        /// </summary>
        protected bool IsExactlyOneValidItemSelected()
        {
            List<ProfileItem> selected = SelectedItems();
            return ProfileList.SelectedObjects.Count == 1 && selected.Count == 1 && selected[0].Status != ItemStatus.Errors;
        }

        private List<ProfileItem> SelectedItems()
        {
            var result = new List<ProfileItem>();
            foreach (object o in ProfileList.SelectedObjects)
            {
                if (o is ProfileItem item && item.ItemObject != null)
                    result.Add(item);
            }
            return result;
        }

        #endregion

        #region steps for the subclasses

        protected virtual void GetProfiles()
        {
        }

        protected virtual bool CreateNewObject()
        {
            return false;
        }

        /// <summary>
        /// Applies the edit to mEditedObject; the base checks there is one and that its name is usable.
        /// </summary>
        protected virtual bool EditSelectedObject()
        {
            return mEditedObject != null;
        }

        protected virtual void Post_CreateNewObject()
        {
        }

        protected virtual void Post_EditSelectedObject()
        {
        }

        protected virtual bool CopySelectedObject(string copyName)
        {
            return false;
        }

        protected virtual bool CopySelectedObjects(List<string> copyNames)
        {
            return false;
        }

        protected virtual void DeleteGetWarningMessagesSingle(ref LocString locStrMsg, object obj)
        {
        }

        protected virtual void DeleteGetWarningMessagesMultiple(ref LocString locStrMsg)
        {
        }

        protected virtual bool DeleteSingleObject(object obj)
        {
            return false;
        }

        /// <summary>
        /// Deletes the objects; the base deletes them one by one.
        /// </summary>
        protected virtual bool DeleteMultipleObjects(List<object> objects)
        {
            bool all = true;
            foreach (object obj in objects)
                all &= DeleteSingleObject(obj);
            return all;
        }

        protected virtual void DeleteSaveToDatabase()
        {
        }

        protected virtual void DeleteDoneUpdateList()
        {
        }

        /// <summary>
        /// Puts a deleted object back when saving the deletion failed.
        /// </summary>
        protected virtual void DeleteAddToDatabase(object obj)
        {
        }

        protected virtual bool ExportValidation(string exportFile, List<object> expObjects)
        {
            return true;
        }

        protected virtual void Export(HDDBExport hddbExport, object obj)
        {
        }

        protected virtual object GetBackupObject()
        {
            return null;
        }

        protected virtual void ResetDataFromBackupObject(object backup)
        {
        }

        protected virtual void StartEdit()
        {
        }

        protected virtual void EndEdit()
        {
        }

        /// <summary>
        /// Undoes what an edit left unsaved when the panel closes while editing.
        /// </summary>
        protected virtual void CloseRollback()
        {
            if (mInEditMode && mEditedObjectBackup != null)
                ResetDataFromBackupObject(mEditedObjectBackup);
        }

        protected virtual Image GetProfileIcon(ProfileItem item)
        {
            return item?.Icon;
        }

        /// <summary>
        /// False (with the message, [p1] the name) when the name box is empty or another profile
        /// has its name.
        /// </summary>
        protected bool CheckForEmptyOrDuplicateName(LocString message)
        {
            string name = textBoxNewSettingName.Text.Trim();
            bool duplicate = false;
            foreach (object o in ProfileList.Objects)
            {
                if (o is ProfileItem item && item != mEditedObject && string.Equals(item.ItemName, name, StringComparison.OrdinalIgnoreCase))
                    duplicate = true;
            }
            if (name.Length > 0 && !duplicate)
                return true;
            message.InsertParameter("p1", name);
            Globals.ShowMessageBox(message.GetString(), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Ends the panel: an edit in progress is rolled back. Returns true.
        /// </summary>
        public virtual bool CloseDown()
        {
            if (mInEditMode || mInNewMode)
            {
                CloseRollback();
                LeaveEdit();
            }
            return true;
        }

        #endregion

        #region buttons

        protected virtual void buttonNew_Click(object sender, EventArgs e)
        {
            mInNewMode = true;
            mEditedObject = null;
            ProfileList.SelectedObjects = new ArrayList();
            textBoxNewSettingName.Text = string.Empty;
            StartEdit();
            SetEditLayout(true);
            SetSelectedObjectData();
            textBoxNewSettingName.Focus();
        }

        protected virtual void buttonEdit_Click(object sender, EventArgs e)
        {
            List<ProfileItem> selected = SelectedItems();
            if (selected.Count != 1)
                return;
            mInEditMode = true;
            mEditedObject = selected[0];
            mEditedObjectBackup = GetBackupObject();
            textBoxNewSettingName.Text = mEditedObject.ItemName;
            StartEdit();
            SetEditLayout(true);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (mInNewMode)
            {
                if (!CreateNewObject())
                    return;
                LeaveEdit();
                Post_CreateNewObject();
            }
            else if (mInEditMode)
            {
                if (!EditSelectedObject())
                    return;
                LeaveEdit();
                Post_EditSelectedObject();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (mInEditMode && mEditedObjectBackup != null)
                ResetDataFromBackupObject(mEditedObjectBackup);
            object selected = mEditedObject?.ItemObject;
            LeaveEdit();
            if (selected != null)
                SelectItem(selected);
            SetSelectedObjectData();
        }

        private void LeaveEdit()
        {
            mInEditMode = false;
            mInNewMode = false;
            mEditedObject = null;
            mEditedObjectBackup = null;
            EndEdit();
            SetEditLayout(false);
        }

        /// <summary>
        /// Copies the selected profiles under new names ("name (n)", the first number not in use).
        /// </summary>
        protected virtual void buttonCopy_Click(object sender, EventArgs e)
        {
            List<ProfileItem> selected = SelectedItems();
            if (selected.Count == 0)
                return;
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (object o in ProfileList.Objects)
            {
                if (o is ProfileItem item)
                    used.Add(item.ItemName ?? string.Empty);
            }
            var names = new List<string>();
            foreach (ProfileItem item in selected)
            {
                int n = 1;
                string name;
                do
                {
                    name = string.Format("{0} ({1})", item.ItemName, n++);
                }
                while (used.Contains(name));
                used.Add(name);
                names.Add(name);
            }
            if (selected.Count > 1 && CopyMultipleAllowed)
                CopySelectedObjects(names);
            else
                CopySelectedObject(names[0]);
        }

        /// <summary>
        /// Deletes the selected profiles after the question; when saving fails they are put back.
        /// </summary>
        protected virtual void buttonDelete_Click(object sender, EventArgs e)
        {
            List<ProfileItem> selected = SelectedItems();
            if (selected.Count == 0)
                return;
            LocString question = new LocString("Form_Settings_DeleteProfile", "Delete the selected profiles?");
            if (selected.Count == 1)
                DeleteGetWarningMessagesSingle(ref question, selected[0].ItemObject);
            else
                DeleteGetWarningMessagesMultiple(ref question);
            if (Globals.ShowMessageBox(question.GetString(), Globals.TranslatedAppName, InformationBoxButtons.YesNo, InformationBoxIcon.Question) != InformationBoxResult.Yes)
                return;

            var objects = new List<object>();
            foreach (ProfileItem item in selected)
                objects.Add(item.ItemObject);
            bool deleted;
            if (objects.Count > 1 && GetMultiDeleteObjectsBundled)
            {
                deleted = DeleteMultipleObjects(objects);
            }
            else
            {
                deleted = true;
                foreach (object obj in objects)
                    deleted &= DeleteSingleObject(obj);
            }
            if (deleted)
            {
                try
                {
                    DeleteSaveToDatabase();
                }
                catch (Exception ex)
                {
                    foreach (object obj in objects)
                        DeleteAddToDatabase(obj);
                    Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }
            DeleteDoneUpdateList();
        }

        /// <summary>
        /// Exports the selected profiles.
        /// </summary>
        protected virtual void buttonExportDoc_Click(object sender, EventArgs e)
        {
            var objects = new List<object>();
            foreach (ProfileItem item in SelectedItems())
                objects.Add(item.ItemObject);
            if (objects.Count == 0)
                return;
            using (var dialog = new SaveFileDialog { Filter = "hyperDENT database (*.hddb)|*.hddb", AddExtension = true })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                if (!ExportValidation(dialog.FileName, objects))
                    return;
                using (var export = new HDDBExport())
                {
                    export.OpenFile(dialog.FileName, true);
                    foreach (object obj in objects)
                        Export(export, obj);
                    export.CloseFile();
                }
            }
        }

        protected virtual string GetPrintTitle()
        {
            return PanelLabel;
        }

        /// <summary>
        /// The text groups Print prints; none in the base.
        /// </summary>
        protected virtual landaRex.fmPrintUtil.GraphicalGroups PrintObjects()
        {
            return new landaRex.fmPrintUtil.GraphicalGroups();
        }

        /// <summary>
        /// Prints the title and the groups of PrintObjects, a group continued on the next page
        /// where it does not fit.
        /// </summary>
        protected virtual void buttonPrint_Click(object sender, EventArgs e)
        {
            landaRex.fmPrintUtil.GraphicalGroups groups = PrintObjects();
            if (groups == null || groups.Groups.Count == 0)
                return;
            string title = GetPrintTitle();
            int next = 0;
            using (var doc = new System.Drawing.Printing.PrintDocument { DocumentName = title })
            using (var dialog = new PrintDialog { Document = doc, UseEXDialog = true })
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            using (var titleFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (var brush = new SolidBrush(Color.Black))
            {
                doc.PrintPage += (s, pe) =>
                {
                    float y = pe.MarginBounds.Top;
                    if (next == 0)
                    {
                        pe.Graphics.DrawString(title, titleFont, brush, pe.MarginBounds.Left, y);
                        y += 2 * titleFont.GetHeight(pe.Graphics);
                    }
                    while (next < groups.Groups.Count)
                    {
                        y = groups.DrawGroup(next, true, pe.Graphics, font, brush, pe.MarginBounds, new float[] { 150f }, y);
                        if (!groups.IsGroupEmpty(next) && groups.Groups[next] is landaRex.fmPrintUtil.TextLineGroup)
                            break;
                        next++;
                    }
                    pe.HasMorePages = next < groups.Groups.Count;
                };
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    doc.Print();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Image image in mImagesToRelease)
                    image?.Dispose();
                mImagesToRelease.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
