namespace fensaNor
{
  /// <summary>
  /// Outcome of the update centre's component installation.
  /// </summary>
  public enum InstallationStatus
  {
    None,
    Installing,
    Success,
    Skipped,
    NoDownloadsAvailable,
    NoInternetConnection,
    NoDealerConfigFound,
    ConfigDownloadFailed,
    InstallationFailure,
    UpdateCenterAlreadyRunning
  }

  /// <summary>
  /// Progress of the component installation: its state, the percentage (-1 before it starts) and
  /// the text the update centre shows.
  /// </summary>
  public class ComponentInstallation
  {
    public InstallationStatus Status { get; set; }

    public int ProgressPercentage { get; set; } = -1;

    public string DisplayStatus { get; set; }
  }
}
