/*
 * Lets the user switch logging on or off and pick one of four levels, which are shown in the combo
 * box by their display strings. SaveSettings reads the choices back, hands them to LogSettings,
 * stores them and then calls CheckActivation. The combo box index is turned back into a level
 * through an array in SaveSettings. That array must list the levels in the same order as the
 * constructor's loop, or the wrong level would be saved.
 */
using System;
using System.Windows.Forms;
using Sylenix.Utils;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Switches logging on or off and chooses its level; SaveSettings applies and stores the choice.
    /// </summary>
    public class LogSettingsDialog : Form
    {
        private readonly CheckBox mEnabled;
        private readonly ComboBox mLevel;

        public LogSettingsDialog()
        {
            Text = AppLogic.MultiLanguageUtil.TranslateStringID("Form_LogSettings_Title", "Log settings");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Width = 360;
            Height = 180;

            mEnabled = new CheckBox { Text = "Logging enabled", Tag = "Form_LogSettings_Enabled", AutoSize = true };
            mLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            foreach (LogLevel level in new[] { LogLevel.LOG_Trace, LogLevel.LOG_Debug, LogLevel.LOG_Info, LogLevel.LOG_UI })
                mLevel.Items.Add(LogSettings.LogLevelToDisplayString(level));
            // Index 2 is LOG_Info in the order above. The check box starts unchecked.
            mLevel.SelectedIndex = 2;

            var ok = new Button { Text = "OK", Tag = "General_OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Tag = "General_Cancel", DialogResult = DialogResult.Cancel };
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(mEnabled);
            layout.Controls.Add(mLevel);
            Controls.Add(layout);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            AppLogic.MultiLanguageUtil.TranslateCtrl(this);
        }

        public void SaveSettings()
        {
            LogLevel[] levels = { LogLevel.LOG_Trace, LogLevel.LOG_Debug, LogLevel.LOG_Info, LogLevel.LOG_UI };
            LogSettings.SetLoggingEnabled(mEnabled.Checked);
            // SelectedIndex is -1 when nothing is selected; Math.Max turns that into index 0,
            // which is LOG_Trace.
            LogSettings.SetRootLogLevel(levels[Math.Max(0, mLevel.SelectedIndex)]);
            // Both values are set before saving, so the stored settings include this dialog's
            // choices.
            LogSettings.SaveSettings();
            LogSettings.CheckActivation();
        }
    }
}
