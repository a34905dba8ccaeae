/*
 * Declares a generic command type that adds no members to Command.
 */
namespace fmHyperDentCompact.Commands
{
    public class SetWizardStep_PrepareCollection_FeatureData<T> : fmInterfaceBase.Commands.Command
    {
    }
}
