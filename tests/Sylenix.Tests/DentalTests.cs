using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;
using Xunit;

namespace Sylenix.Tests
{
	/// <summary>
	/// Every test exits any running application, then makes a hyperDENTApp and a DomainModel.
	/// Dispose releases the model before exiting.
	/// </summary>
	public class DentalTests : IDisposable
	{
		private readonly hyperDENTApp app;
		private readonly DomainModel model;

		public DentalTests()
		{
			Application.Instance?.Exit();
			this.app = new hyperDENTApp("hyperDENT");
			this.model = new DomainModel(true);
		}

		public void Dispose()
		{
			this.model.Dispose();
			Application.Instance?.Exit();
		}

		/// <summary>
		/// Profiles made here are seen by any new ConnectorProfileSet (see
		/// ConnectorProfileSetAddFindRemove). Each test removes its profile, so it does not show up
		/// in later tests.
		/// </summary>
		private static ConnectorProfile newProfile(ConnectorProfileSet set, string name)
		{
			return set.CreateNewConnectorProfile(name, null, new ConnectorProfileParams { Width = 1.5, Diameter = 2.0 }, false);
		}

		[Fact]
		public void PartsBlanksAndSelectionRaiseTheirEvents()
		{
			BlankModel blankModel = this.model.GetBlankmodelAt(0);
			List<string> events = new List<string>();
			blankModel.ObjectAdded += (s, o) => events.Add("added " + o.GetType().Name);
			blankModel.ObjectRemoved += (s, o) => events.Add("removed " + o.GetType().Name);
			blankModel.FieldChanged += (s, f) => events.Add("changed " + f);

			Blank blank = new Blank(null, "98 mm");
			// Setting the blank is reported as FieldChanged "Blank", not as an added object.
			blankModel.SetBlank(blank);
			NestedPart part = blankModel.AddPart(new Part("crown.stl"));
			Assert.Same(blank, blankModel.GetBlank());
			Assert.Equal(new[] { part }, this.model.GetParts());

			ObjectSelection selection = new ObjectSelection();
			int changes = 0;
			selection.Changed += s => changes++;
			selection.ObjectAdded += (s, o) => events.Add("selected " + o.GetType().Name);
			selection.Add(part);
			// Adding the same object twice keeps one entry and raises no second event. Changed
			// counts the first Add and the Remove, 2 in all.
			selection.Add(part);
			Assert.True(selection.IsSelected(part));
			Assert.Equal(1u, selection.Size);
			selection.Remove(part);
			Assert.Empty(selection.GetObjects());

			blankModel.DeleteNestedPart(part);
			Assert.Empty(this.model.GetParts());
			Assert.Equal(new[] { "changed Blank", "added NestedPart", "selected NestedPart", "removed NestedPart" }, events);
			Assert.Equal(2, changes);
		}

		[Fact]
		public void SelectionIgnoresChangesWhileDisabled()
		{
			ObjectSelection selection = new ObjectSelection();
			int changes = 0;
			selection.Changed += s => changes++;
			// While DisableChanges is set, the Changed event is not raised.
			selection.DisableChanges = true;
			selection.Add("part");
			selection.Clear();
			Assert.Equal(0u, selection.Size);
			selection.DisableChanges = false;
			// With EnableSelectionChangedEvent off, the content still changes but Changed stays
			// silent. Only the later Clear counts, giving 1.
			selection.EnableSelectionChangedEvent = false;
			selection.Add("part");
			Assert.Equal(1u, selection.Size);
			Assert.Equal(0, changes);
			selection.EnableSelectionChangedEvent = true;
			selection.Clear();
			Assert.Equal(0u, selection.Size);
			Assert.Equal(1, changes);
		}

		[Fact]
		public void ACloneIsEditedWithoutTouchingTheOriginal()
		{
			ConnectorProfileSet set = new ConnectorProfileSet();
			ConnectorProfile profile = newProfile(set, "clone");
			// Clone gives separate Properties: editing the copy leaves the profile at 1.5.
			Properties copy = profile.Clone();

			Assert.Equal(1.5, (double)copy.GetValue("Width"));
			Assert.True(copy.SetValue("Width", 3.0));
			Assert.Equal(3.0, (double)copy.GetValue("Width"));
			Assert.Equal(1.5, profile.Width);
			set.RemoveConnectorProfile(profile);
		}

