/*
 * Tests the express wizard's step manager, the project-open workflow and the blank load and change
 * step commands against shared singletons such as WizardStepManager.Instance and
 * CommandHandler.GetInstance(). The blank tests register a GetCommandContextEvent handler so the
 * commands work on a fresh DomainModel. They also attach an Application.Idle handler that drives
 * the modal WinForms dialogs the commands open, either cancelling them or entering a blank code
 * and clicking OK. Both handlers are removed and the app is exited in finally blocks, and command
 * tests end all commands so that later tests find the handler empty.
 */
using System.IO;
using System.Linq;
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
        // GetStep looks a step up by its ID.
        Assert.Equal("openModel", manager.GetStep("openModel").StepID);

        // SetToWizardStep returns true for a known ID and makes that step current.
        Assert.True(manager.SetToWizardStep(WizardStep_PrepareInqueue.ID));
        Assert.Same(WizardStep_PrepareInqueue.Instance, manager.WizardStep_Current);
        // While parts are prepared, OK asks the part being prepared; without one it is allowed.
        Assert.True(WizardStep_OK.IsOkStepPermitted);
        Assert.True(manager.SetToWizardStep(WizardStep_OK.ID));

        // An unknown ID returns false, and RestoreCachedStep then goes back to PrepareInqueue, the
        // step that was current before the move to OK.
        Assert.False(manager.SetToWizardStep("noSuchStep"));
        Assert.True(manager.RestoreCachedStep());
        Assert.Same(WizardStep_PrepareInqueue.Instance, manager.WizardStep_Current);
    }

    [Fact]
    public void TheMachineStepWhoseCommandIsRefusedEndsAndTheWizardGoesOnToOk()
    {
        WizardStepManager manager = WizardStepManager.Instance;
        try
        {
            // A running command that may not be interrupted refuses the step's command.
            Assert.True(CommandHandler.GetInstance().CommandExe(new UninterruptedCommand()));
            // Entering the machine-fixture step succeeds, but because its command is refused while
            // the uninterruptible command runs, the manager ends up on OK.
            Assert.True(manager.SetToWizardStep(WizardStep_EnvMachineFixture.ID));
            Assert.Same(WizardStep_OK.Instance, manager.WizardStep_Current);
        }
        finally
        {
            // This removes the uninterruptible command from the shared handler even if an
            // assertion failed.
            CommandHandler.GetInstance().EndAllCommands();
        }
    }

    class UninterruptedCommand : Command
    {
        public UninterruptedCommand()
        {
            // Clearing mCanBeInterrupted is the only thing that sets this command apart from a
            // plain Command.
            mCanBeInterrupted = false;
        }
    }
}

