/*
 * Hosts an ObjectListSettingsPanel, either alone or as the first of several tab pages, and keeps
 * the form open while any panel refuses to close. When the form closes, panels are asked through
 * CloseDown in tab order. Escape goes through Close, so the same check applies. Subclasses supply
 * the panel and reach it through SettingsPanel.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog that shows one ObjectListSettingsPanel; Escape closes it.
    /// </summary>
    public class ObjectListSettingsDialog : Form
    {
        private ObjectListSettingsPanel mPanel;
        private SettingsBasePanel[] mMorePanels;

        /// <param name="morePanels">Further settings panels of the dialog: with them, each panel
        /// is shown on its own tab page, titled with the panel's label.</param>
        public ObjectListSettingsDialog(string tag, string text, ObjectListSettingsPanel panel, params SettingsBasePanel[] morePanels)
        {
            Font = SystemFonts.MessageBoxFont;
            // Each derived dialog gets its own class name as Name.
            Name = GetType().Name;
            Tag = tag;
            Text = text;
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 500);
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            mPanel = panel;
            mPanel.Dock = DockStyle.Fill;
            // An explicit null for morePanels is treated like no extra panels.
            mMorePanels = morePanels ?? new SettingsBasePanel[0];
            if (mMorePanels.Length == 0)
                Controls.Add(mPanel);
            else
            {
                var tabControl = new CustomTabControl { Dock = DockStyle.Fill };
                // The main panel always becomes the first tab, followed by the extra panels in the
                // given order.
                foreach (SettingsBasePanel settingsPanel in new SettingsBasePanel[] { mPanel }.Concat(mMorePanels))
                {
                    var page = new TabPage(settingsPanel.GetPanelLabel());
                    settingsPanel.Dock = DockStyle.Fill;
                    page.Controls.Add(settingsPanel);
                    tabControl.TabPages.Add(page);
                }
                Controls.Add(tabControl);
            }
            // Only the main panel is initialized here, after it has been placed on the form.
            mPanel.InitializeData();
            FormClosing += OnFormClosing;

            MultiLanguageUtil.TranslateCtrl(this);
        }

        protected ObjectListSettingsPanel SettingsPanel => mPanel;

        /// <summary>
        /// Each panel is asked in turn; the first refusal keeps the dialog open.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (SettingsBasePanel settingsPanel in new SettingsBasePanel[] { mPanel }.Concat(mMorePanels))
            {
                if (!settingsPanel.CloseDown())
                {
                    // Setting Cancel keeps the form open, and panels after the refusing one are
                    // not asked.
                    e.Cancel = true;
                    Activate();
                    return;
                }
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Close raises FormClosing, so a panel that refuses can still keep the dialog open
                // on Escape.
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
