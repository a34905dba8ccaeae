/*
 * Maps each step of the base load flow to a wizard step switch. The two prepare steps first pass
 * the prepare-inqueue OK step a load-into-blank flag and the ID of the step that follows, then
 * switch to the prepare-inqueue step.
 */
using System.Windows;

using fmHyperDent;
using rallaRix.Companion;

namespace fmHyperDentWPF.AppLogic
{
    public sealed class ExpressLoadObjectHandler : LoadObjectHandler
    {
        /// <summary>
        /// Factory typed as the base class, so callers use this handler only through
        /// LoadObjectHandler.
        /// </summary>
        public static LoadObjectHandler CreateHandler()
        {
            return new ExpressLoadObjectHandler();
        }

        protected override void CancelCurrentStep()
        {
            // Cancelling does nothing when no load-blank step instance exists.
            WizardStep_LoadBlank.Instance?.CancelStep();
        }

        protected override void SetStep_Prepare_LoadBlank()
        {
            WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, WizardStep_LoadBlank.ID);

            WizardStepManager.Instance.SetToWizardStep(WizardStep_PrepareInqueue.ID);

        }

        protected override void SetStep_Prepare_LoadPartsIntoBlank()
        {
            WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, WizardStep_LoadPartsIntoBlank.ID);

            WizardStepManager.Instance.SetToWizardStep(WizardStep_PrepareInqueue.ID);

        }

        protected override void SetStep_LoadBlank()
        {
            // Unlike the other step setters, this one silently skips the switch if the manager
            // instance is null.
            WizardStepManager.Instance?.SetToWizardStep(WizardStep_LoadBlank.ID);
        }

        protected override void SetStep_LoadPartsIntoBlank()
        {
            WizardStepManager.Instance.SetToWizardStep(WizardStep_LoadPartsIntoBlank.ID);
        }



    }
}
