/*
 * Round-trips the update centre's serializable index, component and update-list types through XML,
 * checks URL joining, and exports a database component to a package file and a zip. Each test
 * works under its own GUID-named temp folder, which Dispose deletes on xUnit's per-test instance.
 * The component helper writes a small database there and points a new UpdateCenterApp at it before
 * reading the one component back.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using draviLio.AppLogic;
using draviLio.Export;
using draviLio.Serialization;
using Sylenix.DentalDB;
using Xunit;

namespace draviLio.Tests
{
	public class SerializationTests : IDisposable
	{
		private readonly string mRoot = Path.Combine(Path.GetTempPath(), "dravilio-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(mRoot))
				Directory.Delete(mRoot, true);
		}

		[Fact]
		public void IndexIsSavedAndReadBack()
		{
			SerializableIndex index = new SerializableIndex();
			index.AddComponent("zirconia.xml");
			index.AddFolder("machines");
			string file = Path.Combine(mRoot, "sub", "index.xml");

			// The sub folder does not exist yet, so success here means SaveAs creates missing
			// folders. Elements are written in the order they were added.
			Assert.True(index.SaveAs(file));
			Assert.Equal(new[] { "Component", "Folder" }, XDocument.Load(file).Root.Elements().Select(e => e.Name.LocalName));
			SerializableIndex read = SerializableBase.LoadFromFile<SerializableIndex>(file);
			Assert.Equal(new[] { ItemType.File, ItemType.Directory }, read.Items.Select(i => i.Type).ToArray());
			Assert.Equal(new[] { "zirconia.xml", "machines" }, SerializableBase.LoadFromString<SerializableIndex>(File.ReadAllText(file)).Names);
			// Saving beneath a path that is already a file reports false rather than throwing.
			Assert.False(index.SaveAs(Path.Combine(mRoot, "sub", "index.xml", "bad.xml")));
		}

		[Fact]
		public void SoftwareUpdateConditionsAreRead()
		{
			SoftwareUpdates updates = SerializableBase.LoadFromString<SoftwareUpdates>(
				"<SoftwareUpdates><SoftwareUpdate AppId=\"hyperDENT\" Version=\"2.0\"><Title>2.0</Title><Conditions>" +
				"<Condition Type=\"MinMaintenanceDate\" HideIfNotFulfilled=\"true\">2026-01-01</Condition>" +
				"<Condition Type=\"MaxHdVersion\">1.9</Condition></Conditions></SoftwareUpdate></SoftwareUpdates>");

			Condition[] conditions = updates.SoftwareUpdate.Single().Conditions.ToArray();
			Assert.Equal("2026-01-01", conditions[0].Value);
			Assert.True(conditions[0].HideIfNotFulfilled);
			Assert.Equal("MaxHdVersion", conditions[1].Type);
			// A condition without the HideIfNotFulfilled attribute reads as false.
			Assert.False(conditions[1].HideIfNotFulfilled);
		}

		[Fact]
		public void UrlsCombineWithOneSeparator()
		{
			// A trailing slash on the base and a leading slash on the part merge into one. An
			// empty base gives the part unchanged.
			Assert.Equal("http://host/updates/index.xml", "http://host/updates/".UrlCombine("/index.xml"));
			Assert.Equal("index.xml", "".UrlCombine("index.xml"));
			Assert.Equal(new Uri("file:///srv/updates/a.xml"), new Uri("file:///srv/updates").UrlCombine("a.xml"));
			Assert.Equal(new Uri("http://other/b.xml"), UrlHelper.GetAbsoluteUrl(new Uri("http://host/a/"), "http://other/b.xml"));
		}

		private DatabaseComponent component()
		{
			string db = Path.Combine(mRoot, "db");
			Directory.CreateDirectory(db);
			// The description is XML-escaped, so it reads back as a <b> c. The Machinetool content
			// names an ID with no machine in this database.
			File.WriteAllText(Path.Combine(db, "Materials.xml"), "<Materials><Material ID=\"zirconia\" Name=\"Zirconia\" /></Materials>");
			File.WriteAllText(Path.Combine(db, "DatabaseComponents.xml"),
				"<DatabaseComponents><DatabaseComponent ID=\"zr\" Name=\"Zirconia pack\" Version=\"2.1\" Description=\"a &lt;b&gt; c\">" +
				"<Content Class=\"Material\" ID=\"zirconia\" /><Content Class=\"Machinetool\" ID=\"gone\" />" +
				"<Content Class=\"FileContent\" ID=\"mill5x.mdf\" Type=\"2\" /></DatabaseComponent></DatabaseComponents>");
			Sylenix.AppBase.Application app = new UpdateCenterApp("draviLioTest");
			app.InitClassModel();
			app.AppSettings.SetValue("configdbpath", db);
			((UpdateCenterApp)app).SetDefaultDbFolders();
			return new DatabaseComponentSet().GetAll().Single();
		}

		[Fact]
		public void ComponentContentIsSortedIntoCategories()
		{
			DatabaseComponent zr = component();
			SerializableComponent serializable = new SerializableComponent(zr, null);
			string file = Path.Combine(mRoot, "zr.xml");
			Assert.True(serializable.SaveAs(file));
			SerializableComponent read = SerializableBase.LoadFromFile<SerializableComponent>(file);

			Assert.Equal("zr", read.Id);
			Assert.Equal("a <b> c", read.Description);
			// Categories come out as Machines, Materials, File content, whatever the content
			// order. The unresolved machine is listed by its ID, the material by its Name, and the
			// file by type and file name.
			Assert.Equal(new[] { "Machines", "Materials", "File content" }, read.Content.Select(c => c.Name));
			Assert.Equal(new[] { "gone" }, read.Content[0].Items);
			Assert.Equal(new[] { "Zirconia" }, read.Content[1].Items);
			Assert.Equal(new[] { "Mdf - mill5x.mdf" }, read.Content[2].Items);
			Assert.Equal(3, ObjectInfoUtil.GetContentFromInstalledComponent(zr).Count);
			Assert.Empty(ObjectInfoUtil.GetContentFromInstalledComponent(null));
		}

		[Fact]
		public void ExportWritesPackageAndPublishZip()
		{
			DatabaseComponent zr = component();
			string target = Path.Combine(mRoot, "out", "zr.zip");
			Directory.CreateDirectory(Path.GetDirectoryName(target));

			Assert.True(Exporter.ExportContent(zr, target));
			XElement package = XDocument.Load(Path.ChangeExtension(target, ".hddbcomp")).Root;
			// The package holds the component and the material, but no element for the machine
			// that could not be found.
			Assert.Equal(new[] { "DatabaseComponent", "Material" }, package.Elements().Select(e => e.Name.LocalName));

			Assert.True(Exporter.ExportPublishContent(zr, target));
			using (ZipArchive zip = ZipFile.OpenRead(target))
				Assert.Equal(new[] { "zr.hddbcomp" }, zip.Entries.Select(e => e.FullName));
			// The zip holds only the package, and no staging folder named after the component is
			// left beside it.
			Assert.False(Directory.Exists(Path.Combine(mRoot, "out", "zr")));

			Assert.False(Exporter.ExportContent(null, target));
			Assert.False(Exporter.ExportContent(zr, ""));
		}
	}
}
