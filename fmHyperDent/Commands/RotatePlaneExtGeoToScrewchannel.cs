/*
 * Specializes AdjustExtGeoToInterface for the plane-rotation transformation. Going by its prompts,
 * the user picks a surface on the interface geometry first and then an interface flank surface on
 * the part. Only the transformation type, the message texts and the label are set here; picking
 * and rotation are handled by the base class.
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
    public sealed class RotatePlaneExtGeoToScrewchannel : AdjustExtGeoToInterface
    {

        /// <summary>
        /// Created on the first GetLabel call and then shared by all callers; the context argument
        /// is not used.
        /// </summary>
        private static LocString mLabel = null;

        public RotatePlaneExtGeoToScrewchannel(NestedPart nPart, ScrewChannel sChannel)
            : base(nPart, sChannel, AdjustExtGeoToInterface.TransformationType.RotationPlane)
        {
            // Message texts are set up for a locate interaction with immediate update. The user
            // interaction text names the first pick and the support text names the second pick.
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePlaneExtGeoToScrewchannel_UserInteract",
                                                                                        "Click on surface from interface geometry");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePlaneExtGeoToScrewchannel_Support",
                                                                                "Click on interface flank surface from part");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_RotatePlaneExtGeoToScrewchannel_Success",
                                                                                "Interface geometry rotated around axis");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.LOCATE_MESSAGE;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (null == mLabel)
            {
                mLabel = new LocString("Command_RotatePlaneExtGeoToScrewchannel_Label",
                                       "Use surface normals to rotate interface geometry on axis to adjust with an interface from part");
            }
            return mLabel;
        }

    }

}
