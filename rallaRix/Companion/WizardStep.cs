namespace rallaRix.Companion
{
    /// <summary>
    /// A step of the Express wizard.
    /// </summary>
    public abstract class WizardStep : fmHyperDentWPF.Companion.WizardStepBase
    {
    }
}
