using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Dialog saving parameters as a profile: the profile's name (typed, or one of the other
    /// profiles chosen to be overwritten), whether it becomes the default, the caller's data
    /// rows (DataPanel) and an information panel (FilteringPanel). OK needs a name.
    /// </summary>
    public class ParameterProfileDialog : GenericDataDialog
    {
        public delegate void ComboBoxProfileNameSelected(int selectedIndex);

        /// <summary>
        /// One of the other profiles was chosen (its index among the names given).
        /// </summary>
        public event ComboBoxProfileNameSelected ComboBoxProfileNameSelectedEvent;

        private readonly string mInitialName;
        private readonly List<string> mOtherNames;
        private readonly ComboBox mComboBoxName;

        public CheckBox CheckBoxDefault { get; }

        public GenericDataPanel FilteringPanel { get; }

        public ParameterProfileDialog(string profileName, string[] otherNames, int width, int labelColumnWidth, int unitColumnWidth)
            : base(MultiLanguageUtil.TranslateStringID("Form_ParameterProfile_Title", "Save profile"), width, labelColumnWidth, unitColumnWidth)
        {
            mInitialName = profileName ?? string.Empty;
            mOtherNames = new List<string>(otherNames ?? new string[0]);

            mComboBoxName = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            foreach (string name in mOtherNames)
                mComboBoxName.Items.Add(name);
            mComboBoxName.Text = mInitialName;
            mComboBoxName.SelectedIndexChanged += (s, e) =>
            {
                if (mComboBoxName.SelectedIndex >= 0)
                    ComboBoxProfileNameSelectedEvent?.Invoke(mComboBoxName.SelectedIndex);
            };
            DataPanel.AddDataRow(MultiLanguageUtil.TranslateStringID("General_Name", "Name"), string.Empty, mComboBoxName, null, Globals.StandardCustomTableLayoutPanelRowHeight, true, false);
            CheckBoxDefault = new CheckBox { Text = MultiLanguageUtil.TranslateStringID("General_SetAsDefault", "Set as default"), AutoSize = true };
            DataPanel.AddDataRow(string.Empty, string.Empty, CheckBoxDefault, null, Globals.StandardCustomTableLayoutPanelRowHeight, true, false);
            DataPanel.ControlWithInitFocus = mComboBoxName;

            FilteringPanel = new GenericDataPanel(labelColumnWidth, unitColumnWidth) { Dock = DockStyle.Top };
            Controls.Add(FilteringPanel);
        }

        public string ProfileName => mComboBoxName.Text.Trim();

        /// <summary>
        /// The name is neither the profile's own nor another profile's: a new profile is meant.
        /// </summary>
        public bool NewName => ProfileName != mInitialName && !mOtherNames.Contains(ProfileName);

        public bool SetProfileAsDefault => CheckBoxDefault.Checked;

        protected override void buttonOK_Click(object sender, EventArgs e)
        {
            if (ProfileName.Length == 0)
            {
                Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_EmptyName", "Please enter a name."),
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                DialogResult = DialogResult.None;
            }
        }
    }
}
