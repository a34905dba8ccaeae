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
            // The steps are made when first needed, in the wizard's order.
            mStepOrder = new List<KeyValuePair<string, Func<WizardStep>>>
            {
                Step("prepareCollection", () => WizardStep_PrepareCollection.Instance),
                Step("prepareCollectionOK", () => WizardStep_PrepareCollection_OK.Instance),
                Step("preparePart", () => WizardStep_PreparePart.Instance),
                Step("preparePartOK", () => WizardStep_PreparePart_OK.Instance),
                Step("preparePartInqueue", () => WizardStep_PrepareInqueue.Instance),
                Step("preparePartInqueueOK", () => WizardStep_PreparePartInqueue_OK.Instance),
                Step("loadBlank", () => WizardStep_LoadBlank.Instance),
                Step("loadIntoBlank", () => WizardStep_LoadPartsIntoBlank.Instance),
                Step("envProcess", () => WizardStep_EnvProcess.Instance),
                Step("consistencyChecks", () => WizardStep_ConsistencyCheck.Instance),
                Step("calculate", () => WizardStep_Calculate.Instance),
                Step("checkupOKCalculateToolpaths", () => WizardStep_CheckUp_CalculateToolpaths.Instance),
                Step("checkupOKCalculateSlicing", () => WizardStep_CheckUp_CalculateSlicing.Instance),
                Step("checkupOKSendToBatch", () => WizardStep_CheckUp_SendToBatch.Instance),
                Step("slicing", () => WizardStep_Slicing.Instance),
                Step("ok", () => WizardStep_OK.Instance),
            };
        }

        private static KeyValuePair<string, Func<WizardStep>> Step(string id, Func<WizardStep> create)
        {
            return new KeyValuePair<string, Func<WizardStep>>(id, create);
        }

        private readonly List<KeyValuePair<string, Func<WizardStep>>> mStepOrder;
        private readonly Dictionary<string, WizardStep> mCreated = new Dictionary<string, WizardStep>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The steps in wizard order.
        /// </summary>
        public List<WizardStep> Steps
        {
            get { return mStepOrder.Select(e => GetStep(e.Key)).ToList(); }
        }

        private int IndexOf(string stepID)
        {
            return mStepOrder.FindIndex(e => string.Equals(e.Key, stepID, StringComparison.OrdinalIgnoreCase));
        }

        public WizardStep WizardStep_Current { get; private set; }

        public delegate void WizardStepChangedHandler(WizardStep previous, WizardStep current);
        public event WizardStepChangedHandler WizardStepChanged;

        public WizardStep GetStep(string stepID)
        {
            int index = IndexOf(stepID);
            if (index < 0)
                return null;
            string id = mStepOrder[index].Key;
            if (!mCreated.TryGetValue(id, out WizardStep step))
            {
                step = mStepOrder[index].Value();
                mCreated.Add(id, step);
            }
            return step;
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
                bool back = IndexOf(next.StepID) < IndexOf(previous.StepID);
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
        /// Tells every step made so far whether it can be chosen now.
        /// </summary>
        public void UpdateStepStates()
        {
            foreach (WizardStep step in mCreated.Values)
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
