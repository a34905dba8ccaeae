/*
 * Writes the external geometry of a single selected screw channel to a file the user picks.
 * CanBeExecuted requires exactly one free ScrewChannel with a non-null ExternalGeometry, and
 * Execute repeats that lookup. Execute then opens a save dialog prefilled with the geometry's
 * name, starting in the last export folder or, failing that, the interface geometry folder. The
 * chosen file's folder is stored in AppGlobals, and PartSaver writes the geometry. Errors are
 * shown in a message box and flag the command message as an error, and Execute still returns true.
 */
using System;
using System.Text;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using Sylenix.Geo;
using fmInterfaceBase;
using System.Windows.Forms;
using System.IO;

namespace fmHyperDent.Commands
{
	public sealed class SaveExternalGeometry : Command
	{
		/// <summary>
		/// CommandLabel.
		/// </summary>
		static LocString mLabel;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SaveExternalGeometry()
		{
			commandMessage.UpdateImmediately = false;
			commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveExternalGeometry_ErrorMessage", "Could not export external geometry.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveExternalGeometry_MainMessage", "External geometry exported.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.Default;
		}

		/// <summary>
		/// GetLabel.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>CommandLabel.</returns>
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Command_SaveExternalGeometry_Title", "Export external geometry");
			}
			return mLabel;
		}

		/// <summary>
		/// CanBeExecuted.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public static bool CanBeExecuted(CommandContext cc)
		{
			ScrewChannel screwChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
			if (screwChannel == null || screwChannel.ExternalGeometry == null)
				return false;
			return true;
		}

		/// <summary>
		/// PreExecute.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc)) return false;
			return true;
		}

		/// <summary>
		/// PostExecute.
		/// </summary>
		/// <param name="cc">cc</param>
		public override void PostExecute(CommandContext cc)
		{
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public override bool Execute(CommandContext cc)
		{
			try
			{
				ScrewChannel screwChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
				// Returns false without calling FireCommandEnded when the selection no longer
				// qualifies.
				if (screwChannel == null || screwChannel.ExternalGeometry == null) return false;
				string filepath;
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					// set initial path
					string optionsSaveIntPath = AppGlobals.Instance().GetValue("lastUsedSaveExternalGeometryFolder") as string;
					// Directory.Exists returns false for null, so a missing or non-string setting
					// falls through to the next candidate, just as a deleted folder does. If
					// neither folder exists, the dialog keeps its default start.
					if (!Directory.Exists(optionsSaveIntPath))
						optionsSaveIntPath = AppGlobals.Instance().GetValue("lastUsedInterfaceGeometryFolder") as string;
					if (Directory.Exists(optionsSaveIntPath))
						saveFileDialog.InitialDirectory = optionsSaveIntPath;

					saveFileDialog.FileName = screwChannel.ExternalGeometry.Name;
					saveFileDialog.Filter = Globals.InterfaceGeoFileFilter();
					saveFileDialog.FilterIndex = 1;
					saveFileDialog.RestoreDirectory = true;

					// Cancel ends the command at once and leaves the message type at Default; no
					// folder is stored and nothing is saved.
					if (DialogUtil.ShowModalDialog(saveFileDialog, Globals.GetApplicationForm()) != DialogResult.OK)
					{
						FireCommandEnded();
						return true;
					}
					string[] files = saveFileDialog.FileNames;
					// The dialog allows a single selection by default, so FileNames[0] equals
					// FileName.
					filepath = files[0];
					// set last saved path
					AppGlobals.Instance().SetValue("lastUsedSaveExternalGeometryFolder", Path.GetDirectoryName(saveFileDialog.FileName));
				}

				using (PartSaver psaver = new PartSaver(screwChannel.ExternalGeometry))
				{
					// Success is set only after DoSave returns, and the saver is disposed on
					// either outcome.
					psaver.DoSave(filepath);
					commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
				}
			}
			catch (Exception e)
			{
				Sylenix.Utils.LocString title = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(e.Message, new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK,
					InfoBox.InformationBoxIcon.Error });
				commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
			}

			FireCommandEnded();
			return true;
		}
	}
}
