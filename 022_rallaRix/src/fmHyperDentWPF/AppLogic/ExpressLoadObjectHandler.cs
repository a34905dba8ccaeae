/*
 * Supplies the wizard step changes that the base LoadObjectHandler triggers, mapping each load
 * stage onto a Companion wizard step. The two prepare variants first record the load target
 * (LoadBlank or LoadPartsIntoBlank) on PreparePartInqueue_OK and then switch to PrepareInqueue.
 * The direct variants switch straight to the target step. The constructor is protected, so
 * instances come only from CreateHandler.
 */
using rallaRix;

namespace fmHyperDentWPF.AppLogic
{
    public class ExpressLoadObjectHandler : LoadObjectHandler
    {
        protected ExpressLoadObjectHandler() : base()
        {
        }
        public static LoadObjectHandler CreateHandler()
        {
            return new ExpressLoadObjectHandler();
        }
        protected override void CancelCurrentStep()
        {
            // When there is no LoadBlank instance, cancelling does nothing.
            rallaRix.Companion.WizardStep_LoadBlank.Instance?.CancelStep();
        }
        protected override void SetStep_Prepare_LoadBlank()
        {
            rallaRix.Companion.WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, rallaRix.Companion.WizardStep_LoadBlank.ID);
            rallaRix.Companion.WizardStepManager.Instance.SetToWizardStep(rallaRix.Companion.WizardStep_PrepareInqueue.ID);
        }
        protected override void SetStep_Prepare_LoadPartsIntoBlank()
        {
            rallaRix.Companion.WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, rallaRix.Companion.WizardStep_LoadPartsIntoBlank.ID);
            rallaRix.Companion.WizardStepManager.Instance.SetToWizardStep(rallaRix.Companion.WizardStep_PrepareInqueue.ID);
        }
        protected override void SetStep_LoadBlank()
        {
            // When there is no WizardStepManager instance, this call does nothing.
            rallaRix.Companion.WizardStepManager.Instance?.SetToWizardStep(rallaRix.Companion.WizardStep_LoadBlank.ID);
        }
        protected override void SetStep_LoadPartsIntoBlank()
        {
            rallaRix.Companion.WizardStepManager.Instance.SetToWizardStep(rallaRix.Companion.WizardStep_LoadPartsIntoBlank.ID);
        }
    }
}
