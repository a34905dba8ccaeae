using System;
using InfoBox;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Tilts the selected part so that the height it needs in the blank is as small as the
    /// kernel's height optimisation makes it.
    /// </summary>
    public sealed class MinimizeHeight : PartTrafo
    {
        private static LocString mLabel;

        public MinimizeHeight() : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeHeight_ErrorMessage", "Part height could not be minimized.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeHeight_MainMessage", "Part height minimized.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_MinimizeHeight", "Minimize height");
            }
            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                bool done;
                using (WaitCursor.Show())
                {
                    cc.Model.GetUndoManager().StartTransaction();
                    done = mPart.MinimizeRequiredHeight();
                    if (done)
                        cc.Model.GetUndoManager().CommitTransaction();
                    else
                        cc.Model.GetUndoManager().RollbackTransaction();
                }
                commandMessage.MessageType = done ? CommandMessage.MessageTypeEnum.SUCCESS : CommandMessage.MessageTypeEnum.FAILURE;
            }
            catch (Exception ex)
            {
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FAILURE;
            }
            FireCommandEnded();
            return true;
        }
    }
}
