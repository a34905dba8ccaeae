using System;
using System.Windows.Forms;
using System.Collections.Generic;

using InfoBox;
using fmGraphics;

using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Slots;

namespace fmHyperDent.Commands
{
    using fmUtils;
    using fmUtils.AppLogic;

    using fmGeo;
    using Sylenix.Utils;
    using Sylenix.Dental;
    using Sylenix.AppBase;

    /// <summary>
    /// Accessible command to show a dialog for loading a blank
    /// </summary>
    public sealed class ShowOpenBlankDialog : Command
    {
        #region member variables

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOpenBlankDialog()
        {
            // The command may be interrupted by another command, and an interruption leaves it
            // running rather than cancelling it.
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created once and shared by every instance, since the field is static.
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Form_Dialog_LoadBlank", "Choose blank");
            }
            return mLabel;
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Reads cc.Model with no null check on cc, so this must not be called with a null
            // context, unlike GetLabel.
            return (cc.Model != null && cc.Model.LoadBlankAllowed());
        }

        #endregion

        #region virtual functions


        /// <summary>
        /// Get commands that are valid in conjunction
        /// with this comamnd in the current context
        /// </summary>
        /// <param name="cc">the Context that may contain commands</param>
        /// <returns>A list of types, null if none</returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            // Adds to the base list, so these blank and project commands stay valid while this
            // dialog command runs.
            List<Type> list = base.GetValidCommandsInContext(cc);

            list.Add(typeof(LoadBlank));
            list.Add(typeof(SaveBlank));
            list.Add(typeof(SaveProject));
            list.Add(typeof(SaveProjectCopy));

            return list;
        }

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            fmHyperDentForm form = Globals.GetApplicationForm(
                );

            if (form != null && cc != null)
            {
                try
                {
                    ModelDatabaseManager mdm = new ModelDatabaseManager();

                    bool dbOk = true;
                    // When the model database reports content, the full blank browser opens;
                    // otherwise a blank is created without blank administration. dbOk is always
                    // true, so only the database query decides.
                    if (mdm.ContainsAnything(
                        false, null, false, false, null, false, 0.0, 0.0, false, null, false,
                        string.Empty, false, true, false, false, true) && dbOk
                       )
                    {
                        using (OpenBlankDialog dlg =
                            new OpenBlankDialog(OpenBlankDialog.LoadMode.LoadBlank))
                        {
                            // The icon scope is disposed before the dialog, since it is nested
                            // inside the dialog's using block.
                            using (fmInterfaceBase.Globals.SetFormIcon(dlg, this.GetType().Name))
                            {
                                // Position and size are restored under the key
                                // "projectfilesDialog" before showing and saved under the same key
                                // afterwards; -1, -1 leave the position to the saved or default
                                // value.
                                DialogUtil.InitDialogPositionAndSize(
                                    "projectfilesDialog", dlg,
                                    -1, -1, fmInterfaceBase.Globals.StandardBigDialogWidth,
                                    fmInterfaceBase.Globals.StandardBigDialogHeight);

                                DialogUtil.ShowModalDialog(dlg, form);

                                DialogUtil.SaveDialogPositionAndSize(
                                    "projectfilesDialog", dlg);
                            }
                        }
                    }
                    else
                    {
                        using (NewBlankDialogNoBlankAdmin dlg =
                            new NewBlankDialogNoBlankAdmin())
                        {
                            using (fmInterfaceBase.Globals.SetFormIcon(
                                dlg, "ShowOpenBlankDialog.bmp"))
                            {
                                DialogUtil.ShowModalDialog(dlg, form);
                            }
                        }
                    }

                    // Runs after either dialog closes, so the background text reflects whatever
                    // blank was chosen or created.
                    form.UpdateBackgroundText();
                }
                catch (Exception x)
                {
                    LocString header = new LocString(
                        "Msg_Title_Error", "Error");

                    fmInterfaceBase.Globals.ShowMessageBox(x.Message,
                        header.GetString(), InformationBoxButtons.OK,
                        InformationBoxIcon.Error);
                }
            }

            // Always raised, even when the form or context was missing, so the command handler
            // sees the command finish.
            FireCommandEnded();
            return true;
        }
        #endregion
    }
}
