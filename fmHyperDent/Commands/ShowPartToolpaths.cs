/*
 * Hands the one selected part to hyperDENT.LaunchHyperVIEW when toolpaths exist for it. The
 * condition is that exactly one part is selected, it is not deleted and GetToolPathsExist is true.
 * PreExecute only repeats CanBeExecuted, and Execute checks the condition again before launching.
 */
using Sylenix.Dental;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class ShowPartToolpaths : Command
    {
        private static Sylenix.Utils.LocString mLabel;

        public ShowPartToolpaths()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Menu_Part_ShowToolpaths", "Show toolpaths");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            var parts = cc.AtLeastOneObjectSelected<NestedPart>();
            if ((parts.Count == 1) && (!parts[0].IsDeleted()) && (parts[0].GetToolPathsExist()))
                return true;
            return false;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        /// <summary>
        /// Overridden with an empty body, so nothing runs after execution here.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                var parts = cc.AtLeastOneObjectSelected<NestedPart>();

                // Repeats the CanBeExecuted condition. If it fails, the command ends and returns
                // false without launching.
                if ((parts.Count == 1) && (!parts[0].IsDeleted()) && (parts[0].GetToolPathsExist()))
                    hyperDENT.LaunchHyperVIEW(parts[0]);
                else
                {
                    FireCommandEnded();
                    return false;
                }
            }
            catch (System.Exception e)
            {
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            FireCommandEnded();
            return true;
        }
    }
}
