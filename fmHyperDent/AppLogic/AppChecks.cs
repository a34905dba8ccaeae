using Sylenix.AppBase;
using Sylenix.Utils;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Checks of the installation that the start runs when the settings could not be read.
    /// </summary>
    public sealed class AppChecks
    {
        /// <summary>
        /// Holds the last missing directory record read by CheckConfigDirs.
        /// </summary>
        private static MissingDirectoryData mMissDirData;

        /// <summary>
        /// Returns true when there is no application instance or a named missing directory is
        /// recorded, and false when the record is absent or its name is empty: then the global
        /// settings themselves are the problem.
        /// </summary>
        public static bool CheckConfigDirs()
        {
            Application app = Application.Instance;
            if (app == null)
                return true;

            mMissDirData = app.LastMissDirectory;
            if (mMissDirData == null || string.IsNullOrEmpty(mMissDirData.PropName))
                return false;

            return true;
        }
    }
}
