/*
 * Command that reuses the screw-channel axis view rotation of its base class for the occlusal
 * side. It passes PartSide.Occlusal to the base, sets its own localized pop-up messages, and
 * caches its menu label.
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
    public sealed class SetViewToScrewChannelAxisOcclusal : SetViewToScrewChannelAxis
    {
        private static LocString mLabel;

        public SetViewToScrewChannelAxisOcclusal()
            : base(PartSide.Occlusal)
        {
            // These settings run after the base constructor and replace any message texts it set.
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToScrewChannelAxisOcclusal_MainMessage", "View rotated to screwchannel occlusal side.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToScrewChannelAxisOcclusal_ErrorMessage", "Could not rotate view to screwchannel occlusal side.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.PopUp;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is built lazily once and kept in a static field that all instances share.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_ScrewChannel_SetViewToAxisOcclusal", "Rotate view to screwchannel axis occlusal side");
            }
            return mLabel;
        }
    }
}
