/*
 * Command whose work is done by whoever subscribes to its static events: OpenVPanelCanExeEvent
 * decides whether it is available and OpenVPanelEvent runs when it executes.
 */
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace talneZo.Commands
{
  /// <summary>
  /// Handler for OpenVPanel command.
  /// </summary>
  public class OpenVPanel : Command
  {
    public delegate void OpenVPanelHandler();
    public static event OpenVPanelHandler OpenVPanelEvent;

    public delegate bool OpenVPanelCanExeHandler();
    public static event OpenVPanelCanExeHandler OpenVPanelCanExeEvent;

    private static LocString mLabel;

    public OpenVPanel()
    {
    }

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("MachineConnect_OpenVPanel", "Open VPanel");
      }
      return mLabel;
    }

    public static bool CanBeExecuted(CommandContext cc)
    {
      // With no subscriber the command is unavailable; with several subscribers, only the last
      // handler's return value decides.
      return OpenVPanelCanExeEvent != null && OpenVPanelCanExeEvent();
    }

    /// <summary>
    /// Execute the OpenVPanel command.
    /// </summary>
    public override bool Execute(CommandContext cc)
    {
      OpenVPanelEvent?.Invoke();

      // Signalled even when no handler is attached, so callers always learn that the command
      // ended.
      FireCommandEnded();

      return true;
    }
  }
}
