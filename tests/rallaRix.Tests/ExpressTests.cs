using System.IO;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Xunit;
using rallaRix.Commands;
using rallaRix.Companion;

// The wizard and the command line are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExpressWizardTests
{
    [Fact]
    public void TheOkStepFollowsTheStepsAndIsCheckedWhilePartsArePrepared()
    {
        WizardStepManager manager = WizardStepManager.Instance;
        Assert.Equal("openModel", manager.GetStep("openModel").StepID);

        Assert.True(manager.SetToWizardStep(WizardStep_PrepareInqueue.ID));
        Assert.Same(WizardStep_PrepareInqueue.Instance, manager.WizardStep_Current);
        // While parts are prepared, OK asks the part being prepared; without one it is allowed.
        Assert.True(WizardStep_OK.IsOkStepPermitted);
        Assert.True(manager.SetToWizardStep(WizardStep_OK.ID));

        Assert.False(manager.SetToWizardStep("noSuchStep"));
        Assert.True(manager.RestoreCachedStep());
        Assert.Same(WizardStep_PrepareInqueue.Instance, manager.WizardStep_Current);
    }
}

public class ProjectOpenWorkflowTests
{
    [Fact]
    public void AnStlFileIsLoadedIntoTheProjectAndAMissingFileLoadsNothing()
    {
        string stl = Path.Combine(Path.GetTempPath(), "rallaRixTest_" + System.Guid.NewGuid().ToString("N") + ".stl");
        File.WriteAllText(stl, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\nendsolid t\n");
        try
        {
            var model = new DomainModel(true);
            var open = new ProjectOpenWorkflow { FileName = stl };
            open.Execute(new CommandContext { Model = model });
            Assert.Equal(ProjectOpenWorkflow.ProjectOpenStep.ProjectOpenStepComplete, open.LoadStep);
            Assert.Single(model.GetParts());

            var missing = new ProjectOpenWorkflow { FileName = stl + ".missing" };
            missing.Execute(new CommandContext { Model = model });
            Assert.Equal(ProjectOpenWorkflow.ProjectOpenStep.None, missing.LoadStep);
            Assert.Single(model.GetParts());
        }
        finally
        {
            File.Delete(stl);
        }
    }
}

public class BlankCommandTests
{
    [Fact]
    public void ABlankCommandWhoseDialogIsCancelledEndsTheStepThatRunsIt()
    {
        // As WizardStep_LoadBlank and WizardStep_ChangeBlank run them (the steps need WPF, which
        // does not load here): the step ends when CommandExe answers false or when CommandEnded
        // comes after it subscribed.
        var app = new hyperDENTApp("rallaRixTests");
        app.InitClassModel();
        var context = new CommandContext { Model = new DomainModel(true) };
        fmInterfaceBase.Globals.GetCommandContextHandler getContext = () => context;
        fmInterfaceBase.Globals.GetCommandContextEvent += getContext;
        System.EventHandler cancel = (s, e) =>
        {
            foreach (System.Windows.Forms.Form dialog in System.Windows.Forms.Application.OpenForms)
                dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        };
        System.Windows.Forms.Application.Idle += cancel;
        try
        {
            foreach (Command command in new Command[] { new StepCmd_BlankLoad(new System.Collections.Generic.List<NestedPart>()), new StepCmd_BlankChange() })
            {
                int stepEnds = 0;
                if (!CommandHandler.GetInstance().CommandExe(command))
                    stepEnds++;
                command.CommandEnded += which => stepEnds++;
                Assert.Equal(1, stepEnds);
            }
        }
        finally
        {
            System.Windows.Forms.Application.Idle -= cancel;
            fmInterfaceBase.Globals.GetCommandContextEvent -= getContext;
            app.Exit();
        }
    }
}
