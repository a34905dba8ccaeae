using System;
using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to set the code protection for the selected.
	/// </summary>
	internal class SetCodeProtection : Command
	{
		private static LocString mLabel = null;

		/// <summary>
		/// Constructor sub-routine.
		/// </summary>
		public SetCodeProtection() : base()
		{
			// The command can be interrupted without being cancelled.
			mCanBeInterrupted = true;
			mCancelOnInterrupt = false;
		}

		/// <summary>
		/// Get the label for the command. This label has to be translated.
		/// This method is called by the command system to obtain the corresponding command label.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Form_Dialog_PartCodeProtection", "Set code protection");
			}
			return mLabel;
		}

		//-------------------------
		//	CanBeExecuted
		//-------------------------
		/// <summary>
		/// Determine if the command can be executed.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command can be executed, false = command cannot be executed.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="Execute" />
		/// <seealso cref="Command" />
		public static bool CanBeExecuted(CommandContext cc)
		{
			// The command is offered only when this hyperDENT check passes for
			// "hdPartCodeProtect".
			if (!hyperDENT.cl("hdPartCodeProtect"))
				return false;

			List<NestedPart> selectedValidParts = GetSelectedValidParts(cc);
			if (selectedValidParts == null || selectedValidParts.Count == 0)
				return false;

			return true;
		}

		private static List<NestedPart> GetSelectedValidParts(CommandContext cc)
		{
			List<NestedPart> parts = new();
			if (cc == null)
				return parts;

			List<NestedPart> selectedParts = cc.AtLeastOneObjectSelected<NestedPart>();
			if (selectedParts == null || selectedParts.Count == 0)
				return parts;

			foreach (NestedPart part in selectedParts)
			{
				if (part == null)
					continue;

				// Parts locked by the user or the system are left out, so the dialog only ever
				// receives unlocked parts.
				if (part.GetUserLocked() || part.GetSystemLocked())
					continue;

				parts.Add(part);
			}

			return parts;
		}


		/// <summary>
		/// Pre-execute action of the command. Called before execute.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true if pre-execute was OK</returns>
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
				return false;

			return true;
		}

		/// <summary>
		/// Execute the command.
		/// This method performs the intended actions of the command.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command executed, false = a failure occurred.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="CanBeExecuted" />
		/// <seealso cref="Command" />
		public override bool Execute(CommandContext cc)
		{
			try
			{
				// The eligible parts are gathered again, because the selection may have changed
				// since CanBeExecuted.
				List<NestedPart> selectedParts = GetSelectedValidParts(cc);
				if (selectedParts == null || selectedParts.Count == 0)
					return false;

				using var setExecAtStartUpDlg = new fmHyperDent.Dialogs.Object.SetCodeProtectionDialog(selectedParts);
				fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(setExecAtStartUpDlg, Globals.GetApplicationForm());
			}
			catch (Exception ex)
			{
				LocString locError = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locError.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Hand);
			}
			FireCommandEnded();
			// Returns true whether the dialog succeeded, was cancelled or failed. It returns false
			// only when no eligible part remained.
			return true;
		}

		/// <summary>
		/// Post-execute action of the command.
		/// </summary>
		public override void PostExecute(CommandContext cc)
		{

		}
	}
}
