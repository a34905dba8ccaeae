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
    /// Shows the milling strategy of a profile of the given level in a property dialog; OK takes the edits over.
    /// </summary>
    public class ShowMillStrategyLite : Command
    {
        protected MillStrategyProfile mProfile;
        protected MillStrategy mMillStrat;
        protected bool mReadOnly;

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_ShowMillStrategyLite", "Milling strategy ...");
            }
            return mLabel;
        }

        public ShowMillStrategyLite(MillStrategyProfile profile, bool readOnly, ProfileLevel level, bool fromSettings)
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
            mProfile?.AssignOverridden(mMillStrat, true);
        }

    }
}
