using System;
using System.Collections.Generic;
using Sylenix.Utils;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.WinForms;

namespace fmHyperDent.Commands
{
  /// <summary>
  /// Interactive command that keeps running while the user picks sinter frames in the scene; Delete
  /// and double-click hand off to the delete and move commands.
  /// </summary>
  public sealed class SelectedSinterFrames : Command
  {
    /// <summary>
    /// Hold label
    /// </summary>
    private static LocString mLabel;

    /// <summary>
    /// Holds the key event handler
    /// </summary>
    private KeyEventHandler mKeyDownHandler = null;

    /// <summary>
    /// Holds the key event handler
    /// </summary>
    private KeyEventHandler mKeyUpHandler = null;

    /// <summary>
    /// Holds the mouse event handler
    /// </summary>
    private MouseEventHandler mMouseMoveHandler = null;

    /// <summary>
    /// Holds the mouse event handler
    /// </summary>
    private MouseButtonEventHandler mMouseLMouseDownHandler = null;

    /// <summary>
    /// Holds the mouse event handler
    /// </summary>
    private MouseButtonEventHandler mMouseLMouseUpHandler = null;

    /// <summary>
    /// Holds the mouse event handler
    /// </summary>
    private MouseButtonEventHandler mMouseDblClickHandler = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectedSinterFrames"/> class.
    /// </summary>
    public SelectedSinterFrames() : base()
    {
      // Return does not end the command, and an interruption by another command does not cancel
      // it, so editing resumes afterwards.
      mCommandEndOnReturn = false;
      mCanBeInterrupted = true;
      mCancelOnInterrupt = false;
      mCanSelectionBeChanged = true;
      mShowObjectToolTipInformation = true;

      SetInformationMessages();
    }

