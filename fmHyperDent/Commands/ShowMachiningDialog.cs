/*
 * Opens a modal machining selection dialog on the current model. On OK, it updates the project
 * type view, background text, scene zoom and UI builder. The command is unavailable while a system
 * lock exists. It fires its end event after the dialog closes, or straight away when the context
 * is incomplete.
 */
using System.Windows.Forms;

using Sylenix.ApplicationBase;
using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class ShowMachiningDialog : fmInterfaceBase.Commands.Command
    {
        private static LocString mLabel = null;

        public ShowMachiningDialog()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Dialog_Machining", "Select machining");                
            }
            return mLabel;
        }


        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (cc.IsSystemLockPresent()) return false;
            return true;
        }


        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            fmHyperDentForm parentForm = Globals.GetApplicationForm();

            if ((parentForm != null) && (cc != null) && (cc.Model != null) && (cc.ModelView != null))
            {
                // The dialog receives the model at construction. The using block disposes it on
                // any outcome, including an exception thrown while showing it.
                using (SelectMachiningDialog dlg = new SelectMachiningDialog(cc.Model))
                {
                    // SetFormIcon returns a disposable whose scope covers the whole time the
                    // dialog is shown.
                    using (fmInterfaceBase.Globals.SetFormIcon(dlg, "ShowMachiningDialog.bmp"))
                    {
                        DialogResult result = fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());

                        if (result == DialogResult.OK)
                        {
                            fmHyperDent.AppLogic.EventResponses.UpdateProjectTypeView();
                            if (parentForm != null) parentForm.UpdateBackgroundText();
                            if (cc.Scene != null) cc.Scene.ZoomAll();
                            fmInterfaceBase.Globals.UIBuilderUpdate();
                        }
                    }
                }
            }
            // Reached whether or not the dialog was shown, so the command end is signalled and
            // true is returned on every path that does not throw.
            FireCommandEnded();
            return true;

        }
    }
}
