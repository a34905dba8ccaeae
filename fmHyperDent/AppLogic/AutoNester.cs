using System.Collections.Generic;

using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Places parts in a blank with the nesting module of the dental kernel and passes the
    /// module's status, message and result reports on to whoever listens.
    /// </summary>
    public static class AutoNester
    {
        public static event NestingStatusChangedHandler NestingStatusChangedEvent;
        public static event NestingMessageOutputHandler NestingMessageOutputEvent;
        public static event NestingResultOutputHandler NestingResultOutputEvent;

        /// <summary>
        /// Nests the parts into the blank at the given location. With resetPlacement the parts'
        /// present placement is not kept as a start; with onlyNewParts the parts already placed
        /// in the blank stay where they are. Returns false when not all parts could be placed.
        /// </summary>
        public static bool NestPartsInBlank(BlankModel blankModel, List<NestedPart> parts, NestingLocation location,
            bool resetPlacement, bool onlyNewParts)
        {
            if (blankModel == null || parts == null || parts.Count == 0)
                return false;

            AutonestingModule module = blankModel.GetAutonestingModule();
            if (module == null)
                return false;

            module.NestingStatusChanged += OnStatusChanged;
            module.NestingMessageOutput += OnMessageOutput;
            module.NestingResultOutput += OnResultOutput;
            try
            {
                return module.NestParts(parts.ToArray(), location, resetPlacement, onlyNewParts);
            }
            finally
            {
                module.NestingStatusChanged -= OnStatusChanged;
                module.NestingMessageOutput -= OnMessageOutput;
                module.NestingResultOutput -= OnResultOutput;
            }
        }

        private static void OnStatusChanged(object sender, NestingStatus status)
        {
            NestingStatusChangedEvent?.Invoke(sender, status);
        }

        private static void OnMessageOutput(object sender, string message)
        {
            NestingMessageOutputEvent?.Invoke(sender, message);
        }

        private static void OnResultOutput(object sender, double totalSheetArea, double totalCutArea, int totalPartsNested)
        {
            NestingResultOutputEvent?.Invoke(sender, totalSheetArea, totalCutArea, totalPartsNested);
        }
    }
}
