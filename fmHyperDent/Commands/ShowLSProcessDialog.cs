/*
 * Shows a modal dialog for choosing a hybrid laser sintering process for the current model. When
 * the user confirms, it refreshes the project view, background text, camera framing and UI. The
 * static check blocks the command while a system lock is present. Execute signals the end of the
 * command after the dialog closes or is skipped.
 */
using System.Windows.Forms;

using Sylenix.ApplicationBase;
using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class ShowLSProcessDialog : fmInterfaceBase.Commands.Command
    {
        private static LocString mLabel = null;

        public ShowLSProcessDialog()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("LaserSintering_SelectHybridProcess", "Select hybrid process");                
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

            // If the application form, context, model or model view is missing, no dialog is
            // shown, but the command still ends and returns true.
            if ((parentForm != null) && (cc != null) && (cc.Model != null) && (cc.ModelView != null))
            {
                using (SelectLSMachineProcessDialog dlg = new SelectLSMachineProcessDialog(cc.Model))
                {
                    using (fmInterfaceBase.Globals.SetFormIcon(dlg, "ShowLSMachiningDialog_24"))
                    {
                        DialogResult result = fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());

                        // Only OK triggers the refresh; any other result leaves the views
                        // untouched.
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
            // Placed outside the guard so the end is signalled on every path.
            FireCommandEnded();
            return true;
        }
    }
}
