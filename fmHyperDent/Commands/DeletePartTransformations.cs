/*
 * Resets the placement of parts by replacing two matrices on each target with default-constructed
 * Matrix3d instances. Focused parts are the targets; the selection is used only when nothing is
 * focused. PreExecute repeats CanBeExecuted, so Execute runs only when either source holds a free
 * part.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Resets the base and nesting transformations of the focused parts, or of the selected ones
    /// when none is focused.
    /// </summary>
    public class DeletePartTransformations : Command
    {
        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_DeleteTransformations", "Reset part transformations");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;
            // A null focused list compares false against 0, so only a selection can enable the
            // command then.
            return cc.IsAtLeastOneFreeObjectSelected<NestedPart>() || cc.AtLeastOneFreeObjectFocused<NestedPart>()?.Count > 0;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                List<NestedPart> nestedParts = cc.AtLeastOneFreeObjectFocused<NestedPart>();
                // Focus takes precedence. Selected parts are ignored whenever at least one part is
                // focused.
                if (nestedParts == null || nestedParts.Count == 0)
                    nestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

                foreach (NestedPart nestedPart in nestedParts)
                {
                    // Entries without a Part are skipped. MessageType becomes Updated only if at
                    // least one part was actually reset.
                    if (nestedPart?.Part == null) continue;
                    // Both the Part's base transformation and the NestedPart's nesting
                    // transformation are replaced, which clears the whole placement.
                    nestedPart.Part.BaseTransformation = new Sylenix.Geo.Matrix3d();
                    nestedPart.NestingTransformation = new Sylenix.Geo.Matrix3d();
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Updated;
                }
            }
            catch (Exception exc)
            {
                LocString caption = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(exc.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }
            FireCommandEnded();
            return true;
        }
    }
}
