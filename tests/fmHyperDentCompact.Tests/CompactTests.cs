/*
 * Tests the compact application's shared logic. It covers command-line parsing, the wizard step
 * manager, the order of prepare modes in PrepareOperationViewModel, blank comparison for tilt
 * changes, and loading an oversized part into a blank. Some tests act on shared singletons
 * (CommandLineHandler, WizardStepManager.Instance, ModelViewHandler.Instance) and on
 * Application.Idle, and leave them changed for later tests. Message boxes raised while a command
 * runs are answered from an Idle handler so the test does not block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Sylenix.Dental;
using Xunit;
using fmHyperDent.AppLogic;
using fmHyperDentCompact.Companion;
using fmHyperDentWPF.DataBinding;

// The wizard and the command line are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommandLineTests
{
    [Fact]
    public void TheStartSwitchesAndTheOverlayAreReadFromTheArgumentsInAnyCase()
    {
        // The switches are given in upper case, and the lookups below use lower case, so matching
        // does not depend on case. No settings object is passed.
        CommandLineHandler.EvaluateCommandLineParameters(new[] { "-OVERLAY:Demo", "-NS" }, null);

        string overlay = null;
        // With the prefix "-overlay:" the call returns true and writes the text after the colon
        // into the ref argument.
        Assert.True(CommandLineHandler.GetCommandLineValue("-overlay:", ref overlay));
        Assert.Equal("Demo", overlay);
        // Returns true if any of the listed alternatives is present; "-ns" matches "-NS".
        Assert.True(CommandLineHandler.IsCommandLineParamExisting(new List<string> { "-ns", "-nosplash" }));
        Assert.False(CommandLineHandler.IsCommandLineParamExisting(new List<string> { "-h", "-minimized" }));

        // For an absent switch the call returns false and leaves the ref value at 7.
        int missing = 7;
        Assert.False(CommandLineHandler.GetCommandLineValue("-timeout:", ref missing));
        Assert.Equal(7, missing);
    }
}

public class WizardStepManagerTests
{
    [Fact]
    public void StepsAreEnteredOnlyWhenKnownAndTheCachedStepIsRestored()
    {
        // The manager is shared, so changes may already hold events from earlier tests; only the
        // last two entries are checked.
        WizardStepManager manager = WizardStepManager.Instance;
        var changes = new List<string>();
        // previous is null when no step was current before, and is recorded as "-".
        manager.WizardStepChanged += (previous, current) => changes.Add((previous?.StepID ?? "-") + ">" + current.StepID);

        Assert.True(manager.SetToWizardStep(WizardStep_PreparePart_OK.ID));
        Assert.True(manager.SetToWizardStep(WizardStep_OK.ID));
        Assert.Same(WizardStep_OK.Instance, manager.WizardStep_Current);

        // An unknown step is not entered; the current one stays.
        Assert.False(manager.SetToWizardStep("noSuchStep"));
        Assert.Same(WizardStep_OK.Instance, manager.WizardStep_Current);

        // Back to the step that was current before the OK step.
        Assert.True(manager.RestoreCachedStep());
        Assert.Same(WizardStep_PreparePart_OK.Instance, manager.WizardStep_Current);
        // The step IDs are "preparePartOK" and "ok". The last two events are entering ok and then
        // restoring preparePartOK.
        Assert.Equal(new[] { "preparePartOK>ok", "ok>preparePartOK" }, changes.GetRange(changes.Count - 2, 2));
    }
}

public class PrepareModeTests
{
    /// <summary>
    /// A minimal part type whose identifier also serves as base identifier and display text. Its
    /// comparisons return false and it has no icon.
    /// </summary>
    private sealed class TestPartType : IPartType
    {
        public TestPartType(string id, ConstructionType construction) { IdentifierString = id; Construction = construction; }
        public string IdentifierString { get; }
        public string BaseIdentifierString => IdentifierString;
        public string DisplayString => IdentifierString;
        public Bitmap Icon => null;
        public bool IsValid => true;
        public ConstructionType Construction { get; }
        public bool EqualsPartType(object other) => false;
        public bool IsFromBaseType(object other) => false;
    }

    [Fact]
    public void APartGoesThroughTheModesItsTypeNeeds()
    {
        // With no part type only the part-type mode is offered. All other types share the first
        // four keys; a bridge then adds prepLine and pontic, an AbutmentCrown adds
        // implantInterface and hole, and a Bitesplint adds featureCurve.
        Assert.Equal(new[] { "partType" }, PrepareOperationViewModel.GetPrepareModeKeys(null));
        Assert.Equal(new[] { "partType", "partProps", "mainDir", "occDir", "prepLine", "pontic" },
            PrepareOperationViewModel.GetPrepareModeKeys(new TestPartType("CrownBridge", ConstructionType.Bridge)));
        Assert.Equal(new[] { "partType", "partProps", "mainDir", "occDir", "implantInterface", "hole" },
            PrepareOperationViewModel.GetPrepareModeKeys(new TestPartType("AbutmentCrown", ConstructionType.Single)));
        Assert.Equal(new[] { "partType", "partProps", "mainDir", "occDir", "featureCurve" },
            PrepareOperationViewModel.GetPrepareModeKeys(new TestPartType("Bitesplint", ConstructionType.Single)));
    }

    [Fact]
    public void EachPartGoesThroughItsModesThenTheNextPartThenOk()
    {
        var model = new DomainModel(true);
        NestedPart crown = model.AddPart(new Part("crown.stl"));
        NestedPart splint = model.AddPart(new Part("splint.stl"));
        crown.Part.Type = new TestPartType("Crown", ConstructionType.Single);
        splint.Part.Type = new TestPartType("Bitesplint", ConstructionType.Single);

        // ContinueWorkflowAfterLastPrepareMode is set before the parts are fixed. The crown is
        // current first.
        var vm = new PrepareOperationViewModel { ContinueWorkflowAfterLastPrepareMode = true };
        vm.SetFixedParts(new List<NestedPart> { crown, splint });
        var keys = new List<string>();
        // Records each selected mode while a next one exists, then adds the final one. For the
        // crown the final mode is nextPart because the splint follows.
        for (vm.ChangeToNextPrepareMode(); vm.NextPrepareModeItem != null; vm.ChangeToNextPrepareMode())
            keys.Add(vm.SelectedPrepareMode.ModeKey);
        keys.Add(vm.SelectedPrepareMode.ModeKey);
        Assert.Equal(new[] { "partType", "partProps", "mainDir", "occDir", "prepLine", "nextPart" }, keys);

        // Stepping back from nextPart returns to prepLine.
        vm.ChangeToPreviousPrepareMode();
        Assert.Equal("prepLine", vm.SelectedPrepareMode.ModeKey);

        // OnNextPart moves to the splint and restarts at partType. As the last part, its mode list
        // ends with checkOK instead of nextPart.
        vm.OnNextPart();
        Assert.Same(splint, vm.CurrentPart);
        Assert.Equal("partType", vm.SelectedPrepareMode.ModeKey);
        Assert.Equal("checkOK", vm.PrepareModes[vm.PrepareModes.Count - 1].ModeKey);
    }
}

public class BlankComparisonTests
{
    [Fact]
    public void APartWhoseTiltChangedMakesTheBlankNeedANewNesting()
    {
        var model = new DomainModel(true);
        NestedPart part = model.AddPart(new Part("crown.stl"));
        BlankModel blank = model.GetBlankmodelAt(0);

        // Two comparables built from the same untouched blank and part report that no tilt change
        // is required.
        var before = BlankModelComparable.CreateComparableFromBlankModel(blank, new[] { part });
        var unchanged = BlankModelComparable.CreateComparableFromBlankModel(blank, new[] { part });
        Assert.False(BlankModelComparable.TiltChangeRequired(before, unchanged));

        // Setting a tilt transform from the vector (0,1,1) at the origin makes the comparison
        // report a required change.
        part.TiltTransformation = Sylenix.Geo.Matrix3d.CreateFromVectorAndPoint(new Sylenix.Geo.Vector3d(0, 1, 1), new Sylenix.Geo.Point3d(0, 0, 0));
        var after = BlankModelComparable.CreateComparableFromBlankModel(blank, new[] { part });
        Assert.True(BlankModelComparable.TiltChangeRequired(before, after));
    }
}

public class StepCmdTests
{
    [Fact]
    public void APartLargerThanTheBlankIsReportedWithTheNestingErrorAndNotLoaded()
    {
        var model = new DomainModel(true);
        // The blank B1 goes into the model passed to the command, while the part is added to the
        // tray scene model of ModelViewHandler.
        model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        // GetTempFileName creates the file. It is deleted as soon as the part has been added.
        string stl = System.IO.Path.GetTempFileName();
        // 120 mm across: wider than the 98.5 mm disc
        System.IO.File.WriteAllText(stl, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 120 0 0\nvertex 0 120 1\nendloop\nendfacet\nendsolid t\n");
        fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.TraySceneView.Model.AddPart(new Part(stl));
        System.IO.File.Delete(stl);
        var texts = new List<string>();
        // Any InformationBoxForm opened during Execute is closed from Application.Idle, and the
        // text of its "message" control is recorded. The list is copied first because closing a
        // box changes OpenForms. The handler is removed after Execute so later tests are not
        // affected.
        System.EventHandler answer = (s, e) =>
        {
            foreach (var box in System.Windows.Forms.Application.OpenForms.OfType<InfoBox.InformationBoxForm>().ToList())
            {
                texts.Add(box.Controls.Find("message", true)[0].Text);
                box.Close();
            }
        };
        System.Windows.Forms.Application.Idle += answer;
        var load = new fmHyperDentWPF.Commands.StepCmd_LoadPartsIntoBlank();
        load.Execute(new fmInterfaceBase.Commands.CommandContext { Model = model });
        System.Windows.Forms.Application.Idle -= answer;

        // After the nesting error the command's load step is back at None.
        Assert.Equal(fmHyperDentWPF.Commands.StepCmd_LoadPartsIntoBlank.LoadIntoBlankStep.None, load.LoadStep);
        Assert.Contains("Error while nesting Part(s).", texts);
    }
}
