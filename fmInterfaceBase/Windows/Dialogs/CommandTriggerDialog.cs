/*
 * Looks up a command entry by the trimmed text typed in, checks that it can run in the current
 * command context, runs it, and shows the outcome in a label. On success the label is cleared.
 */
using System.Windows.Forms;
using fmInterfaceBase.Commands;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Runs a command given by its name (the command's type name).
    /// </summary>
    public class CommandTriggerDialog : Form
    {
        private readonly TextBox mName;
        private readonly Label mResult;

        public CommandTriggerDialog()
        {
            Text = AppLogic.MultiLanguageUtil.TranslateStringID("Menu_Extras_CommandTrigger", "Command trigger");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            Width = 360;
            Height = 130;

            mName = new TextBox { Dock = DockStyle.Top };
            mResult = new Label { Dock = DockStyle.Fill };
            var run = new Button { Text = "Execute", Tag = "General_Execute", Dock = DockStyle.Bottom };
            // Neither the button nor the form sets a DialogResult, so the dialog stays open and
            // more commands can be run.
            run.Click += (s, e) => Trigger();
            // The fill label is added first so that it docks last, between the name box at the top
            // and the button at the bottom.
            Controls.Add(mResult);
            Controls.Add(mName);
            Controls.Add(run);
            AcceptButton = run;
        }

        private void Trigger()
        {
            CommandEntry entry = CommandEntryBuilder.Instance.FindCommandEntry(mName.Text.Trim());
            // The checks run in order: an unknown name first, then a command that cannot run now,
            // and only then execution.
            if (entry == null)
                mResult.Text = AppLogic.MultiLanguageUtil.TranslateStringID("Form_CommandTrigger_Unknown", "Unknown command.");
            else if (!entry.CanBeExecuted(Globals.GetCommandContext()))
                mResult.Text = AppLogic.MultiLanguageUtil.TranslateStringID("Form_CommandTrigger_NotPossible", "The command cannot be executed now.");
            else
                mResult.Text = entry.Execute() ? string.Empty : AppLogic.MultiLanguageUtil.TranslateStringID("Form_CommandTrigger_Failed", "The command failed.");
        }
    }
}
