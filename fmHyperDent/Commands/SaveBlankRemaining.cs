/*
 * Saves the material left over after machining as a new blank project of the next generation.
 * CanBeExecuted decides whether the command is offered, and PreExecute checks it again. Execute
 * then finds the blank through GetBlankModel, checks again for calculated parts and hands over to
 * DoSaveBlank. DoSaveBlank asks for confirmation, derives the generation name, gets a file path
 * (from the auto project name or a save dialog), optionally writes a preview image, saves the
 * model and may activate the new database. Execute turns DoSaveBlank's cancel flag and returned
 * path into the command message type, then fires the command-ended event.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

using fmHyperDent.AppLogic;

using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Windows.Dialogs;

using InfoBox;

using Sylenix.Utils;
using landaRex;

using Sylenix.Dental;

using System.Windows.Forms;

using fmPrintDocument;
using fmCalculationInfo;

using System.IO;

namespace fmHyperDent.Commands
{
    public sealed class SaveBlankRemaining : Command
    {
        #region Interface Command

        /// <summary>
        /// Shared by all instances. GetLabel creates it on the first request and returns the same
        /// object afterwards.
        /// </summary>
        static LocString mLabel = null;

        /// <summary>
        /// Marker placed between a blank name and its generation number, e.g. "Crown" becomes
        /// "Crown-$$G-2". DoSaveBlank searches for it to read and increment an existing number.
        /// </summary>
        const string GenerationPattern = "-$$G-";

        /// <summary>
        /// Fixed 500 x 500 size, used only for the sketch image written when the image mode is 0.
        /// </summary>
        private fmInterfaceBase.Interaction.Size ImgSize
        {
            get
            {
                return new fmInterfaceBase.Interaction.Size(500, 500);
            }
        }

        public SaveBlankRemaining()
            : base()
        {
            commandMessage.UpdateImmediately = false;

            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlankRemaining_ErrorMessage", "Remaining blank could not be saved.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlankRemaining_MainMessage", "Remaining blank saved.");
            // Milestone is only the starting type. Execute replaces it with Success or Error once
            // the outcome is known, or sets Milestone again on a user cancel.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Milestone;
        }

        /// <summary>
        /// Liefert den Bezeichner für einen Command.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            // Created lazily on first request. Later calls return the cached instance regardless
            // of cc.
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Dialog_SaveBlankRemaining", "Save remaining blank");
            }

            return mLabel;
        }

        /// <summary>
        /// Every condition must hold: a model, a resolvable blank model with a blank, at least one
        /// part with tool paths, no system lock on the blank, saving allowed by the model, and an
        /// application form without an HFConnector. The blank's own remaining-geometry check runs
        /// last, only after all the others pass.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null)
            {
                return false;
            }

            BlankModel blankModel = GetBlankModel(cc);
            if (blankModel == null || blankModel.GetBlank() == null)
            {
                return false;
            }

            if (!HasCalculatedParts(blankModel))
            {
                return false;
            }

            if (cc.IsSystemLockPresent(blankModel))
            {
                return false;
            }

            if (!cc.Model.SaveProjectAllowed())
            {
                return false;
            }

            fmHyperDentForm hyperDent = Globals.GetApplicationForm();
            if (hyperDent == null || hyperDent.HFConnector != null)     // is being operated via HyperFORCE?
            {
                return false;
            }

            // check if there is anything left to save as remaining blank
            return blankModel.CanCreateRemainigGeo();
        }

        /// <summary>
        /// Visibility follows executability exactly, so the command is hidden whenever it could not
        /// run.
        /// </summary>
        public static bool CanBeShown(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        /// <summary>
        /// Starts execution only while every CanBeExecuted condition still holds.
        /// </summary>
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

        /// <summary>
        /// Checks the model, blank and calculated parts again, but not the lock, save permission or
        /// remaining geometry, which PreExecute covers. These early failures return false without
        /// firing the command-ended event. Every other path, including an exception, fires it
        /// exactly once before returning.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            if (cc == null || cc.Model == null)
            {
                return false;
            }

            string savedFilePath = String.Empty;
            try
            {
                BlankModel blankModel = GetBlankModel(cc);
                if (blankModel == null || blankModel.GetBlank() == null)
                {
                    return false;
                }
                if (!HasCalculatedParts(blankModel))
                {
                    return false;
                }

                bool userCanceled;
                // A declined prompt sets userCanceled and returns null. A failure or an
                // unconfirmed save dialog returns an empty string.
                savedFilePath = DoSaveBlank(cc, blankModel, out userCanceled);
                // Cancel gives Milestone. Otherwise a non-empty path gives Success, and a null or
                // empty path gives Error.
                if (userCanceled)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Milestone;
                }
                else
                {
                    commandMessage.MessageType = !String.IsNullOrEmpty(savedFilePath) ?
                                                CommandMessage.MessageTypeEnum.Success :
                                                CommandMessage.MessageTypeEnum.Error;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions raised outside DoSaveBlank reach this point, because DoSaveBlank
                // catches its own. They are shown to the user, marked as Error, and end the
                // command with false.
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Resolution order: an external blank selection from AppEvents wins. Next comes the first
        /// directly selected blank model, then the first blank model reached through selected
        /// parts. The last is accepted only for a single-element blank. Returns null when none
        /// applies or cc is null.
        /// </summary>
        private static BlankModel GetBlankModel(CommandContext cc)
        {
            if (cc == null)
            {
                return null;
            }

            BlankModel blankModel = AppEvents.GetInstance().GetExternalBlankModelSelection();
            if (blankModel != null)
            {
                return blankModel;
            }

            blankModel = cc.GetFirstSelectedBlankModel();
            if (blankModel != null)
            {
                return blankModel;
            }

            blankModel = cc.GetFirstBlankModelFromSelectedParts();
            if (blankModel != null)
            {
                // A missing blank, type or geometry leaves geom null, and the candidate is
                // rejected.
                var geom = blankModel.GetBlank()?.Type?.Geom;
                if (geom != null && geom.IsSingleElementBlank)
                {
                    return blankModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true as soon as one non-null part reports existing tool paths. Null parts are
        /// skipped. A null array, or one without such parts, gives false.
        /// </summary>
        private static bool HasCalculatedParts(BlankModel blankModel)
        {
            if (blankModel == null)
            {
                return false;
            }

            NestedPart[] parts = blankModel.GetParts();
            if (parts != null)
            {
                foreach (NestedPart part in parts)
                {
                    if (part == null)
                    {
                        continue;
                    }

                    if (part.GetToolPathsExist())
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Returns the saved path; null when the user declines a prompt, with userCancelled set; or
        /// an empty string when no path is obtained or an exception occurs. The source blank's name
        /// is only read. Only the remaining model receives the new name.
        /// </summary>
        private string DoSaveBlank(CommandContext cc, BlankModel blankModel, out bool userCancelled)
        {
            userCancelled = false;

            string savedFilePath = string.Empty;
            try
            {
                ModelDatabaseManager dbManager = new ModelDatabaseManager();

                // An existing next-generation database triggers a Yes/No/Cancel prompt. Both No
                // and Cancel count as a user cancel.
                if (dbManager.GetNextGenModelDatabase(blankModel) != null)
                {
                    if (fmInterfaceBase.Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Command_SaveBlankRemaining_RemainExists", "Remaining blank already exists within project management. Create a new remaining blank?"), fmInterfaceBase.Globals.TranslatedAppName, InformationBoxButtons.YesNoCancel, InformationBoxIcon.Question) != InformationBoxResult.Yes)
                    {
                        userCancelled = true;
                        return null;
                    }
                }

                string generationName = null;

                string blankSurfaceName = blankModel.GetBlank().Name;
                // Defaults to 2 when the name has no marker. Example: "Crown-$$G-3(1)" has its
                // last marker found; the tail "3(1)" is cut at the parenthesis to "3", which
                // parses, so generation is 4 and the name becomes "Crown-$$G-4". A tail that does
                // not parse keeps 2. Any text after the marker is dropped from the new name.
                int generation = 2;
                int pos = blankSurfaceName.LastIndexOf(GenerationPattern);
                if (pos >= 0 && pos < blankSurfaceName.Length)
                {
                    int numberPos = pos + GenerationPattern.Length;
                    if (numberPos < blankSurfaceName.Length)
                    {
                        string tmp = blankSurfaceName.Substring(numberPos);
                        if (!string.IsNullOrEmpty(tmp))
                        {
                            int indexOfParenthesis = tmp.IndexOf('(');
                            if (indexOfParenthesis >= 0)
                            {
                                tmp = tmp.Substring(0, indexOfParenthesis);
                            }

                            int tmpResult;
                            if (int.TryParse(tmp, out tmpResult))
                            {
                                generation = tmpResult + 1;
                            }
                        }
                    }

                    generationName = blankSurfaceName.Substring(0, pos) + GenerationPattern + generation.ToString();
                }
                else
                {
                    // No marker in the name: "Crown" becomes "Crown-$$G-2".
                    generationName = blankSurfaceName + GenerationPattern + generation.ToString();
                }

                // The remaining model carries the generation name and is the one that is later
                // imaged, saved and possibly activated.
                BlankModel remainingBlankModel = blankModel.CreateRemainGeoModel(generationName);

                BlankGeometry blank = blankModel.GetBlank()?.Type?.Geom;
                BlankGeometry remainBlank = remainingBlankModel.GetBlank()?.Type?.Geom;

                // When either geometry is missing, the width prompt is skipped and saving
                // continues without this confirmation.
                if (blank != null && remainBlank != null)
                {
                    // The value shown is the remaining size along the axis that lost the most
                    // material. Example: 98 x 98 x 20 reduced to 98 x 98 x 12 gives differences 0,
                    // 0 and 8, so depth 12 is shown. Both comparisons are strict, so on a tie the
                    // earlier axis in the order width, height, depth wins.
                    double diffW = blank.Width - remainBlank.Width;
                    double diffH = blank.Height - remainBlank.Height;
                    double diffD = blank.Depth - remainBlank.Depth;

                    double minRemainingWidth = remainBlank.Width;
                    if (diffH > diffW)
                    {
                        minRemainingWidth = remainBlank.Height;
                    }

                    if (diffD > diffW && diffD > diffH)
                    {
                        minRemainingWidth = remainBlank.Depth;
                    }

                    LocString remainingBlankQuestion = new LocString("Command_SaveBlankRemaining_RemainWidthQuest", "Remaining width: [remwidth] mm - Continue?");
                    remainingBlankQuestion.InsertParameter("remwidth", MultiLanguageUtil.FormatDecimalNumber(minRemainingWidth, Globals.NrDecimalDigits()));
                    
                    // Any answer other than Yes aborts as a user cancel, before any file is
                    // written.
                    if (fmInterfaceBase.Globals.ShowMessageBox(remainingBlankQuestion.GetString(), fmInterfaceBase.Globals.TranslatedAppName, InformationBoxButtons.YesNo, InformationBoxIcon.Question) != InformationBoxResult.Yes)
                    {
                        userCancelled = true;
                        return null;
                    }
                }

                var modelDb = cc.Model.GetModelDatabase(blankModel);
                string filePath = modelDb?.Filename;
                // An automatically generated project name takes precedence. Only when it is null
                // or empty is the user asked through the save dialog, seeded with the current
                // project's file path and the generation name.
                savedFilePath = hyperDENT.GetAutoProjectName(remainingBlankModel);
                if (string.IsNullOrEmpty(savedFilePath))
                {
                    savedFilePath = GetSaveNameUserRequest(cc, filePath, generationName);
                }

                if (!string.IsNullOrEmpty(savedFilePath))
                {
                    string directoryName = Path.GetDirectoryName(savedFilePath);
                    string fileName = Path.GetFileNameWithoutExtension(savedFilePath);

                    // A name without the marker gets the marker and generation number appended
                    // before the extension, in the same folder, e.g. "Case.ext" becomes
                    // "Case-$$G-2.ext". The blank name is then taken from this final file name.
                    if (!fileName.Contains(GenerationPattern))
                    {
                        string extension = Path.GetExtension(savedFilePath);
                        savedFilePath = Path.Combine(directoryName + "\\" + fileName + GenerationPattern + generation + extension);
                        fileName = Path.GetFileNameWithoutExtension(savedFilePath);
                    }

                    // The blank is named after the final file name rather than generationName, so
                    // a renamed file and the blank name stay in step.
                    remainingBlankModel.GetBlank().Name = fileName;
                    ModelDatabase modelDatabase = new ModelDatabase(savedFilePath);

                    // Image mode defaults to 1 when no global settings exist. With settings
                    // present, a stored value is cast to int, and a missing one keeps 1.
                    int mode = 1;
                    bool imageWritten = false;

                    AppGlobals globals = AppGlobals.Instance();
                    if (globals != null)
                        mode = (int?)globals.GetValue("savedBlanks_DisplayedData_ProjectImageType") ?? 1;

                    // Mode 0 renders a project sketch at ImgSize. Mode 1 renders a real image of
                    // the remaining blank and ignores any failure. Any other mode writes no image.
                    // Both image modes write to "<folder>\<name>.png" next to the project file.
                    if (mode == 0)
                    {
                        DentalPrintData printData = CalcInfoConverter.GetDentalPrintData();
                        DomainModel model = cc.Model;
                        List<BlankModel> blankModels = new List<BlankModel>();
                        blankModels.Add(remainingBlankModel);
                        List<BlankImageData> blankImageData = CalcInfoConverter.GetBlankImageDataFromModel(model, blankModels, false);
                        using (BlankImageCreator blankImageCreator = new BlankImageCreator(printData, blankImageData, remainingBlankModel, null, false))
                        {
                            using (Bitmap bitmap = blankImageCreator.CreateProjectSketch(ImgSize.Width, ImgSize.Height, 0.3f))
                            {
                                using (FileStream fs = new FileStream(directoryName + "\\" + fileName + ".png", FileMode.Create, FileAccess.Write))
                                {
                                    // The flag is set as soon as the file has been created on
                                    // disk. From then on SaveModel receives the image path and the
                                    // cleanup below considers the file for deletion.
                                    imageWritten = true;
                                    if (StringUtil.EqualsNonCaseSensitive(".png", ".jpeg"))
                                    {
                                        bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    }
                                    else if (StringUtil.EqualsNonCaseSensitive(".png", ".png"))
                                    {
                                        bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                                    }
                                    else
                                    {
                                        bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                                    }
                                }
                            }
                        }
                    }
                    else if (mode == 1)
                    {
                        // Failures while rendering or writing the real image are swallowed, so
                        // saving the model continues either way.
                        try
                        {
  
                             DentalPrintData printData = CalcInfoConverter.GetDentalPrintData();
                             DomainModel model = cc.Model;
                             List<BlankModel> blankModels = new List<BlankModel>();
                             blankModels.Add(remainingBlankModel);
                             List<BlankImageData> blankImageData = CalcInfoConverter.GetBlankImageDataFromModel(model, blankModels, false);
                             using (BlankImageCreator blankImageCreator = new BlankImageCreator(printData, blankImageData, remainingBlankModel, null, false))
                             {

                                 using (Bitmap bitmap = blankImageCreator.GetRealImage(remainingBlankModel))
                                 {
                                     using (FileStream fs = new FileStream(directoryName + "\\" + fileName + ".png", FileMode.Create, FileAccess.Write))
                                     {
                                         imageWritten = true;
                                         if (StringUtil.EqualsNonCaseSensitive(".png", ".jpeg"))
                                         {
                                             bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                                         }
                                         else if (StringUtil.EqualsNonCaseSensitive(".png", ".png"))
                                         {
                                             bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                                         }
                                         else
                                         {
                                             bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                                         }
                                     }
                                 }

                             }
                        }
                        catch
                        {

                        }
                    }

                    // The image path is passed only when an image file was created; otherwise an
                    // empty string is passed.
                    modelDatabase.SaveModel(remainingBlankModel, imageWritten ? directoryName + "\\" + fileName + ".png" : string.Empty, true);

                    // Activation defaults to on. A stored savedBlank_Activate value replaces the
                    // default and must hold a bool for the cast; anything else throws into the
                    // outer catch.
                    bool activate = true;
                    if (globals != null)
                    {
                        object tmp = globals.GetValue("savedBlank_Activate");
                        if (tmp != null)
                        {
                            activate = (bool)tmp; ;
                        }
                    }

                    if (activate)
                    {
                        // Only with activation does the database manager receive the new file.
                        // Otherwise the remaining blank is saved but UpdateModelDatabase is not
                        // called.
                        dbManager.UpdateModelDatabase(modelDatabase.Filename);
                    }

                    try
                    {
                        // The preview file is removed after saving unless keepSavedProjectImage is
                        // stored as true. A failing cast or delete is ignored and does not affect
                        // the result.
                        bool keep = false;
                        if (globals != null)
                        {
                            object tmp = globals.GetValue("keepSavedProjectImage");
                            if (tmp != null)
                            {
                                keep = (bool)tmp; ;
                            }
                        }

                        if (!keep && imageWritten)
                        {
                            File.Delete(directoryName + "\\" + fileName + ".png");
                        }
                    }
                    catch
                    {

                    }


                    // Success is recorded here, but Execute sets the final message type again from
                    // the returned path.
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown here and not rethrown, so the caller sees an empty path.
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                savedFilePath = string.Empty;
            }

            return savedFilePath;
        }

        /// <summary>
        /// Shows a modal save dialog titled with the command label. The start folder is
        /// lastUsedProjectFolder, replaced by the current project's folder when one is known. The
        /// proposed name is built from that folder, the generation name and the current project's
        /// extension. Returns the chosen path, or an empty string if the dialog is not confirmed
        /// with OK.
        /// </summary>
        public string GetSaveNameUserRequest(CommandContext cc, string currentFilePath, string blankNameProposed)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = Globals.ProjectFileFilter(false);
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = GetLabel(cc).GetString();

                string initialDirectory = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as string;
                if (!string.IsNullOrEmpty(initialDirectory))
                {
                    saveFileDialog.InitialDirectory = initialDirectory;
                }

                if (currentFilePath != null)
                {
                    initialDirectory = Path.GetDirectoryName(currentFilePath);
                    if (!string.IsNullOrEmpty(initialDirectory))
                    {
                        saveFileDialog.InitialDirectory = initialDirectory;
                    }
                }

                // Path.GetExtension returns null for a null path, which concatenates as nothing,
                // so the proposal then has no extension.
                string ext = Path.GetExtension(currentFilePath);
                saveFileDialog.FileName = Path.Combine(initialDirectory + "\\" + blankNameProposed + ext);

                if (DialogUtil.ShowModalDialog(saveFileDialog, Globals.GetApplicationForm()) == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }

                return String.Empty;
            }
        }
    }
}
    #endregion Interface Command
