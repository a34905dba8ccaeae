/*
 * Lets the user edit a preparation curve through a PreplineEditControl attached to the scene.
 * PreExecute finds the one selected PrepLine and the NestedPart that owns it, through the model or
 * by scanning the blank model's parts. It then attaches the control and pushes mouse and key
 * handlers. Hovering, left-dragging and middle-clicking go to the control, and each change runs
 * inside an undo transaction. PostExecute takes everything down, autosaves the part and raises
 * MoveBaseEnded.
 */
using System;
using Sylenix.Dental;
using Sylenix.Graphics;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
  public class MovePrepLine_PolyLine : MoveBase
  {
    private NestedPart mRelatedPart;
    private PrepLine mPrep;
    private PreplineEditControl mPrepEditControl = null;
    private bool mHasBeenDisposed = false;

    public MovePrepLine_PolyLine()
    {
	    // Unlike the MoveBase default, this command cannot be interrupted, but it can interrupt
	    // others.
	    mCanBeInterrupted = false;
	    mCanInterrupt = true;
	    mShowObjectToolTipInformation = true;
      commandMessage.UpdateImmediately = true;
      commandMessage.UserInteractionMessage =
        MultiLanguageUtil.TranslateStringID("Command_Move_PrepLine", "Click on point of preparation curve, hold and move for refinement - Click middle mouse button to delete point.");
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.Information;
    }

    public static bool CanBeExecuted(CommandContext cc)
    {
      // This always returns true; PreExecute does the real checks.
      return true;
    }

    public override bool PreExecute(CommandContext cc)
    {
      if ( !CanBeExecuted(cc) )
        return false;

      if ( cc.Scene == null )  return false;

      // If no PrepLine is selected, no control is created and the handlers are still pushed. Each
      // edit call then does nothing because of the null checks on mPrepEditControl.
      mPrep = cc.ExactlyOneFreeObjectSelected<PrepLine>();

      // Stored before the handlers are pushed so that they can reach the context.
      mCc = cc;

      if (mPrep != null)
      {
          mRelatedPart = null;

          if (cc.Model != null)
          {
            mRelatedPart = cc.Model.FindPartOf(mPrep);
          }
          else
          {
            // Without a model, the blank model's parts are searched for the first one whose prep
            // lines contain mPrep by reference. For example, with parts A and B where B holds
            // mPrep, the inner break stops at B, the outer check sees mRelatedPart set, and
            // mRelatedPart becomes B.
            if(cc.BlankModel != null)
            {
              NestedPart[] parts = cc.BlankModel.GetParts();
              if(parts != null && parts.Length > 0)
              {
                foreach(NestedPart n in parts)
                {
                  if(n == null || n.Part == null)
                    continue;

                  PrepLine[] preps = n.Part.GetPrepLines();
                  if(preps != null && preps.Length > 0)
                  {
                    foreach(PrepLine p in preps)
                    {
                      if(p == null)
                        continue;
                      if(p == mPrep)
                      {
                        mRelatedPart = n;
                        break;
                      }
                    }
                  }
                  if(mRelatedPart != null)
                    break;
                }
              }
            }
          }

          // The command refuses to start while the owning part is computing or when no owner is
          // found. No handlers have been pushed at that point.
          if (mRelatedPart == null || mRelatedPart.ProcessStatus == ProcessStatus.Computing) return false;

          mPrepEditControl = new PreplineEditControl(mRelatedPart, mPrep, cc.Scene);
          mPrepEditControl.Size = 0.5;
          mPrepEditControl.AttachToScene();
      }

	    // These are the same handlers PushHandlers would add. The mouse-up handler is pushed only
	    // when a left press starts a drag.
	    mMouseMoveHandler = new MouseEventHandler(MouseMove);
      cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

      mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
      cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

      mKeyDownHandler = new KeyEventHandler(KeyDown);
      cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

      mKeyUpHandler = new KeyEventHandler(KeyUp);
      cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

      cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);

      return true;
    }

    public override void PostExecute(CommandContext cc)
    {
      cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);

      DisposeTmpEnts(cc);

      // CancelCommand runs only while a control still exists and the cancel-on-interrupt flag is
      // set.
      if(mCancelOnInterrupt && mPrepEditControl != null)
        CancelCommand();

      if(mPrepEditControl != null)
      {
        mPrepEditControl.DetachFromScene();
        mPrepEditControl.Dispose();
      }
      mPrepEditControl = null;

      // Each handler is popped only if its field is set, so handlers never pushed are not removed.
      if(mMouseMoveHandler != null)
	      cc.NavigationStack.PopMouseMoveHandler();
      mMouseMoveHandler = null;

      if(mMouseLMouseDownHandler != null)
	      cc.NavigationStack.PopMouseDownHandler();
      mMouseLMouseDownHandler = null;

      if(mMouseLMouseUpHandler != null)
	      cc.NavigationStack.PopMouseUpHandler();
      mMouseLMouseUpHandler = null;

      if(mKeyDownHandler != null)
        cc.NavigationStack.PopKeyDownHandler();
      mKeyDownHandler = null;

      if(mKeyUpHandler != null)
        cc.NavigationStack.PopKeyUpHandler();
      mKeyUpHandler = null;

      // The autosave runs after teardown and is skipped when there is no related part or it has no
      // Part.
      DoAutoSave(mRelatedPart);

      FireMoveBaseEnded();
    }

    public override void MouseMove(object sender, MouseEventArgs e)
    {
      // With the left button up, the pointer only highlights through Hover. With it held, each
      // move reshapes the curve through Modify, inside the transaction that StartModify's press
      // opened.
      if(e.LeftButton == MouseButtonStates.None)
      {
        mPrepEditControl?.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
      }
      else
      {
        mPrepEditControl?.Modify((uint)e.Position.X, (uint)e.Position.Y);
      }
    }


    public override void LMouseDown(object sender, MouseButtonEventArgs e)
    {
      // A middle click tries to erase a point inside a transaction and commits it if a point was
      // erased. Otherwise the transaction is rolled back. If the navigation binding treats the
      // press as panning or rotating, it falls through to the controller below; if not, the press
      // is dropped. After an exception, the rollback is followed by the controller fall-through.
      if(e.ChangedButton == MouseButtons.Middle && mPrepEditControl != null)
      {
        mCc.Model?.GetUndoManager()?.StartTransaction();

        try
        {
          if(mPrepEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y, 4u))
          {
            mCc.Model?.GetUndoManager()?.CommitTransaction();
            return;
          }
          mCc.Model?.GetUndoManager()?.RollbackTransaction();
          if(!mCc.NavigationBinding.Panning(e))
          {
            if(!mCc.NavigationBinding.Rotating(e))
            {
              return;
            }
          }
        }
        catch
        {
          mCc.Model?.GetUndoManager()?.RollbackTransaction();
        }
      }

      if(e.ChangedButton != MouseButtons.Left)
      {
        mCc?.Controller.MouseDown(sender, e);
        return;
      }

	    // Any earlier mouse-up handler is popped before the new one is pushed, so only one stays
	    // on the stack.
	    if(mMouseLMouseUpHandler != null)
	    {
		    mCc.NavigationStack.PopMouseUpHandler();
	    }

	    mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
	    mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

      bool cancel = false;

      if(mPrepEditControl != null)
      {
        mCc.Model?.GetUndoManager()?.StartTransaction();
        try
        {
          // If the press misses the curve, the transaction is rolled back, the mouse-up handler is
          // removed, the control is detached and dropped, and the command ends.
          if(!mPrepEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
          {
            mCc.Model?.GetUndoManager()?.RollbackTransaction();

            if(mMouseLMouseUpHandler != null)
              mCc.NavigationStack.PopMouseUpHandler();
		        mMouseLMouseUpHandler = null;

            mPrepEditControl.DetachFromScene();
            mPrepEditControl = null;
            cancel = true;
          }
        }
        catch
        {
          mCc.Model?.GetUndoManager()?.RollbackTransaction();
        }
      }
      if(cancel)
      {
        FireCommandEnded();
      }
    }

    public override void LMouseUp(object sender, MouseButtonEventArgs e)
    {
      if(e.ChangedButton != MouseButtons.Left)
      {
        mCc?.Controller.MouseUp(sender, e);
        return;
      }

	    // The handler is popped first, so a failing EndModify cannot leave it on the stack. The
	    // transaction opened at mouse-down is then committed, or rolled back on an exception.
	    if(mMouseLMouseUpHandler != null)
		    mCc.NavigationStack.PopMouseUpHandler();
	    mMouseLMouseUpHandler = null;

      try
      {
        mPrepEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
        mCc.Model?.GetUndoManager()?.CommitTransaction();
      }
      catch
      {
        mCc.Model?.GetUndoManager()?.RollbackTransaction();
      }
    }

    public override void KeyDown(object sender, KeyEventArgs e)
    {
      // Holding Ctrl makes the control transparent, and releasing it switches transparency back.
      // The key still goes on to the controller in both cases.
      if(e.Key == Keys.ControlKey && mPrepEditControl != null)
      {
        mPrepEditControl.Transparency = true;
        mPrepEditControl.SwitchTransparency();
      }
      mCc?.Controller.KeyDown(sender,e);
    }

    public override void KeyUp(object sender, KeyEventArgs e)
    {
      if(e.Key == Keys.ControlKey && mPrepEditControl != null)
      {
        mPrepEditControl.Transparency = false;
        mPrepEditControl.SwitchTransparency();
      }
      mCc?.Controller.KeyUp(sender,e);
    }

    /// <summary>
    /// Nothing is saved when there is no part or it has no Part.
    /// </summary>
    private void DoAutoSave(NestedPart nPart)
    {
      if(nPart == null || nPart.Part == null)
        return;
      PartSaver pSaver = new PartSaver(nPart);
      pSaver.DoAutosave();
    }

    ~MovePrepLine_PolyLine()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected override void Dispose(bool disposing)
    {
	    // The guard makes repeated calls do nothing. Only the disposing path releases the managed
	    // edit control, and the base is disposed exactly once.
	    if(mHasBeenDisposed) return;
      if(disposing)
      {
        mPrepEditControl?.Dispose();
        mPrepEditControl = null;
      }
	    mHasBeenDisposed = true;
      base.Dispose(disposing);
    }
  }
}
