/*
 * Command that reuses the screw-channel axis view rotation of its base class for the cavity side.
 * It passes PartSide.Cavity to the base, sets its own localized pop-up messages, and caches its
 * menu label.
 */
using fmInterfaceBase.Commands;
using velteZo;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Utils;
using fmInterfaceBase.Commands.Conditions;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Commands
{
    public sealed class SetViewToScrewChannelAxisCavity : SetViewToScrewChannelAxis
    {
        private static LocString mLabel;

        public SetViewToScrewChannelAxisCavity()
            : base(PartSide.Cavity)
        {
            // These settings run after the base constructor and replace any message texts it set.
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToScrewChannelAxisCavity_MainMessage", "View rotated to screwchannel cavity side.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToScrewChannelAxisCavity_ErrorMessage", "Could not rotate view to screwchannel cavity side.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.PopUp;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is built lazily once and kept in a static field that all instances share.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_ScrewChannel_SetViewToAxisCavity", "Rotate view to screwchannel axis cavity side");
            }
            return mLabel;
        }
    }
}
