using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Shows the milling strategy of a profile of the given level in a property dialog; OK takes the edits over.
    /// </summary>
    public class ShowMillStrategyLite : ShowMillStrategy
    {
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
            : base(profile, readOnly, fromSettings)
        {
        }

        /// <summary>
        /// Takes the edited strategy over.
        /// </summary>
        protected override void CommitChanges()
        {
            mProfile?.AssignOverridden(mMillStrat, true);
        }
    }
}
