using Sylenix.Dental;

namespace fmHyperDentCompact.Commands
{
    /// <summary>
    /// Sets the wizard step of Prepare Collection for the locator
    /// </summary>
    public sealed class SetWizardStep_PrepareCollection_Locator : SetWizardStep_PrepareCollection_FeatureData<Locator>
    {        
    }
}
