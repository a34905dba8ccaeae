/*
 * Opens the sintering pin panel when one free part is selected and that part permits connectors.
 * While the panel is open, the selection may change and pin placement stays available. A static
 * status icon tells whether that part has any pins yet.
 */
using System.Collections.Generic;
using System.Drawing;

using fmInterfaceBase.Commands;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Opens the sintering pin panel for a single selected part.
    /// </summary>
    public sealed class ShowOperationSinteringPinPanel : ShowOperation
    {
        /// <summary>
        /// Built lazily on the first GetLabel call and shared by all instances.
        /// </summary>
        private static Sylenix.Utils.LocString mLabel;

        public ShowOperationSinteringPinPanel()
        {
            // The panel can be interrupted by another command without being cancelled.
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mCanSelectionBeChanged = true;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_SetSinterPins", "Set sintering pins");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> List = base.GetValidCommandsInContext(cc);
            // Lets pins be placed while the panel stays open.
            List.Add(typeof(SetSinterPin));
            return List;
        }

        public static Bitmap GetStatusIcon(CommandContext cc)
        {
            Bitmap img = null;
            // A null part skips the status check, so img stays null and no icon is shown.
            NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();

            // The icon only appears once the part has a process status.
            if (part != null && part.ProcessStatus != ProcessActionType.NotSet)
            {
                // Zero pins shows "not set"; any count shows "set".
                if (part.CountSinterPins() == 0)
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusNotSet);
                else
                    img = fmInterfaceBase.Globals.GetImage(Globals.imageButtonStatusSet);
            }
            // Null means no icon, which is distinct from the "not set" image.
            return img;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Only a single selected part is accepted; a null result disables the command.
            NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();

            if (part != null)
            {
                // Pins are gated by the connector permission, not a separate pin flag.
                bool val = part.SetConnectorsAllowed;
                if (!val)
                    return false;
                return true;
            }

            return false;
        }

        public override bool Execute(CommandContext cc)
        {
            // Always returns true once the panel is inserted.
            InsertPanel(new OperationSinteringPinPanel(), false);

            return true;
        }
    }
}