		[Fact]
		public void UndoAndRedoOfAPropertyChange()
		{
			ConnectorProfileSet set = new ConnectorProfileSet();
			ConnectorProfile profile = newProfile(set, "undo");
			UndoManager undo = this.model.GetUndoManager();
			Assert.False(undo.CanUndo());

			// Both changes in one transaction are undone by one Undo: Width 1.5, GroupSize 0.
			undo.StartTransaction();
			profile.Width = 4.0;
			profile.GroupSize = 3;
			undo.CommitTransaction();
			undo.Undo();
			Assert.Equal(1.5, profile.Width);
			Assert.Equal(0u, profile.GroupSize);
			Assert.True(undo.CanRedo());
			undo.Redo();
			Assert.Equal(4.0, profile.Width);
			Assert.Equal(3u, profile.GroupSize);

			undo.StartTransaction();
			profile.Width = 9.0;
			// A rolled-back transaction restores 4.0 and adds no undo step. The next Undo again
			// reverses the committed one, back to 1.5.
			undo.RollbackTransaction();
			Assert.Equal(4.0, profile.Width);
			undo.Undo();
			Assert.Equal(1.5, profile.Width);
			set.RemoveConnectorProfile(profile);
		}

		[Fact]
		public void ConnectorProfileSetAddFindRemove()
		{
			ConnectorProfileSet set = new ConnectorProfileSet();
			ConnectorProfile profile = newProfile(set, "bridge 2 mm");
			// Profiles are shared between sets: a new set lists the profile and reports its
			// default.
			Assert.Contains(profile, new ConnectorProfileSet().GetAll());
			Assert.False(set.IsADefault(profile));
			set.SetAsDefault(profile);
			Assert.Same(profile, new ConnectorProfileSet().GetDefaultConnectorProfile());

			set.RemoveConnectorProfile(profile);
			Assert.DoesNotContain(profile, set.GetAll());
			// Removing the default profile leaves no default.
			Assert.Null(set.GetDefaultConnectorProfile());
		}

		[Fact]
		public void MillStrategyDefaultIsOnePerLevelTypeMaterialAndMachine()
		{
			MillStrategyProfileSet set = new MillStrategyProfileSet();
			MillStrategyProfile first = new MillStrategyProfile("first", null, ProfileLevel.User);
			MillStrategyProfile second = new MillStrategyProfile("second", first, ProfileLevel.User);
			set.Add(first);
			set.Add(second);
			MillTemplateType coping = MillTemplateType.PartTypeDependent(PartType.Coping());

			// A default is kept per level, part type, material and machine. Setting "second" for
			// the same key replaces "first", and a User default is not one at Base level.
			set.SetAsDefault(DefaultLevel.User, coping, null, null, first);
			Assert.True(set.IsADefault(DefaultLevel.User, coping, null, null, first));
			Assert.False(set.IsADefault(DefaultLevel.Base, coping, null, null, first));
			set.SetAsDefault(DefaultLevel.User, coping, null, null, second);
			Assert.False(set.IsADefault(DefaultLevel.User, coping, null, null, first));
			Assert.True(set.IsADefault(DefaultLevel.User, coping, null, null, second));

			set.RemoveAsDefault(DefaultLevel.User, second);
			Assert.False(set.IsADefault(DefaultLevel.User, coping, null, null, second));
			set.Remove(first);
			set.Remove(second);
		}

