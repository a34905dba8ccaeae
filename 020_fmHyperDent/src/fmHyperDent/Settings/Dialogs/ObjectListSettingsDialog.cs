using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog that shows one ObjectListSettingsPanel; Escape closes it.
    /// </summary>
    public class ObjectListSettingsDialog : Form
    {
        private ObjectListSettingsPanel mPanel;

        public ObjectListSettingsDialog(string tag, string text, ObjectListSettingsPanel panel)
        {
            Font = SystemFonts.MessageBoxFont;
            Name = GetType().Name;
            Tag = tag;
            Text = text;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 500);
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            mPanel = panel;
            mPanel.Dock = DockStyle.Fill;
            Controls.Add(mPanel);
            mPanel.InitializeData();

            MultiLanguageUtil.TranslateCtrl(this);
        }

        protected ObjectListSettingsPanel SettingsPanel => mPanel;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
