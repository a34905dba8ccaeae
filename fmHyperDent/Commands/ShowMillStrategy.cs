/*
 * Shows the milling strategy of a profile in a PropertyGridDialog. Execute fetches the strategy
 * through MillStrategyObjBuffer and passes it through the PasswordControl gate. It then shows the
 * dialog, editable unless read-only, and calls CommitChanges after OK on an editable dialog.
 * CommitChanges is virtual so derived commands can choose how the strategy goes back into the
 * profile. Every path through Execute fires FireCommandEnded.
 */
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmHyperDent.Settings.Panels;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Shows the milling strategy of a profile in a property dialog; OK takes the edits over into the profile.
    /// </summary>
    public class ShowMillStrategy : Command
    {
        protected MillStrategyProfile mProfile;
        protected MillStrategy mMillStrat;
        /// <summary>
        /// When true, the dialog gets the read-only setting and CommitChanges is never called, even
        /// after OK.
        /// </summary>
        protected bool mReadOnly;

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_ShowMillStrategy", "Milling strategy ...");
            }
            return mLabel;
        }

        public ShowMillStrategy(MillStrategyProfile profile, bool readOnly, bool fromSettings)
        {
            mProfile = profile;
            mReadOnly = readOnly;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Without a profile the command does not run at all.
            return mProfile != null;
        }

        public override bool Execute(CommandContext cc)
        {
            mMillStrat = new MillStrategyObjBuffer().GetMillingStrategyForAssign(mProfile);
            // A missing strategy, or a failed password check, ends the command with false before
            // any dialog opens.
            if (mMillStrat == null || !ShowMillStrategy.PasswordControl(mMillStrat, true, Globals.GetApplicationForm()))
            {
                FireCommandEnded();
                return false;
            }

            using (PropertyGridDialog dlg = new PropertyGridDialog(mMillStrat, "Form_Settings_MillStrategy", "Milling strategy",
                !mReadOnly, mReadOnly, false, false, false, null, PropertyGridBasePanel.CategoryFilter.ShowAll, null))
            {
                // The profile name is appended to the dialog title, as in "Milling strategy -
                // name".
                dlg.Text += " - " + mProfile.Name;
                // Nothing is assigned to the profile unless the dialog ends with OK and the
                // command is not read-only.
                if (DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm()) == DialogResult.OK && !mReadOnly)
                    CommitChanges();
            }

            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Takes the edited strategy over.
        /// </summary>
        protected virtual void CommitChanges()
        {
            mProfile?.AssignOverridden(mMillStrat, false);
        }

        /// <summary>
        /// A password-protected strategy is opened only with its password: the user is asked for
        /// it and the kernel checks it. A wrong password is told (where showMessage), Cancel
        /// keeps the strategy closed without a message.
        /// </summary>
        public static bool PasswordControl(MillStrategy strategy, bool showMessage, IWin32Window owner)
        {
            if (strategy == null)
                return false;
            // An unprotected strategy passes without any dialog.
            if (!strategy.IsPasswordProtected())
                return true;

            using (GenericDataDialog dlg = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("Msg_MillStrategyPasswordProtected", "The milling strategy is password protected."), false, false))
            {
                TextBox password = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Password", "Password"), "", typeof(TextBox), "",
                    Globals.CustomTableLayoutPanelRowHeight, true);
                password.UseSystemPasswordChar = true;
                // Cancel returns here, before the message block, so no error is shown.
                if (DialogUtil.ShowModalDialog(dlg, owner) != DialogResult.OK)
                    return false;
                // Only a password that CheckPassword accepts opens the strategy; anything else
                // falls through to the error below.
                if (strategy.CheckPassword(password.Text))
                    return true;
            }

            // Reached only after OK with a password that CheckPassword rejected.
            if (showMessage)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                LocString text = new LocString("Msg_MillStrategyWrongPassword", "The password of the milling strategy is wrong.");
                Globals.ShowMessageBox(text.GetString(), title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            return false;
        }
    }
}
