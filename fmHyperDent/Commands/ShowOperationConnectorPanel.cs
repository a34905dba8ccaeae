/*
 * Offers the "Set connectors" operation panel as a command. It is enabled when the context's blank
 * model has a blank and at least one part that is neither deleted nor hidden from the browser.
 * GetStatusIcon shows whether one selected part with a set process status has any connectors yet.
 * Executing inserts an OperationConnectorPanel, and while it is open the connector, traverse,
 * suggestion and sinter-frame commands are valid and the selection may change.
 */
using System.Collections.Generic;
using System.Drawing;

using fmInterfaceBase.Commands;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationConnectorPanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationConnectorPanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mCanSelectionBeChanged = true;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_SetConnectors", "Set connectors");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            var list = base.GetValidCommandsInContext(cc);

            list.Add(typeof(SetConnector));
            list.Add(typeof(SetTraverse));
            list.Add(typeof(SuggestConnectors));
            list.Add(typeof(SetSinterFrame));
            return list;
        }

        /// <summary>
        /// Returns null, meaning no icon, when ExactlyOneFreeObjectSelected yields no part or the
        /// part's ProcessStatus is NotSet. Otherwise a connector count of zero picks the not-set
        /// image, and one or more picks the set image.
        /// </summary>
        public static Bitmap GetStatusIcon(CommandContext cc)
        {
           Bitmap img = null;
           NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();

            if (part != null && part.ProcessStatus != ProcessActionType.NotSet)
            {
                if (part.CountConnectors() == 0)
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusNotSet);
                else
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusSet);
            }
            return img;
        }


        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            BlankModel blankModel = cc.GetBlankModelFromContext(true);
            Blank blank = blankModel?.GetBlank();

            // A blank model without a blank disables the command even when it holds parts.
            if (blank == null)
                return false;

            // One part that is not deleted and is shown in the browser is enough, so the loop
            // breaks at the first one. A null or empty part array leaves the result false.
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

            InsertPanel(new OperationConnectorPanel(), false);

            return true;
        }
    }
}
