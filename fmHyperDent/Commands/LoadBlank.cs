/*
 * Opens the blank dialog modally over the main form and refreshes the form's background text after
 * an OK. Errors are shown in a message box, and the command ends once the dialog closes.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Loads a blank into the current slot through the blank dialog in its load mode.
    /// </summary>
    public sealed class LoadBlank : Command
    {
        private static LocString mLabel;

        public LoadBlank()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
                mLabel = new LocString("Form_Dialog_LoadBlank", "Choose blank");
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.Model != null && cc.Model.LoadBlankAllowed();
        }

        public override bool PreExecute(CommandContext cc)
        {
            // The availability check is repeated at start, so the command does not run if the
            // model no longer allows loading a blank.
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            // The form may be null. The dialog is still shown and only the background refresh is
            // skipped.
            fmHyperDentForm form = Globals.GetApplicationForm();
            try
            {
                using (OpenBlankDialog dlg = new OpenBlankDialog(OpenBlankDialog.LoadMode.LoadBlank))
                using (fmInterfaceBase.Globals.SetFormIcon(dlg, "ShowOpenBlankDialog.bmp"))
                {
                    if (DialogUtil.ShowModalDialog(dlg, form) == System.Windows.Forms.DialogResult.OK && form != null)
                        form.UpdateBackgroundText();
                }
            }
            catch (Exception x)
            {
                LocString header = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(x.Message, header.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // This line runs after OK, cancel or an error, and Execute returns true in each case.
            FireCommandEnded();
            return true;
        }
    }
}
