namespace fmHyperDentWPF.Commands
{
    public class SetWizardStep_PrepareCollection_FeatureData<T>
    {
    }
}
