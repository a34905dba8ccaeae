/*
 * Base for commands that transform exactly one selected nested part. PreExecute picks the part and
 * validates it, subclasses act on mPart in Execute, and PostExecute drops the reference.
 */
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using Sylenix.Dental;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{
    public class PartTrafo : Command
    {
        protected NestedPart mPart;
        protected DomainModel mModel;

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Exactly one free selected NestedPart is required; zero or several make the command
            // unavailable.
            return cc.AtLeastOneFreeObjectSelected<NestedPart>().Count == 1;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            else
            {
                mPart = cc.AtLeastOneFreeObjectSelected<NestedPart>()[0];
                // A null entry is reported as LOCKED and the command stops here.
                if (mPart == null)
                {
                    commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.LOCKED;
                    return false;
                }
                // Parts whose process status is NotCalculated are rejected with ERROR.
                if (mPart.ProcessStatus == ProcessStatus.NotCalculated)
                {
                    commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.ERROR;
                    return false;
                }

                // Kept for subclasses; ResetTilting uses it to roll back in its error path.
                mModel = cc.Model;
                return true;
            }
        }

        public override bool Execute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            mPart = null;
        }
    }
}
