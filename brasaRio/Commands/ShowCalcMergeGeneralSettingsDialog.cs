/*
 * Command that opens the general settings of the global application properties in a property-grid
 * dialog, with category icons and a restart warning. Execute edits the shared properties object
 * inside a transaction. GetImages and GetCategoryIconEvent supply the icons for the categories
 * shown in the dialog. Errors are reported in a message box rather than passed to the caller, and
 * the command always signals its end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using fmHyperDent;
using fmHyperDent.Commands;
using fmInterfaceBase;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using static fmInterfaceBase.PropertyGridBasePanel;
using InfoBox;

namespace brasaRio.Commands
{
    public class ShowCalcMergeGeneralSettingsDialog : ShowPropertySettingDialog
    {
        #region Public methods

        // Label action displayed in Xml menus
        public static string GetLabel(CommandContext cc)
        {
            return MultiLanguageUtil.TranslateStringID("Menu_Settings_General", "General...");
        }

        // Method to permit specific usage of that command
        public override bool Execute(CommandContext cc)
        {
            try
            {
                Sylenix.Dental.Properties props = Sylenix.Dental.AppGlobals.Instance();
                // Without the global properties object no dialog is shown, but the command still
                // ends normally below.
                if (props != null)
                {
                    // The wait cursor covers only building the dialog. It is disposed explicitly
                    // before the modal dialog appears, so the user does not see a busy cursor
                    // while editing.
                    using (WaitCursor wc = WaitCursor.Show())
                    {
                        using (fmHyperDent.PropertyGridDialog dlg = new fmHyperDent.PropertyGridDialog(props, "Form_Settings_General", "General settings", true, false, false, false, false, null, CategoryFilter.None, null))
                        {
                            using (fmInterfaceBase.Globals.SetFormIcon(dlg, "ShowCalcMergeGeneralSettingsDialog.bmp"))
                            {
                                wc.Dispose();
                                // Position and size are restored under the key "settingsDialog",
                                // falling back to the standard big dialog size. They are saved
                                // under the same key after the dialog closes.
                                DialogUtil.InitDialogPositionAndSize("settingsDialog", dlg, -1, -1, fmInterfaceBase.Globals.StandardBigDialogWidth, fmInterfaceBase.Globals.StandardBigDialogHeight, Sylenix.Dental.AppGlobals.Instance(), false);

                                // This must run before the dialog is shown so the categories
                                // already have their icons. It relies on GetImages and
                                // GetCategoryIconEvent below.
                                InitCategoryIcons(dlg);

                                // The transaction opens only after setup, so edits made in the
                                // grid can be undone. Any result other than OK, including closing
                                // the window, rolls them back, and OK commits them.
                                props.StartTransaction();
                                try
                                {
                                    DialogResult dialogResult = DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());
                                    if (dialogResult != DialogResult.OK)
                                    {
                                        props.RollbackTransaction();
                                    }
                                    else
                                    {
                                        props.CommitTransaction();
                                    }
                                }
                                finally
                                {
                                    //undo local changes
                                    props.RollbackTransaction();
                                }

                                DialogUtil.SaveDialogPositionAndSize("settingsDialog", dlg, Sylenix.Dental.AppGlobals.Instance());

                                // The flag is null-checked before the cast because a missing value
                                // would make the cast throw. Only a true value shows the warning.
                                if (((props.GetValue("restartrequired") != null) && (bool)props.GetValue("restartrequired")))
                                {
                                    LocString titleString = new LocString("Msg_Title_Warning", "Warning");
                                    LocString messString = new LocString("Msg_RestartRequired", "These changes require a restart of the application.\n\nPlease save your changes, close and restart hyperDENT");
                                    fmInterfaceBase.Globals.ShowMessageBox(messString.GetString(), titleString.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is shown in an error box
                // instead of leaving the command.
                LocString titleString = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, titleString.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // This is reached on success and on error, so the command framework is always told the
            // command finished. Execute always returns true.
            FireCommandEnded();

            return true;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Maps the icon keys used by GetCategoryIconEvent to their loaded images. The keys must
        /// stay identical in both methods.
        /// </summary>
        protected override Dictionary<string, System.Drawing.Bitmap> GetImages()
        {
            return new Dictionary<string, System.Drawing.Bitmap>()
            {
                { "miscellaneous", LoadPreFilteredIcon("miscellaneous.png") },
                { "calculation", LoadPreFilteredIcon("calculation.png") }
            };
        }

        /// <summary>
        /// Categories are matched by their translated display names. A category whose name differs
        /// from the current translation, or any other category, gets no icon (null).
        /// </summary>
        protected override System.Drawing.Image GetCategoryIconEvent(CategoryItem cItem)
        {
            if ((cItem != null) &&
                (cItem.ItemName != null) &&
                (!cItem.ItemName.Equals(string.Empty)))
            {
                if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_misc", "Miscellaneous")))
                {
                    return GetCategoryIcon("miscellaneous");
                }
                else if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_calculation", "Calculation")))
                {
                    return GetCategoryIcon("calculation");
                }
            }

            return null;
        }
        #endregion
    }
}
