/*
 * Resets the tilt of the single selected nested part, then reapplies a suggested Z position for it
 * in the selected blank. Dependent updates on the part are switched off for the whole operation
 * and restored on both the success and the failure path. Only the tilt reset runs inside an undo
 * transaction; the Z repositioning runs after the commit.
 */
using System;

using InfoBox;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Views;
using Sylenix.FI;
using Sylenix.FI.Logging;

namespace fmHyperDent.Commands
{
    public sealed class ResetTilting : PartTrafo
    {
        private static LocString mLabel;

        public ResetTilting() : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_ResetTilting_ErrorMessage", "Part tilting could not be reseted.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_ResetTilting_MainMessage", "Part tilting reseted.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_Reset", "Reset tilting");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns a fixed icon name whatever the context.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "reset";
        }

        public override bool Execute(CommandContext cc)
        {
            // The original flag is captured before it is cleared, so both exit paths can restore
            // it.
            bool bUpdateDependents = mPart.UpdateDependents;
            mPart.UpdateDependents = false;

            try
            {
                using (WaitCursor.Show())
                {
                    cc.Model.GetUndoManager().StartTransaction();
                    mPart.ResetTilting();
                    cc.Model.GetUndoManager().CommitTransaction();
                }
                // z-Position reapply
                Blank blank = cc.Blank_Selected();
                BlankType bt = (blank != null) ? blank.Type : null;
                // Repositioning is skipped when no blank is selected or the blank has no type.
                // Otherwise the type, the blank's X, Y and Z scaling and this one part are handed
                // to the suggester.
                if (bt != null)
                {
                    SuggestPartPositions suggestPos = new SuggestPartPositions();
                    suggestPos.SetSelectedBlankType(bt);
                    suggestPos.SetSelectedScaleInfo(blank.ScalingX, blank.ScalingY, blank.ScalingZ);
                    suggestPos.SetSelectedParts(new NestedPart[] { mPart });
                    suggestPos.ApplyZPosSuggestion();
                }
                // Restored only after repositioning, so dependents are not updated during either
                // the reset or the Z move.
                mPart.UpdateDependents = bUpdateDependents;
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.SUCCESS;
                FireCommandEnded();
            }
            catch (Exception ex)
            {
                // The rollback goes through mModel, captured in PreExecute, not through cc.Model.
                if (mPart != null) mPart.UpdateDependents = bUpdateDependents;
                mModel.GetUndoManager().RollbackTransaction();

                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FAILURE;
                FireCommandEnded();
            }
            return true;
        }
    }
}
