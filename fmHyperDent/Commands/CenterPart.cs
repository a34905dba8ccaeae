/*
 * Centers the selected free nested parts on the selected blank. Execute hands the blank type, its
 * X/Y/Z scaling and the parts to a SuggestPartPositions instance. It then runs that instance's
 * move-to-center step inside an undo transaction. A failure rolls the transaction back and is
 * rethrown to the outer handler, which shows it in a message box. Once past its early checks,
 * Execute returns true, so the outcome reaches the caller through commandMessage.MessageType.
 */
using System;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class CenterPart : Command
    {
        private static LocString mLabel;

        public CenterPart()
        {
            // set command message
            this.commandMessage.UpdateImmediately = false;
            this.commandMessage.LockMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            this.commandMessage.ErrorMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Command_CenterPart_ErrorMessage", "Part could not be centered.");
            this.commandMessage.SuccessMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Command_CenterPart_MainMessage", "Part centered.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // Built on first request and kept in a static field, so all instances share one label.
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_CenterPart", "Center part");
            }
            return mLabel;
        }
        public override bool PreExecute(CommandContext cc)
        {
            if (cc == null) return false;
            return cc.IsAtLeastOneFreeObjectSelected<NestedPart>();
        }
        public override bool Execute(CommandContext cc)
        {
            try
            {
                var selectedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                // Returns false when there is no part or no blank type, before any transaction
                // starts or the end event fires.
                if (selectedParts == null || selectedParts.Count == 0) { return false; }
                var blank = cc.Blank_Selected();
                var blankType = blank?.Type;
                if (blankType == null) { return false; }

                var model = cc==null?null: cc.Scene;
                // With no scene, a default-constructed Matrix3d is used as the view matrix.
                var viewMatrix = model==null ? new Sylenix.Geo.Matrix3d() : model.GetAddViewMatrix();

                var sptp = new SuggestPartPositions();

                sptp.SetSelectedBlankType( blankType );
                sptp.SetSelectedScaleInfo(blank.ScalingX, blank.ScalingY, blank.ScalingZ);
                sptp.SetSelectedParts(selectedParts.ToArray());
                cc.Model?.GetUndoManager()?.StartTransaction();
                try
                {
                    sptp.ApplyMoveToBlankCenter(viewMatrix);
                }
                catch
                {
                    // The rollback comes before the rethrow, so the partial move is undone before
                    // the outer catch reports the error.
                    cc.Model?.GetUndoManager()?.RollbackTransaction();
                    throw;
                }
                cc.Model?.GetUndoManager()?.CommitTransaction();

                // Set only after the commit; the error path sets Error instead.
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.UpdateAndFinish;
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
