/*
 * Describes one database location: its application name and version, and folders for the config
 * database, fixtures and implant interfaces. AllFoldersExist checks the folders, and ToString
 * gives the display text.
 */
using System.IO;
using Sylenix.AppBase;

namespace melreLor.DataHandling {
    public sealed class DatabaseInfo {
        #region Constants
        const string ElementNameApplicationName = "applicationname";
        const string ElementNameApplicationVersion = "applicationversion";
        const string ElementNameConfigDbPath = "configdbpath";
        const string ElementNameFixturesPath = "fixturespath";
        const string ElementNameImplIntsPath = "implantinterfacespath";
        #endregion

        #region AllFoldersExist
        public bool AllFoldersExist() {
            // All three folders must exist; a null or empty path makes Directory.Exists return
            // false.
            return Directory.Exists(DbFolder) && Directory.Exists(FixturesFolder) && Directory.Exists(ImplantFolder);
        }
        #endregion

        #region Properties
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string DbFolder { get; set; }
        public string FixturesFolder { get; set; }
        public string ImplantFolder { get; set; }
        #endregion

        #region ToString
        public override string ToString() {
            // Without a name, the config database folder is shown. Otherwise the name is shown
            // with the version in parentheses when there is one; for example, "App" and "2.1" give
            // "App (2.1)".
            if (string.IsNullOrEmpty(ApplicationName)) {
                return DbFolder;
            } else {
                var name = ApplicationName;
                if (!string.IsNullOrEmpty(ApplicationVersion)) {
                    name += " (" + ApplicationVersion + ")";
                }
                return name;
            }
        }
        #endregion
    }
}
