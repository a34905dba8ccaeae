/*
 * Exports the single selected nested part into a folder, using an export script; the user chooses
 * both the script and the folder. CanBeExecuted admits only a selection of exactly one part whose
 * part has an empty code id, and PreExecute returns that answer. Execute asks first for the .fmscr
 * script, then for the target folder. It stores each choice in AppGlobals under its own key so the
 * next run starts from it, then hands the part, its model, the script and the folder to
 * PartExporter. Cancelling either dialog ends the command early as a success; any exception is
 * shown in an error box and marks the message as an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using Sylenix.Geo;
using fmInterfaceBase;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
	public sealed class ExportPart : Command
	{
		/// <summary>
		/// CommandLabel.
		/// </summary>
		static LocString mLabel;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ExportPart()
		{
			commandMessage.UpdateImmediately = false;
			commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_ExportPart_ErrorMessage", "Could not export part.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_ExportPart_MainMessage", "Part exported.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.Default;
		}

		/// <summary>
		/// GetLabel.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>CommandLabel.</returns>
		public static LocString GetLabel(CommandContext cc)
		{
			// The label is created on the first request and cached in the static field, so every
			// instance shares one label.
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Part_Export", "Export part");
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
			// just one part for now
			List<NestedPart> listParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
			// A count above one is rejected as well as zero, so a multi-selection disables the
			// command even though Execute would only use the first part.
			bool canBeExecuted = listParts.Count == 1;
			if (canBeExecuted)
				canBeExecuted = listParts[0].Part.CodeId().Length == 0; // no implant
			return canBeExecuted;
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
				string exportScript, exportFolder;
				// The selection is read again here, and only its first entry is exported.
				List<NestedPart> listParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
				if (listParts.Count == 0)
					return false;
				NestedPart part = listParts[0];
				if (part == null)
					return false;

				// get export script - filename
				using (OpenFileDialog openExportScriptDialog = new OpenFileDialog())
				{
					exportScript = AppGlobals.Instance().GetValue("lastUsedExportPartScript") as string;
					openExportScriptDialog.FileName = exportScript;
					openExportScriptDialog.Filter = "Export script file (*.fmscr)|*.fmscr";
					openExportScriptDialog.FilterIndex = 1;
					openExportScriptDialog.RestoreDirectory = true;

					// Cancel is not treated as an error: the window is reactivated, the message
					// type is set to Success and the command ends here. The FireCommandEnded call
					// at the end of the method is therefore not reached a second time.
					if (DialogUtil.ShowModalDialog(openExportScriptDialog, Globals.GetApplicationForm()) != DialogResult.OK)
					{
						Globals.GetApplicationForm().Activate();
						commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
						FireCommandEnded();
						return true;
					}
					string[] files = openExportScriptDialog.FileNames;
					// The dialog allows a single selection by default, so the first of FileNames
					// is the chosen file. The choice is stored only after OK, so cancelling keeps
					// the script remembered earlier.
					exportScript = files[0];
					// store last path used
					AppGlobals.Instance().SetValue("lastUsedExportPartScript", exportScript);
				}

				// get folder - foldername
				using (FolderBrowserDialog openFolderDialog = new FolderBrowserDialog())
				{
					exportFolder = AppGlobals.Instance().GetValue("lastUsedExportPartFolder") as string;
					openFolderDialog.SelectedPath = exportFolder;

					if (DialogUtil.ShowModalDialog(openFolderDialog, Globals.GetApplicationForm()) != DialogResult.OK)
					{
						Globals.GetApplicationForm().Activate();
						commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
						FireCommandEnded();
						return true;
					}

					exportFolder = openFolderDialog.SelectedPath;
					// store last path used
					AppGlobals.Instance().SetValue("lastUsedExportPartFolder", exportFolder);
				}

				// The exporter is disposed even when DoExport throws, and the Success type is set
				// only after DoExport returns.
				using (PartExporter exporter = new PartExporter(part.Model, part, exportScript, exportFolder))
				{
					exporter.DoExport();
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

			// This is reached both after a finished export and after a caught exception, and
			// Execute returns true in both cases.
			FireCommandEnded();
			return true;
		}
	}
}
