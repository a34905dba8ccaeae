using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Utils;


namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Shows the command trigger dialog.
    /// </summary>
    public class ShowCommandTriggerDialog : InstantCommand
    {
        #region private attributes

        /// <summary>
        /// Shared by every instance and filled on the first GetLabel call.
        /// </summary>
        private static LocString mLabel = null;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Initializes a new instance of the ShowCommandTriggerDialog class.
        /// </summary>
        public ShowCommandTriggerDialog()
        {
            // An interrupt cancels this command rather than letting it finish. The dialog is
            // non-modal, so Execute returns at once.
            mCanBeInterrupted = true;
            mCancelOnInterrupt = true;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets the labels of the command.
        /// </summary>
        /// <param name="cc">current context</param>
        /// <returns>the label</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Extras_CommandTrigger", "Command trigger"); 
            }

            return mLabel;
        }

        /// <summary>
        /// Checks if the command can be executed at the moment.
        /// </summary>        
        /// <param name="cc">current context</param>
        /// <returns>True, if the it can be executed, false otherwies</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // No state is checked, so the command is enabled in every context.
            return true;
        }

        /// <summary>
        /// Checks if the command can always be executed.
        /// </summary>                
        /// <returns>true, if it can always be executed, false otherwise</returns>
        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="cc">current context</param>
        /// <returns>true for success, false otherwise</returns>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The dialog is not disposed here because it stays open after Execute returns, and
                // its lifetime is left to the dialog code.
                Form dlg = new Windows.Dialogs.CommandTriggerDialog();
                Globals.SetFormIcon(dlg, "ShowCommandTriggerDialog");
                
                Windows.Dialogs.DialogUtil.ShowNonModalDialog(dlg, Globals.GetApplicationForm());
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");

                Globals.ShowMessageBox(e.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // The command ends as soon as the dialog is shown, not when the user closes it.
            FireCommandEnded();
            return true;
        }

        #endregion
    }
}
