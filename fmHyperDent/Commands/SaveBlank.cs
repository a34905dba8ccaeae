using System;
using System.Collections.Generic;
using System.Drawing;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Saves the blank of the context into its model database: the file it was loaded from, else
    /// the automatic project name. Copies to a file the user picks are made by SaveBlankCopy.
    /// </summary>
    public class SaveBlank : Command
    {
        public delegate void ProjectSavedHandler(List<string> filePaths);

        /// <summary>
        /// Raised with the paths of the files a save command has written.
        /// </summary>
        public static event ProjectSavedHandler ProjectSavedEvent;

        public static void FireProjectSavedEvent(List<string> filePaths)
        {
            if (filePaths != null && filePaths.Count > 0)
                ProjectSavedEvent?.Invoke(filePaths);
        }

        /// <summary>
        /// File names to save to instead of asking; the first entry is used.
        /// </summary>
        public List<string> SaveNames { get; set; } = new List<string>();

        /// <summary>
        /// Size of the preview image stored with a saved blank.
        /// </summary>
        public static Size ImgSize { get; } = new Size(320, 240);

        static LocString mLabel;

        public SaveBlank()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlank_ErrorMessage", "Blank could not be saved.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlank_MainMessage", "Blank saved.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Default;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Command_SaveBlank_Label", "Save blank");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "SaveProject";
        }

        /// <summary>
        /// The blank the command works on: the one of the current context.
        /// </summary>
        public static BlankModel GetBlankModel(CommandContext cc)
        {
            return cc?.GetBlankModelFromContext();
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null) return false;
            BlankModel blankModel = GetBlankModel(cc);
            if (blankModel == null || blankModel.GetBlank() == null) return false;
            if (cc.IsSystemLockPresent(blankModel)) return false;
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            string resultPath;
            try
            {
                resultPath = DoSaveBlank(cc, GetBlankModel(cc));
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(e.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }
            FireCommandEnded();
            if (!string.IsNullOrEmpty(resultPath))
                FireProjectSavedEvent(new List<string> { resultPath });
            return true;
        }

        /// <summary>
        /// Writes the blank to SaveNames[0], its model database file or the automatic project
        /// name, in this order. Returns the path written, or an empty string when the blank has
        /// none of them.
        /// </summary>
        protected string DoSaveBlank(CommandContext cc, BlankModel blankModel)
        {
            if (cc == null || cc.Model == null || blankModel == null || blankModel.GetBlank() == null)
                return string.Empty;

            string saveName = (SaveNames != null && SaveNames.Count > 0) ? SaveNames[0] : null;
            if (string.IsNullOrEmpty(saveName))
                saveName = cc.Model.GetModelDatabase(blankModel)?.Filename;
            if (string.IsNullOrEmpty(saveName))
                saveName = hyperDENT.GetAutoProjectName(blankModel);
            if (string.IsNullOrEmpty(saveName))
                return string.Empty;

            ModelDatabase db = new ModelDatabase(saveName);
            db.SaveModel(blankModel, string.Empty);
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
            return saveName;
        }
    }
}
