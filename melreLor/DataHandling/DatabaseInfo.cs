/*
 * Describes one database setup by its application name and version plus three folders, and can
 * check those folders and build a display name.
 */
using System.IO;

namespace melreLor.DataHandling
{
    public sealed class DatabaseInfo
    {
        private const string ElementNameApplicationName = "applicationname";
        private const string ElementNameApplicationVersion = "applicationversion";
        private const string ElementNameConfigDbPath = "configdbpath";
        private const string ElementNameFixturesPath = "fixturespath";
        private const string ElementNameImplIntsPath = "implantinterfacespath";
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string DbFolder { get; set; }
        public string FixturesFolder { get; set; }
        public string ImplantFolder { get; set; }

        /// <summary>
        /// True only when all three folders exist; Directory.Exists returns false for a null or
        /// empty path, so an unset folder also fails the check.
        /// </summary>
        public bool AllFoldersExist()
        {
            return Directory.Exists(DbFolder)
                && Directory.Exists(FixturesFolder)
                && Directory.Exists(ImplantFolder);
        }

        public override string ToString()
        {
            // With a name set, the version is appended in parentheses, so "App" and "1.2" give
            // "App (1.2)"; without a name, the DbFolder path is shown instead.
            if (string.IsNullOrEmpty(ApplicationName)) return DbFolder;

            string result = ApplicationName;
            if (!string.IsNullOrEmpty(ApplicationVersion))
            {
                result += " (" + ApplicationVersion + ")";
            }
            return result;
        }
    }
}
