/*
 * Specializes AdjustExtGeoToInterface for the point-rotation transformation. Going by its prompts,
 * the user clicks a point on the interface geometry surface and then an interface flank on the
 * part. Only the transformation type, the message texts and the label are set here; picking and
 * rotation are handled by the base class.
 */
using System.Linq;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Manager;
using fmInterfaceBase.Actions;
using Sylenix.Utils;

using Sylenix;
using Sylenix.Logging;

using Sylenix.Graphics;
using Sylenix.Interaction.Base;

using Sylenix.Geometry;
using Sylenix.Scene;

using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class RotatePointExtGeoToScrewchannel : AdjustExtGeoToInterface
    {

        /// <summary>
        /// Created on the first GetLabel call and then shared by all callers; the context argument
        /// is not used.
        /// </summary>
        private static LocString mLabel = null;

        public RotatePointExtGeoToScrewchannel(NestedPart nPart, ScrewChannel sChannel)
            : base(nPart, sChannel, AdjustExtGeoToInterface.TransformationType.RotationPoint)
        {
            // Message texts are set up for a locate interaction with immediate update. The user
            // interaction text names the first pick and the support text names the second pick.
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePointExtGeoToScrewchannel_UserInteract",
                                                                                        "Click on point from interface geometry surface");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePointExtGeoToScrewchannel_Support",
                                                                                "Click on interface flank from part");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePointExtGeoToScrewchannel_Success",
                                                                                "Interface geometry rotated around axis");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.LOCATE_MESSAGE;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (null == mLabel)
            {
                mLabel = new LocString("Command_RotatePointExtGeoToScrewchannel_Label",
                                       "Use points to rotate interface geometry on axis to adjust with an interface from part");
            }
            return mLabel;
        }

    }

}
