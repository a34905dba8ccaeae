/*
 * Rotates the single selected nested part by 180 degrees around Z inside one undo transaction. It
 * reports SUCCESS or FAILURE through the command message and always signals that the command
 * ended.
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
    public sealed class Rotate180 : PartTrafo
    {
        private static LocString mLabel;

        public Rotate180() : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_Rotate180_ErrorMessage", "Part could not be rotated 180 degrees around Z.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_Rotate180_MainMessage", "Part rotated 180 degrees around Z.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_Rotate_180_Z", "Rotate 180 degrees around Z");
            }
            return mLabel;
        }

        /// <summary>
        /// An exception marks the command as failed and shows a message box; a transaction left
        /// open by it is rolled back so that the undo state stays consistent.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            // Tracks whether a started transaction still needs to be undone if something throws.
            bool transactionOpen = false;
            try
            {
                using (WaitCursor.Show())
                {
                    cc.Model.GetUndoManager().StartTransaction();
                    // Set only after StartTransaction returns, so an exception from
                    // StartTransaction itself causes no rollback.
                    transactionOpen = true;
                    mPart.Rotate180Deg();
                    // Cleared before CommitTransaction, so an exception thrown by the commit is
                    // reported without a rollback.
                    transactionOpen = false;
                    cc.Model.GetUndoManager().CommitTransaction();
                }

                // Success is recorded only after the commit has returned.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.SUCCESS;
                FireCommandEnded();
            }
            catch (Exception ex)
            {
                if (transactionOpen)
                {
                    cc.Model.GetUndoManager().RollbackTransaction();
                }
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FAILURE;
                FireCommandEnded();
            }
            // The return value is true in every case; callers learn the outcome from
            // commandMessage.MessageType.
            return true;
        }
    }
}
