using System;
using System.IO;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// The calculations of the project (toolpaths, toolpaths sent to the batch manager,
    /// slicing): it starts one at a time in a calculation folder of its own and reports start,
    /// status and success.
    /// </summary>
    public sealed class CalculationHandler
    {
        public enum CalculationKind
        {
            Toolpaths = 0,
            ToolpathsInBatchManager = 1,
            Slicing = 2
        }

        private static CalculationHandler mInstance;
        private CalculationStatus mStatus = CalculationStatus.Ended;

        public static CalculationHandler Instance
        {
            get { return mInstance ?? (mInstance = new CalculationHandler()); }
        }

        public delegate void CalculationStatusChangedHandler(CalculationStatus status);
        public delegate void CalculationStartedHandler();

        public event CalculationStatusChangedHandler CalculationStatusChangedEvent;
        public event CalculationStartedHandler CalculationStartedEvent;

        /// <summary>
        /// The folder of the last calculation; empty before the first.
        /// </summary>
        public string CalculationPath { get; private set; } = string.Empty;

        public CalculationSuccess Success { get; private set; } = CalculationSuccess.Unknown;

        /// <summary>
        /// The machine the calculation is sent to; null while none is connected.
        /// </summary>
        public MillMachineConnect MachineConnect { get; set; }

        public bool IsCalculating()
        {
            return mStatus == CalculationStatus.Started || mStatus == CalculationStatus.Resumed || mStatus == CalculationStatus.Suspended;
        }

        private void SetStatus(CalculationStatus status)
        {
            mStatus = status;
            CalculationStatusChangedEvent?.Invoke(status);
        }

        /// <summary>
        /// Calculates the project in a new folder below the "calculationpath" setting (the
        /// user's temporary folder without one); false when it could not be calculated.
        /// </summary>
        public bool Calculate(DomainModel model, CalculationKind kind)
        {
            if (model == null || IsCalculating())
                return false;
            string root = AppGlobals.Instance()?.GetValue("calculationpath") as string;
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Path.GetTempPath(), "Calculations");
            CalculationPath = Path.Combine(root, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            Directory.CreateDirectory(CalculationPath);
            Success = CalculationSuccess.Unknown;
            SetStatus(CalculationStatus.Started);
            CalculationStartedEvent?.Invoke();
            bool calculated = model.StartCalculation((int)kind, CalculationPath);
            Success = calculated ? CalculationSuccess.Complete : CalculationSuccess.None;
            SetStatus(CalculationStatus.Ended);
            return calculated;
        }
    }
}