    /// <summary>
    /// Sets the information pane messages
    /// </summary>
    private void SetInformationMessages()
    {
      // Information message settings
      commandMessage.UpdateImmediately = true;
      commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SelectedSinterFrames_MainMessage",
        "Edit selected sinter frames.");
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
        mLabel = new LocString("Form_Operation_EditSinterFrames", "Edit sinter frames");
      }
      return mLabel;
    }

    /// <summary>
    /// Returns a list with all valid UI commands in current context.
    /// </summary>
    /// <param name="cc">CommandContaxt with all object references</param>
    /// <returns> List with valid commands in current context.</returns>
    public override List<Type> GetValidCommandsInContext(CommandContext cc)
    {
      List<Type> retList = base.GetValidCommandsInContext(cc);

      retList.Add(typeof(MoveSinterFrame));
      retList.Add(typeof(fmInterfaceBase.Commands.DeleteSinterFrame));
      retList.Add(typeof(ShowBuildingElementSettingsDialog));

      return retList;
    }

    /// <summary>
    /// Test if the command high level command menu method can be executed
    /// </summary>
    /// <param name="cc">Holds different references to singleton objects</param>
    /// <returns>True if the command high level command menu method can be executed</returns>
    public static bool CanBeExecuted(CommandContext cc)
    {
      return cc != null;
    }

    /// <summary>
    /// Before the command is executed check if it is possible to execute the current command
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if CanBeExecuted</returns>
    public override bool PreExecute(CommandContext cc)
    {
      // The handlers pushed here stay on the navigation stack until PostExecute pops them; each
      // push must be matched by exactly one pop.
      mCc = cc;

      mMouseMoveHandler = new MouseEventHandler(this.MouseMove);
      cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

      mMouseLMouseDownHandler = new MouseButtonEventHandler(this.LMouseDown);
      cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

      mKeyDownHandler = new KeyEventHandler(this.KeyDown);
      cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

      return true;
    }

    /// <summary>
    /// Is called after Execute() has executed
    /// </summary>
    /// <param name="cc">All singleton references</param>
    public override void PostExecute(CommandContext cc)
    {
      if (cc == null)
        return;

      // Each pop is guarded by its field being non-null, so handlers never pushed, or already
      // popped, are not popped again.
      if (mMouseMoveHandler != null)
        cc.NavigationStack.PopMouseMoveHandler();
      mMouseMoveHandler = null;

      if (mMouseLMouseDownHandler != null)
        cc.NavigationStack.PopMouseDownHandler();
      mMouseLMouseDownHandler = null;

      if (mMouseLMouseUpHandler != null)
        cc.NavigationStack.PopMouseUpHandler();
      mMouseLMouseUpHandler = null;

      if (mKeyDownHandler != null)
        cc.NavigationStack.PopKeyDownHandler();
      mKeyDownHandler = null;

      if (mKeyUpHandler != null)
        cc.NavigationStack.PopKeyUpHandler();
      mKeyUpHandler = null;

      if (mMouseDblClickHandler != null)
        cc.NavigationStack.PopMouseDoubleClickHandler();
      mMouseDblClickHandler = null;
    }

    /// <summary>
    /// Executes the command. This method is executed after the user has clicked on the command button in the UI.
    /// This command is not executed without user interaction.
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if executed successfully</returns>
    public override bool Execute(CommandContext cc)
    {
      // All work is done by the event handlers, so Execute itself reports nothing done.
      return false;
    }

    /// <summary>
    /// Mouse move handler
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    public void MouseMove(object sender, MouseEventArgs e)
    {
      // Reflect mouse move event to controller
      if (mCc.Controller != null)
      {
        mCc.Controller.MouseMoveInfo(sender, e);
      }

      // Hover picking is skipped while the right button is held, leaving the cursor to the
      // controller's navigation.
      if (e.RightButton == MouseButtonStates.Up)
      {
        // Check if mouse hovers over a sinter frame by z-buffer picking
        object oo = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 4u);

        if (oo == null)
        {
          SetCursor(Cursors.Standard, e);
        }
        else
        {
          SinterFrame feat = oo as SinterFrame;
          SinterFrame t = feat;
          // The open-hand cursor appears only on frames whose part is unlocked and whose
          // processing has started; the same test is used when clicking.
          if (t != null && !t.NestedPart.GetUserLocked() && !t.NestedPart.GetSystemLocked() && t.NestedPart.ProcessStatus != NestedPart.ProcessState.NotStarted)
          {
            SetCursor(Cursors.OpenHand, e);
          }
          else
            SetCursor(Cursors.Standard, e);
        }
      }
    }

    /// <summary>
    /// After the left mouse button has been pressed tis function continues the command.
    /// </summary>
    /// <param name="sender">The object that signals this event.</param>
    /// <param name="e">Contains object and position information of the mouse event.</param>
    public void LMouseDown(object sender, MouseButtonEventArgs e)
    {
      // Non-left buttons are passed on to the controller so view navigation keeps working.
      if (e.ChangedButton != MouseButtons.Left)
      {
        if (mCc.Controller != null)
        {
          mCc.Controller.MouseDown(sender, e);
        }

        return;
      }

      // On the second click of a double-click a double-click handler is pushed and selection is
      // left unchanged; that handler pops itself when it runs.
      if (e.Clicks == 2)
      {
        mMouseDblClickHandler = new MouseButtonEventHandler(this.MouseDblClick);
        mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
        return;
      }

      // Click picking uses a tolerance of 2 while hover uses 4.
      object oo = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2u);

      if (oo is SinterFrame p && !p.NestedPart.GetUserLocked() && !p.NestedPart.GetSystemLocked() && p.NestedPart.ProcessStatus != NestedPart.ProcessState.NotStarted)
      {
        mCc.Selection.EnableSelectionChangedEvent = false;
        // Holding left Control toggles the frame in the selection; a plain click makes it the only
        // selected frame.
        if (WinFormsMouseKeyBinding.IsKeyDown_Static(Keys.LControl))
        {
          // Toggle selection of the frame
          if (mCc.Selection.IsSelected(oo))
            mCc.Selection.Remove(oo);
          else
            mCc.Selection.Add(oo);
        }
        else
        {
          // Reset current selection
          mCc.Selection.Clear();
          mCc.Selection.Add(oo);
        }

        mCc.Selection.EnableSelectionChangedEvent = true;
      }
      else
      {
        mCc.Selection.EnableSelectionChangedEvent = false;
        mCc.Selection.Clear();
        mCc.Selection.EnableSelectionChangedEvent = true;
        // Clicking outside an editable frame clears the selection and ends the command.
        this.FireCommandEnded();
      }

      // Push mouse up handler
      if (mMouseLMouseUpHandler != null)
      {
        // Any earlier mouse-up handler is popped before pushing a new one, so at most one stays on
        // the stack.
        mCc.NavigationStack.PopMouseUpHandler();
      }
      mMouseLMouseUpHandler = new MouseButtonEventHandler(this.LMouseUp);
      mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
    }


    /// <summary>
    /// After the left mouse button has been released this function removes the mouse up handler.
    /// </summary>
    /// <param name="sender">The object that signals this event.</param>
    /// <param name="e">Contains object and position information of the mouse event.</param>
    public void LMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButtons.Left)
      {
        if (mCc.Controller != null)
        {
          mCc.Controller.MouseUp(sender, e);
        }

        return;
      }

      // The mouse-up handler pops itself, so each press pushes one and its release removes it.
      if (mMouseLMouseUpHandler != null)
      {
        mCc.NavigationStack.PopMouseUpHandler();
      }
      mMouseLMouseUpHandler = null;
    }

    /// <summary>
    /// After the left mouse button has been double clicked this function starts the move sinter frame command
    /// </summary>
    /// <param name="sender">The object that signals this event.</param>
    /// <param name="e">Contains control and position information of the mouse event.</param>
    public void MouseDblClick(object sender, MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButtons.Left)
        return;

      if (mCc != null && mCc.NavigationStack != null)
      {
        if (mMouseDblClickHandler != null)
        {
          mCc.NavigationStack.PopMouseDoubleClickHandler();
        }

        mMouseDblClickHandler = null;
      }

      // Push mouse up handler
      if (mMouseLMouseUpHandler != null)
      {
        mCc.NavigationStack.PopMouseUpHandler();
      }

      // A mouse-up handler is pushed here too so the release that follows the double-click is
      // consumed by this command.
      mMouseLMouseUpHandler = new MouseButtonEventHandler(this.LMouseUp);
      mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

      // Start move sinter frame command
      if (CommandHandler.GetInstance() != null)
      {
        // The move command is started for the current selection while this command keeps running.
        CommandHandler.GetInstance().CommandExe(new MoveSinterFrame());
      }
    }

    /// <summary>
    /// Key down handler
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    public void KeyDown(object sender, KeyEventArgs e)
    {
      // Keys not handled by this command are forwarded to the controller.
      if (!this.KeyStroke(e.Key, e.Modifiers))
      {
        if (mCc.Controller != null)
        {
          mCc.Controller.KeyDown(sender, e);
        }
      }
    }

    /// <summary>
    /// Sets the key handler for command specific keys.
    /// </summary>
    /// <param name="key">The current key stroke</param>
    /// <param name="modifiers">The current modifier keys</param>
    /// <returns>True if the key was mapped to a command. False if the keystroke isn't valid</returns>
    public override bool KeyStroke(Keys key, ModifierKeys modifiers)
    {
      if (key == Keys.Delete)
      {
        if (CommandHandler.GetInstance() != null)
        {
          // Delete is reported as handled even when deletion is not possible, so the key never
          // reaches the controller.
          if (DeleteObject<SinterFrame>.CanBeExecuted(mCc))
          {
            CommandHandler.GetInstance().CommandExe(new fmInterfaceBase.Commands.DeleteSinterFrame());
          }
        }

        return true;
      }
      else
        return false;
    }
  }
}
