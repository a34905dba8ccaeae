/*
 * Command that starts milling through subscribers to its static events: StartMillingCanExeEvent
 * decides whether it is available and StartMillingEvent does the work.
 */
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace talneZo.Commands
{
  /// <summary>
  /// Handler for StartMilling command.
  /// </summary>
  public class StartMilling : Command
  {
    public delegate void StartMillingHandler();
    public static event StartMillingHandler StartMillingEvent;

    public delegate bool StartMillingCanExeHandler();
    public static event StartMillingCanExeHandler StartMillingCanExeEvent;

    private static LocString mLabel;

    public StartMilling()
    {
    }

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("MachineConnect_StartMilling", "Start milling");
      }
      return mLabel;
    }

    public static bool CanBeExecuted(CommandContext cc)
    {
      // No subscriber means the command is disabled; with several subscribers, the last handler's
      // return value wins.
      return StartMillingCanExeEvent != null && StartMillingCanExeEvent();
    }

    /// <summary>
    /// Execute the StartMilling command.
    /// </summary>
    public override bool Execute(CommandContext cc)
    {
      // Execution returns true and reports its end whether or not a handler was attached.
      StartMillingEvent?.Invoke();

      FireCommandEnded();

      return true;
    }
  }
}
