using Sylenix.AppBase;

namespace valleDex.AppLogic
{
  /// <summary>
  /// Checks of the installation that the start runs when the settings could not be read.
  /// </summary>
  public static class AppChecks
  {
    /// <summary>
    /// True when there is no application or a missing configuration directory was recorded;
    /// false when the global settings themselves are the problem.
    /// </summary>
    public static bool CheckConfigDirs()
    {
      Application app = Application.Instance;
      return app == null || !string.IsNullOrEmpty(app.LastMissDirectory?.PropName);
    }
  }
}
