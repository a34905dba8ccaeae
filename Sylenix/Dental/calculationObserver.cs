/*
 * Calculation outcome levels, plus callback signatures for calculation, merger, nesting and NC
 * calculation status, for nesting messages and for nesting totals.
 */
namespace Sylenix.Dental{
  public enum CalculationSuccess
  {
    None = 0,
    Partial = 1,
    Complete = 2,
    /// <summary>
    /// Success and Unknown are aliases of Complete and None, so a stored 2 reads as either name.
    /// </summary>
    Success = Complete,
    Unknown = None
  }

  public delegate void CalculationStatusChangedHandler(object pSender, CalculationStatus status);

  public delegate void MergerStatusChangedHandler(object pSender, MergerStatus status);

  public delegate void NestingStatusChangedHandler(object pSender, NestingStatus status);

  public delegate void NestingMessageOutputHandler(object pSender, string message);

  public delegate void NestingResultOutputHandler(object pSender, double totalSheetArea, double totalCutArea, int totalPartsNested);

  public delegate void NCCalculationStatusChangedHandler(object pSender, bool finalEvent, string statusfile);
}
