using System.Windows.Forms;

using InfoBox;

using fmGraphics;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.UserQueries;
using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Operations;

namespace fmHyperDent.Commands
{
    using Sylenix.Dental;
    using Sylenix.AppBase;

    /// <summary>
    /// Opens the ShowMillStrategyLite dialog to show or edit the mill strategy
    /// from the application's settings
    /// </summary>
    public sealed class ShowMillStrategyLiteFromSettings : ShowMillStrategyLite
    {
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowMillStrategyLiteFromSettings(MillStrategyProfile profile, bool readOnly, ProfileLevel level)
            :
            base(profile, readOnly, level, true)
        {
        }

        /// <summary>
        /// Is it allowed to show the dialog
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }


        /// <summary>
        /// Pre-execution tasks for command execution
        /// </summary>
        /// <remarks>
        /// implement preparation here
        /// If this function returns 'false', Execute() will not be called
        /// </remarks>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>'true' if execution should go on</returns>
        public override bool PreExecute(CommandContext cc)
        {
            // gc may be null if we are in statless model
            if (cc == null)
            {
                // A null context ends the command before Execute, so the dialog never opens
                // without a context.
                return false;
            }

            // CanBeExecuted always returns true here, so this check passes for any non-null
            // context.
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// put overriding values into profile
        /// </summary>
        protected override void CommitChanges()
        {
            // not initialized? then the user canceled -> never get here
            if (mMillStrat == null)
            {
                return;
            }

            if (mProfile == null)
            {
                return;
            }

            // Overridden values are written over the profile only when both the edited strategy
            // and the target profile exist; with either null this does nothing.
            mProfile.AssignOverridden(mMillStrat, false);
        }

    }

}
