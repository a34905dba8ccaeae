/*
 * Turns the view to look along the normal of the working surface that the running command edits.
 * The surface is found by reflection on the current command's WorkingSurfaceEditControl property,
 * so this command is available only while such a command runs. PreExecute keeps the surface, and
 * Execute sets the view direction with the SetViewToScrewChannelAxis helper and ends at once.
 */
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;

using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Turns the view frontally to the working surface of the running drawing command (the
    /// commands that draw on a working surface show it as their WorkingSurfaceEditControl).
    /// </summary>
    public class RotateViewToSurface : Command {
        private WorkingSurface mSurface;
        private static LocString mLabel;

        public RotateViewToSurface() {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc) {
            if(mLabel == null)
                mLabel = new LocString("Command_RotateViewToSurface_Label", "Rotate view to drawing surface");
            return mLabel;
        }

        private static WorkingSurface GetRunningSurface() {
            Command current = CommandHandler.GetInstance().CurrentCommand;
            // Looks up a public property by name on the running command's type. No current
            // command, no such property, or a value that is not a WorkingSurfaceEditControl all
            // give null.
            object control = current?.GetType().GetProperty("WorkingSurfaceEditControl")?.GetValue(current, null);
            return (control as WorkingSurfaceEditControl)?.Surface;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            return cc != null && cc.Scene != null && GetRunningSurface() != null;
        }

        public override bool PreExecute(CommandContext cc) {
            // Read once here, so Execute uses the surface that was running when this command
            // started.
            mSurface = GetRunningSurface();
            return mSurface != null && cc.Scene != null;
        }

        public override bool Execute(CommandContext cc) {
            SetViewToScrewChannelAxis.SetViewDirection(cc.Scene, mSurface.PlaneNormal);
            FireCommandEnded();
            return true;
        }
    }
}
