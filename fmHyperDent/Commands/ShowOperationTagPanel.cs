/*
 * Offers the "Set tags" panel as a command, adds CreateTag to the valid commands and lets the
 * selection change while the panel is open. It is enabled whenever the context's blank model has
 * at least one part, and executing it inserts an OperationTagPanel.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmHyperDent.Operations;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationTagPanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationTagPanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mCanSelectionBeChanged = true;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_SetTags", "Set tags");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> List = base.GetValidCommandsInContext(cc);
            List.Add(typeof(CreateTag));
            return List;
        }


        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            BlankModel blankModel = cc.GetBlankModelFromContext(true);
            NestedPart[] parts = blankModel?.GetParts();
            // Unlike the connector check, deleted and browser-hidden parts still count here. Only
            // a null model, a null array or an empty array disables the command.
            return (parts != null) && (parts.Length > 0);
        }

        public override bool Execute(CommandContext cc)
        {
            InsertPanel(new OperationTagPanel(), false);
            return true;
        }
    }
}
