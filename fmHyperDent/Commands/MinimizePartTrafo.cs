using System;
using InfoBox;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Base for the tilt commands that let the kernel optimise the selected part in one undo step,
    /// kept only where Minimize reports a change.
    /// </summary>
    public abstract class MinimizePartTrafo : PartTrafo
    {
        /// <summary>
        /// Runs the kernel's optimisation on mPart; false when it did nothing.
        /// </summary>
        protected abstract bool Minimize();

        public override bool Execute(CommandContext cc)
        {
            try
            {
                bool done;
                using (WaitCursor.Show())
                {
                    cc.Model.GetUndoManager().StartTransaction();
                    done = Minimize();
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
