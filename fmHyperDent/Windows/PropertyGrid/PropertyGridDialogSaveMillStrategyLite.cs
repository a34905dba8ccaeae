/*
 * Shows a dialog that either overwrites an existing mill strategy profile or saves the current
 * settings as a new runtime profile, with the values edited in an embedded
 * MillStrategyLiteDataPanel. The constructor picks the starting mode: when the selected profile is
 * in the supplied list, a drop-down of profiles is shown; otherwise the dialog goes straight into
 * save-as-new mode with the name box editable and the toggle button disabled. SetSaveParameterNew
 * switches between the two modes, swapping the combo box and the text box in the same layout cell
 * and replacing mProfile with either a fresh copy or the combo selection. On OK, a new name is
 * checked against all global profiles, or an overwrite is confirmed, before the panel writes its
 * data into mProfile and the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.Settings.Panels;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using landaRex;

namespace fmHyperDent.Windows.PropertyGrid
{

    public class PropertyGridDialogSaveMillStrategyLite : Form
    {
        /// <summary>
        /// Receives the combo box index, counted over non-null entries only, of the profile now
        /// shown.
        /// </summary>
        public delegate void ComboBoxProfileNameSelected(int selectedIndex);

        /// <summary>
        /// Mirrors mInSaveAsNewMode, so a caller can tell after closing whether a new profile was
        /// being created.
        /// </summary>
        public bool NewName { get; private set; } = false;
        /// <summary>
        /// Follows whatever mProfile currently holds: the combo selection, the original selected
        /// profile, or the copy made for save-as-new.
        /// </summary>
        public string ProfileName => mProfile.Name;

        private MillStrategyLiteDataPanel mMillStrategyDataLitePanel = null;
        private MillStrategyProfileSet mMillStrategyProfileSet = null;
        private MillStrategy mMillStrategy = null;
        private MillStrategyProfile mProfile = null;
        /// <summary>
        /// Snapshot of the global-level profiles taken once in the constructor; new names are
        /// checked against it for uniqueness.
        /// </summary>
        private MillStrategyProfile[] mAllMillStrategies;
        private ToolTip mToolTip;
        /// <summary>
        /// Entries offered in the combo box; null entries are skipped when filling it.
        /// </summary>
        private List<MillStrategyProfile> mProfiles = null;
        /// <summary>
        /// Created in code rather than by the designer and placed in the layout only by
        /// SetProfileNameLayout(true).
        /// </summary>
        private ComboBox mComboBoxProfileNames = null;
        /// <summary>
        /// Changed only by SetSaveParameterNew, which flips it; starting at false means the first
        /// call enters save-as-new mode.
        /// </summary>
        private bool mInSaveAsNewMode = false;
        private MillStrategyObjBuffer mMillStrategyObjBuffer = new MillStrategyObjBuffer();

        // Designer defined
        private CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private CustomTableLayoutPanel CustomTableLayoutPanelButtons;
        private CustomTableLayoutPanel CustomTableLayoutPanelProfileName;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonSaveNew;
        private CustomTextBox textBoxProfileName;
        /// <summary>
        /// Chooses between an image with a tooltip and plain text on the save-as-new button.
        /// </summary>
        private bool mUseProfileButtonImages = true;

        public PropertyGridDialogSaveMillStrategyLite(
            List<MillStrategyProfile> profiles,
            MillStrategyProfile selectedProfile,
            MillStrategy millStrategy,
            MillStrategyProfileSet millStrategyProfileSet)
        {
            // Set before InitializeComponent so the font-scaled designer layout starts from the
            // system message-box font.
            Font = SystemFonts.MessageBoxFont;

            InitializeComponent();
            Globals.SetLabelFont(this);
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;
            // The combo handler is attached only in Load, so the selections made while the dialog
            // is built do not trigger password prompts.
            Load += ParameterProfileDialog_Load;

            mMillStrategyProfileSet = millStrategyProfileSet;
            mAllMillStrategies = mMillStrategyProfileSet.GetAll(ProfileLevel.Global);

            mProfile = selectedProfile;

            mProfiles = profiles;
            mMillStrategy = millStrategy;

            Size = PropertyGridDialogSaveMillStrategy.SaveDialogSize;

            mComboBoxProfileNames = new ComboBox();
            mComboBoxProfileNames.DropDownStyle = ComboBoxStyle.DropDownList;

            // Overwrite mode is offered only if selectedProfile equals one of the non-null list
            // entries.
            bool useSaveButton = false;
            if (mProfiles != null && selectedProfile != null)
            {
                foreach (var profile in mProfiles)
                {
                    if (profile == null) continue;
                    if (profile.Equals(selectedProfile))
                    {
                        useSaveButton = true;
                        break;
                    }
                }
            }

            if (useSaveButton && mProfiles != null && mProfiles.Count > 0)
            {
                if (mUseProfileButtonImages)
                {
                    ControlUtil.InsertButtonImage(buttonSaveNew, Globals.GetImage("save_new"));
                    if (mToolTip == null) mToolTip = CustomToolTip.CreateCommonToolTip();
                    mToolTip.SetToolTip(buttonSaveNew, MultiLanguageUtil.TranslateStringID("General_SaveAsNew", "Save as new"));
                }

                InitializeProfilesComboBox();
                SetProfileNameLayout(true);
            }
            else
            {
                // With the flag still false, this call turns save-as-new mode on. The panel does
                // not exist yet, so its Profile is set later by InsertPanels, which picks up the
                // new copy.
                SetSaveParameterNew();

                if (mUseProfileButtonImages)
                {
                    ControlUtil.InsertButtonImage(buttonSaveNew, Globals.GetImage("save_new"));
                    if (mToolTip == null) mToolTip = CustomToolTip.CreateCommonToolTip();
                    mToolTip.SetToolTip(textBoxProfileName, MultiLanguageUtil.TranslateStringID("General_SaveAsNew", "Save as new"));
                }
                // Without a matching list entry there is no overwrite mode to return to, so the
                // toggle is disabled.
                buttonSaveNew.Enabled = false;
            }

            // Runs last because the panel takes mProfile, which the branches above may have
            // replaced.
            InsertPanels();
        }

        private void ParameterProfileDialog_Load(object sender, EventArgs e)
        {
            mComboBoxProfileNames.SelectedIndexChanged += mComboBoxProfileNames_SelectedIndexChanged;
            // Handles the initial selection once; when the selected entry's name equals mProfile's
            // name, nothing further happens.
            ProfileSelectedIndexChanged();

            if (Owner != null)
            {
                ControlUtil.SetDialogPosition(this, Owner);
            }

            // Window chrome height: caption plus a frame border top and bottom, e.g. 23 + 4 * 2 =
            // 31.
            var titleBarHeight = SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height * 2;
            // Minimum height = chrome + the content table's absolute-height rows + the panel's own
            // minimum, so the percent row cannot shrink below what the panel needs.
            var height = (int)(titleBarHeight + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContent) + mMillStrategyDataLitePanel.GetMinimumHeight());
            MinimumSize = new Size(MinimumSize.Width, height);

            if (mMillStrategyDataLitePanel != null)
            {
                mMillStrategyDataLitePanel.ListViewDefaultsResize();
                mMillStrategyDataLitePanel.SetSelectedObjectData();
            }
        }

        /// <summary>
        /// count advances only for entries actually added, so it matches the combo index; for [A,
        /// null, B], B sits at list index 2 but combo index 1.
        /// </summary>
        private void InitializeProfilesComboBox()
        {
            if (mProfiles != null && mProfiles.Count > 0)
            {
                int count = 0;
                foreach (var profile in mProfiles)
                {
                    if (profile == null) continue;

                    mComboBoxProfileNames.Items.Add(profile);
                    if (mProfile != null)
                    {
                        // Matched by ID rather than Equals; if several entries share an ID, the
                        // last one stays selected.
                        if (mProfile.ID == profile.ID) mComboBoxProfileNames.SelectedIndex = count;
                    }
                    count++;
                }
            }
        }

        private void mComboBoxProfileNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProfileSelectedIndexChanged();
        }

        private void ProfileSelectedIndexChanged()
        {
            // Does nothing until a selection exists and both the panel and the name box have been
            // created.
            if (mComboBoxProfileNames.SelectedIndex > -1 && mProfile != null && mMillStrategyDataLitePanel != null && textBoxProfileName != null)
            {
                var millStrategy = mComboBoxProfileNames.SelectedItem as MillStrategyProfile;
                if (millStrategy != null)
                {
                    // Compared by name, so choosing a different profile with the same name does
                    // not switch.
                    if (mProfile.Name != millStrategy.Name)
                    {
                        // The dialog switches profiles only when the password check for the chosen
                        // profile's strategy passes.
                        if (Commands.ShowMillStrategy.PasswordControl(millStrategy.MillingStrategyForAssign, true, this))
                        {
                            mProfile = millStrategy;
                            mMillStrategyDataLitePanel.Profile = mProfile;
                            mMillStrategyDataLitePanel.SetSelectedObjectData();
                            textBoxProfileName.Text = mComboBoxProfileNames.SelectedItem.ToString();

                            if (ComboBoxProfileNameSelectedEvent != null) ComboBoxProfileNameSelectedEvent(mComboBoxProfileNames.SelectedIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The combo box and the name box share cell (0, 0); the one being hidden is removed before
        /// the other is added, while the save-as-new button stays in column 1.
        /// </summary>
        private void SetProfileNameLayout(bool showAllNames)
        {
            if (showAllNames)
            {
                textBoxProfileName.Visible = false;
                CustomTableLayoutPanelProfileName.Controls.Remove(textBoxProfileName);

                CustomTableLayoutPanelProfileName.Controls.Add(mComboBoxProfileNames, 0, 0);
                mComboBoxProfileNames.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                mComboBoxProfileNames.Visible = true;
            }
            else
            {
                mComboBoxProfileNames.Visible = false;
                CustomTableLayoutPanelProfileName.Controls.Remove(mComboBoxProfileNames);

                CustomTableLayoutPanelProfileName.Controls.Add(textBoxProfileName, 0, 0);
                textBoxProfileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                textBoxProfileName.Visible = true;
            }
        }

        /// <summary>
        /// Raised from ProfileSelectedIndexChanged, InsertPanels and SetSaveParameterNew whenever a
        /// combo entry becomes the active profile.
        /// </summary>
        public event ComboBoxProfileNameSelected ComboBoxProfileNameSelectedEvent;

        private void InsertPanels()
        {
            mMillStrategyDataLitePanel = new MillStrategyLiteDataPanel(mMillStrategyProfileSet, mMillStrategyObjBuffer);
            mMillStrategyDataLitePanel.HideDataRow_EditMillStrategy();
            mMillStrategyDataLitePanel.EnableRelationBoxes(true);
            mMillStrategyDataLitePanel.EnableDefaultBox(true);
            mMillStrategyDataLitePanel.HideAdditionalDataPanel();
            // With immediate saving off, edits reach the profile only through SaveDataToObject
            // when OK is pressed.
            mMillStrategyDataLitePanel.SaveImmediatley = false;

            mMillStrategyDataLitePanel.Dock = DockStyle.Fill;
            // Row 1 is the percent-sized row between the name row and the button row.
            CustomTableLayoutPanelContent.Controls.Add(mMillStrategyDataLitePanel, 0, 1);

            mMillStrategyDataLitePanel.Profile = mProfile;

            // Size at this point is the shared save-dialog size set in the constructor, so that
            // becomes the minimum before it is adjusted to the screen.
            MinimumSize = Size;
            DialogUtil.SetScreenCheckedMinimumSize(this, this.Width, this.Height);

            // Translates the controls using the string IDs stored in their Tag values.
            MultiLanguageUtil.TranslateCtrl(this);

            if (ComboBoxProfileNameSelectedEvent != null && mComboBoxProfileNames.SelectedIndex > -1) ComboBoxProfileNameSelectedEvent(mComboBoxProfileNames.SelectedIndex);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            MillStrategyProfileSet millStrategyProfileSet = new MillStrategyProfileSet();

            if (mInSaveAsNewMode)
            {
                // In save-as-new mode an empty name is rejected and focus returns to the name box,
                // leaving the dialog open.
                if (textBoxProfileName.Text == "")
                {
                    using (LocString l = new LocString("Msg_SelectSpecificPlease", "Please select name"))
                    {
                        l.InsertParameter("p1", MultiLanguageUtil.TranslateStringID("General_name", "name"));
                        using (LocString msgBoxTitle = new LocString("Msg_Title_Error", "Error"))
                        {
                            Globals.ShowMessageBox(l.GetString(), msgBoxTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                        }
                        textBoxProfileName.Select();
                    }
                    return;
                }

                // The comparison is exact and case-sensitive against every global profile; a match
                // blocks creation and keeps the dialog open.
                if (mAllMillStrategies != null)
                {
                    foreach (var currentProfile in mAllMillStrategies)
                    {
                        if (currentProfile.Name == textBoxProfileName.Text)
                        {
                            using (LocString l = new LocString("Form_Dialog_SaveProfile_CannotCreate", string.Format("Cannot create profile '{0}', the name is already in use.", currentProfile.Name)))
                            {
                                l.InsertParameter("p1", currentProfile.Name);
                                using (LocString msgBoxTitle = new LocString("Msg_Title_Error", "Error"))
                                {
                                    Globals.ShowMessageBox(l.GetString(), msgBoxTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                                }
                            }
                            return;
                        }
                    }
                }

                if (mProfile != null)
                {
                   // The typed name replaces the generated one on the copy made in
                   // SetSaveParameterNew.
                   mProfile.Name = textBoxProfileName.Text;
                   millStrategyProfileSet.Add(mProfile);
                }
            }
            else
            {
                // Overwrite path: the user must confirm replacing the current profile.
                string profileName = mProfile?.Name ?? string.Empty;
                InformationBoxResult result;
                using (LocString l = new LocString("Form_Dialog_TemplateProfile_SaveProf", string.Format("Overwrite template profile '[p1]' with the selected parameters?", profileName)))
                {
                    l.InsertParameter("p1", profileName);
                    using (LocString msgBoxTitle = new LocString("Msg_Title_Warning", "Warning"))
                    {
                        result = Globals.ShowMessageBox(l.GetString(), msgBoxTitle.GetString(), InformationBoxButtons.YesNo, InformationBoxIcon.Question);
                    }
                }

                // Any answer other than Yes returns and leaves the dialog open, with nothing
                // written.
                if (result != InformationBoxResult.Yes)
                {
                    return;
                }
                mProfile.AssignOverridden(mMillStrategy, true, false);
            }

            // DialogResult becomes OK only if SaveDataToObject does not throw. Close runs even
            // after the error message, so a failed save still ends the dialog without the OK
            // result.
            if (mProfile != null)
            {
                try
                {
                    mMillStrategyDataLitePanel.SaveDataToObject(mProfile.Name);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                catch (Exception exc)
                {
                    Globals.ShowMessageBox(exc.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            SetSaveParameterNew();
        }

        /// <summary>
        /// Toggles between save-as-new and overwrite mode. Window painting is locked while controls
        /// are swapped, and the finally block always unlocks it with a zero handle.
        /// </summary>
        public void SetSaveParameterNew()
        {
            try
            {
                Globals.LockWindowUpdate(this.Handle);

                mInSaveAsNewMode = !mInSaveAsNewMode;
                // The name is editable only while creating a new profile.
                textBoxProfileName.ReadOnly = !mInSaveAsNewMode;
                NewName = mInSaveAsNewMode;
                if (mInSaveAsNewMode)
                {
                    SetButtonCancelSaveAsNewLayout();
                    string currentName = mProfile?.Name ?? string.Empty;
                    int profileNumber = 1;
                    string newName;

                    // Appends an increasing suffix until the name is unused among the global
                    // profiles, e.g. "Default" gives "Default (profile 1)", or "Default (profile
                    // 2)" if the first exists.
                    do
                    {
                        newName = currentName + " (profile " + profileNumber.ToString() + ")";
                        profileNumber++;
                    } while (CheckProfileNameExists(newName));

                    textBoxProfileName.Text = newName;

                    MillStrategyProfile oldProfile = mProfile;
                    // The new runtime-level profile is built from the previous one, and mProfile
                    // now points at the copy rather than at the list entry.
                    MillStrategyProfile newProfile = new MillStrategyProfile(textBoxProfileName.Text, oldProfile, ProfileLevel.Runtime, mMillStrategy);
                    mProfile = newProfile;
                    if (mMillStrategyDataLitePanel != null)
                    {
                        mMillStrategyDataLitePanel.Profile = mProfile;
                    }

                    SetProfileNameLayout(false);
                    textBoxProfileName.Select();
                }
                else
                {
                    // Leaving save-as-new mode discards the copy and takes the combo selection
                    // again, when there is one.
                    SetButtonSaveAsNewLayout();

                    if (mProfiles != null && mProfiles.Count > 0)
                    {
                        var millStrategy = mComboBoxProfileNames.SelectedItem as MillStrategyProfile;
                        if (millStrategy != null)
                        {
                            mProfile = millStrategy;
                            mMillStrategyDataLitePanel.Profile = mProfile;
                        }

                        SetProfileNameLayout(true);

                        if (ComboBoxProfileNameSelectedEvent != null && mComboBoxProfileNames.SelectedIndex > -1) ComboBoxProfileNameSelectedEvent(mComboBoxProfileNames.SelectedIndex);
                    }
                }
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// True on an exact, case-sensitive name match; null entries are skipped, and a null array
        /// gives false.
        /// </summary>
        private bool CheckProfileNameExists(string nameToCheck)
        {
            if (mAllMillStrategies != null)
            {
                foreach (var currentProfile in mAllMillStrategies)
                {
                    if (currentProfile == null) continue;

                    if (currentProfile.Name == nameToCheck)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Restores the button's "save as new" look, as an image with a tooltip or as text.
        /// </summary>
        private void SetButtonSaveAsNewLayout()
        {
            if (mUseProfileButtonImages)
            {
                ControlUtil.InsertButtonImage(buttonSaveNew, Globals.GetImage("save_new"));
                if (mToolTip == null) mToolTip = CustomToolTip.CreateCommonToolTip();
                mToolTip.SetToolTip(buttonSaveNew, MultiLanguageUtil.TranslateStringID("General_SaveAsNew", "Save as new"));
            }
            else buttonSaveNew.Text = MultiLanguageUtil.TranslateStringID("General_SaveAsNew", "Save as new");
        }

        /// <summary>
        /// While in save-as-new mode the same button acts as "cancel new", so its image, tooltip or
        /// text changes accordingly.
        /// </summary>
        private void SetButtonCancelSaveAsNewLayout()
        {
            if (mUseProfileButtonImages)
            {
                ControlUtil.InsertButtonImage(buttonSaveNew, Globals.GetImage("save_new_exit"));
                if (mToolTip == null) mToolTip = CustomToolTip.CreateCommonToolTip();
                mToolTip.SetToolTip(buttonSaveNew, MultiLanguageUtil.TranslateStringID("General_CancelNew", "Cancel new"));
            }
            else buttonSaveNew.Text = MultiLanguageUtil.TranslateStringID("General_CancelNew", "Cancel new");
        }

        /// <summary>
        /// Guards against running the disposal steps more than once.
        /// </summary>
        private bool mHasBeenDisposed = false;

        /// <summary>
        /// Passes false so that only the flag and base disposal run, leaving managed controls
        /// untouched.
        /// </summary>
        ~PropertyGridDialogSaveMillStrategyLite()
        {
            Dispose(false);
        }

        /// <summary>
        /// Hides the inherited Dispose; both paths end in the override below.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Later calls return at once, so base.Dispose is reached only from the first call.
            if (mHasBeenDisposed) return;
            if (disposing)
            {
                if (components != null) components.Dispose();

                if (mToolTip != null)
                {
                    mToolTip.RemoveAll();
                    mToolTip.Dispose();
                }

                if (mComboBoxProfileNames != null)
                {
                    // The handler is removed before disposal, and the field is cleared so later
                    // code sees no combo box.
                    mComboBoxProfileNames.SelectedIndexChanged -= mComboBoxProfileNames_SelectedIndexChanged;
                    mComboBoxProfileNames.Dispose();
                    mComboBoxProfileNames = null;
                }
            }

            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelButtons = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.CustomTableLayoutPanelProfileName = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.textBoxProfileName = new fmInterfaceBase.Components.CustomTextBox();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.CustomTableLayoutPanelButtons.SuspendLayout();
            this.CustomTableLayoutPanelProfileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelProfileName, 0, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelButtons, 0, 2);
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 3;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Height));
            this.CustomTableLayoutPanelContent.TabIndex = 0;
            // 
            // CustomTableLayoutPanelButtons
            // 
            this.CustomTableLayoutPanelButtons.ColumnCount = 4;
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 0);
            this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 0);
            this.CustomTableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelButtons.Location = new System.Drawing.Point(0, 130);
            this.CustomTableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelButtons.Name = "CustomTableLayoutPanelButtons";
            this.CustomTableLayoutPanelButtons.RowCount = 1;
            this.CustomTableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelButtons.Size = new System.Drawing.Size(342, 40);
            this.CustomTableLayoutPanelButtons.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.Location = new System.Drawing.Point(87, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(81, 34);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Tag = "General_OK";
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(81, 34);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Tag = "General_Cancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CustomTableLayoutPanelProfileName
            // 
            this.CustomTableLayoutPanelProfileName.ColumnCount = 2;
            this.CustomTableLayoutPanelProfileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelProfileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelProfileName.Controls.Add(this.buttonSaveNew, 1, 0);
            this.CustomTableLayoutPanelProfileName.Controls.Add(this.textBoxProfileName, 0, 0);
            this.CustomTableLayoutPanelProfileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelProfileName.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelProfileName.Name = "CustomTableLayoutPanelProfileName";
            this.CustomTableLayoutPanelProfileName.RowCount = 1;
            this.CustomTableLayoutPanelProfileName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelProfileName.TabIndex = 1;
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(44, 34);
            this.buttonSaveNew.TabIndex = 2;
            this.buttonSaveNew.Tag = "General_SaveAsNew";
            this.buttonSaveNew.Text = "Save as new";
            this.buttonSaveNew.UseVisualStyleBackColor = true;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // textBoxProfileName
            // 
            this.textBoxProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProfileName.Name = "textBoxProfileName";
            this.textBoxProfileName.ReadOnly = true;
            this.textBoxProfileName.Size = new System.Drawing.Size(286, 20);
            this.textBoxProfileName.TabIndex = 3;
            // 
            // PropertyGridDialogSaveMillStrategyLite
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.Name = "ParameterProfileDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "Form_Dialog_SaveProfile";
            this.Text = "Save profile";
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelButtons.ResumeLayout(false);
            this.CustomTableLayoutPanelProfileName.ResumeLayout(false);
            this.CustomTableLayoutPanelProfileName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
