/*
 * A tilt command whose optimisation step asks the part to reduce its inclinations relative to +Z.
 * The undo transaction, the wait cursor and the result message come from MinimizePartTrafo.
 */
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Tilts the selected part so that its inclinations towards the tool axis (Z) are as small as
    /// the kernel's inclination optimisation makes them.
    /// </summary>
    public sealed class MinimizeInclination : MinimizePartTrafo
    {
        private static LocString mLabel;

        public MinimizeInclination() : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeInclination_ErrorMessage", "Part inclination could not be minimized.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeInclination_MainMessage", "Part inclination minimized.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_MinimizeInclination", "Minimize inclination");
            }
            return mLabel;
        }

        protected override bool Minimize()
        {
            // The vector (0, 0, 1) is the positive Z axis. A false result makes the base roll back
            // the undo transaction and report failure.
            return mPart.OptimizeInclinationsFor(new Vector3d(0, 0, 1));
        }
    }
}