		[Fact]
		public void SavedMillStrategiesAreWrittenToTheDatabaseFolder()
		{
			// A unique folder per run keeps an earlier MillStrategies.xml out of the check.
			string dir = Path.Combine(Path.GetTempPath(), "hd-db-" + Guid.NewGuid().ToString("N"));
			this.app.InitClassModel();
			this.app.LoadAppSettings();
			MillStrategyProfileSet set = new MillStrategyProfileSet();
			// The catalogue is read once a process, from the shipped database folder, before it is pointed elsewhere.
			set.GetAll(ProfileLevel.All);
			this.app.AppSettings.SetValue("configdbpath", dir);
			MillStrategyProfile mine = new MillStrategyProfile("mine", null, ProfileLevel.User);
			set.Add(mine);
			set.SaveChanges(ProfileLevel.User);
			set.Remove(mine);
			string text = File.ReadAllText(Path.Combine(dir, "MillStrategies.xml"));
			Directory.Delete(dir, true);
			// ProfileLevel.User is written as Level="8".
			Assert.Contains("ID=\"" + mine.ID + "\" Level=\"8\" Name=\"mine\"", text);
		}

		/// <summary>
		/// Single throws unless exactly one catalogue profile has the name.
		/// </summary>
		private static MillStrategy catalogueStrategy(string name)
		{
			return new MillStrategyProfileSet().GetAll(ProfileLevel.All).Single(p => p.Name == name).MillingStrategyForAssign;
		}

		[Fact]
		public void TheShippedStrategiesAreFactoryProfilesFoundByLevelPartTypeAndMaterial()
		{
			MillStrategyProfileSet set = new MillStrategyProfileSet();
			Material zirconia = new MaterialSet().GetAll().Single(m => m.ID == "zirconia");
			Func<MillStrategyProfile[], string> names = profiles => string.Join(", ", profiles.Select(p => p.Name).OrderBy(n => n));
			const string both = "Crown protected, Crown standard";
			// config/Database/MillStrategies.xml ships them at the factory and the user level.
			Assert.Equal(both, names(set.GetAll(ProfileLevel.All)));
			Assert.Equal(both, names(set.GetAll(ProfileLevel.User, PartType.Crown(), zirconia, false, false)));
			// Another level takes the factory profiles only when asked for inherited ones.
			Assert.Empty(set.GetAll(ProfileLevel.MachineLevel, PartType.Crown(), zirconia, false, false));
			Assert.Equal(both, names(set.GetAll(ProfileLevel.MachineLevel, PartType.Crown(), zirconia, true, false)));
			// Inherited factory profiles still match only their part type: CrownBridge gets none.
			Assert.Empty(set.GetAll(ProfileLevel.MachineLevel, PartType.CrownBridge(), zirconia, true, false));
		}

		[Fact]
		public void ACatalogueStrategyIsPasswordProtectedAndLocalOnlyAsItsCatalogueSays()
		{
			MillStrategy locked = catalogueStrategy("Crown protected"), standard = catalogueStrategy("Crown standard");
			Assert.True(locked.IsPasswordProtected() && locked.ContainsLocalOnlyData());
			Assert.False(standard.IsPasswordProtected() || standard.ContainsLocalOnlyData());
		}

		/// <summary>
		/// The NC output administration lists a calculation with the blanks, parts (each on its
		/// blank) and tools of its NC info file, and the tools it needs by magazine position.
		/// </summary>
		[Fact]
		public void ACalculationHasThePartsBlanksAndToolsOfItsNcInfoFile()
		{
			this.app.InitClassModel();
			// This points at the sample folder shipped next to the test assembly. Single requires
			// it to hold exactly one calculation.
			AppGlobals.Instance().SetValue("calculationpath", Path.Combine(Path.GetDirectoryName(typeof(DentalTests).Assembly.Location), "..", "config", "SampleCalculation"));
			NcDatabaseManagerItem sample = new NcDatabaseManager().GetAll().Single();

			Assert.Equal(new[] { "0 Zirconia 98x16 16", "1 PMMA 98x20 20" }, sample.BlankInfos.Select(b => b.Index + " " + b.Name + " " + b.Height));
			// Each part is index, blank index and success: part 2, on blank 1, did not calculate.
			Assert.Equal(new[] { "0 0 True", "1 0 True", "2 1 False" }, sample.PartInfos.Select(p => p.Index + " " + p.BlankIndex + " " + p.CalcSuccess));
			Assert.Equal(new[] { 1, 2, 5 }, sample.ToolInfos.Select(t => t.ID));
			Assert.Equal(new[] { "1 Ball 2.0 1", "2 Ball 1.0 1", "5 End 2.5 0" }, sample.ToolMagazine.Entries.Select(e => e.Position + " " + e.Name + " " + e.Type));
		}

