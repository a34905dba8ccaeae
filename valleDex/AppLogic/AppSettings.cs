using Sylenix.Dental;

namespace valleDex.AppLogic
{
  /// <summary>
  /// When a balloon tip tells of finished batches.
  /// </summary>
  public enum OptionalBubble
  {
    None,
    OnBatchDone,
    OnAllBatchesDone
  }

  /// <summary>
  /// The production center's settings, read from and written to the application settings
  /// (config/globals.xml defines them).
  /// </summary>
  public static class AppSettings
  {
    public static string ApplicationName => Get("applicationname", string.Empty);

    public static string Language => Get("language", "english");

    /// <summary>
    /// The folder watched for batches; it also holds the activity log and the thumbnails.
    /// </summary>
    public static string ProductionCenterPath => Get(nameof(ProductionCenterPath), string.Empty);

    /// <summary>
    /// The program starts at logon (Run entry).
    /// </summary>
    public static bool AutoStart => Get(nameof(AutoStart), false);

    /// <summary>
    /// Processing starts with the program.
    /// </summary>
    public static bool AutoProcess => Get(nameof(AutoProcess), false);

    /// <summary>
    /// The program exits when all batches are done.
    /// </summary>
    public static bool AutoShutdown => Get(nameof(AutoShutdown), false);

    public static OptionalBubble OptionalBubble => (OptionalBubble)Get(nameof(OptionalBubble), 0);

    public static int SelectedFilterIndex
    {
      get => Get(nameof(SelectedFilterIndex), 0);
      set => AppGlobals.Instance()?.SetValue(nameof(SelectedFilterIndex), value);
    }

    private static T Get<T>(string name, T defaultValue)
    {
      T value;
      return AppGlobals.TryGetValueFrom(AppGlobals.Instance(), name, out value) ? value : defaultValue;
    }
  }
}
