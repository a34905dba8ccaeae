using System;
using System.Windows.Forms;
using InfoBox;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using Sylenix.AppBase;
using Sylenix.Utils;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Deletes all sinter pins for the selected blank model.
    /// </summary>
    public sealed class DeleteAllSinterPinsForBlank : Command
    {
        #region attributes ---------------------------------------------------------------------------
        /// <summary>
        /// Created lazily on the first GetLabel call and shared by every instance, so the label
        /// object is built once per process.
        /// </summary>
        private static LocString mLabel = null;
        #endregion

        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public DeleteAllSinterPinsForBlank()
        {

        }
        #endregion

        #region static methods -----------------------------------------------------------------------
        /// <summary>
        /// Returns the name of the icon to display.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "DeleteAllSinterpins";
        }
        /// <summary>
        /// Returns the label for the toolbar icon.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterPin_DeleteAll","Delete all sintering pins");
            }
            return mLabel;
        }
        /// <summary>
        /// Returns true, if the command can be executed in the given context.
        /// This method is static because there should be no dependency on
        /// member variables for this method
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            // The blank may be missing from the context; the null-conditional below then leaves
            // nParts null and the command is disabled.
            BlankModel blank = cc.GetBlankModelFromContext();

            NestedPart[] nParts = blank?.GetParts();
            if (nParts != null && nParts.Length != 0)
            {
                // Enabled as soon as one part that is not deleted, not system locked and not user
                // locked still has a pin; locked or deleted parts never count.
                foreach (NestedPart nPart in nParts)
                {
                    if (nPart == null)
                        continue;

                    if (nPart.IsDeleted())
                        continue;

                    if (nPart.GetSystemLocked())
                        continue;

                    if (nPart.GetUserLocked())
                        continue;

                    // Returning here stops the scan at the first qualifying part, so the cost is
                    // at most one pass over the parts.
                    if (nPart.CountSinterPins() != 0)
                        return true;
                }
            }

            return false;
        }

        #endregion

        #region command methods ----------------------------------------------------------------------
        /// <summary>
        /// This method is called once before the command will be executed (Guidance Phase)
        /// </summary>
        public override bool PreExecute(CommandContext cc)
        {
            // Guards against starting the command when no pins would be removed, using the same
            // filter that Execute applies.
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }
        /// <summary>
        /// This method is called after the command has been executed (Final Phase)
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {

        }
        /// <summary>
        /// This method must be implemented by derived commands to perform the
        /// actions for the command.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // Nothing is touched when the user answers No; the command still ends normally and
                // reports success.
                if (UserVerification())
                {
                    // Execute filters the parts again, so a part that became locked or deleted
                    // after PreExecute is left alone.
                    BlankModel blank = cc?.GetBlankModelFromContext();

                    NestedPart[] nParts = blank?.GetParts();
                    if (nParts != null && nParts.Length != 0)
                    {
                        foreach (NestedPart nPart in nParts)
                        {
                            if (nPart == null)
                                continue;

                            if (nPart.IsDeleted())
                                continue;

                            // System-locked and user-locked parts keep their pins; only parts the
                            // user may edit are changed.
                            if (nPart.GetSystemLocked())
                                continue;

                            if (nPart.GetUserLocked())
                                continue;

                            // Skipping parts with a zero count avoids fetching an empty pin array.
                            if (nPart.CountSinterPins() == 0)
                                continue;

                            SinterPin[] sinterPins = nPart.GetSinterPins();
                            if (sinterPins != null && sinterPins.Length != 0)
                            {
                                foreach (SinterPin sinterPin in sinterPins)
                                {
                                    if (sinterPin == null)
                                        continue;

                                    // Pins are only marked deleted, not removed from the array, so
                                    // iterating the array while changing it stays valid.
                                    sinterPin.SetDeleted();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during confirmation or deletion is shown to the user instead of
                // propagating, and pins already marked before the failure stay marked.
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Runs on success, on cancel and after an error, so the command always signals its
            // end.
            FireCommandEnded();
            // Always true, even when the user declined or an exception was shown.
            return true;
        }
        /// <summary>
        /// User verification if it should be deleted or not.
        /// </summary>
        public bool UserVerification()
        {
            bool delete = true;
            
            Sylenix.AppBase.Application app = Sylenix.AppBase.Application.Instance;
            AppGlobals settings = app?.AppSettings;
            // A missing application, settings object or non-boolean stored value all fall back to
            // asking the user.
            bool deleteQuestion = settings?.GetValue("deleteSelectionQuestion") as bool? ?? true;
            if (deleteQuestion == true)
            {
                CheckState cs = CheckState.Indeterminate;
                InformationBoxResult result = Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Command_DeleteAllSinterpinsForBlank_AreYouSure", "Delete all sintering pins?"),
                                                                    out cs ,Globals.TranslatedAppName, InformationBoxButtons.YesNo, InformationBoxIcon.Question, InformationBoxCheckBox.DontShowAgain);
                delete = result == InformationBoxResult.Yes;
                // Ticking "don't show again" turns off the question for later runs, whatever the
                // answer was; later calls then delete without asking.
                if (cs == CheckState.Checked)
                {
                    settings?.SetValue("deleteSelectionQuestion", false);
                }
            }
            return delete;
        }
        #endregion
    }
}
