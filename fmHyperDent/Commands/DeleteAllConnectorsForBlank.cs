/*
 * Deletes every connector of the blank in the current command context, after an optional
 * confirmation. CanBeExecuted enables the command only when some usable part still has connectors,
 * and PreExecute uses the same check as its gate. Execute asks UserVerification first, then hands
 * the blank and all of its parts to SuggestConnectors.DelAllConnectors. The static label and the
 * "deleteSelectionQuestion" application setting are the only state kept between calls.
 */
#region using_directives

using System;
using Sylenix.Dental;
using Sylenix.AppBase;
using Sylenix.Geo;
using Sylenix.Geo2d;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using InfoBox;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;

#endregion

namespace fmHyperDent.Commands
{

    public sealed class DeleteAllConnectorsForBlank : Command 
    {

        /// <summary>
        /// Shared across all instances; built on the first GetLabel call and reused afterwards.
        /// </summary>
        private static LocString mLabel;

        #region icon & tooltip

        public static string GetIconName(CommandContext cc)
        {
            return "DeleteAllConnectors";
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (null == mLabel)
            {
                mLabel = new LocString("Menu_Connector_DeleteAll", "Delete all connectors");
            }
            return mLabel;
        }

        #endregion icon & tooltip

        #region execute condition

        /// <summary>
        /// Returns true at the first part that is non-null, not deleted, not system- or user-locked
        /// and has at least one connector. For example, a locked part with 3 connectors plus an
        /// unlocked part with 0 gives false.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (null == cc)
                return false;

            // A null blank or an empty parts array falls through to false.
            var blank = cc.GetBlankModelFromContext(true);
            var parts = blank?.GetParts();
            if (null != parts && 0 != parts.Length)
            {
                foreach (var part in parts)
                {
                    if (null == part)
                    {
                        continue;
                    }
                    if (part.IsDeleted())
                    {
                        continue;
                    }
                    if (part.GetSystemLocked())
                    {
                        continue;
                    }
                    if (part.GetUserLocked())
                    {
                        continue;
                    }
                    if (0 == part.CountConnectors())
                    {
                        continue;
                    }

                    return true;
                }
            }

            return false;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;


            return true;
        }
        #endregion

        public override void PostExecute(CommandContext cc)
        {
        }

        /// <summary>
        /// Returns true even when the user declines or the deletion throws.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // Nothing is deleted unless UserVerification returns true.
                if (UserVerification())
                {
                    var blank = cc?.GetBlankModelFromContext(true);
                    var parts = blank?.GetParts();
                    // Every part of the blank is passed, including the ones that CanBeExecuted
                    // skipped.
                    var connectors = new Sylenix.Dental.SuggestConnectors();
                    connectors.DelAllConnectors(blank, parts);
                }
            }
            catch (Exception e)
            {
                // The exception message is shown in an error box and is not rethrown, so the
                // command still ends below.
                var locCaption = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(e.Message, locCaption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // Runs on success, on cancel and after an error alike.
            FireCommandEnded();
            return true;
        }


        /// <summary>
        /// Returns true without asking when the setting is stored as false. A missing setting
        /// counts as true, so the question is asked.
        /// </summary>
        public bool UserVerification()
        {
            var deleteSelectionQuestion = true;

            var app = Sylenix.AppBase.Application.Instance;
            var appsettings = app?.AppSettings;

            var question = appsettings?.GetValue("deleteSelectionQuestion");
            // The setting is converted to bool, so it may hold a boxed bool or its string form.
            var isQuestion = question != null ? Convert.ToBoolean(question) : true;
            if (isQuestion)
            {
                // Initial value only; the dialog sets the real state through the out parameter.
                var checkState = CheckState.Indeterminate;
                var result = Globals.ShowMessageBox(
                       MultiLanguageUtil.TranslateStringID("Command_DeleteAllConnectorsForBlank_AreYouSure", "Delete all connectors?"),
                        out checkState,
                       Globals.TranslatedAppName,
                       InformationBoxButtons.YesNo,
                       InformationBoxIcon.Question,
                       InformationBoxCheckBox.DontAskAgain);
                // Any result other than Yes, such as No or closing the box, cancels the deletion.
                deleteSelectionQuestion = (result == InformationBoxResult.Yes);
                // Ticking "don't ask again" stores false whether the answer was Yes or No. Later
                // calls then skip the dialog and always confirm.
                if (checkState == CheckState.Checked)
                {
                    if (appsettings != null)
                    {
                        appsettings.SetValue("deleteSelectionQuestion", false);
                    }
                }
            }
            return deleteSelectionQuestion;
        }
    }
}
