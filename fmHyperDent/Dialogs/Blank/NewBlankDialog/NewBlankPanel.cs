/*
 * Builds a one-column content table of four group boxes. It fills the data group with read-only
 * labels and the blank group with name, external ID and charge inputs, and leaves the selection
 * group to derived panels, which set mSelectionPanel. All four rows start at height zero;
 * PanelHeight sizes rows 1 to 3 and returns the sum the dialog uses. OK follows SetParentOKEnable,
 * run on Shown and when the name box is left. CreateBlank builds the blank from Selected and
 * AttachAdditionalDataToBlank, and the virtual members let derived panels change both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using landaRex;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Blank.NewBlankDialog
{
    /// <summary>
    /// Content of the new-blank dialog: filtering (row 0), the blank type selection the derived
    /// panel puts in (row 1), the data of the chosen type (row 2) and the blank's name, external
    /// ID and charge (row 3).
    /// </summary>
    public class NewBlankPanel : UserControl
    {
        /// <summary>
        /// This is null until ParentDialog is set. While it is null, the OK methods change nothing
        /// and return false.
        /// </summary>
        protected NewBlankDialogNoBlankAdmin mParent = null;
        /// <summary>
        /// Derived panels set this. While it is null, it adds no height and supplies no scaling
        /// panel.
        /// </summary>
        protected BlankSelectionPanel mSelectionPanel = null;
        /// <summary>
        /// False collapses the data row to height zero in PanelHeight.
        /// </summary>
        protected bool dataVisible = true;
        /// <summary>
        /// This guards Dispose so the handlers are removed only once.
        /// </summary>
        protected bool mHasBeenDisposed = false;

        protected CustomTableLayoutPanel CustomTableLayoutPanelContent;
        protected CustomTableLayoutPanel CustomTableLayoutPanelData;
        protected CustomTableLayoutPanel CustomTableLayoutPanelNaming;
        protected GroupBox groupBoxFiltering;
        protected GroupBox groupBoxSelectBlankType;
        protected GroupBox groupBoxData;
        protected GroupBox groupBoxBlankID;
        protected TextBox textBoxName;
        protected TextBox textBoxExternalID;
        protected TextBox textBoxCharge;
        protected Button buttonGenerate;

        private Label mLabelType, mLabelMaterial, mLabelHeight, mLabelColor;
        private BlankType mSelectedBlankType = null;

        public NewBlankPanel()
        {
            CustomTableLayoutPanelContent = NewTable(1);
            CustomTableLayoutPanelContent.Dock = DockStyle.Fill;
            CustomTableLayoutPanelContent.RowCount = 4;
            groupBoxFiltering = NewGroup("Form_Dialog_NewBlank_Filter", "Filter");
            groupBoxSelectBlankType = NewGroup("Form_Dialog_NewBlank_BlankType", "Blank type");
            groupBoxData = NewGroup("Form_Dialog_NewBlank_Data", "Data");
            groupBoxBlankID = NewGroup("Form_Dialog_NewBlank_Name", "Blank");
            GroupBox[] groups = new GroupBox[] { groupBoxFiltering, groupBoxSelectBlankType, groupBoxData, groupBoxBlankID };
            for (int i = 0; i < groups.Length; i++)
            {
                // Every row starts at zero height. Only PanelHeight gives rows 1 to 3 a height,
                // and nothing here resizes row 0.
                CustomTableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
                CustomTableLayoutPanelContent.Controls.Add(groups[i], 0, i);
            }

            CustomTableLayoutPanelData = NewTable(2);
            // AddInputRow appends one row per call, so these land in rows 0 to 3 and the AutoSize
            // row added next becomes row 4.
            mLabelType = AddDataRow(CustomTableLayoutPanelData, "Milling_BlankType", "Blank type");
            mLabelMaterial = AddDataRow(CustomTableLayoutPanelData, "General_Material", "Material");
            mLabelHeight = AddDataRow(CustomTableLayoutPanelData, "Math_Height", "Height");
            mLabelColor = AddDataRow(CustomTableLayoutPanelData, "General_Color", "Color");
            // row 4 stays free for a scaling panel
            CustomTableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            groupBoxData.Controls.Add(CustomTableLayoutPanelData);

            CustomTableLayoutPanelNaming = NewTable(3);
            textBoxName = new TextBox();
            buttonGenerate = new Button();
            buttonGenerate.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_NewBlank_Generate", "Generate");
            buttonGenerate.AutoSize = true;
            // Name, external ID and charge become rows 0, 1 and 2, which are the indexes
            // LoadSettings hides by. The generate button takes the third column of the name row.
            AddInputRow(CustomTableLayoutPanelNaming, "Form_Settings_Blank_Name", "Blank name", textBoxName);
            CustomTableLayoutPanelNaming.Controls.Add(buttonGenerate, 2, 0);
            textBoxExternalID = new TextBox();
            AddInputRow(CustomTableLayoutPanelNaming, "Form_Dialog_NewBlank_ExternalID", "External ID", textBoxExternalID);
            textBoxCharge = new TextBox();
            AddInputRow(CustomTableLayoutPanelNaming, "Form_Dialog_NewBlank_Charge", "Charge", textBoxCharge);
            groupBoxBlankID.Controls.Add(CustomTableLayoutPanelNaming);

            Controls.Add(CustomTableLayoutPanelContent);

            buttonGenerate.Click += new EventHandler(buttonGenerate_Click);
            textBoxName.Leave += new EventHandler(textBoxName_Leave);
            // Settings are applied on Load, not in the constructor, so an override of LoadSettings
            // runs on a fully built derived panel.
            Load += new EventHandler(NewBlankPanel_Load);
        }

        /// <summary>
        /// The dialog the panel sits in; its OK button follows the panel's inputs.
        /// </summary>
        public NewBlankDialogNoBlankAdmin ParentDialog
        {
            get { return mParent; }
            set { mParent = value; }
        }

        protected bool IsClosing { get; set; }

        protected bool IsEvaluation { get; set; }

        protected virtual bool DisplayScalingInput { get { return false; } }

        protected virtual bool EnableScalingInput { get { return false; } }

        /// <summary>
        /// The blank type the new blank gets.
        /// </summary>
        public virtual BlankType Selected { get { return mSelectedBlankType; } }

        public virtual double RealScaleX { get { return Scaling(0); } }

        public virtual double RealScaleY { get { return Scaling(1); } }

        public virtual double RealScaleZ { get { return Scaling(2); } }

        /// <summary>
        /// Height the dialog gives the panel: the four rows of the content table.
        /// </summary>
        public virtual int PanelHeight
        {
            get
            {
                // Reading this property rewrites the row styles. Row 1 gets the group box frame
                // plus the selection panel's own height, row 2 gets zero when the data is hidden,
                // and row 3 always gets its frame plus the naming table.
                CustomTableLayoutPanelContent.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxSelectBlankType) + (mSelectionPanel != null ? mSelectionPanel.GetPanelHeight() : 0));
                CustomTableLayoutPanelContent.RowStyles[2] = new RowStyle(SizeType.Absolute, dataVisible ? ControlUtil.GetGroupBoxHeight(groupBoxData) + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelData) : 0);
                CustomTableLayoutPanelContent.RowStyles[3] = new RowStyle(SizeType.Absolute, ControlUtil.GetGroupBoxHeight(groupBoxBlankID) + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelNaming));
                // The sum includes row 0 at whatever height it has, which is zero unless a derived
                // panel sets one.
                return (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContent);
            }
        }

        /// <summary>
        /// Called by the dialog once it is shown.
        /// </summary>
        public virtual void Shown()
        {
            SetParentOKEnable();
        }

        /// <summary>
        /// The blank type was chosen through this panel's own input.
        /// </summary>
        public virtual bool BlankTypeWasUsed(BlankType blankType, string intendedName)
        {
            // The base panel chooses no type through input of its own, so it never claims one.
            return false;
        }

        /// <summary>
        /// Puts what the panel knows beyond type and name into the new blank.
        /// </summary>
        public virtual void AttachAdditionalDataToBlank(Sylenix.Dental.Blank blank)
        {
            // Only non-empty texts are stored, under the keys "externalid" and "charge". The boxes
            // are read even when LoadSettings has hidden their rows.
            if (!string.IsNullOrEmpty(textBoxExternalID.Text))
                blank.AddAdditionalData("externalid", textBoxExternalID.Text);
            if (!string.IsNullOrEmpty(textBoxCharge.Text))
                blank.AddAdditionalData("charge", textBoxCharge.Text);
        }

        /// <summary>
        /// The new blank of the chosen type with the entered name; null while no type is chosen.
        /// </summary>
        public Sylenix.Dental.Blank CreateBlank()
        {
            // The name is not checked here and may be empty; only the OK check asks for one.
            BlankType type = Selected;
            if (type == null)
                return null;
            Sylenix.Dental.Blank blank = new Sylenix.Dental.Blank(type, textBoxName.Text);
            AttachAdditionalDataToBlank(blank);
            return blank;
        }

        /// <summary>
        /// External ID and charge rows follow the settings "savedBlanks_BlankIDParams_ExtID" and
        /// "..._Charge"; the name generator is shown.
        /// </summary>
        protected virtual void LoadSettings()
        {
            // A missing setting shows the row, because GetSetting defaults to true.
            ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelNaming, 1, fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight, GetSetting("savedBlanks_BlankIDParams_ExtID"));
            ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelNaming, 2, fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight, GetSetting("savedBlanks_BlankIDParams_Charge"));
            ShowIDGenerator(true);
        }

        protected void ShowIDGenerator(bool show)
        {
            buttonGenerate.Visible = show;
        }

        /// <summary>
        /// Fills the name with the automatic name of the blank in the current context.
        /// </summary>
        protected virtual void buttonGenerate_Click(object sender, EventArgs e)
        {
            // Without a command context, a null blank model is passed on. If no name comes back,
            // the local time is used instead, in year, month, day, hour, minute, second order.
            BlankModel bm = fmInterfaceBase.Globals.GetCommandContext() != null ? fmInterfaceBase.Globals.GetCommandContext().GetBlankModelFromContext() : null;
            string name = hyperDENT.GetAutoProjectName(bm);
            if (string.IsNullOrEmpty(name))
                name = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            textBoxName.Text = name;
        }

        protected virtual void textBoxName_Leave(object sender, EventArgs e)
        {
            SetParentOKEnable();
        }

        protected virtual void SetSelectedBlankTypeData(BlankType selBlankType)
        {
            mSelectedBlankType = selBlankType;
            SetInformationFromData(selBlankType);
        }

        /// <summary>
        /// Shows type, material, height and colour of the blank type; null empties them.
        /// </summary>
        protected void SetInformationFromData(BlankType bt)
        {
            // Showing a type also stores it as the type the base Selected returns, so displaying
            // data changes what CreateBlank uses unless Selected is overridden.
            mSelectedBlankType = bt;
            mLabelType.Text = bt != null ? bt.ToString() : string.Empty;
            mLabelMaterial.Text = bt != null && bt.Mat != null ? bt.Mat.ToString() : string.Empty;
            mLabelHeight.Text = bt != null ? bt.Height.ToString("F2") : string.Empty;
            mLabelColor.Text = bt != null && bt.ColorScheme != null ? bt.ColorScheme.ToString() : string.Empty;
        }

        /// <summary>
        /// OK is enabled when a blank type is chosen and the rest of the input is valid.
        /// </summary>
        protected bool SetParentOKEnable()
        {
            if (mParent == null)
                return false;
            // Without a type, OK is disabled at once; otherwise the name and scaling checks
            // decide.
            if (Selected == null)
            {
                mParent.OkButton.Enabled = false;
                return false;
            }
            return SetParentOKEnableNoSelection();
        }

        /// <summary>
        /// OK is enabled when a name is entered and the scale factors are valid.
        /// </summary>
        protected virtual bool SetParentOKEnableNoSelection()
        {
            if (mParent == null)
                return false;
            // Any non-empty name counts, spaces included. The scale factors are checked only when
            // a selection panel with a scaling panel exists.
            bool ok = textBoxName.Text.Length > 0 &&
                (mSelectionPanel == null || mSelectionPanel.BlankScalingPanel == null || mSelectionPanel.BlankScalingPanel.ScalingInputValid());
            mParent.OkButton.Enabled = ok;
            return ok;
        }

        protected void SetParentOKFocusIfEnabled()
        {
            if (mParent != null && mParent.OkButton.Enabled)
                mParent.OkButton.Focus();
        }

        /// <summary>
        /// The content table is laid out again for the new heights.
        /// </summary>
        protected void mSelectionPanel_PanelHeightChangedEvent()
        {
            // Reading PanelHeight resizes the rows before the dialog receives the new height.
            int height = PanelHeight;
            if (mParent != null)
                mParent.PanelHeightChanged(height);
        }

        private double Scaling(int axis)
        {
            BlankScalingPanel sp = mSelectionPanel != null ? mSelectionPanel.BlankScalingPanel : null;
            // The entered factors apply only when a scaling panel exists and DisplayScalingInput
            // is true, which it never is in the base panel. Otherwise the material's defaults are
            // used, or 1.0 without a type or material. Any axis other than 0 or 1 reads Z.
            if (sp != null && DisplayScalingInput)
                return axis == 0 ? sp.ScaleX : axis == 1 ? sp.ScaleY : sp.ScaleZ;
            Material mat = Selected != null ? Selected.Mat : null;
            if (mat == null)
                return 1.0;
            return axis == 0 ? mat.DefaultScaleX : axis == 1 ? mat.DefaultScaleY : mat.DefaultScaleZ;
        }

        private void NewBlankPanel_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private static bool GetSetting(string name)
        {
            object value = AppGlobals.Instance() != null ? AppGlobals.Instance().GetValue(name) : null;
            // With no globals, no value, or a value that is not a bool, the result is true.
            return value is bool ? (bool)value : true;
        }

        private static CustomTableLayoutPanel NewTable(int columns)
        {
            CustomTableLayoutPanel table = new CustomTableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = columns;
            for (int i = 0; i < columns; i++)
                table.ColumnStyles.Add(i == 0 ? new ColumnStyle(SizeType.Percent, 40F) : i == 1 ? new ColumnStyle(SizeType.Percent, 60F) : new ColumnStyle(SizeType.AutoSize));
            return table;
        }

        private static GroupBox NewGroup(string id, string text)
        {
            GroupBox box = new GroupBox();
            box.Dock = DockStyle.Fill;
            box.Tag = id;
            box.Text = MultiLanguageUtil.TranslateStringID(id, text);
            return box;
        }

        private static Label AddDataRow(CustomTableLayoutPanel table, string id, string text)
        {
            Label value = new Label();
            value.AutoSize = true;
            AddInputRow(table, id, text, value);
            return value;
        }

        private static void AddInputRow(CustomTableLayoutPanel table, string id, string text, Control input)
        {
            // The new row's index is the number of row styles so far, so rows follow the order of
            // the calls.
            int row = table.RowStyles.Count;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight));
            table.RowCount = row + 1;
            Label label = new Label();
            label.Text = MultiLanguageUtil.TranslateStringID(id, text);
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            input.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(label, 0, row);
            table.Controls.Add(input, 1, row);
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose returns at once without touching the handlers or the base.
            if (mHasBeenDisposed)
                return;
            if (disposing)
            {
                buttonGenerate.Click -= new EventHandler(buttonGenerate_Click);
                textBoxName.Leave -= new EventHandler(textBoxName_Leave);
                Load -= new EventHandler(NewBlankPanel_Load);
            }
            // The flag is set before the base runs, and also for a call with disposing false.
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }
    }
}
