/*
 * Deletes the buccal direction of the one selected free nested part. It runs only with a context
 * that has a Model and a ModelView and exactly one free NestedPart selected. An exception is shown
 * in a message box and sets the Error message type.
 */
using System;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class DeleteBuccalDir : Command
    {
        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Command_DeleteBuccalDir_Label", "delete buccal direction");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null || cc.ModelView == null) return false;
            if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>()) return false;
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) { return false; }
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                var selectedNestedPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
                // A selection with no Part ends the command with Finish and returns false.
                if (selectedNestedPart == null || selectedNestedPart.Part == null)
                {
                    this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Finish;
                    FireCommandEnded();
                    return false;
                }

                // The success path returns right after firing the end event and leaves the message
                // type unchanged.
                selectedNestedPart.DeleteBuccalDir();

                FireCommandEnded();
                return (true);
            }
            catch (Exception ex)
            {
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;                var locString_Title_Error = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, locString_Title_Error.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            // Reached only after an exception; the command still returns true.
            FireCommandEnded();
            return true;
        }
    }
}
