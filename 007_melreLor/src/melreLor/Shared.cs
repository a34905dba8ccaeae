/*
 * Common definitions: helper and UI mode enums, the base command-line options that
 * CommandLineOptions extends, fixed file, folder and process names, and a cached temp path.
 */
using System.Collections.Generic;
using System.IO;
using landaRex;

namespace melreLor {
	public sealed class Shared {
		public enum HelperMode {
			None,
			AutoUpdate,
			SoftwareUpdate
		}
		public enum UiMode {
			Regular,
			Sparse,
			Silent
		}
		/// <summary>
		/// Base of the application's CommandLineOptions, so every option defined here is also
		/// available there.
		/// </summary>
		public class CommandLineOptionsShared : CommandLineOptionsBase {
			public List<string> Execute {
				get;
				set;
			}
			public HelperMode HelperMode {
				get;
				set;
			}
			public string LanguageFileName {
				get;
				set;
			}
			public string LanguageFilePath {
				get;
				set;
			}
			public string LanguageId {
				get;
				set;
			}
			public List<string> Params {
				get;
				set;
			}
			public int Pid {
				get;
				set;
			}
			public string RegPath {
				get;
				set;
			}
			public UiMode UiMode {
				get;
				set;
			}
		}
		public const string FilenameUtilities = "landaRex.dll";
		public const string FilenameWpfBase = "zalviNor.dll";
		public const string FoldernameLog = "log";
		public const string FoldernameUpdate = "update";
		public const string FoldernameWin = "win";
		public const string ProcessnameUpdateCenter = "melreLor";
		public const string ProcessnameHelper = "melreLorHelper";
		private static string mTempPath;
		public static string TempPath {
			get {
				// Resolved once from Path.GetTempPath, which ends in a directory separator. Later
				// changes to the temp environment are not seen.
				if (mTempPath == null) {
					mTempPath = Path.GetTempPath();
				}
				return mTempPath;
			}
		}
	}
}
