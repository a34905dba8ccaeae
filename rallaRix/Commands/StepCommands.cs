/*
 * Subclasses with empty bodies that put the Express wizard's loading commands into this namespace.
 * All their behaviour comes from the base classes.
 */
using System.Collections.Generic;
using Sylenix.Dental;

namespace rallaRix.Commands
{
    /// <summary>
    /// The Express wizard's loading commands.
    /// </summary>
    public sealed class StepCmd_BlankLoad : fmHyperDentWPF.Commands.StepCmd_BlankLoad
    {
        /// <summary>
        /// The parts list goes to the base constructor unchanged.
        /// </summary>
        public StepCmd_BlankLoad(List<NestedPart> parts)
            : base(parts)
        {
        }
    }

    public sealed class StepCmd_BlankChange : fmHyperDentWPF.Commands.StepCmd_BlankChange
    {
    }

    public sealed class StepCmd_LoadPartsIntoBlank : fmHyperDentWPF.Commands.StepCmd_LoadPartsIntoBlank
    {
    }
}
