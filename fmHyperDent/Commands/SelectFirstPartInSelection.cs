using System;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Utils;
using Sylenix.Dental;
using InfoBox;

namespace fmHyperDent.Commands
{
  /// <summary>
  /// This command selects the first part in the current selection
  /// </summary>
  public sealed class SelectFirstPartInSelection : Command
  {
    /// <summary>
    /// Hold label
    /// </summary>
    private static LocString mLabel;

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectFirstPartInSelection"/> class.
    /// </summary>
    public SelectFirstPartInSelection()
    {
      commandMessage.UpdateImmediately = false;

      commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID(
        "Command_SelectFirstPartInSelection_ErrorMessage",
        "Could not select first part in selection");
      commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID(
        "Command_SelectFirstPartInSelection_MainMessage",
        "First part selected");

      commandMessage.MessageType = CommandMessage.MessageTypeEnum.ToolTip;
    }

    /// <summary>
    /// Returns a button label as LocString for current command.
    /// </summary>
    /// <param name="cc"> The command context </param>
    /// <returns>
    /// LocString list with translated current command label.
    /// </returns>
    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("Menu_Part_SelectFirstPartInSelection", "Select first part in current selection");
      }
      return mLabel;
    }

    /// <summary>
    /// Gets the name of the icon thats presented on the button in the UI.
    /// </summary>
    /// <param name="cc"> The command context </param>
    /// <returns>Icon name</returns>
    public static string GetIconName(CommandContext cc)
    {
      return "Select";
    }

    /// <summary>
    /// This command can be executed if the current selection holds a nested part that
    /// is not deleted, not locked and has no tool paths.
    /// </summary>
    /// <param name="cc">The current command context.</param>
    /// <returns>Returns true if such a part is selected
    /// </returns>
    public static bool CanBeExecuted(CommandContext cc)
    {
      if (cc == null)
        return false;

      ObjectSelection sel = cc.Selection;

      if (sel == null || sel.DisableChanges)
        return false;

      // The loop takes the first entry that is a nested part and is not deleted, has no tool paths
      // and is locked neither by the system nor by the user; the order of the selection decides
      // which part wins.
      object[] objects = sel?.GetObjects();

      if (objects == null)
        return false;

      try
      {
        object partObj = null;

        foreach (object o in objects)
        {
          if (o == null)
            continue;

          NestedPart p = o as NestedPart;
          if (p == null)
            continue;

          // Deleted parts, parts with tool paths and locked parts are skipped, so a selection
          // holding only such parts disables the command.
          if (p.IsDeleted() || p.GetToolPathsExist() || p.GetSystemLocked() || p.GetUserLocked())
            continue;

          partObj = o;
          break;
        }

        if (partObj != null)
        {
          return true;
        }
      }
      catch (Exception err)
      {
        // An exception while testing the parts is shown to the user and the command is then
        // reported as not executable.
        InformationBox.Show(err.Message,
            new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
      }

      return false;
    }

    /// <summary>
    /// Before the command is executed check if it is possible to execute the current command
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if CanBeExecuted</returns>
    public override bool PreExecute(CommandContext cc)
    {
      if (!SelectFirstPartInSelection.CanBeExecuted(cc))
        return false;

      return true;
    }

    /// <summary>
    /// Executes the command. This method is executed after the user has clicked on the command button in the UI.
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if executed successfully</returns>
    public override bool Execute(CommandContext cc)
    {
      if (cc == null || cc.Selection == null)
      {
        this.FireCommandEnded();
        return false;
      }

      ObjectSelection sel = cc.Selection;

      if (sel == null || sel.DisableChanges)
        return false;

      // This repeats the checks of CanBeExecuted because the selection may have changed since
      // PreExecute ran.
      object[] objects = sel?.GetObjects();

      if (objects == null)
        return false;

      try
      {
        object partObj = null;

        foreach (object o in objects)
        {
          if (o is null)
          {
            continue;
          }

          if (!(o is NestedPart p))
          {
            continue;
          }

          if (p.IsDeleted() || p.GetToolPathsExist() || p.GetSystemLocked() || p.GetUserLocked())
          {
            continue;
          }

          partObj = o;
          break;
        }

        if (partObj != null)
        {
          // Selection-changed events are held back while the selection is cleared and refilled, so
          // listeners see no transient empty selection; the previous setting is restored
          // afterwards rather than forced on.
          bool sced = sel.EnableSelectionChangedEvent;
          sel.EnableSelectionChangedEvent = false;
          // If no part qualifies the selection is left unchanged, yet the command still ends and
          // reports success.
          sel.Clear();
          sel.Add(partObj);
          sel.EnableSelectionChangedEvent = sced;
        }
        FireCommandEnded();
        return true;
      }
      catch (Exception err)
      {
        InformationBox.Show(err.Message,
            new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
        FireCommandEnded();
        // An error is shown but the command still ends and returns true.
        return true;
      }
    }
  }
}
