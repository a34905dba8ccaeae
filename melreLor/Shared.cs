/*
 * Shared definitions: the UI and helper mode enums, the common command-line option base class, a
 * cached temp folder path, and fixed file, folder and process names.
 */
using System.Collections.Generic;
using System.IO;
using landaRex;

namespace melreLor
{
    public sealed class Shared
    {
        #region Enums
        public enum UiMode
        {
            Regular,
            Sparse,
            Silent
        };

        public enum HelperMode
        {
            None,
            AutoUpdate,
            SoftwareUpdate
        };
        #endregion
        #region Command line options
        /// <summary>
        /// Base for CommandLineOptions: Execute and Params hold lists, and the other options hold
        /// single values.
        /// </summary>
        public class CommandLineOptionsShared : CommandLineOptionsBase
        {
            public List<string> Execute { get; set; }
            public HelperMode HelperMode { get; set; }
            public string LanguageFileName { get; set; }
            public string LanguageFilePath { get; set; }
            public string LanguageId { get; set; }
            public List<string> Params { get; set; }
            public int Pid { get; set; }
            public string RegPath { get; set; }
            public UiMode UiMode { get; set; }
        }
        #endregion
        #region TempPath / Constants
        private static string mTempPath;

        /// <summary>
        /// Path.GetTempPath is read on first use and cached for the process lifetime, so later
        /// changes to the temp environment variables are not seen.
        /// </summary>
        public static string TempPath
        {
            get
            {
                if (mTempPath == null)
                {
                    mTempPath = Path.GetTempPath();
                }
                return mTempPath;
            }
        }

        public const string FilenameUtilities = "landaRex.dll";
        public const string FilenameWpfBase = "zalviNor.dll";

        public const string FoldernameLog = "log";
        public const string FoldernameUpdate = "update";
        public const string FoldernameWin = "win";

        /// <summary>
        /// Three process name constants, one of them for an older name of the update center
        /// process.
        /// </summary>
        public const string ProcessnameUpdateCenter = "melreLor";
        public const string ProcessnameUpdateCenterOld = "evraLio";
        public const string ProcessnameHelper = "melreLorHelper";
        #endregion
    }
}