		/// <summary>
		/// A calculation listed again has the same tools, also where tools are looked up by hash.
		/// </summary>
		[Fact]
		public void ACalculationListedAgainHasTheSameTools()
		{
			this.app.InitClassModel();
			AppGlobals.Instance().SetValue("calculationpath", Path.Combine(Path.GetDirectoryName(typeof(DentalTests).Assembly.Location), "..", "config", "SampleCalculation"));
			List<ToolInfoType> first = new NcDatabaseManager().GetAll().Single().ToolInfos;
			List<ToolInfoType> again = new NcDatabaseManager().GetAll().Single().ToolInfos;

			// Tools from two reads are equal by value, so the union of 3 and 3 stays 3. A tool is
			// not equal to its bare ID.
			Assert.Equal(first, again);
			Assert.Equal(3, first.Union(again).Count());
			Assert.False(first[0].Equals(first[0].ID));
		}

		[Fact]
		public void AnNcInfoFileWhoseValuesDoNotReadIsNoEntryAndTheOthersAreListed()
		{
			this.app.InitClassModel();
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ncdb-" + Guid.NewGuid().ToString("N"))).FullName;
			File.WriteAllText(Path.Combine(folder, "good.calcxml"), "<ncinfo timeStamp=\"2026-01-15T10:30:00\"/>");
			// A timestamp that does not parse drops only that file from the list.
			File.WriteAllText(Path.Combine(folder, "bad.calcxml"), "<ncinfo timeStamp=\"yesterday\"/>");
			AppGlobals.Instance().SetValue("calculationpath", folder);
			Assert.Equal(new[] { "good.calcxml" }, new NcDatabaseManager().GetAll().Select(i => Path.GetFileName(i.NcInfoFile)));
		}

		/// <summary>
		/// A job whose NC info file does not read gives the machine no data: a system error, not a
		/// finished job.
		/// </summary>
		[Fact]
		public void AJobWhoseNcInfoFileDoesNotReadGetsTheSystemError()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".calcxml");
			// G-code text is not NC info XML, so the file does not read.
			File.WriteAllText(file, "G0 X0 Y0");
			// Single requires exactly one available machine plugin.
			MillMachineAPI api = MillMachinePluginManager.GetAllAvailableAPIs().Single();
			api.Initialize();
			MillMachineConnect connect = new MillMachineConnect(api, "VirtualMill");
			List<MachineConnect> statuses = new List<MachineConnect>();
			connect.MachineStatusChanged += (s, status) => statuses.Add(status);
			connect.StartProcess(file);
			List<string> errors = connect.MachineErrorToString();
			connect.CancelProcess();
			Assert.Equal(new List<MachineConnect> { MachineConnect.Error, MachineConnect.CancelDone }, statuses);
			Assert.Equal(new[] { "SystemError" }, errors);
		}

		[Fact]
		public void ADeletedPartIsNeitherShownInTheBrowserNorOnTheReport()
		{
			NestedPart part = this.model.GetBlankmodelAt(0).AddPart(new Part("crown.stl"));
			Assert.True(part.ShowInBrowser && part.ShowOnReport);
			// SetDeleted clears both flags.
			part.SetDeleted();
			Assert.False(part.ShowInBrowser);
			Assert.False(part.ShowOnReport);
		}

		[Fact]
		public void SettingsTransactionRollbackRestoresTheValues()
		{
			ConnectorProfileSet set = new ConnectorProfileSet();
			ConnectorProfile profile = newProfile(set, "settings");
			profile.StartTransaction();
			profile.Width = 3.0;
			profile.RollbackTransaction();
			Assert.Equal(1.5, profile.Width);

			profile.StartTransaction();
			profile.Width = 3.0;
			profile.CommitTransaction();
			// A rollback after a commit has nothing to restore, so 3.0 stays.
			profile.RollbackTransaction();
			Assert.Equal(3.0, profile.Width);
			set.RemoveConnectorProfile(profile);
		}
	}
}
