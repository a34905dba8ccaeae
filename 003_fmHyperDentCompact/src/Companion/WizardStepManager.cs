using System;
using System.Collections.Generic;
using System.Linq;
using Sylenix.Dental;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentCompact.Companion
{
    /// <summary>
    /// Runs the Compact wizard: its steps in their order, the current step, and the step that was
    /// current before it (to return to after a loading step). Moving forward ends the current
    /// step; moving back ends it only when the step asks for it (StepEndOnPrevious). A step that
    /// cannot be executed is not entered.
    /// </summary>
    public sealed class WizardStepManager
    {
        private static WizardStepManager mInstance;

        private WizardStep mCachedStep;

        public static WizardStepManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStepManager();
                }
                return mInstance;
            }
        }

        private WizardStepManager()
        {
            Steps = new List<WizardStep>
            {
                WizardStep_PrepareCollection.Instance,
                WizardStep_PrepareCollection_OK.Instance,
                WizardStep_PreparePart.Instance,
                WizardStep_PreparePart_OK.Instance,
                WizardStep_PrepareInqueue.Instance,
                WizardStep_PreparePartInqueue_OK.Instance,
                WizardStep_LoadBlank.Instance,
                WizardStep_LoadPartsIntoBlank.Instance,
                WizardStep_EnvProcess.Instance,
                WizardStep_ConsistencyCheck.Instance,
                WizardStep_Calculate.Instance,
                WizardStep_CheckUp_CalculateToolpaths.Instance,
                WizardStep_CheckUp_CalculateSlicing.Instance,
                WizardStep_CheckUp_SendToBatch.Instance,
                WizardStep_Slicing.Instance,
                WizardStep_OK.Instance,
            };
        }

        /// <summary>
        /// The steps in wizard order.
        /// </summary>
        public List<WizardStep> Steps { get; }

        public WizardStep WizardStep_Current { get; private set; }

        public delegate void WizardStepChangedHandler(WizardStep previous, WizardStep current);
        public event WizardStepChangedHandler WizardStepChanged;

        public WizardStep GetStep(string stepID)
        {
            return Steps.FirstOrDefault(s => string.Equals(s.StepID, stepID, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Makes the step with the id the current one; false when there is no such step or it
        /// cannot be executed now.
        /// </summary>
        public bool SetToWizardStep(string stepID)
        {
            WizardStep next = GetStep(stepID);
            if (next == null || !next.CanBeExecuted)
            {
                return false;
            }
            WizardStep previous = WizardStep_Current;
            if (previous != null && previous != next)
            {
                bool back = Steps.IndexOf(next) < Steps.IndexOf(previous);
                if (!back || previous.StepEndOnPrevious)
                {
                    previous.StepEnd();
                }
                mCachedStep = previous;
            }
            WizardStep_Current = next;
            next.StepBegin();
            UpdateStepStates();
            WizardStepChanged?.Invoke(previous, next);
            return true;
        }

        /// <summary>
        /// Returns to the step that was current before the current one.
        /// </summary>
        public bool RestoreCachedStep()
        {
            WizardStep cached = mCachedStep;
            return cached != null && SetToWizardStep(cached.StepID);
        }

        /// <summary>
        /// Tells every step whether it can be chosen now.
        /// </summary>
        public void UpdateStepStates()
        {
            foreach (WizardStep step in Steps)
            {
                step.IsEnabled = step.CanBeExecuted;
            }
        }

        /// <summary>
        /// The parts the wizard works on: those on the tray, or only its selected ones.
        /// </summary>
        public List<NestedPart> GetFocusedParts(bool selectedOnly)
        {
            var tray = ModelViewHandler.Instance.TraySceneView;
            NestedPart[] parts = tray?.Model?.GetParts() ?? new NestedPart[0];
            if (!selectedOnly)
            {
                return parts.Where(p => p != null).ToList();
            }
            ObjectSelection selection = tray.ModelView?.Selection;
            return parts.Where(p => p != null && selection != null && selection.IsSelected(p)).ToList();
        }
    }
}
