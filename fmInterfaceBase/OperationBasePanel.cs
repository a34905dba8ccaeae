using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Operation;
using Sylenix.Geo;

namespace fmInterfaceBase
{
    /// <summary>
    /// Base of the operation panels shown in the operation window: an optional profile row
    /// (profile choice, save, and the "automatic profile" check box), the content area
    /// (panelDerivedEditable) and the Accept, Reset and Close buttons. The panel is bound to the
    /// model view and selection by InitializePartControl and released by CloseDown. As operation
    /// info it names the objects the operation works on (none by default).
    /// </summary>
    public class OperationBasePanel : UserControl, IOperationInfo
    {
        protected IModelView mModelView = null;
        protected ObjectSelection mSelection = null;
        protected DockPanel mDockPanel = null;
        protected bool mSaveRestoreView = false;
        protected Sylenix.Graphics.Scene mModelScene = null;

        /// <summary>
        /// The part the operation works on, and the material whose profiles the panel offers.
        /// </summary>
        protected NestedPart SelectedPart { get; set; }
        protected Material mSelectedMaterial = null;

        /// <summary>
        /// Controls of the profile parameter dialog the panel opens: its material choice, the
        /// chosen material's name and its "set as default" box.
        /// </summary>
        protected ComboBox mComboboxMaterials = null;
        protected TextBox mTextBoxSelectedMaterial = null;
        protected CheckBox mCheckBoxDefault = null;

        /// <summary>
        /// Panels that act on Accept set this; the Accept button is shown only then.
        /// </summary>
        protected bool showAcceptButton = false;

        /// <summary>
        /// Untranslated title of the operation window while the panel is shown (its Tag is the
        /// string id); null keeps the window's title.
        /// </summary>
        protected internal string windowText = null;

        protected Button buttonAccept;
        protected Button buttonReset;
        protected Button buttonClose;
        protected ComboBox comboBoxProfile;
        protected CheckBox checkBoxProfile;
        protected Button buttonSaveProfile;
        protected Panel panelDerivedEditable;
        /// <summary>The table holding the profile row above the derived panel's content.</summary>
        protected Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private readonly FlowLayoutPanel mButtonRow;
        private readonly TableLayoutPanel mProfileRow;

        /// <summary>
        /// Raised when the panel is closed (Close button or CloseDown).
        /// </summary>
        public event EventHandler PanelClosed;

