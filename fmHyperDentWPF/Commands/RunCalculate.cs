/*
 * Defines the calculation commands: each subclass supplies only its CalculationKind and a label,
 * and the shared Execute hands the context's model to CalculationHandler. A localized error box is
 * shown when the calculation fails.
 */
using fmInterfaceBase.Commands;
using InfoBox;
using Sylenix.Utils;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.Commands
{
    /// <summary>
    /// Base of the calculation commands: the project (command context's model) is calculated
    /// once it holds parts and no calculation runs.
    /// </summary>
    public abstract class RunCalculateBase : InstantCommand
    {
        protected abstract CalculationHandler.CalculationKind Kind { get; }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Allowed only with a model that holds at least one part while no calculation is
            // started, resumed or suspended; a null context gives false.
            return cc?.Model != null && cc.Model.GetParts().Length > 0 && !CalculationHandler.Instance.IsCalculating();
        }

        public override bool Execute(CommandContext cc)
        {
            // Calculate also answers false for a null model or a running calculation, so these
            // cases show the same error box.
            if (!CalculationHandler.Instance.Calculate(cc?.Model, Kind))
            {
                LocString text = new LocString("Msg_CalculationFailed", "The calculation could not be done.");
                LocString title = new LocString("Msg_Title_Error", "Error");
                CustomMessageBox.ShowMessageBox(text.GetString(), title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // The command ends at once, and Execute answers true in every case, failure included.
            FireCommandEnded();
            return true;
        }
    }

    public sealed class RunCalculateToolpaths : RunCalculateBase
    {
        /// <summary>
        /// Cast to int, this kind is the number passed to the model's StartCalculation.
        /// </summary>
        protected override CalculationHandler.CalculationKind Kind { get { return CalculationHandler.CalculationKind.Toolpaths; } }

        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("Compact_CalculateToolpaths", "Calculate toolpaths");
        }
    }

    public sealed class RunCalculateToolpathsInBatchManager : RunCalculateBase
    {
        protected override CalculationHandler.CalculationKind Kind { get { return CalculationHandler.CalculationKind.ToolpathsInBatchManager; } }

        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("Compact_SendToBatch", "Send to batch manager");
        }
    }

    public sealed class RunCalculateSlicing : RunCalculateBase
    {
        protected override CalculationHandler.CalculationKind Kind { get { return CalculationHandler.CalculationKind.Slicing; } }

        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("Compact_CalculateSlicing", "Calculate slicing");
        }
    }
}
