/*
 * Offers the "Choose template" panel as a command for a selected blank. CanBeExecuted needs the
 * blank to be selected and at least one selected free part that allows a template. GetStatusIcon
 * shows whether each such part already has a usable mill strategy. Executing inserts an
 * OperationTemplatePanel, and the selection may change while it is open.
 */
using System.Collections.Generic;
using System.Drawing;

using fmInterfaceBase.Commands;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationTemplatePanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationTemplatePanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mCanSelectionBeChanged = true;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Dialog_Template", "Choose template");
            }
            return mLabel;
        }

        /// <summary>
        /// Parts that are null or do not allow a template are skipped and do not affect the icon.
        /// Any other part whose MillStrategy is null, invalid or has no parameters switches to the
        /// not-set image. For example, one part with a valid strategy that has parameters plus one
        /// part without a strategy gives not-set.
        /// </summary>
        public static Bitmap GetStatusIcon(CommandContext cc)
        {
            Bitmap img = null;
            List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            bool bShowDone = true;
            foreach (NestedPart part in parts)
            {
                if (part == null)
                    continue;

                if (!part.SetTemplateAllowed)
                    continue;

                MillStrategy mst = part.MillStrategy;
                if ((mst == null) || (!mst.IsValid()) || (!mst.HasParameters()))
                    bShowDone = false;
            }

            // With an empty selection no icon is returned, even though bShowDone is still true.
            if (parts.Count > 0)
            {
                if (bShowDone)
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusSet);
                else
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusNotSet);
            }

            return img;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Exits before the part list is read when the blank is not selected.
            if (!cc.Blank_IsSelected())
                return false;


            List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

            if (parts != null)
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;

                    if (!p.SetTemplateAllowed)
                        continue;

                    return true;
                }

            return false;
        }

        public override bool Execute(CommandContext cc)
        {
            InsertPanel(new OperationTemplatePanel(), false);
 
            return true;
        }
    }
}
