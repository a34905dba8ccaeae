/*
 * Maps the base load handler's step requests onto the compact companion wizard. Each override
 * either cancels the blank-loading step or switches the wizard step manager to a given step ID.
 * The two prepare variants first call SetPartsLoadIntoBlank on the prepare-part-in-queue step with
 * true and the ID of the matching load step, then switch to the prepare-in-queue step.
 */
namespace fmHyperDentWPF.AppLogic
{
  using fmHyperDent;

  using fmHyperDentWPF.AppLogic;

  public class CompactLoadObjectHandler : LoadObjectHandler
  {
    /// <summary>
    /// The constructor is protected, so instances come only from CreateHandler, which returns them
    /// typed as the base LoadObjectHandler.
    /// </summary>
    protected CompactLoadObjectHandler()
      : base()
    {
    }

    public static LoadObjectHandler CreateHandler()
    {
      return new CompactLoadObjectHandler();
    }

    #region Overridable methods

    protected override void CancelCurrentStep()
    {
      // Null-conditional call: when no load-blank step instance exists, nothing is cancelled.
      fmHyperDentCompact.Companion.WizardStep_LoadBlank.Instance?.CancelStep();
    }

    /// <summary>
    /// Neither loading blank nor loading parts is possible ==> prepare part in the PartInQueue
    /// </summary>
    protected override void SetStep_Prepare_LoadBlank()
    {
      fmHyperDentCompact.Companion.WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, fmHyperDentCompact.Companion.WizardStep_LoadBlank.ID);

      fmHyperDentCompact.Companion.WizardStepManager.Instance.SetToWizardStep(fmHyperDentCompact.Companion.WizardStep_PrepareInqueue.ID);
    }

    /// <summary>
    /// Neither loading blank nor loading parts is possible ==> prepare part in the PartInQueue
    /// </summary>
    protected override void SetStep_Prepare_LoadPartsIntoBlank()
    {
      fmHyperDentCompact.Companion.WizardStep_PreparePartInqueue_OK.Instance.SetPartsLoadIntoBlank(true, fmHyperDentCompact.Companion.WizardStep_LoadPartsIntoBlank.ID);

      fmHyperDentCompact.Companion.WizardStepManager.Instance.SetToWizardStep(fmHyperDentCompact.Companion.WizardStep_PrepareInqueue.ID);
    }

    protected override void SetStep_LoadBlank()
    {
      fmHyperDentCompact.Companion.WizardStepManager.Instance?.SetToWizardStep(fmHyperDentCompact.Companion.WizardStep_LoadBlank.ID);
    }

    protected override void SetStep_LoadPartsIntoBlank()
    {
      fmHyperDentCompact.Companion.WizardStepManager.Instance.SetToWizardStep(fmHyperDentCompact.Companion.WizardStep_LoadPartsIntoBlank.ID);
    }

    #endregion
  }
}
