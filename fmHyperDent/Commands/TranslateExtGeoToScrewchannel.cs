/*
 * Defines a command that adjusts interface geometry against a part by translation only. The
 * constructor passes the nested part, the screw channel and the translation mode to the base
 * adjustment command, then sets the prompts that guide the user's two surface clicks and the
 * message shown on success. A static, lazily built label is shared by every instance.
 */
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Forms;
using fmInterfaceBase.Graphics;
using fmInterfaceBase.Placement;
using fmInterfaceBase.Placement.Detection;
using Sylenix.Graphic.Scene;

namespace fmHyperDent.Commands
{
    public sealed class TranslateExtGeoToScrewchannel : AdjustExtGeoToInterface
    {
        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is built on the first call and then reused by every later call, because
            // the field is static.
            if (mLabel == null)
            {
                mLabel = new LocString("Command_TranslateExtGeoToScrewchannel_Label", "Translate interface geometry on axis to adjust a surface with an interface from part");
            }

            return mLabel;
        }

        /// <summary>
        /// The transformation type is fixed to Translation here, so callers choose only the part
        /// and the channel.
        /// </summary>
        public TranslateExtGeoToScrewchannel(NestedPart nPart, ScrewChannel sChannel)
            : base (nPart, sChannel, TransformationType.Translation)
        {
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_TranslateExtGeoToScrewchannel_UserInteract", "Click on surface from interface geometry");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_TranslateExtGeoToScrewchannel_Support", "Click on interface surface from part");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_TranslateExtGeoToScrewchannel_Success", "Interface geometry translated on axis");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.LevelWarning;
            
        }
    }
}
