using zalviNor.DataBinding;

namespace fensaNor.Communication
{
  /// <summary>
  /// A ticket on a dongle, with the outcome of its activation or update.
  /// </summary>
  public class TicketInfo
  {
    /// <summary>
    /// The licence centre's update states (its names as written in the result file), and Error
    /// when no state came back.
    /// </summary>
    public enum eUpdateStatus
    {
      Error,
      NotDefined,
      NoChanges,
      Updated,
      Activated,
      ProcessFailed,
      EndOfLicenseExpected,
      EndOfMaintenanceExpected,
      LicenseCenterAlreadyRunning
    }

    public string ID { get; set; }

    public ActivationResult ActivationResult { get; set; }

    public eUpdateStatus UpdateStatus { get; set; }
  }
}
