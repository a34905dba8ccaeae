/*
 * Lets the user pick one or more files in an open-file dialog and decrypts them one by one through
 * hyperDENTApp.Instance.Decrypt, stopping at the first file that fails. The command can run only
 * when hyperDENT.cl returns true for "hdTemplateUnlock". Exceptions are shown in a message box.
 * Either way, Execute fires the command-ended event and returns true, leaving success or failure
 * in commandMessage.MessageType.
 */
using System;
using System.Collections.Generic;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Components;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
	public sealed class DecryptFile : Command
	{
		private static LocString mLabel;

		public DecryptFile()
		{
			// set command message
			this.commandMessage.UpdateImmediately = false;
			this.commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_DecryptFile_ErrorMessage", "Could not decrypt file.");
			this.commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_DecryptFile_MainMessage", "File decrypted.");
            // Continue stays in effect until Execute replaces it.
            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Continue;
		}

		/// <summary>
		/// The new modifier hides an inherited GetLabel; the label is created once and cached in
		/// the static field.
		/// </summary>
		public new static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_DecryptFile", "Decrypt file");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (!hyperDENT.cl("hdTemplateUnlock")) return false;
			return true;
		}

		public override bool PreExecute(CommandContext cc)
		{
            if (!CanBeExecuted(cc)) { return false; }
			return true;
		}

		public override void PostExecute(CommandContext cc)
		{
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
                var success = false;
                using (var ofd = new System.Windows.Forms.OpenFileDialog())
                {
                	ofd.Filter = Globals.FileDecryptFilter();
                    ofd.RestoreDirectory = true;
                    ofd.Multiselect = true;

                    // The stored folder is used only when the value is a string; otherwise the
                    // dialog keeps its default start directory.
                    if (AppGlobals.Instance().GetValue("lastUsedDecryptFolder") is string lastUsedFolder)
                    {
                        ofd.InitialDirectory = lastUsedFolder;
                    }

                    var dialogResult = DialogUtil.ShowModalDialog(ofd, Globals.GetApplicationForm());
                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        using (WaitCursor.Show())
                        {
                            List<string> filenames = new List<string>();
                            // FileNames holds the multiselect result; if it is null or empty, the
                            // single FileName is used instead.
                            if (ofd.FileNames != null && ofd.FileNames.Length > 0)
                            {
	                            foreach (var fn in ofd.FileNames)
	                            {
		                            filenames.Add(fn);
	                            }
                            }
                            else
                            {
	                            filenames.Add(ofd.FileName);
                            }
                            
                            // Files are decrypted in dialog order and the loop breaks on the first
                            // false. With three files where the second fails, the first stays
                            // decrypted and the third is never tried.
                            foreach (var filename in filenames)
                            {
	                            var hyperDentApp = hyperDENTApp.Instance;
	                            success = hyperDentApp.Decrypt(filename);
	                            if (!success)
	                            {
		                            break;
	                            }
                            }
                            
                        }
                    }
                    
                }

                // success holds the last attempt's result; a cancelled dialog leaves it false,
                // which also yields Error.
                this.commandMessage.MessageType = success == false ? CommandMessage.MessageTypeEnum.Error : CommandMessage.MessageTypeEnum.UpdateAndFinish;
            }
			catch (Exception ex)
			{
				var locString_Title_Error = new LocString("Msg_Title_Error", "Error");
				fmInterfaceBase.Globals.ShowMessageBox(ex.Message, locString_Title_Error.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
			}

			FireCommandEnded();
			return true;
		}

	}

}
