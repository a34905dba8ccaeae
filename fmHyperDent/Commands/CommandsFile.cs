/*
 * Saves every blank model of the open project, either in place or as a copy, and reports the
 * collected file paths once the loop is done. Each command is gated by a static CanBeExecuted test
 * that PreExecute reruns, and Execute then calls a per-blank save method inherited from its base
 * class. Execute always raises the command-ended event before it returns. The project-saved event
 * is raised only when no exception escapes the loop, and it comes after the command-ended event.
 */
using System;
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Implementation of SaveProject command
    /// </summary>
    public class SaveProject : SaveBlank
    {
        /// <summary>
        /// Label cache created on the first GetLabel call. Being static, it is shared by every
        /// SaveProject instance and is separate from the SaveProjectCopy cache.
        /// </summary>
        static LocString mLabel;

        /// <summary>
        /// Constructor
        /// </summary>
        public SaveProject()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveProject_ErrorMessage", "Project could not be saved.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveProject_MainMessage", "Project saved.");
            // Starts silent. Execute switches the message type to Recommendation after a clean
            // loop, or to Error when an exception occurs.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.DoNotOutput;
        }

        /// <summary>
        /// Returns the label of the command.
        /// </summary>
        /// <param name="cc"></param>
        public static LocString GetLabel(CommandContext cc)
        {
            // Lazy creation, so the localized label object is built once and then reused.
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Menu_File_Save", "Save project");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns whether a command can be executed at the moment.
        /// </summary>
        /// <param name="cc"></param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Checks run cheapest-first and the first failure wins, so later checks can rely on cc
            // and cc.Model being non-null.
            if (cc == null || cc.Model == null)
                return false;
            // A selected blank is required even though Execute saves all blank models, not only
            // the selected ones.
            if (!cc.Blank_IsAtLeastOneBlankSelected())
                return false;
            if (cc.IsSystemLockPresent())
                return false;
            // The model itself decides whether the project may be saved in its current state.
            if (!cc.Model.SaveProjectAllowed())
                return false;
            // Only possible without HyperFIT
            fmHyperDentForm form = Globals.GetApplicationForm();
            // Refused when there is no application form or when an HFConnector is attached.
            // SaveProjectCopy does not make this connector check.
            if (form == null || form.HFConnector != null)
                return false;
            return true;
        }

        /// <summary>
        /// Perform preexecute tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool PreExecute(CommandContext cc)
        {
            // PreExecute adds nothing beyond the availability test, so the conditions must still
            // hold when the command actually starts.
            if (!CanBeExecuted(cc))
                return false;
            return true;
        }

        /// <summary>
        /// Nothing to do afterwards, because both events are already raised inside Execute.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
        }

        /// <summary>
        /// Perform command tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool Execute(CommandContext cc)
        {
            // Execute repeats only the null checks and relies on PreExecute for the selection,
            // lock and permission rules.
            if (cc == null || cc.Model == null)
                return false;
            List<string> filePaths = new List<string>();
            try
            {
                // The count is re-read on every pass. With zero blank models the list stays empty,
                // and the saved event still fires with an empty list.
                for (uint n = 0; n < cc.Model.CountBlankmodels(); ++n)
                {
                    BlankModel bModel = cc.Model.GetBlankmodelAt(n);
                    // A null or empty return is dropped, so only non-empty paths reach the event.
                    // For example, three blanks where one returns "" yield two paths.
                    string filePath = DoSaveBlank(cc, bModel);
                    if (!String.IsNullOrEmpty(filePath))
                        filePaths.Add(filePath);
                }
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Recommendation;
            }
            catch (Exception e)
            {
                // Blanks saved before the failing one are not rolled back. The user sees the
                // exception text, the message becomes Error, and the saved event is skipped.
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, new Sylenix.Utils.LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }
            FireCommandEnded();
            SaveBlank.FireProjectSavedEvent(filePaths);
            return true;
        }
    }

    /// <summary>
    /// Implementation of SaveProjectCopy command
    /// </summary>
    public class SaveProjectCopy : SaveBlankCopy
    {
        /// <summary>
        /// Separate label cache for the copy command, shared by all SaveProjectCopy instances.
        /// </summary>
        static LocString mLabel;

        /// <summary>
        /// Constructor
        /// </summary>
        public SaveProjectCopy()
        {
            commandMessage.UpdateImmediately = false;
            // Only the copy variant sets a user-interaction message, shown while a target path is
            // being chosen.
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SaveProject_InteractionMessage", "Choose file path to save project.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveProject_ErrorMessage", "Project could not be saved.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveProject_MainMessage", "Project saved.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.DoNotOutput;
        }

        /// <summary>
        /// Returns the label of the command.
        /// </summary>
        /// <param name="cc"></param>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Menu_File_SaveCopy", "Save copy of project");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns whether a command can be executed at the moment.
        /// </summary>
        /// <param name="cc"></param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Looser than SaveProject: it does not check SaveProjectAllowed or the connector, only
            // the selection, the lock and that the form exists.
            if (cc == null || cc.Model == null)
                return false;
            if (!cc.Blank_IsAtLeastOneBlankSelected())
                return false;
            if (cc.IsSystemLockPresent())
                return false;
            fmHyperDentForm form = Globals.GetApplicationForm();
            if (form == null)
                return false;
            return true;
        }

        /// <summary>
        /// Perform preexecute tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            return true;
        }

        /// <summary>
        /// Perform command tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool Execute(CommandContext cc)
        {
            if (cc == null || cc.Model == null)
                return false;
            List<string> filePaths = new List<string>();
            fmHyperDentForm form = Globals.GetApplicationForm();
            try
            {
                for (uint n = 0; n < cc.Model.CountBlankmodels(); ++n)
                {
                    BlankModel bModel = cc.Model.GetBlankmodelAt(n);
                    // The copy variant of the per-blank save. Empty results are filtered the same
                    // way as in SaveProject.
                    string filePath = DoSaveBlankCopy(cc, bModel);
                    if (!String.IsNullOrEmpty(filePath))
                        filePaths.Add(filePath);
                }
            }
            catch (Exception e)
            {
                // Same failure handling as SaveProject: error box, Error message type,
                // command-ended event, and no saved event.
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, new Sylenix.Utils.LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }
            // On success the message type stays DoNotOutput, unlike SaveProject, which switches to
            // Recommendation.
            FireCommandEnded();
            SaveBlank.FireProjectSavedEvent(filePaths);
            return true;
        }
    }
}
