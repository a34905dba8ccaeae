/*
 * Places crowns and copings in a blank through the CenterPart, NestPartsInBlank_Global and
 * NestPartsInBlank commands, then checks the results on the parts' bounding boxes. Centre gives
 * the centre of the parts' joint box as text, InsideDisc tests the box corners against a 98.5 mm
 * disc at the origin, and Apart tests that two boxes do not overlap in X or Y. Each step method
 * runs on the form's UI thread through UiRunner and returns plain values, and positions after Undo
 * are compared with those before the command. The last test saves a scaled part with a material
 * and reopens it through the open-blank dialog.
 */
using System;
using System.IO;
using System.Linq;
using fmHyperDent;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Xunit;

[Collection("main form")]
public class PartPlacementAndProjectTests
{
    [Fact]
    public void CenterPartMovesTheSelectedPartsOntoTheBlankCentre()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(CenterTwoParts);

            // The two parts' box spans x 0..40, y -10..10 (centre 20, 0); the blank stands centred on the origin.
            // Undo puts them back.
            Assert.Equal(new object[] { "20; 0; 5", "0; 0; 5", "20; 0; 5" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void NestingPlacesTheBlanksPartsApartInsideTheDiscUndoably()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(NestTwoParts);

            // Both parts lie inside the disc (98.5 mm, centred on the origin), apart; undo puts them back.
            Assert.Equal(new object[] { "2 part(s) nested.", true, true, result[3], result[3] }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void OpeningAPartIntoADiscWithAPartPlacesItInsideBesideTheOtherAndEndsThePlacement()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(OpenTwoPartsIntoTheDisc);

            // Inside the disc, apart, and Set initial default placement no longer runs.
            Assert.Equal(new object[] { true, true, null }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void NestingOneSelectedPartKeepsItClearOfTheUnselectedOne()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(NestTwoPartsOneByOne);

            // Both stood at their file position; nested one after the other, they lie inside the disc, apart.
            Assert.Equal(new object[] { true, true }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void OpeningASavedProjectGivesItsPartsWithTheirScaleCorrectionAndMaterial()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(SaveScaledPartAndReopen);

            // One part, as saved, with its scale correction and the material it was given.
            Assert.Equal(new object[] { 1, 1.05, result[3], result[3] }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// Fetched from the globals on each use.
    /// </summary>
    static CommandContext Context => fmInterfaceBase.Globals.GetCommandContext();

    static string Centre(params NestedPart[] parts)
    {
        // Growing one box by each part's box gives the joint box, so boxes at x 0..10 and 30..40
        // give x 0..40 and a centre X of 20.
        BoundingBox3d box = new BoundingBox3d();
        foreach (NestedPart part in parts)
            box.Grow(part.BoundingBox);
        return new Point3d((box.Minimum.X + box.Maximum.X) / 2, (box.Minimum.Y + box.Maximum.Y) / 2, (box.Minimum.Z + box.Maximum.Z) / 2).ToString();
    }

    static bool InsideDisc(NestedPart part)
    {
        BoundingBox3d box = part.BoundingBox;
        // Pairs each X of the two corners with each Y, so all four XY corners are measured against
        // the radius of 49.25 mm while Z is ignored. For example, corner (10, 10) lies 14.1 mm
        // from the centre.
        return new[] { box.Minimum, box.Maximum }.All(x => new[] { box.Minimum, box.Maximum }.All(y => Math.Sqrt(x.X * x.X + y.Y * y.Y) <= 98.5 / 2));
    }

    static bool Apart(NestedPart first, NestedPart second)
    {
        BoundingBox3d a = first.BoundingBox, b = second.BoundingBox;
        // Boxes count as apart when they are separated along X or along Y, and because the
        // comparisons are strict, touching edges count as overlapping.
        return a.Maximum.X < b.Minimum.X || b.Maximum.X < a.Minimum.X || a.Maximum.Y < b.Minimum.Y || b.Maximum.Y < a.Minimum.Y;
    }

    static object[] CenterTwoParts(fmHyperDentForm form)
    {
        NestedPart first = UiRunner.LoadPart(form, PartType.Crown()), second = UiRunner.LoadPart(form, PartType.Crown());
        // Turned a quarter about Z and put at x 30: the second part covers x 30..40, y -10..0.
        second.NestingTransformation = Matrix3d.CreateFromVectorAndPoint(new Vector3d(0, 0, 1), new Point3d(30, 0, 0));
        // Unlike in OpenTwoPartsIntoTheDisc, the blank is set only after both parts are loaded.
        Context.Model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        Context.Selection.Add(first);
        Context.Selection.Add(second);
        string start = Centre(first, second);
        // CenterPart acts on the two selected parts, and the following Undo must restore the start
        // centre.
        CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.CenterPart());
        string centred = Centre(first, second);
        CommandHandler.GetInstance().CommandExe(new fmInterfaceBase.Commands.Undo());
        return new object[] { start, centred, Centre(first, second) };
    }

    static object[] NestTwoParts(fmHyperDentForm form)
    {
        NestedPart first = UiRunner.LoadPart(form, PartType.Crown()), second = UiRunner.LoadPart(form, PartType.Crown());
        Context.Model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        Context.Selection.Add(first);
        Context.Selection.Add(second);
        string start = Centre(first) + " " + Centre(second);
        // Held in a variable so that its message can be read after it has run.
        Command nest = new fmHyperDent.Commands.NestPartsInBlank_Global();
        CommandHandler.GetInstance().CommandExe(nest);
        // Measured before Undo, which moves the parts back.
        bool inside = InsideDisc(first) && InsideDisc(second), apart = Apart(first, second);
        CommandHandler.GetInstance().CommandExe(new fmInterfaceBase.Commands.Undo());
        return new object[] { nest.GetCommandMessage().GetMessage(), inside, apart, start, Centre(first) + " " + Centre(second) };
    }

    static object[] OpenTwoPartsIntoTheDisc(fmHyperDentForm form)
    {
        // The blank is set first, so each LoadPart drops its part into a disc that already exists.
        Context.Model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        // Both parts' files put them at x, y 0..10.
        NestedPart first = UiRunner.LoadPart(form, PartType.Crown()), second = UiRunner.LoadPart(form, PartType.Crown());
        return new object[] { InsideDisc(first) && InsideDisc(second), Apart(first, second), CommandHandler.GetInstance().CurrentCommand?.GetType().Name };
    }

    static object[] NestTwoPartsOneByOne(fmHyperDentForm form)
    {
        NestedPart first = UiRunner.LoadPart(form, PartType.Crown()), second = UiRunner.LoadPart(form, PartType.Crown());
        Context.Model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], "B1"));
        // Each part is nested alone with only itself selected, so the second nesting must keep
        // clear of the first part, which is already placed.
        foreach (NestedPart part in new[] { first, second })
        {
            Context.Selection.Clear();
            Context.Selection.Add(part);
            CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.NestPartsInBlank());
        }
        return new object[] { InsideDisc(first) && InsideDisc(second), Apart(first, second) };
    }

    static object[] SaveScaledPartAndReopen(fmHyperDentForm form)
    {
        NestedPart part = UiRunner.LoadPart(form, PartType.Crown());
        // A unique blank name lets the dialog find this save among the saved blank files, matched
        // without their extension.
        string name = "B" + Guid.NewGuid().ToString("N");
        Context.Model.GetBlankmodelAt(0).SetBlank(new Blank(new BlankTypeSet().GetAll()[0], name));
        part.SetScaleCorrection(1.05, 1.05, 1.05);
        // The material name is kept before saving so it can be compared after reopening.
        part.Part.IntendedMaterial = new MaterialSet().GetAll().Last();
        string material = part.Part.IntendedMaterial.Name;
        CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.SaveProject());
        // Another project is loaded meanwhile: one more part.
        UiRunner.LoadPart(form, PartType.Coping());
        using (OpenBlankDialog dialog = new OpenBlankDialog(OpenBlankDialog.LoadMode.LoadBlank))
        {
            int index = Array.FindIndex(dialog.SavedBlankFiles, f => Path.GetFileNameWithoutExtension(f) == name);
            dialog.Show(form);
            // Selecting the saved blank and clicking OK loads it, and the test expects a single
            // part afterwards, so the coping loaded meanwhile must be gone.
            dialog.SavedBlankList.SelectedIndex = index;
            dialog.OkButton.PerformClick();
            // The saved file is deleted once it is loaded, so runs leave no blank files behind.
            File.Delete(dialog.SavedBlankFiles[index]);
        }
        NestedPart[] parts = Context.Model.GetBlankmodelAt(0).GetParts();
        // The null-conditionals turn a missing scale correction or material into null, so the
        // assertion reports it instead of throwing.
        return new object[] { parts.Length, parts.Last().GetScaleCorrection()?.X, parts.Last().Part.IntendedMaterial?.Name, material };
    }
}
