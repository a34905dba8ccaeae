/*
 * Reports whether the running application has recorded a missing directory with a non-empty
 * property name, and caches that record; with no application instance it reports true.
 */
using Sylenix.AppBase;
using Sylenix.Utils;

namespace melreLor.AppLogic
{
  public
    sealed class AppChecks
  {
    private static MissingDirectoryData mMissDirData;
 
    public static 
      bool CheckConfigDirs()
    {
      Application app = Application.Instance;
      if( app == null )
      {
        return true;
      }

      mMissDirData = app.LastMissDirectory;
      if( mMissDirData == null || mMissDirData.PropName.Length <= 0 )
      {
        return false;
      }

      return true;
    }

  }
}
