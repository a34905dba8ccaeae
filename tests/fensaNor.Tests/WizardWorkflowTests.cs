/*
 * Drives the singleton WizardWorkflow with steps that end synchronously inside Start, so
 * StartWorkflow has run to completion before the assertions. Dispose calls Release on the shared
 * instance after each test.
 */
using System;
using System.Collections.Generic;
using fensaNor.Wizard;
using Xunit;

public class WizardWorkflowTests : IDisposable
{
    /// <summary>
    /// A step that ends at once with the status it is given.
    /// </summary>
    class EndingStep : WizardStep
    {
        /// <summary>
        /// Status the step reports just before it calls Ended.
        /// </summary>
        readonly eStepStatus mEndStatus;
        public bool Started;

        public EndingStep(eStepStatus endStatus) : base(endStatus.ToString())
        {
            mEndStatus = endStatus;
        }

        public override void Start()
        {
            Started = true;
            Status = mEndStatus;
            Ended();
        }
    }

    public void Dispose()
    {
        WizardWorkflow.Instance.Release();
    }

    [Fact]
    public void SuccessSkipAndWarningGoOnAndAnyOtherEndStopsTheWorkflow()
    {
        WizardWorkflow workflow = WizardWorkflow.Instance;
        var steps = new List<EndingStep> { new EndingStep(eStepStatus.Success), new EndingStep(eStepStatus.Skipped), new EndingStep(eStepStatus.Warning),
                                           new EndingStep(eStepStatus.Cancelled), new EndingStep(eStepStatus.Success) };
        workflow.Steps.Clear();
        workflow.Steps.AddRange(steps);
        var changes = new List<WizardStep>();
        workflow.StepChanged += changes.Add;

        workflow.StartWorkflow();

        // StepChanged fires for each step up to and including the Cancelled one, then with null
        // when the workflow stops. The step after it never starts, and the cancelled step shows
        // 100 percent.
        Assert.Equal(new WizardStep[] { steps[0], steps[1], steps[2], steps[3], null }, changes);
        Assert.False(steps[4].Started);
        Assert.Null(workflow.CurrentStep);
        Assert.Equal(100, steps[3].ProgressPercentage);
    }

    [Fact]
    public void TheFirstStepNotSucceededAndErrorsDecideTheOutcome()
    {
        WizardWorkflow workflow = WizardWorkflow.Instance;
        // Relies on the step list after Release holding at least four steps, with the first not
        // yet succeeded.
        Assert.Same(workflow.Steps[0], workflow.FirstIncompleteStep);

        workflow.Steps.ForEach(s => s.Status = eStepStatus.Success);
        Assert.Null(workflow.FirstIncompleteStep);
        Assert.False(workflow.HasIncompleteErrorSteps);

        // Skipped counts as incomplete for FirstIncompleteStep, and a single Error step makes
        // HasIncompleteErrorSteps true.
        workflow.Steps[1].Status = eStepStatus.Skipped;
        workflow.Steps[3].Status = eStepStatus.Error;
        Assert.Same(workflow.Steps[1], workflow.FirstIncompleteStep);
        Assert.True(workflow.HasIncompleteErrorSteps);
    }
}
