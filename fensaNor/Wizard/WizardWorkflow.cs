using System.Collections.Generic;
using System.Linq;

namespace fensaNor.Wizard
{
    /// <summary>
    /// Runs the wizard steps in their order: internet connection, dongle, tickets, components.
    /// The next step starts when a step ends with Success, Skipped or Warning; any other end stops
    /// the workflow. StepChanged names each step as it starts, and null when the workflow is over.
    /// </summary>
    public sealed class WizardWorkflow
    {
        private static WizardWorkflow mInstance;

        public delegate void StepChangedHandler(WizardStep newStep);
        public event StepChangedHandler StepChanged;

        public static WizardWorkflow Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardWorkflow();
                }
                return mInstance;
            }
        }

        private WizardWorkflow()
        {
            UpdateCompStep = new UpdateComponentsStep();
            Steps = new List<WizardStep>
            {
                new CheckInternetExistStep(),
                new CheckDongleExistStep(),
                new CheckTicketExistStep(),
                UpdateCompStep
            };
        }

        public List<WizardStep> Steps { get; }

        public UpdateComponentsStep UpdateCompStep { get; }

        /// <summary>
        /// The running step; null before the start and after the end.
        /// </summary>
        public WizardStep CurrentStep { get; private set; }

        /// <summary>
        /// The first step that did not end with Success; null when every step succeeded.
        /// </summary>
        public WizardStep FirstIncompleteStep
        {
            get { return Steps.FirstOrDefault(step => step.Status != eStepStatus.Success); }
        }

        /// <summary>
        /// Whether a step ended with an error.
        /// </summary>
        public bool HasIncompleteErrorSteps
        {
            get { return Steps.Any(step => step.Status == eStepStatus.Error); }
        }

        public void StartWorkflow()
        {
            WizardStep.StepFinished -= OnStepFinished;
            WizardStep.StepFinished += OnStepFinished;
            StartStep(Steps.FirstOrDefault());
        }

        private void OnStepFinished(WizardStep step)
        {
            if (step != CurrentStep)
            {
                return;
            }

            bool goOn = step.Status == eStepStatus.Success || step.Status == eStepStatus.Skipped || step.Status == eStepStatus.Warning;
            int index = Steps.IndexOf(step);
            StartStep(goOn && index + 1 < Steps.Count ? Steps[index + 1] : null);
        }

        private void StartStep(WizardStep step)
        {
            CurrentStep = step;
            StepChanged?.Invoke(step);
            step?.Start();
        }

        /// <summary>
        /// Stops the running step and forgets the workflow; the next Instance is a new one.
        /// </summary>
        public void Release()
        {
            WizardStep.StepFinished -= OnStepFinished;
            CurrentStep?.Stop();
            CurrentStep = null;
            if (mInstance == this)
            {
                mInstance = null;
            }
        }
    }
}
