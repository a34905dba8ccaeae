/*
 * Lets the user edit the common properties of exactly one selected free MillBoundary in a modal
 * property grid, then reports success or failure through the inherited command message. PreExecute
 * uses the same selection check as CanBeExecuted, and Execute selects the object again before
 * showing the dialog. Execute always fires the end event and returns true, even after an
 * exception.
 */
using System;
using System.Text;

using fmInterfaceBase;
using fmInterfaceBase.Tools;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;
using fmInterfaceBase.Commands;

using System.Windows.Forms;

using Sylenix.Utils;


namespace fmHyperDent.Commands
{
	public sealed class EditMillBoundProps : Command
	{
		/// <summary>
		/// Created lazily on the first GetLabel call and then shared by every instance.
		/// </summary>
		static LocString mLabel;
		public EditMillBoundProps()
			: base()
		{
			// The message type starts as the running-command tooltip; Execute replaces it with the
			// success or error end type.
			commandMessage.UpdateImmediately = false;
			commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_EditMillBoundProps_ErrorMessage", "Could not edit mill boundary properties.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_EditMillBoundProps_SuccessMessage", "Mill boundary properties were edited.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.RunningCommandToolTip;
		}

		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Command_EditMillBoundProps", "Edit mill boundary properties");
			}

			return mLabel;
		}

		public static bool CanBeExecuted(CommandContext cc)
		{
			return cc.IsExactlyOneFreeObjectSelected<MillBoundary>();
		}

		//----------------------
		//Base class Command defined  methods 
		//---------------------

		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
			{
				return false;
			}
			return true;
		}

		public override void PostExecute(CommandContext cc)
		{
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				MillBoundary millBoundary = cc.ExactlyOneFreeObjectSelected<MillBoundary>();
				// When this is null, no dialog opens and the message type keeps its running value.
				if (millBoundary != null)
				{
					using (PropertyGridWindow pgw = new PropertyGridWindow(millBoundary.CommonProperties, MultiLanguageUtil.TranslateStringID("Command_EditMillBoundProps", "Edit mill boundary properties"), false))
					{
						pgw.Size = new System.Drawing.Size(350, 300);
						pgw.StartPosition = FormStartPosition.CenterParent;
						// Blocks until the user closes the dialog; the using block disposes the
						// window afterwards.
						pgw.ShowDialog(Globals.GetApplicationForm());
					}

					commandMessage.MessageType = CommandMessage.MessageTypeEnum.SuccessEndToolTip;


				}
			}
			catch (Exception e)
			{
				LocString ls = new LocString("Msg_Title_Error", "Error");
				fmInterfaceBase.Globals.ShowMessageBox(e.Message, new object[] { ls.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
				commandMessage.MessageType = CommandMessage.MessageTypeEnum.ErrorEndToolTip;


			}
			// Reached after success, a null selection or an error, so the command always ends.
			FireCommandEnded();
			return true;
		}


	}
}