        public OperationBasePanel()
        {
            buttonAccept = new Button { Name = "buttonAccept", Text = "OK", Tag = "General_OK", AutoSize = true };
            buttonClose = new Button { Name = "buttonClose", Text = "Close", Tag = "General_Close", AutoSize = true };
            buttonReset = new Button { Name = "buttonReset", Text = "Reset", Tag = "General_Reset", AutoSize = true, Enabled = false };
            buttonAccept.Click += (s, e) => OnAccept_Click(s, e);
            buttonReset.Click += (s, e) => OnReset_Click(s, e);
            buttonClose.Click += (s, e) => buttonClose_Click(s, e);
            mButtonRow = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            mButtonRow.Controls.Add(buttonClose);
            mButtonRow.Controls.Add(buttonReset);
            mButtonRow.Controls.Add(buttonAccept);

            comboBoxProfile = new ComboBox { Name = "comboBoxProfile", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            comboBoxProfile.SelectedIndexChanged += (s, e) => SelectProfile();
            buttonSaveProfile = new Button { Name = "buttonSaveProfile", Text = "Save", Tag = "General_Save", AutoSize = true };
            buttonSaveProfile.Click += (s, e) => SaveProfile();
            checkBoxProfile = new CheckBox { Name = "checkBoxProfile", AutoSize = true, Visible = false };
            checkBoxProfile.CheckedChanged += (s, e) => OnProfileAutoCheckedChanged(s, e);
            mProfileRow = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3, RowCount = 2, Visible = false };
            mProfileRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            mProfileRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            mProfileRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            mProfileRow.Controls.Add(new Label { Text = "Profile", Tag = "General_Profile", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            mProfileRow.Controls.Add(comboBoxProfile, 1, 0);
            mProfileRow.Controls.Add(buttonSaveProfile, 2, 0);
            mProfileRow.Controls.Add(checkBoxProfile, 0, 1);
            mProfileRow.SetColumnSpan(checkBoxProfile, 3);

            panelDerivedEditable = new Panel { Name = "panelDerivedEditable", Dock = DockStyle.Fill };
            CustomTableLayoutPanelContent = new Components.CustomTableLayoutPanel { Name = "CustomTableLayoutPanelContent", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
            CustomTableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            CustomTableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            CustomTableLayoutPanelContent.Controls.Add(mProfileRow, 0, 0);
            CustomTableLayoutPanelContent.Controls.Add(panelDerivedEditable, 0, 1);
            Controls.Add(CustomTableLayoutPanelContent);
            Controls.Add(mButtonRow);
        }

        /// <summary>
        /// The "automatic profile" check box is ticked: the profile follows the objects.
        /// </summary>
        public bool UseProfileAuto => checkBoxProfile.Visible && checkBoxProfile.Checked;

        /// <summary>
        /// Shows or hides the profile row.
        /// </summary>
        protected void ShowSelectProfile(bool show)
        {
            mProfileRow.Visible = show;
        }

        /// <summary>
        /// Shows the "automatic profile" check box with its text and state.
        /// </summary>
        protected void InitializeProfileAutoCheckbox(bool isChecked, string text)
        {
            checkBoxProfile.Text = text;
            checkBoxProfile.Checked = isChecked;
            checkBoxProfile.Visible = true;
        }

        protected void ShowProfileAutoCheckbox(bool show)
        {
            checkBoxProfile.Visible = show;
        }

        protected void EnableProfileAutoCheckbox(bool enable)
        {
            checkBoxProfile.Enabled = enable;
        }

        protected void SetProfileAutoCheckboxChecked(bool isChecked)
        {
            checkBoxProfile.Checked = isChecked;
        }

        /// <summary>
        /// Profiles can be chosen but not saved, and the content is read-only.
        /// </summary>
        protected void SetNoEdit()
        {
            buttonSaveProfile.Visible = false;
            Settings.Panels.GenericSettingsBasePanel.SetControlUserEditEnabled(panelDerivedEditable, false);
        }

        /// <summary>
        /// A change of the control's value enables Accept and Reset.
        /// </summary>
        protected void ApplyChangedValueEvent(Components.CustomNumericUpDownControl control)
        {
            if (control == null)
                return;
            control.ValueChangedEvent += () =>
            {
                EnableAcceptButton(true);
                buttonReset.Enabled = true;
            };
        }

        /// <summary>
        /// Keeps the panel at its current size (or the given one) in the operation window.
        /// </summary>
        protected void SetLockedSize()
        {
            SetLockedSize(Width, Height);
        }

        protected void SetLockedSize(int width, int height)
        {
            Size = new System.Drawing.Size(width, height);
            MinimumSize = Size;
            MaximumSize = Size;
        }

        protected void ResetLockedSize()
        {
            MinimumSize = System.Drawing.Size.Empty;
            MaximumSize = System.Drawing.Size.Empty;
        }

        /// <summary>
        /// A floating operation window takes the panel's size again.
        /// </summary>
        protected void ResetFloatWindowSize()
        {
            (Parent as OperationWindow)?.RefreshPanelSize();
        }

        /// <summary>
        /// Height of the panel without its content: the button row and the margins.
        /// </summary>
        protected virtual int BasisHeight
        {
            get { return Globals.StandardDialogButtonAndMarginSize.Height + 2 * Globals.StandardControlMarginSize; }
        }

        public IModelView ModelView => mModelView;

        /// <summary>True once CloseDown has run, until the panel is bound again.</summary>
        public bool IsCloseDown { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            buttonAccept.Visible = showAcceptButton;
            base.OnLoad(e);
        }

        /// <summary>
        /// Binds the panel to the view and selection; false when there is no view.
        /// </summary>
        public virtual bool InitializePartControl(DockPanel dockPanel, IModelView modelView, ObjectSelection selection, bool saveRestoreView)
        {
            IsCloseDown = false;
            mDockPanel = dockPanel;
            mModelView = modelView;
            mSelection = selection;
            mSaveRestoreView = saveRestoreView;
            return modelView != null;
        }

        /// <summary>
        /// Releases the view and selection and reports the panel closed.
        /// </summary>
        public virtual void CloseDown()
        {
            IsCloseDown = true;
            mModelView = null;
            mSelection = null;
            PanelClosed?.Invoke(this, EventArgs.Empty);
        }

        public virtual List<object> FocusedObjectsInOperation
        {
            get { return new List<object>(); }
        }

        /// <summary>
        /// Transformation the operation adds to its objects while it runs; the identity by default.
        /// </summary>
        public virtual Matrix3d AdditionalTrafoInOperation
        {
            get { return new Matrix3d(); }
        }

        protected void EnableAcceptButton(bool enable)
        {
            buttonAccept.Enabled = enable;
        }

        protected virtual void OnAccept_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the chosen profile's values again; Accept and Reset are off until the next change.
        /// </summary>
        protected virtual void OnReset_Click(object sender, EventArgs e)
        {
            SelectProfile();
            EnableAcceptButton(false);
            buttonReset.Enabled = false;
        }

        protected virtual void buttonClose_Click(object sender, EventArgs e)
        {
            CommandHandler.GetInstance().EndAllCommands();
            CloseDown();
        }

        /// <summary>
        /// The panel's "automatic profile" check box changed.
        /// </summary>
        protected virtual void OnProfileAutoCheckedChanged(object sender, EventArgs e)
        {
        }

        protected virtual bool SaveProfile()
        {
            return true;
        }

        protected virtual void SelectProfile()
        {
        }
    }
}
