namespace fmHyperDentCompact.Companion
{
    /// <summary>
    /// A step of the Compact wizard.
    /// </summary>
    public abstract class WizardStep : fmHyperDentWPF.Companion.WizardStepBase
    {
    }
}
