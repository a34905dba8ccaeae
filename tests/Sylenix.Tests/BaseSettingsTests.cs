/*
 * Tests the application settings. It covers saving and reloading typed values, falling back to the
 * backup when the settings file is broken, change events and constant settings, command-line
 * values and overlays, and reporting and then creating a missing configuration folder. Settings
 * live under the user's application data in a folder named after the application id, which is
 * deleted before and after each test. start() exits any running instance before creating a new
 * one, so a test can restart and read what the previous instance saved.
 */
using System;
using System.IO;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;
using Xunit;

// The Sylenix layer keeps process-wide state (application instance, settings, texts, logging).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sylenix.Tests
{
	public class BaseSettingsTests : IDisposable
	{
		private const string AppId = "SylenixBaseTests";
		private readonly string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", AppId);
		/// <summary>
		/// The main settings file; its backup is the same path with ".bak" appended.
		/// </summary>
		private string file => Path.Combine(this.dir, "settings.xml");

		public BaseSettingsTests()
		{
			if (Directory.Exists(this.dir))
				Directory.Delete(this.dir, true);
		}

		public void Dispose()
		{
			Application.Instance?.Exit();
			if (Directory.Exists(this.dir))
				Directory.Delete(this.dir, true);
		}

		/// <summary>
		/// Exits the current Application.Instance first, then runs the same InitClassModel and
		/// LoadAppSettings sequence each test needs.
		/// </summary>
		private static Application start()
		{
			Application.Instance?.Exit();
			Application app = new Application(AppId);
			app.InitClassModel();
			app.LoadAppSettings();
			return app;
		}

		[Fact]
		public void SavedSettingsLoadBackTyped()
		{
			Application app = start();
			Assert.Equal("english", app.AppSettings.GetValue("language"));
			Assert.True(app.AppSettings.SetValue("language", "german"));
			Assert.True(app.AppSettings.SetValue("calcdatafiltertimespan", "45"));
			// Text that doesn't parse as the setting's type is refused, and the earlier value 45
			// stays.
			Assert.False(app.AppSettings.SetValue("calcdatafiltertimespan", "many"));
			app.SaveAppSettings();

			app = start();
			Assert.Same(app.AppSettings, AppGlobals.Instance());
			Assert.Equal("german", app.AppSettings.GetValue("language"));
			// The text "45" saved above comes back as the int 45.
			Assert.Equal(45, app.AppSettings.GetValue("calcdatafiltertimespan"));
			Assert.False(app.AppSettingsLoadedFromBackup);
		}

		[Fact]
		public void BrokenSettingsFallBackToBackup()
		{
			Application app = start();
			app.AppSettings.SetValue("language", "german");
			// Two saves: the backup then holds german while the main file holds french, and the
			// main file is then cut off mid-element.
			app.SaveAppSettings();
			app.AppSettings.SetValue("language", "french");
			app.SaveAppSettings();
			File.WriteAllText(this.file, "<settings><language>");

			app = start();
			Assert.True(app.AppSettingsLoadedFromBackup);
			Assert.Equal("german", app.AppSettings.GetValue("language"));

			// With both the main file and the backup unreadable, start() throws; LastErrorCode is
			// cleared first, so the check sees only this failure's EXC_GSETTINGS.
			File.WriteAllText(this.file + ".bak", "no xml");
			ExitCode.LastErrorCode = 0;
			Assert.ThrowsAny<Exception>(() => start());
			Assert.Equal(ExitCode.EXC_GSETTINGS(), ExitCode.LastErrorCode);
		}

		[Fact]
		public void SettingsReportChangesAndKeepConstants()
		{
			Application app = start();
			string changed = null;
			app.AppSettings.FieldChanged += (sender, name) => changed = name;
			// FieldChanged passes the name of the changed field.
			app.AppSettings.SetValue("useoglshader", true);
			Assert.Equal("useoglshader", changed);
			// applicationname is constant: setting it fails and AppName keeps its value.
			Assert.False(app.AppSettings.SetValue("applicationname", "other"));
			Assert.Equal("hyperDENT", app.AppName);
			Assert.True(app.CheckInstalledVersion());
			// SetUndefinedValue adds only names that aren't defined yet, so "custom" is accepted
			// and "language" refused.
			Assert.True(app.AppSettings.SetUndefinedValue("custom", "1"));
			Assert.False(app.AppSettings.SetUndefinedValue("language", "1"));
		}

		[Fact]
		public void CommandLineAndOverlay()
		{
			Application app = new Application(AppId);
			// Command-line parameters and the overlay are given before InitClassModel and
			// LoadAppSettings; the -s: values are in force after FinalizeInitialization.
			app.AddCommandlineParameter("-internaloverlay:inner");
			app.AddCommandlineParameter("-s:language:german");
			app.AddCommandlineParameter("-s:calcdatafiltertimespan:7");
			app.InitOverlay("lab");
			app.InitClassModel();
			app.LoadAppSettings();
			app.FinalizeInitialization();
			Assert.Equal("lab", app.AppSettings.OverlayId());
			Assert.Equal("inner", app.AppSettings.InternalOverlayId());
			Assert.Equal(AppId, app.AppSettings.AppId());
			Assert.Equal("german", app.AppSettings.GetValue("language"));
			Assert.Equal(7, app.AppSettings.GetValue("calcdatafiltertimespan"));

			app.SaveAppSettings();
			// With overlay "lab" the settings file is saved as lab_settings.xml rather than
			// settings.xml.
			Assert.True(File.Exists(Path.Combine(this.dir, "lab_settings.xml")));
			// An empty overlay id leaves the application without an overlay.
			app.InitOverlay("");
			Assert.Null(app.Overlay);
		}

		[Fact]
		public void MissingConfigDirectoryIsReportedThenCreated()
		{
			Application app = start();
			string missing = Path.Combine(this.dir, "db");
			app.AppSettings.SetValue("configdbpath", missing);
			// A configdbpath folder that doesn't exist fails the version check.
			// CheckConfigDirectories throws, sets EXC_CONFIGDIR and records the setting name and
			// path in LastMissDirectory.
			Assert.False(app.CheckDatabaseVersion());
			ExitCode.LastErrorCode = 0;
			Assert.Throws<DirectoryNotFoundException>(() => app.CheckConfigDirectories());
			Assert.Equal(ExitCode.EXC_CONFIGDIR(), ExitCode.LastErrorCode);
			MissingDirectoryData miss = app.LastMissDirectory;
			Assert.Equal("configdbpath", miss.PropName);
			Assert.Equal(missing, miss.CurrentPath);

			// With CreateFromProp on the recorded miss, the next check creates the folder at the
			// setting's path, and the version check passes on the empty folder.
			miss.Behavior = MissingDirectoryBehavior.CreateFromProp;
			app.CheckConfigDirectories();
			Assert.True(app.CheckDatabaseVersion());
			// A Materials.xml carrying Version 99.0 makes the version check fail again.
			File.WriteAllText(Path.Combine(missing, "Materials.xml"), "<Materials Version=\"99.0\" />");
			Assert.False(app.CheckDatabaseVersion());
			Assert.True(Directory.Exists(missing));
		}
	}
}
