/*
 * Offers the laser-sintering "Choose template" panel as a command. It is enabled when at least one
 * selected free part allows a template to be set, and executing it inserts an
 * OperationLaserSinteringTemplatePanel. It uses the same label key and text as
 * ShowOperationTemplatePanel but keeps its own static cache.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmHyperDent.Operations.LaserSintering;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationLaserSinteringTemplatePanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationLaserSinteringTemplatePanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Dialog_Template", "Choose template");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // The first non-null part with SetTemplateAllowed returns true at once. A null list,
            // or no such part, gives false.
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
            this.InsertPanel(new OperationLaserSinteringTemplatePanel(), true);
            return true;
        }
    }
}