public class ProjectOpenWorkflowTests
{
    [Fact]
    public void AnStlFileIsLoadedIntoTheProjectAndAMissingFileLoadsNothing()
    {
        string stl = Path.Combine(Path.GetTempPath(), "rallaRixTest_" + System.Guid.NewGuid().ToString("N") + ".stl");
        // A minimal ASCII STL file with a single triangular facet.
        File.WriteAllText(stl, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\nendsolid t\n");
        try
        {
            var model = new DomainModel(true);
            var open = new ProjectOpenWorkflow { FileName = stl };
            // The workflow is executed directly with a context that holds the model, not through
            // CommandHandler.
            open.Execute(new CommandContext { Model = model });
            Assert.Equal(ProjectOpenWorkflow.ProjectOpenStep.ProjectOpenStepComplete, open.LoadStep);
            Assert.Single(model.GetParts());

            var missing = new ProjectOpenWorkflow { FileName = stl + ".missing" };
            missing.Execute(new CommandContext { Model = model });
            // A missing file leaves LoadStep at None and does not change the part count, which is
            // still one from the first load.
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
        // does not load here): subscribed before CommandExe, the step sees the command end once.
        var app = new hyperDENTApp("rallaRixTests");
        app.InitClassModel();
        var context = new CommandContext { Model = new DomainModel(true) };
        fmInterfaceBase.Globals.GetCommandContextHandler getContext = () => context;
        fmInterfaceBase.Globals.GetCommandContextEvent += getContext;
        // On each idle pass, every open form is given DialogResult.Cancel, which closes a modal
        // dialog and returns from its ShowDialog.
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
                // The handler is attached before CommandExe so that it sees the end of the
                // command, however the command ends.
                command.CommandEnded += which => stepEnds++;
                CommandHandler.GetInstance().CommandExe(command);
                // Each command must end exactly once, even though its dialog was cancelled.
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

    [Fact]
    public void ABlankChosenInTheLoadDialogCompletesTheStepWithTheTrayPartsNestedInIt()
    {
        var app = new hyperDENTApp("rallaRixTests");
        app.InitClassModel();
        var model = new DomainModel(true);
        var context = new CommandContext { Model = model };
        fmInterfaceBase.Globals.GetCommandContextHandler getContext = () => context;
        fmInterfaceBase.Globals.GetCommandContextEvent += getContext;
        string stl = Path.Combine(Path.GetTempPath(), "rallaRixTest_" + System.Guid.NewGuid().ToString("N") + ".stl");
        File.WriteAllText(stl, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 0 10 1\nendloop\nendfacet\nendsolid t\n");
        var tray = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.TraySceneView.Model;
        // Two parts from the same STL file are added to the tray; the load step is expected to
        // move both of them into the blank.
        var trayParts = new System.Collections.Generic.List<NestedPart> { tray.AddPart(new Part(stl)), tray.AddPart(new Part(stl)) };
        // The user enters the blank's code, leaves the field and clicks OK.
        System.EventHandler choose = (s, e) =>
        {
            foreach (var dialog in System.Windows.Forms.Application.OpenForms.OfType<fmHyperDent.OpenBlankDialog>().ToList())
            {
                // The code box is the text box whose grandparent is the code input panel; First
                // throws if the dialog has none.
                var code = Controls(dialog).OfType<System.Windows.Forms.TextBox>().First(t => t.Parent.Parent is fmHyperDent.Dialogs.Blank.NewBlankDialog.BlankSelectionPanel_CodeInput);
                // On the first idle pass the code is entered and focus moves on, as when leaving
                // the field. A later pass clicks OK if it is enabled and otherwise cancels, so the
                // dialog always closes.
                if (code.Text == "")
                {
                    code.Text = "zr-disc98-14";
                    dialog.SelectNextControl(code, true, true, true, true);
                }
                else if (dialog.OkButton.Enabled)
                    dialog.OkButton.PerformClick();
                else
                    dialog.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        };
        System.Windows.Forms.Application.Idle += choose;
        try
        {
            var load = new StepCmd_BlankLoad(trayParts);
            CommandHandler.GetInstance().CommandExe(load);

            Assert.Equal(StepCmd_BlankLoad.BlankLoadStep.BlankLoadComplete, load.LoadStep);
            BlankModel blank = model.GetBlankmodelAt(0);
            Assert.Equal("zr-disc98-14", blank.GetBlank().Type.ID);
            NestedPart[] parts = blank.GetParts();
            Assert.Equal(2, parts.Length);
            // The tray is empty because the parts have been moved into the blank, not copied.
            Assert.Empty(tray.GetParts());
            // side by side, a gap apart
            Assert.True(parts[0].BoundingBox.Maximum.X < parts[1].BoundingBox.Minimum.X || parts[1].BoundingBox.Maximum.X < parts[0].BoundingBox.Minimum.X
                || parts[0].BoundingBox.Maximum.Y < parts[1].BoundingBox.Minimum.Y || parts[1].BoundingBox.Maximum.Y < parts[0].BoundingBox.Minimum.Y);
        }
        finally
        {
            System.Windows.Forms.Application.Idle -= choose;
            fmInterfaceBase.Globals.GetCommandContextEvent -= getContext;
            File.Delete(stl);
            app.Exit();
        }
    }

    /// <summary>
    /// Yields every descendant of the control depth first, each child before its own children.
    /// </summary>
    static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control control)
    {
        foreach (System.Windows.Forms.Control child in control.Controls)
        {
            yield return child;
            foreach (System.Windows.Forms.Control c in Controls(child))
                yield return c;
        }
    }
}
