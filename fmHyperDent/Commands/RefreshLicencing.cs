/*
 * Refreshes the licensing of the loaded model by calling hyperDENT.refreshLC under a wait cursor,
 * and shows any exception in an error message box.
 */
using System;
using fmInterfaceBase.Commands;
using Sylenix.Utils;
using InfoBox;
using fmInterfaceBase;
using fmInterfaceBase.Components;


namespace fmHyperDent.Commands
{
    /// <summary>
    /// Refreshes the licencing of the current model.
    /// </summary>
    public sealed class RefreshLicencing : Command
    {
        private static LocString mLabel;

        public RefreshLicencing()
        {
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Extras_Licencing_Refresh", 
                  "Refresh licencing");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Always enabled; the check for a loaded model is done inside Execute, which does
            // nothing when no model is present.
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                if (cc != null && cc.Model != null)
                {
                    // The using block restores the normal cursor even if the refresh throws.
                    using (WaitCursor.Show())
                    {
                        Sylenix.Dental.hyperDENT.refreshLC(cc.Model);
                    }
                }
            }
            catch (Exception ex)
            {
                LocString strTitle = 
                    new LocString("Msg_Title_Error", 
                              "Error");

                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, 
                    new object[] { strTitle.GetString(), 
                                   InformationBoxButtons.OK, 
                                   InformationBoxIcon.Error });
            }

            // Reached on every path, including after an error, and the method returns true in all
            // cases; the command message type is not set to an error here.
            FireCommandEnded();

            return true;
        }


    }
}
