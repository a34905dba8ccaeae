/*
 * Switches the wizard to the environment-process step and ends itself straight away; the step, not
 * this command, then runs EnvProcess. It refuses to run while that step is already current, and it
 * uses the same label text as EnvProcess.
 */
using System;

using Sylenix.Dental;
using fmHyperDentCompact.Companion;
using fmHyperDentWPF.Commands;
using fmHyperDentWPF.AppLogic;
using Sylenix.Utils;
using InfoBox;
using fmInterfaceBase.Commands;
using System.Collections.Generic;

namespace fmHyperDentCompact.Commands
{
    #region Class SetWizardStep_EnvProcess

    /// <summary>
    /// Represents the setwizardstep to open the environment process. 
    /// The real environment control handling is in class EnvProcess.
    /// </summary>
    public sealed class SetWizardStep_EnvProcess : fmInterfaceBase.Commands.Command
    {
        /// <summary>
        /// Created on the first GetLabel call and shared by all instances.
        /// </summary>
        private static LocString mLabel;

        public SetWizardStep_EnvProcess()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("LaserSintering_SelectProcess", "Select process");
            }

            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "ShowLSProcessDialog";
        }

        /// <summary>
        /// Returns false only when the current wizard step is the WizardStep_EnvProcess singleton,
        /// so the step is not begun a second time while it is active.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {           
            //Is the EnvironmentProcessControl already shown?
            if (WizardStepManager.Instance.WizardStep_Current != null &&
                WizardStepManager.Instance.WizardStep_Current == WizardStep_EnvProcess.Instance)
                return false;

            return true;
        }

        public override System.Collections.Generic.List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            return base.GetValidCommandsInContext(cc);
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Stores the context in the base field mCc before the base check runs.
            mCc = cc;
            return base.PreExecute(cc);
        }

        public override void PostExecute(CommandContext cc)
        {
            base.PostExecute(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // Any exception from the step change is shown in an error box, and the command
                // reports failure after ending itself.
                WizardStepManager.Instance.SetToWizardStep(WizardStep_EnvProcess.ID);
            }
            catch (Exception Ex)
            {
                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                CustomMessageBox.ShowMessageBox(Ex.Message, errorTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                FireCommandEnded();

                return false;
            }

            // This command ends as soon as the step change returns; the step runs its own command
            // from there.
            FireCommandEnded();

            return true;
        }
    }
    #endregion
}
