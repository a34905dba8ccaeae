/*
 * Resets the nesting transformation of the user's nested parts, preferring focused parts over
 * selected ones. The outcome goes into the inherited command message, and the command-ended signal
 * then fires. Exceptions are shown in a message box and mark the message as an error.
 */
using System;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using InfoBox;
using System.Collections.Generic;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Retrieves nested parts from command context and resets their nesting transformations.
    /// </summary>
    public sealed class DeletePartNestingTransformations : DeletePartTransformations
    {
        public override bool Execute(CommandContext cc)
        {
            try {
                List<NestedPart> nestedParts = cc.AtLeastOneFreeObjectFocused<NestedPart>();

                // Selected parts are used only when no part is focused.
                if ((nestedParts == null) || nestedParts.Count == 0) {
                    nestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                }
                foreach (NestedPart nestedPart in nestedParts) {
                    if (nestedPart == null) continue;
                    // A newly constructed matrix replaces each part's transformation.
                    nestedPart.NestingTransformation = new Sylenix.Geo.Matrix3d();
                    // With an empty list this never runs, so the message type stays as it was.
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Updated;
                }
            } catch (Exception exc) {
                LocString caption = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(exc.Message,
                                       caption.GetString(),
                                       InformationBoxButtons.OK,
                                       InformationBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }

            // Signal that this command is ended.
            FireCommandEnded();

            // This returns true even after an error, so callers read failure from the message
            // type.
            return true;
        }
    }
}
