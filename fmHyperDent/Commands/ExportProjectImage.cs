/*
 * Exports images of project files. FileEntries pairs a project file path with an output image
 * path. Execute walks the list, and DoExport builds each image with ProjectImageUtil and saves it.
 * The result shown to the user is carried in commandMessage: its type starts as OK, becomes IGNORE
 * once a list is present, and becomes ERROR when a save throws. Callers fill FileEntries before
 * the command runs, since PreExecute only checks that a model is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using landaRex;
using fmHyperDent.AppLogic;


namespace fmHyperDent.Commands
{
    /// <summary>
    /// Export project image to file specified by a file name.
    /// </summary>
    public sealed class ExportProjectImage : Command
    {
        #region Member
        private static Sylenix.Utils.LocString mLabel;
        /// <summary>
        /// Each tuple is (project file, output image file); it starts as an empty list, so a new
        /// command exports nothing until entries are added.
        /// </summary>
        private List<Tuple<string, string>> mFileEntries = new List<Tuple<string, string>>();
        #endregion

        #region Properties
        public List<Tuple<string, string>> FileEntries
        {
            get { return mFileEntries; }
            set { mFileEntries = value; }
        }
        #endregion

        #region Constructor
        public ExportProjectImage()
        {
            commandMessage.UpdateImmediately = false;

            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_ExportProjectImage_ErrorMessage", "Project image(s) could not be exported.");

            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_ExportProjectImage_MainMessage", "Project image(s) exported.");
            
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.MSG_TYPE_OK;
        }
        #endregion

        #region Methods
        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            // The label is built on first request and then shared by all instances; the context
            // argument is not used.
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Command_ExportProjectImage_Title", "Export project image");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null) return false;
            
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc == null || cc.Model == null)
            {
                this.FireCommandEnded();
                return false;
            }

            if (FileEntries != null)
            {
                // While a list is present the success message is suppressed, so the OK type set in
                // the constructor only applies when FileEntries is null; a throwing export later
                // replaces IGNORE with ERROR.
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.MSG_TYPE_IGNORE;

                foreach (Tuple<string, string> fileEntry in this.FileEntries)
                {
                    if (fileEntry == null) { continue; }
                    // Entries without a project path are skipped without notice; an empty output
                    // path is instead rejected inside DoExport.
                    if (String.IsNullOrEmpty(fileEntry.Item1)) { continue; }

                    // The return value is ignored, so an entry whose image cannot be built does
                    // not change the message type.
                    this.DoExport(fileEntry.Item1, fileEntry.Item2);
                }
            }

            this.FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Returns false when either path is empty or no image is produced, and true after a
        /// successful save or after an exception has been shown.
        /// </summary>
        bool DoExport(string projectFile, string outImageFile)
        {
            if (String.IsNullOrEmpty(projectFile) ||
                String.IsNullOrEmpty(outImageFile))
                return false;

            try
            {
                // create project image
                Bitmap projectImage = ProjectImageUtil.GetProjectImage(projectFile);

                if (projectImage == null) return false;

                // Save image to file
                projectImage.Save(outImageFile, GraphicsUtil.GetImageFormat(outImageFile));
            }
            catch (Exception ex)
            {
                Sylenix.Utils.LocString strTitle = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, new object[] { strTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
                // The error box appears once per failing entry, and the loop in Execute goes on
                // with the next entry.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.MSG_TYPE_ERROR;
            }

            return true;
        }
        #endregion
    }
}
