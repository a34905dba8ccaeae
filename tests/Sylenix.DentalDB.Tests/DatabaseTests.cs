/*
 * Tests the dental database layer against XML catalogues written into a fresh temporary folder.
 * Each test first builds a folder of catalogue files with database(), which points the
 * application's configdbpath setting at it and re-reads the default database folders. Only then
 * does it create sets to read components, bind their content, export and import a package, or
 * remove and save. The constructor starts an UpdateCenterApp with its class model and settings
 * before any set is built. Dispose exits the application and deletes the temporary root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sylenix.DentalDB;
using Xunit;

namespace Sylenix.DentalDB.Tests
{
	/// <summary>
	/// The update centre's application and a database folder the test writes; one class, as the
	/// database and the application are one per process.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance, and xUnit creates one instance per test, so folders written by
		/// one test never meet another's; Dispose removes the whole tree.
		/// </summary>
		private readonly string mRoot = Path.Combine(Path.GetTempPath(), "dentaldb-" + Guid.NewGuid().ToString("N"));
		private readonly UpdateCenterApp mApp;

		public DatabaseTests()
		{
			// database() writes configdbpath through AppSettings, so the class model and settings
			// are loaded here, once per test.
			mApp = new UpdateCenterApp("UpdateCenterTest");
			mApp.InitClassModel();
			mApp.LoadAppSettings();
		}

		public void Dispose()
		{
			mApp.Exit();
			if (Directory.Exists(mRoot))
				Directory.Delete(mRoot, true);
		}

		/// <summary>
		/// Writes each catalogue to a file named after its root element, then makes the folder the
		/// current database. Called with no catalogues it points at an empty folder. Called again
		/// with an existing name it reuses that folder and whatever files it holds.
		/// </summary>
		private string database(string name, params string[] catalogues)
		{
			string dir = Path.Combine(mRoot, name);
			Directory.CreateDirectory(dir);
			foreach (string c in catalogues)
			{
				// The root name runs from index 1 to just before the first '>': for
				// "<Materials><Material ..." that is "Materials", giving Materials.xml.
				string root = c.Substring(1, c.IndexOf('>') - 1);
				File.WriteAllText(Path.Combine(dir, root + ".xml"), c);
			}
			mApp.AppSettings.SetValue("configdbpath", dir);
			// Sets built after this call read from dir, so database() runs before any
			// DatabaseComponentSet is created.
			mApp.SetDefaultDbFolders();
			return dir;
		}

		private const string Materials = "<Materials><Material ID=\"zirconia\" Name=\"Zirconia\" DefaultScaleX=\"1.25\" /></Materials>";
		private const string Machines = "<Machinetools><Machinetool ID=\"mill5x\" Name=\"5-axis mill\" OmaPath=\"mill5x\" /></Machinetools>";
		/// <summary>
		/// zr names base as parent and requirement, enables mill, and carries the material and
		/// machine above as content; base and mill carry no content.
		/// </summary>
		private const string Components =
			"<DatabaseComponents>" +
			"<DatabaseComponent ID=\"base\" Name=\"Base\" Version=\"1.0\" />" +
			"<DatabaseComponent ID=\"zr\" Name=\"Zirconia pack\" Version=\"2.1\" Parent=\"base\">" +
			"<Requires ID=\"base\" /><Enables ID=\"mill\" /><Content Class=\"Material\" ID=\"zirconia\" />" +
			"<Content Class=\"Machinetool\" ID=\"mill5x\" /><ReleasePassword Value=\"x\" /></DatabaseComponent>" +
			"<DatabaseComponent ID=\"mill\" Name=\"Mill\" Version=\"1.0\" />" +
			"</DatabaseComponents>";

		[Fact]
		public void StartLoadsSettingsAndChecksTheDatabaseVersion()
		{
			int finalized = 0;
			// A second application beside mApp, so the command-line parameter and the event
			// handler are in place before its settings load.
			UpdateCenterApp app = new UpdateCenterApp("UpdateCenterTest");
			app.FinalizeLoadAppSettings += s => finalized++;
			// "-s:name:value" sets a setting from the command line; the value is still in force
			// after loading and finalizing, as checked below.
			app.AddCommandlineParameter("-s:language:german");
			app.InitClassModel();
			app.LoadAppSettings();
			app.FinalizeInitialization();

			Assert.Equal(1, finalized);
			Assert.True(app.CheckDatabaseVersion());
			Assert.Equal("german", app.AppSettings.GetValue("language"));
			Assert.True(Directory.Exists((string)app.AppSettings.GetValue("configdbpath")));
		}

		[Fact]
		public void ComponentSetFollowsItsLinksAndContent()
		{
			database("db", Materials, Machines, Components);
			DatabaseComponent[] all = new DatabaseComponentSet().GetAll();
			DatabaseComponent zr = all.Single(c => c.ID == "zr");

			// Two separately built sets give equal components for the same ID, while different IDs
			// compare unequal.
			Assert.Equal(zr, new DatabaseComponentSet().GetAll().Single(c => c.ID == "zr"));
			Assert.NotEqual(zr, all.Single(c => c.ID == "base"));
			Assert.Equal(new Version(2, 1), zr.Version);
			Assert.Equal("base", zr.Parent.ID);
			Assert.Equal(new[] { "mill" }, zr.GetEnables().Select(c => c.ID));
			Assert.Equal(new[] { "base" }, zr.GetRequired().Select(c => c.ID));
			Assert.Empty(zr.GetEncryptedReleasePasswords());
			Assert.True(zr.HasContent());
			Assert.False(all.Single(c => c.ID == "mill").HasContent());

			// ContentClassName is lowered before it is compared with Machinetool.ClassName, so the
			// match doesn't depend on the case of the Class attribute.
			DatabaseComponentContentRef machine = zr.GetContent().Single(c => c.ContentClassName.ToLower() == Machinetool.ClassName);
			Assert.True(machine.CanBindContent);
			Machinetool tool = Assert.IsType<Machinetool>(machine.BindContent(true));
			Assert.Equal("5-axis mill", tool.Name);
			// The catalogue's OmaPath "mill5x" comes back joined to
			// MachinetoolSet.MachineToolsPath.
			Assert.Equal(Path.Combine(MachinetoolSet.MachineToolsPath, "mill5x"), tool.OmaPath);
		}

		[Fact]
		public void AStrategyIsCodeProtectedWhereItCarriesACode()
		{
			// The two strategies differ only in CodeId: the non-empty code protects, the empty one
			// doesn't.
			database("code", "<MillStrategies><MillStrategy ID=\"coded\" CodeId=\"C-1\" /><MillStrategy ID=\"open\" CodeId=\"\" /></MillStrategies>",
				"<DatabaseComponents><DatabaseComponent ID=\"s\"><Content Class=\"MillStrategy\" ID=\"coded\" /><Content Class=\"MillStrategy\" ID=\"open\" /></DatabaseComponent></DatabaseComponents>");
			// The content refs are expected in catalogue order, so index 0 is "coded" and index 1
			// is "open".
			MillStrategy[] strategies = new DatabaseComponentSet().GetAll().Single().GetContent().Select(c => (MillStrategy)c.BindContent(true)).ToArray();
			Assert.True(strategies[0].IsCodeProtected());
			Assert.False(strategies[1].IsCodeProtected());
		}

		[Fact]
		public void MissingContentDoesNotBind()
		{
			// Only the components catalogue is written, so zr's first content ref, the zirconia
			// material, points at no object.
			database("db", Components);
			DatabaseComponentContentRef material = new DatabaseComponentSet().GetAll().Single(c => c.ID == "zr").GetContent().First();

			Assert.False(material.CanBindContent);
			// Without a bound object, BindContent(false) gives null while BindContent(true) throws
			// KeyNotFoundException.
			Assert.Null(material.BindContent(false));
			Assert.Throws<KeyNotFoundException>(() => material.BindContent(true));
		}

		[Fact]
		public void ExportedComponentImportsAsTheSameObjects()
		{
			database("source", Materials, Machines, Components);
			string package = Path.Combine(mRoot, "zr.hddbcomp");
			HDDBExport export = new HDDBExport();
			export.OpenFile(package, true);
			export.ExportObject(new DatabaseComponentSet().GetAll().Single(c => c.ID == "zr"));
			export.CloseFile();
			// Opening the now existing package file with false is refused with IOException.
			Assert.Throws<IOException>(() => new HDDBExport().OpenFile(package, false));

			// The import goes into a new, empty database folder, so every imported object counts
			// as new.
			string target = database("target");
			List<int> progress = new List<int>();
			HDDBImport import = new HDDBImport(new[] { package }, p => progress.Add(p));
			import.ImportObjects(true);

			// Three objects: the component and its two content objects, each NewObject, with the
			// component at index 0.
			Assert.Equal(3u, import.NrOfImportedObjects());
			Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(ImportStatus.NewObject, import.ImportedStatusAt((uint)i)));
			Assert.Equal(100, progress.Last());
			DatabaseComponent zr = Assert.IsType<DatabaseComponent>(import.ImportedObjectAt(0));
			Assert.Equal("Zirconia pack", zr.Name);
			Assert.Equal(1.25, Assert.IsType<Material>(zr.GetContent()[0].BindContent(true)).DefaultScaleX);
			// Importing writes the content's catalogue file into the target folder.
			Assert.True(File.Exists(Path.Combine(target, "Materials.xml")));

			// Importing the same package again, with no progress callback and false, finds the
			// component already present and unchanged.
			HDDBImport again = new HDDBImport(new[] { package }, null);
			again.ImportObjects(false);
			Assert.Equal(ImportStatus.ExistingUnchanged, again.ImportedStatusAt(0));
		}

		[Fact]
		public void RemovingAComponentWithItsContentIsSaved()
		{
			string dir = database("db", Materials, Machines, Components);
			DatabaseComponentSet set = new DatabaseComponentSet();
			// Remove with true drops zr and its content; SaveAll writes the changed catalogues
			// back to the folder.
			set.Remove(set.GetAll().Single(c => c.ID == "zr"), true);
			set.SaveAll();

			// Pointing at the same folder again makes fresh sets reread the saved files: zr is
			// gone and no material remains.
			database("db");
			Assert.Equal(new[] { "base", "mill" }, new DatabaseComponentSet().GetAll().Select(c => c.ID));
			Assert.Empty(new MaterialSet().GetAll());
			// EncryptPassword is deterministic and case-sensitive: the same text gives the same
			// result, while "secret" and "Secret" differ.
			Assert.Equal(DatabaseComponent.EncryptPassword("secret"), DatabaseComponent.EncryptPassword("secret"));
			Assert.NotEqual(DatabaseComponent.EncryptPassword("secret"), DatabaseComponent.EncryptPassword("Secret"));
		}
	}
}
