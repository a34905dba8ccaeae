/*
 * Hosts a single MillStrategyDefaultsSettingsPanel filling an 800 by 500 client area, with no
 * closing check of its own. Escape closes the form.
 */
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Dialog for the milling strategy defaults; Escape closes it.
    /// </summary>
    public class MillStrategyDefaultsSettingsDialog : Form
    {
        private MillStrategyDefaultsSettingsPanel mPanel;

        public MillStrategyDefaultsSettingsDialog()
        {
            Font = SystemFonts.MessageBoxFont;
            Name = "MillStrategyDefaultsSettingsDialog";
            Tag = "Form_Settings_MillStrategiesDef";
            Text = "Milling strategies defaults";
            ShowIcon = false;
            ShowInTaskbar = false;
            ClientSize = new Size(800, 500);
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            mPanel = new MillStrategyDefaultsSettingsPanel { Dock = DockStyle.Fill };
            Controls.Add(mPanel);

            // Runs last, once the panel is part of the form's control tree.
            MultiLanguageUtil.TranslateCtrl(this);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true marks Escape as handled so it goes no further. Every other key keeps
            // the default handling.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
