/*
 * Tests localised texts and logging. LocString finds texts in .loc files with [language] and
 * [language:overlay] sections, through a search path, file name, default language and overlay id
 * that are all static. Dispose therefore restores the shipped language folder beside the assembly,
 * language.loc, english and no overlay after each test. The logger test writes at three levels and
 * reads the log files back.
 */
using System;
using System.IO;
using System.Linq;
using Sylenix.Utils;
using Xunit;

namespace Sylenix.Tests
{
	public class BaseUtilsTests : IDisposable
	{
		/// <summary>
		/// A fixed name, created in the constructor and deleted in Dispose.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "SylenixUtilsTests");

		public BaseUtilsTests()
		{
			Directory.CreateDirectory(this.dir);
		}

		public void Dispose()
		{
			LocString.ClearDefaultPath();
			LocString.AddDefaultPath(Path.Combine(Path.GetDirectoryName(typeof(LocString).Assembly.Location), "..", "config", "Language"));
			LocString.SetDefaultFile("language.loc");
			LocString.SetDefaultLanguage("english");
			LocString.SetOverlayId(null);
			Directory.Delete(this.dir, true);
		}

		[Fact]
		public void ShippedLanguageFileGivesStartTexts()
		{
			// Msg_NoLicE exists in the shipped english texts, so the fallback isn't used.
			LocString text = new LocString("Msg_NoLicE", "fallback");
			Assert.True(text.StringIdExists());
			Assert.Equal("No license found", text.GetString());
		}

		[Fact]
		public void LocStringLooksUpByLanguageAndOverlay()
		{
			File.WriteAllLines(Path.Combine(this.dir, "texts.loc"), new[] {
				"[english]", "Msg_Dir=Folder [Dir] is missing", "Title=Plain",
				"[german]", "Msg_Dir=Ordner [Dir] fehlt",
				"[english:lab]", "Title=Lab" });
			LocString.ClearDefaultPath();
			// The path carries a file name and a ".." segment, and texts.loc is still found in
			// dir.
			LocString.AddDefaultPath(this.dir + "\\bin.exe\\..\\");
			LocString.SetDefaultFile("texts.loc");

			LocString text = new LocString("Msg_Dir", "Default [Dir]");
			// "[Dir]" in the text is replaced by the inserted value, in every language read.
			text.InsertParameter("Dir", "/data");
			Assert.Equal("Folder /data is missing", text.GetString());
			Assert.Equal("Ordner /data fehlt", text.GetString("german"));
			Assert.Equal("Msg_Dir", text.GetStringId());

			LocString.SetDefaultLanguage("german");
			Assert.Equal("Ordner /data fehlt", text.GetString());
			// An id with a bar, "Title|Plain", is not found as an id, yet english still yields
			// "Plain".
			Assert.False(new LocString("Title|Plain").StringIdExists());
			Assert.Equal("Plain", new LocString("Title|Plain").GetString("english"));

			LocString.SetOverlayId("lab");
			// With overlay "lab", the [english:lab] section's Title overrides the plain [english]
			// one.
			Assert.Equal("Lab", new LocString("Title", "x").GetString("english"));

			LocString missing = new LocString("Msg_None", "Nothing in [Dir]");
			missing.InsertParameter("Dir", "a");
			Assert.False(missing.StringIdExists());
			// An unknown id falls back to the default text, which still receives the inserted
			// parameter.
			Assert.Equal("Nothing in a", missing.GetString());
			// With true, the first letter of the fallback is capitalised: "capital" gives
			// "Capital".
			Assert.Equal("Capital", new LocString("Msg_None2", "capital", true).GetString());
		}

		[Fact]
		public void LoggerWritesAtAndAboveRootLevel()
		{
			LogSettings.SetLoggingEnabled(true);
			// With the root level at Info, the Debug line is dropped while the Info and UI lines
			// are written.
			LogSettings.SetRootLogLevel(LogLevel.LOG_Info);
			// A fresh marker, so lines left in the log folder by earlier runs can't match.
			string marker = Guid.NewGuid().ToString("N");
			Logger logger = new Logger(typeof(BaseUtilsTests), "Log");
			logger.Log_Debug("below " + marker);
			logger.Log_Info("at " + marker);
			logger.Log_UI("above " + marker, "file.cs", 12, "Func");

			string log = string.Join("\n", Directory.GetFiles(LogSettings.GetLogAppModuleDirPath(), "*.log").Select(File.ReadAllText));
			Assert.DoesNotContain("below " + marker, log);
			Assert.Contains("at " + marker, log);
			Assert.Contains("above " + marker, log);

			// Once logging is disabled nothing more is written, and the logger's Level reads
			// LOG_None.
			LogSettings.SetLoggingEnabled(false);
			logger.Log_UI("off " + marker);
			log = string.Join("\n", Directory.GetFiles(LogSettings.GetLogAppModuleDirPath(), "*.log").Select(File.ReadAllText));
			Assert.DoesNotContain("off " + marker, log);
			Assert.Equal(LogLevel.LOG_None, logger.Level);
		}
	}
}
