using System;
using System.Collections.Generic;
using System.Linq;
using Sylenix.Dental;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.Companion
{
    /// <summary>
    /// Runs a program's wizard: its steps in their order, the current step, and the step that was
    /// current before it (to return to after a loading step). Moving forward ends the current
    /// step; moving back ends it only when the step asks for it (StepEndOnPrevious). A step that
    /// cannot be executed is not entered.
    /// </summary>
    public abstract class WizardStepManagerBase<TStep> where TStep : WizardStepBase
    {
        /// <param name="stepOrder">The steps' ids and makers, in wizard order; a step is made when
        /// first needed.</param>
        protected WizardStepManagerBase(List<KeyValuePair<string, Func<TStep>>> stepOrder)
        {
            mStepOrder = stepOrder;
        }

        protected static KeyValuePair<string, Func<TStep>> Step(string id, Func<TStep> create)
        {
            return new KeyValuePair<string, Func<TStep>>(id, create);
        }

        private readonly List<KeyValuePair<string, Func<TStep>>> mStepOrder;
        private TStep mCachedStep;
        private readonly Dictionary<string, TStep> mCreated = new Dictionary<string, TStep>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The steps in wizard order.
        /// </summary>
        public List<TStep> Steps
        {
            get { return mStepOrder.Select(e => GetStep(e.Key)).ToList(); }
        }

        private int IndexOf(string stepID)
        {
            return mStepOrder.FindIndex(e => string.Equals(e.Key, stepID, StringComparison.OrdinalIgnoreCase));
        }

        public TStep WizardStep_Current { get; private set; }

        public delegate void WizardStepChangedHandler(TStep previous, TStep current);
        public event WizardStepChangedHandler WizardStepChanged;

        public TStep GetStep(string stepID)
        {
            int index = IndexOf(stepID);
            if (index < 0)
                return null;
            string id = mStepOrder[index].Key;
            if (!mCreated.TryGetValue(id, out TStep step))
            {
                step = mStepOrder[index].Value();
                if (string.IsNullOrEmpty(step.Label))
                {
                    step.Label = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("WizardStep_" + id, id);
                }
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
            TStep next = GetStep(stepID);
            if (next == null || !next.CanBeExecuted)
            {
                return false;
            }
            TStep previous = WizardStep_Current;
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
            TStep cached = mCachedStep;
            return cached != null && SetToWizardStep(cached.StepID);
        }

        /// <summary>
        /// Tells every step made so far whether it can be chosen now.
        /// </summary>
        public void UpdateStepStates()
        {
            foreach (TStep step in mCreated.Values)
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
