/*
 * Writes a project information file for each blank model in the current model that has a blank.
 * The target path for blank model i comes from SaveNames[i] when the list is non-empty; otherwise,
 * or when that entry is empty, a save dialog asks for it, starting in the last used project
 * folder. ModelDatabase.WriteInfoFile then writes the file, also passing the model database
 * filename when there is one. The command message starts as a user choice request, turns to
 * success after any write and to error when an exception is caught.
 */
using System;
using System.Windows.Forms;
using Sylenix.Geo;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmAppBase.Events;

namespace fmHyperDent.Commands
{
    public sealed class CreateProjectInfoFile : Command
    {
        static private LocString mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_MacroInterpreter_CreateProjectInfo", "Create project info");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null) return false;
            else
	            return true;
        }

        /// <summary>
        /// Lets callers preset target paths by blank model index; a null or empty entry makes
        /// Execute ask the user for that blank model.
        /// </summary>
        public System.Collections.Generic.List<string> SaveNames
        { 
            get => mSaveNames;
            set
            {
                mSaveNames = value;
            }
        }

        System.Collections.Generic.List<string> mSaveNames = new System.Collections.Generic.List<string>();


        /// <summary>
        /// Sets the texts that report the command result; the final message type is decided during
        /// Execute.
        /// </summary>
        public CreateProjectInfoFile()
            : base()
        {

            // Set the command result messages
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_CreateProjectInfoFile_ErrorMessage", "Could not create project information file.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_CreateProjectInfoFile_MainMessage", "Project information file created.");
            // Remains the type if nothing is written, for example when the user cancels every
            // dialog.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.UserChoiceRequest;
        }

        public static bool SaveResult()
        {
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc == null) return false;

            fmHyperDentForm appForm = Globals.GetApplicationForm();
            try
            {
                // The whole loop is inside the try, so an exception stops processing of any
                // remaining blank models.
                for (uint i= 0; i < cc.Model.CountBlankmodels(); i++)
                {
                    Sylenix.Dental.BlankModel blankModel = cc.Model.GetBlankmodelAt(i);
                    if (blankModel != null && blankModel.GetBlank() != null)
                    {
	                    // When the list is non-empty, entry i is read for blank model i, so the
	                    // list needs an entry for every index reached.
	                    string theSaveName = mSaveNames != null && mSaveNames.Count > 0 ? mSaveNames[(int)i] : string.Empty;
                        if (theSaveName == null || theSaveName.Length == 0)
                        {
                            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                            {
                                saveFileDialog.Filter = Globals.XMLFilter(); 
                                saveFileDialog.FilterIndex = 1;
                                saveFileDialog.RestoreDirectory = true;
                                // The title joins the command label with the blank's display name,
                                // so the user can tell which blank the dialog is for.
                                saveFileDialog.Title = GetLabel(cc) + string.Format(" - {0}", blankModel.GetBlank().DisplayName);

                                // set the default project path
                                string lastUsedProjectFolder = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as string;
                                if (lastUsedProjectFolder != null)
                                    saveFileDialog.InitialDirectory = lastUsedProjectFolder;

                                // Cancelling leaves the name empty, and that blank model is
                                // skipped without writing.
                                if (fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(saveFileDialog, Globals.GetApplicationForm()) == DialogResult.OK)
                                    theSaveName = saveFileDialog.FileName;
                            }
                        }

                        if(theSaveName != null && theSaveName.Length > 0)
                        {
                           string filenameOriginal = null;
                            // The original filename stays null when the blank model has no model
                            // database.
                            ModelDatabase modelDatabase = cc.Model.GetModelDatabase(blankModel);
                            if(modelDatabase != null)
                                filenameOriginal = modelDatabase.Filename;

                            // write info file
                            Sylenix.Dental.ModelDatabase.WriteInfoFile(blankModel, theSaveName, filenameOriginal);
                            // Set on each write, so one successful blank model marks the whole run
                            // as a success.
                            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LocString titleStr = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, new Object[] { titleStr.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error });
                // Overrides any earlier success; the result is reported through the command
                // message.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }

            FireCommandEnded();

            // Returns true even after an error, because the outcome is carried by commandMessage.
            return true;
        }
    }
}
