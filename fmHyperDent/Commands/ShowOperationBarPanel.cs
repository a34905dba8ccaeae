/*
 * Offers the "Set bars" operation panel as a command. It is enabled by a single selected free part
 * that is not deleted and is shown in the browser. Executing it inserts an OperationBarPanel, and
 * SetBar, SetCircleBar and SetEllipticBar are added to the commands valid while the panel is open.
 */
using System.Collections.Generic;

using fmInterfaceBase.Commands;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationBarPanel : ShowOperation
    {
        /// <summary>
        /// Created on the first GetLabel call and then shared by every instance, because the field
        /// is static.
        /// </summary>
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationBarPanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_SetBars", "Set bars");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            var list = base.GetValidCommandsInContext(cc);

            list.Add(typeof(SetBar));
            list.Add(typeof(SetCircleBar));
            list.Add(typeof(SetEllipticBar));
            return list;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            bool valid = false;
            // The one part is wrapped in a one-item list, so the loop below runs once. The check
            // is true only if that part is non-null, not deleted and shown in the browser.
            NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();

            var parts = new List<NestedPart> { part };

            if (parts != null)
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;

                    if (p.IsDeleted())
                        continue;

                    if (!p.ShowInBrowser)
                        continue;

                    valid = true;
                    break;
                }

            return valid;
        }

        public override bool Execute(CommandContext cc)
        {
            // This panel passes true as the second argument, as do the support-structure and
            // laser-sintering template panels. The connector, tag, template and new tilt panels
            // pass false.
            InsertPanel(new OperationBarPanel(), true);
            return true;
        }
    }
}
