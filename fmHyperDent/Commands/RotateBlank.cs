/*
 * Rotates a single blank through a modal dialog, but only in indirect contour correction projects.
 * The blank is taken from an external selection held by AppEvents when one exists, otherwise from
 * the first blank selected in the command context. After the dialog closes with OK, the form's
 * background text is refreshed and the command message is adjusted: it becomes a header on
 * multislot fixtures, and on other fixtures it reports the blank's Z rotation. Exceptions are
 * shown to the user, and Execute always reports success to its caller.
 */
using System;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase;

using Sylenix.Dental;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Implementation of RotateBlank command
    /// </summary>
    public sealed class RotateBlank: Command
    {
        #region Description functions

        /// <summary>
        /// Static label cache, built on the first GetLabel call and shared by all instances.
        /// </summary>
        static Sylenix.Utils.LocString mLabel;

        /// <summary>
        /// Constructor
        /// </summary>
        public RotateBlank()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_RotateBlank_ErrorMessage", "Blank could not be rotated.");
            // The [p1] slot is filled with the blank's Z rotation only on the single-slot path of
            // Execute.
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_RotateBlank_MainMessage", "Blank rotated around [p1] degrees.");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_RotateBlank_SupportMessage", "Blank(s) rotated.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.DoNotOutput;
        }

        /// <summary>
        /// Returns the label of the command.
        /// </summary>
        /// <param name="cc"></param>
        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Dialog_RotateBlank", "Rotate blank");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns the BlankModel of the command.
        /// </summary>
        /// <param name="cc"></param>
        private static BlankModel GetBlankModel(CommandContext cc)
        {
            // A null context yields null, which CanBeExecuted treats as "not executable".
            if (cc == null)
                return null;
            // An external selection takes priority over the context's own selection, so the dialog
            // may act on a blank other than the first selected one.
            BlankModel bModel = fmHyperDent.AppLogic.AppEvents.GetInstance().GetExternalBlankModelSelection();
            if (bModel != null)
                return bModel;
            return cc.GetFirstSelectedBlankModel();
        }

        /// <summary>
        /// Returns whether a command can be executed at the moment.
        /// </summary>
        /// <param name="cc"></param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Equivalent to rejecting when cc, cc.Model or cc.ModelView is null.
            if (!(cc != null && cc.Model != null) || cc.ModelView == null)
                return false;
            if (cc.Model.GetProjectType() != ProjectType.PT_INDIRECT_CONTOUR_CORRECTION)
                return false;
            BlankModel bModel = GetBlankModel(cc);
            if (bModel == null || bModel.GetBlank() == null)
                return false;
            // The lock is tested for this particular blank, unlike the project-wide lock test used
            // by the save commands.
            if (cc.IsSystemLockPresent(bModel))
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
            try
            {
                BlankModel bModel = GetBlankModel(cc);
                // Both the dialog and the value returned by SetFormIcon are disposed when the
                // block ends, whatever the dialog result.
                using (RotateBlankDialog dialog = new RotateBlankDialog(bModel))
                using (fmInterfaceBase.Globals.SetFormIcon(dialog, "RotateBlank.bmp"))
                {
                    fmHyperDentForm form = Globals.GetApplicationForm();
                    // Only OK changes anything further. On cancel, the message fields keep the
                    // values they had before.
                    if (fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dialog, form) == DialogResult.OK)
                    {
                        // update background text
                        form.UpdateBackgroundText();
                        // Multislot
                        if (fmInterfaceBase.Globals.GetCommandContext().Fixture_IsMultiSlot())
                        {
                            // With a multislot fixture, the success message is not given a
                            // rotation value; only the message type changes.
                            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Header;
                        }
                        // Singleslot
                        else
                        {
                            // Wraps the current success text, fills [p1] with the Z rotation and
                            // stores the result. With a rotation of 90, the message would read
                            // "Blank rotated around 90 degrees."
                            Sylenix.Utils.LocString newSuccessMessage = new Sylenix.Utils.LocString(commandMessage.SuccessMessage);
                            newSuccessMessage.InsertParameter("p1", bModel.GetBlankZRotation());
                            commandMessage.SuccessMessage = newSuccessMessage.GetString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Sylenix.Utils.LocString captionText = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, captionText.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                // The failure is signalled only through the Error message type, because the method
                // still returns true below.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }
            // Raised on every path — OK, cancel or exception — before the method returns true.
            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Returns the title for a title bar.
        /// </summary>
        public static string GetTitle()
        {
            // Uses the same string ID as the label, so the title bar and the command label show
            // the same text.
            return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_RotateBlank", "Rotate blank");
        }

        #endregion
    }
}
