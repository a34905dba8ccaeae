/*
 * Status values reported for calculation, merger and nesting runs, and the side of a sinter frame.
 */
namespace Sylenix.Dental
{
  //if returned by a native method Sylenix::Dental::CalculationStatus::state must be a int
  public enum CalculationStatus
  {
    Initializing = 0,
    Started = 1,
    Suspended = 2,
    Resumed = 3,
    Ended = 4,
    InProgress = Started,
    Waiting = Suspended,
    Ready = Ended
  }

 

  public enum MergerStatus
  {
    Initializing = 0,
    Started = 1,
    Suspended = 2,
    Resumed = 3,
    Ended = 4,
    Running = Started,
    Paused = Suspended,
    Resuming = Resumed,
    Finished = Ended
  }

  /// <summary>
  /// Started is 0, so an unset field reads as Started (Running); Initial, Nested and Unsuccessful
  /// follow as 3 to 5.
  /// </summary>
  public enum NestingStatus
  {
    Started = 0,
    Failure = 1,
    Ended = 2,
    Running = Started,
    Error = Failure,
    Successful = Ended,
    Initial = 3,
    Nested = 4,
    Unsuccessful = 5
  }

  public enum SinterFrameSide
  {
    NotSpecified = 0, 
    Left = 1, 
    Right = 2,
    None = NotSpecified
  }


}
