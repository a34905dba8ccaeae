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
            return mProfile != null;
        }

        public override bool Execute(CommandContext cc)
        {
            mMillStrat = new MillStrategyObjBuffer().GetMillingStrategyForAssign(mProfile);
            if (mMillStrat == null || !ShowMillStrategy.PasswordControl(mMillStrat, true, Globals.GetApplicationForm()))
            {
                FireCommandEnded();
                return false;
            }

            using (PropertyGridDialog dlg = new PropertyGridDialog(mMillStrat, "Form_Settings_MillStrategy", "Milling strategy",
                !mReadOnly, mReadOnly, false, false, false, null, PropertyGridBasePanel.CategoryFilter.ShowAll, null))
            {
                dlg.Text += " - " + mProfile.Name;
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
        /// A password-protected strategy is opened only where protection is not asked for: its
        /// password cannot be checked here, so it stays closed and the user is told so.
        /// </summary>
        public static bool PasswordControl(MillStrategy strategy, bool showMessage, IWin32Window owner)
        {
            if (strategy == null)
                return false;
            if (!strategy.IsPasswordProtected())
                return true;

            if (showMessage)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                LocString text = new LocString("Msg_MillStrategyPasswordProtected", "The milling strategy is password protected.");
                Globals.ShowMessageBox(text.GetString(), title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            return false;
        }
    }
}
