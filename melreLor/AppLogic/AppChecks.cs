/*
 * Reports whether the running application has recorded a missing directory with a non-empty
 * property name, and caches that record in a static field.
 */
using Sylenix.AppBase;
using Sylenix.Utils;

namespace melreLor.AppLogic
{
    public sealed class AppChecks
    {
        #region Private statics
        private static MissingDirectoryData mMissDirData;
        #endregion

        #region PublicStatics
        public static bool CheckConfigDirs()
        {
            Application app = Application.Instance;

            // With no application instance there is nothing to inspect, so the check counts as
            // true.
            if (app == null)
            {
                return true;
            }

            mMissDirData = app.LastMissDirectory;
            if (mMissDirData == null || mMissDirData.PropName.Length <= 0)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
