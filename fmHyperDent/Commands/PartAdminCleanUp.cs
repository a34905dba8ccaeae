/*
 * Removes all invalid references from the part status collection through a fresh
 * PartStatusManager. The command is always executable and runs without an undo transaction.
 */
using System;

using InfoBox;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Views;
using Sylenix.FI;
using Sylenix.FI.Logging;

namespace fmHyperDent.Commands
{
    public sealed class PartAdminCleanUp : Command
    {
        private static LocString mLabel;

        public PartAdminCleanUp() : base()
        {
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Extras_PartAdmin_CleanUp", "Clean up part administration collection");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                PartStatusManager partAdmin = new PartStatusManager();
                if (partAdmin != null)
                {
                    // Any exception from the cleanup is shown in an error message box instead of
                    // being propagated.
                    partAdmin.RemoveAllInvalidReferences();
                }
            }
            catch (Exception ex)
            {
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Reached on both success and failure, so listeners are always told that the command
            // ended; Execute always returns true.
            FireCommandEnded();

            return true;
        }
    }

}
