using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Utils;
using System.Diagnostics;
using Sylenix.Dental;

namespace fmInterfaceBase.Commands
{
	///////////////////////////////////////////////////////////////////////
	/// <summary>
    /// Shows the help file.
	/// </summary>
	public sealed class ShowHelpFile : InstantCommand
	{
		#region private attributes

		private static LocString mLabel = null;

		#endregion

		#region constructor / destructor

		/// <summary>
        /// Initializes a new instance of the ShowHelpFile class.
		/// </summary>
        public ShowHelpFile()
		{
			// This command can be interrupted, but unlike the dialog commands an interrupt does
			// not cancel it.
			mCanBeInterrupted = true;
			mCancelOnInterrupt = false;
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
				mLabel = new LocString("Menu_Help", "Help");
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
                // The help source depends on the host process. A process whose name contains
                // HDCalcMerge uses the merge application's help, and every other process uses the
                // main application's help.
                Process currentProcess = Process.GetCurrentProcess();
                if (currentProcess?.ProcessName.Contains("HDCalcMerge") == true)
                {
                    // If the matching application instance is null, no help opens and no error is
                    // shown.
                    CalculationMergeApp.Instance?.LaunchHelp();
                }
                else
                {
                    hyperDENTApp.Instance?.LaunchHelp();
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
