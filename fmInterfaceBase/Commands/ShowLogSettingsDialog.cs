using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Utils;

namespace fmInterfaceBase.Commands
{
	///////////////////////////////////////////////////////////////////////
	/// <summary>
    /// Shows the log settings dialog.
	/// </summary>
	public sealed class ShowLogSettingsDialog : Command
	{
		#region private attributes

		private static LocString mLabel = null;

		#endregion

		#region constructor / destructor

		/// <summary>
        /// Initializes a new instance of the ShowLogSettingsDialog class.
		/// </summary>
        public ShowLogSettingsDialog()
		{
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
				mLabel = new LocString("Menu_Extras_LogSettings", "Log settings");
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
            return true;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="cc">current context</param>
		public override bool Execute(CommandContext cc)
		{
			try
			{
                // The dialog and its icon are disposed when it closes, whatever the result.
                using (Windows.Dialogs.LogSettingsDialog dlg = new Windows.Dialogs.LogSettingsDialog())
                {
                    using (Globals.SetFormIcon(dlg, "ShowLogSettingsDialog.png"))
                    {
                        // The stored position and size are restored before showing, with the
                        // designer values as defaults.
                        fmInterfaceBase.Windows.Dialogs.DialogUtil.InitDialogPositionAndSize("logSettingsDialog", dlg, dlg.Top, dlg.Left, dlg.Width, dlg.Height);

                        // Settings are saved only when the user confirms with OK, so Cancel
                        // discards the changes.
                        if (fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm()) == DialogResult.OK)
                        {
                            dlg.SaveSettings();
                        }

                        // Position and size are saved whatever the result, so the layout is kept
                        // even after Cancel.
                        fmInterfaceBase.Windows.Dialogs.DialogUtil.SaveDialogPositionAndSize("logSettingsDialog", dlg);
                    }
                }
			}
			catch(Exception e)
			{
				LocString title = new LocString("Msg_Title_Error", "Error");

				Globals.ShowMessageBox(e.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
			}

            FireCommandEnded();
			return true;
		}

		#endregion
	}
}
