/*
 * Runs the update centre's logic against the update site whose URLs are in the app settings, using
 * a database folder made for each test instance. The constructor starts the app, points
 * configdbpath at that folder and then applies the default database folders; Dispose ends the app
 * and deletes the folder. The tests read the news and component index, install the zirconia
 * package by unzipping and importing it, check the installed state and its removal, check that the
 * update state follows a component being installed, and check which update entry UpdateInfo picks
 * for an app version.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using draviLio.Serialization;
using landaRex;
using melreLor.Controls;
using melreLor.DataHandling;
using Sylenix.DentalDB;
using Xunit;

namespace melreLor.Tests
{
	/// <summary>
	/// The update centre's jobs over the local update site (config/UpdateCenter/) and a database
	/// folder the test makes. The window and App need WPF; these drive what they call.
	/// </summary>
	public class UpdateCenterTests : IDisposable
	{
		/// <summary>
		/// A new Guid per instance keeps each test's database and download folders apart, since
		/// xUnit builds one instance per test.
		/// </summary>
		private readonly string mRoot = Path.Combine(Path.GetTempPath(), "melrelor-" + Guid.NewGuid().ToString("N"));
		private readonly UpdateCenterApp mApp;
		private readonly string mDatabase;

		public UpdateCenterTests()
		{
			mApp = new UpdateCenterApp("UpdateCenterTest");
			mApp.InitClassModel();
			mApp.LoadAppSettings();
			mDatabase = Path.Combine(mRoot, "Database");
			Directory.CreateDirectory(mDatabase);
			// configdbpath is set first, so SetDefaultDbFolders on the next line works from the
			// temp database folder.
			mApp.AppSettings.SetValue("configdbpath", mDatabase);
			mApp.SetDefaultDbFolders();
		}

		public void Dispose()
		{
			// The app is ended before its database folder is deleted from under it.
			mApp.Exit();
			if (Directory.Exists(mRoot))
				Directory.Delete(mRoot, true);
		}

		/// <summary>
		/// WebClient also reads file: URIs, which is why test 61 can use the local path of a site
		/// URL.
		/// </summary>
		private static string download(Uri url) => new System.Net.WebClient().DownloadString(url);

		[Fact]
		public void NewsAndComponentIndexOfTheUpdateSiteAreRead()
		{
			NewsListing news = landaRex.SerializableBase.LoadFromString<NewsListing>(download(new Uri((string)mApp.AppSettings.GetValue("updatecenternewsurl"))));
			Assert.Equal("hyperdent", news.ProductSpecific.Single().AppId);
			// DateTime.MaxValue means the default news item never expires.
			Assert.Equal(DateTime.MaxValue, news.DefaultNewsItem.ExpiresOn);
			Assert.True(news.DefaultNewsItem.Url.Single().IsInDefaultLanguage());

			Uri indexUrl = new Uri((string)mApp.AppSettings.GetValue("updatecenterindexxmlurl"));
			SerializableIndex index = download(indexUrl).LoadFromString<SerializableIndex>();
			Item item = index.Items.Single();
			Assert.Equal(ItemType.File, item.Type);
			// The index holds exactly one file entry, and its name is resolved against the index
			// URL to reach the component description.
			Uri componentUrl = UrlHelper.GetAbsoluteUrl(indexUrl, item.Name);
			ComponentTreeItem tree = new ComponentTreeItem(download(componentUrl).LoadFromString<SerializableComponent>());
			Assert.Equal("zirconia-pack", tree.Id);
			Assert.False(tree.IsInstalled);
			// The package zip sits next to the component description, with the same name and a
			// .zip extension.
			Assert.True(File.Exists(new Uri(Path.ChangeExtension(componentUrl.AbsoluteUri, "zip")).LocalPath));
		}

		private DatabaseComponent install()
		{
			// The package is the root component URL with its extension changed to zip; it is
			// unzipped into mRoot/download/zirconia.
			Uri package = new Uri(Path.ChangeExtension((string)mApp.AppSettings.GetValue("updatecenterrootcomponenturl"), "zip"));
			string unzipped = Path.Combine(mRoot, "download", "zirconia");
			ZipFile.ExtractToDirectory(package.LocalPath, unzipped);
			// Every .hddbcomp file in the package is imported, and the progress callback is
			// ignored.
			HDDBImport import = new HDDBImport(Directory.GetFiles(unzipped, "*.hddbcomp").ToList(), p => { });
			import.ImportObjects(true, false);
			// The imported objects are walked by index from 0 to count-1; Single throws unless
			// exactly one of them is a DatabaseComponent.
			DatabaseComponent component = Enumerable.Range(0, (int)import.NrOfImportedObjects()).Select(i => import.ImportedObjectAt((uint)i)).OfType<DatabaseComponent>().Single();
			new DatabaseComponentSet().SaveAll();
			return component;
		}

		[Fact]
		public void ComponentInstallsIntoTheDatabaseAndUninstalls()
		{
			DatabaseComponent component = install();
			// The folders are applied again after each install or removal, before the sets are
			// read back.
			mApp.SetDefaultDbFolders();

			ComponentTreeItem installed = new ComponentTreeItem(new DatabaseComponentSet().GetAll().Single());
			Assert.True(installed.IsInstalled);
			Assert.Equal(new Version(1, 0), installed.LocalVersion);
			Assert.Contains(installed.ContentInstalled, c => c.DisplayText.Contains("Zirconia HT"));
			// The package brings exactly one material into the database.
			Assert.Equal(new[] { "Zirconia HT" }, new MaterialSet().GetAll().Select(m => m.Name));

			DatabaseComponentSet set = new DatabaseComponentSet();
			// Removing with true also drops the component's content, since the material set is
			// empty afterwards.
			set.Remove(component, true);
			set.SaveAll();
			mApp.SetDefaultDbFolders();
			Assert.Empty(new DatabaseComponentSet().GetAll());
			Assert.Empty(new MaterialSet().GetAll());
		}

		[Fact]
		public void TheVersionShownFollowsTheComponentJustInstalled()
		{
			SerializableComponent offered = download(new Uri((string)mApp.AppSettings.GetValue("updatecenterrootcomponenturl"))).LoadFromString<SerializableComponent>();
			offered.Version = "1.1";
			ComponentTreeItem item = new ComponentTreeItem(offered);
			// No component is installed yet, so the offered 1.1 shows no update.
			Assert.False(item.IsUpdateAvailable);

			var changed = new System.Collections.Generic.List<string>();
			item.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			// Assigning the installed 1.0 component makes 1.1 newer, which must raise
			// PropertyChanged for both the update flag and the version text.
			item.DatabaseComponent = install();

			Assert.True(item.IsUpdateAvailable);
			Assert.Contains(nameof(item.IsUpdateAvailable), changed);
			Assert.Contains(nameof(item.VersionText), changed);
		}

		[Fact]
		public void AutoUpdateInfoKeepsTheUpdateTheVersionMayTake()
		{
			string file = Path.Combine(mRoot, "update_info.xml");
			// There are two entries: minHdVersion 1.0 gives 1.1 with a download location, and
			// minHdVersion 2.0 gives 2.1 without one.
			File.WriteAllText(file, "<updates>" +
				"<update minHdVersion=\"1.0\"><latestVersion>1.1</latestVersion><downloadLocation>file:///srv/u11.zip</downloadLocation></update>" +
				"<update minHdVersion=\"2.0\"><latestVersion>2.1</latestVersion></update></updates>");

			// App version 1.5 is below 2.0, so only the first entry applies.
			UpdateInfo forOne = UpdateInfo.TryLoadFromFile(file, new Version(1, 5));
			Assert.Equal(new Version(1, 1), forOne.Version);
			Assert.Equal(new Uri("file:///srv/u11.zip"), forOne.DownloadLocation);
			UpdateInfo forTwo = UpdateInfo.TryLoadFromFile(file, new Version(2, 0));
			Assert.Equal(new Version(2, 1), forTwo.Version);
			Assert.Null(forTwo.DownloadLocation);
			// A missing file gives null rather than throwing.
			Assert.Null(UpdateInfo.TryLoadFromFile(Path.Combine(mRoot, "missing.xml"), new Version(1, 0)));
			// The site's own update file gives a three-part 1.0.0, which is not equal to
			// Version(1, 0).
			Assert.Equal(new Version(1, 0, 0), UpdateInfo.TryLoadFromFile(new Uri((string)mApp.AppSettings.GetValue("updatecenterupdateurl")).LocalPath, new Version(1, 0)).Version);
		}
	}
}
