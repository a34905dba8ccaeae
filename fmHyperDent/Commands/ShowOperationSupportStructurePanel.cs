/*
 * Offers the "Set support structures" laser-sintering panel as a command and adds
 * SetSupportStructure to the commands valid while it is open. It is enabled under the same rule as
 * the connector command: the context's blank model must have a blank and at least one part that is
 * not deleted and is shown in the browser. Executing inserts an OperationSupportStructurePanel and
 * reports success.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmHyperDent.Operations.LaserSintering;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationSupportStructurePanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationSupportStructurePanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("LaserSintering_SetSupportStructures", "Set support structures");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            // Keeps every command the base returns and appends to that list.
            List<System.Type> List = base.GetValidCommandsInContext(cc);
            List.Add(typeof(SetSupportStructure));
            return List;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            BlankModel blankModel = cc.GetBlankModelFromContext(true);
            Blank blank = blankModel?.GetBlank();

            // Without a blank the command stays disabled even if the model has parts.
            if (blank == null)
                return false;

            // Set by the first part that is not deleted and is visible. For example, parts
            // [deleted, hidden, visible] give true at the third.
            bool atLeastOnePartVisible = false;
            NestedPart[] parts = blankModel?.GetParts();

            if (parts != null)
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;

                    if (p.IsDeleted())
                        continue;

                    if (!p.ShowInBrowser)
                        continue;

                    atLeastOnePartVisible = true;
                    break;
                }

            return atLeastOnePartVisible;
        }

        public override bool Execute(CommandContext cc)
        {
            InsertPanel(new OperationSupportStructurePanel(), true);

            return true;
        }
    }
}
