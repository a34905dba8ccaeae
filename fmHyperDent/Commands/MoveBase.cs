/*
 * Serves as a base for interactive move commands. Subclasses push mouse and key handlers on the
 * context's NavigationStack with PushHandlers and later remove them with PopHandlers. A selection
 * change, Escape or Enter ends the command. StartDrag and EndDrag must come in pairs: they open an
 * undo transaction and commit or roll it back, and they add and remove the mouse-up handler.
 * Subclasses also get the MoveBaseEnded event and a lazily built list of temporary drawables to
 * clean up.
 */
using System;
using System.Collections.Generic;
using Sylenix.Graphics;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
  public class MoveBase : fmInterfaceBase.Commands.Command
  {
    protected MoveRotationControl.HotOperationType mHotOpMoveRotControl;
    /// <summary>
    /// Stays null until TmpEnts is first read, so HasTmpEnts can test it without creating a list.
    /// </summary>
    private List<Drawable> mTmpEnts;
    protected KeyEventHandler mKeyDownHandler = null;
    protected KeyEventHandler mKeyUpHandler = null;
    protected MouseEventHandler mMouseMoveHandler = null;
    protected MouseButtonEventHandler mMouseLMouseDownHandler = null;
    protected MouseButtonEventHandler mMouseLMouseUpHandler = null;
    protected uint mLastX = 0u;
    protected uint mLastY = 0u;

    public delegate void MoveBaseEndedHandler(object sender);

    public event MoveBaseEndedHandler MoveBaseEnded;

    /// <summary>
    /// This always returns false, so the base command is never runnable by itself. Subclasses
    /// declare their own static CanBeExecuted.
    /// </summary>
    public static bool CanBeExecuted(CommandContext cc)
    {
        return false;
    }

    /// <summary>
    /// Plane moves and MoveCenter get SizeAll, MoveZ gets SizeNS, RotateXAxis gets SizeWE, and the
    /// other listed rotations get Hand. Any value not listed falls through to Arrow.
    /// </summary>
    protected static Cursors GetCursor(MoveRotationControl.HotOperationType hotOp)
    {
	    switch(hotOp)
	    {
	      case MoveRotationControl.HotOperationType.None:
		      return Cursors.Arrow;
	      case MoveRotationControl.HotOperationType.MoveX:
		      return Cursors.SizeAll;
	      case MoveRotationControl.HotOperationType.MoveY:
		      return Cursors.SizeAll;
	      case MoveRotationControl.HotOperationType.MoveZ:
		      return Cursors.SizeNS;
	      case MoveRotationControl.HotOperationType.MoveCenter:
		      return Cursors.SizeAll;
	      case MoveRotationControl.HotOperationType.RotateX:
		      return Cursors.Hand;
	      case MoveRotationControl.HotOperationType.RotateY:
		      return Cursors.Hand;
	      case MoveRotationControl.HotOperationType.RotateZ:
		      return Cursors.Hand;
	      case MoveRotationControl.HotOperationType.RotateXAxis:
		      return Cursors.SizeWE;
	      case MoveRotationControl.HotOperationType.RotateZAxis:
		      return Cursors.Hand;
	    }
	    return Cursors.Arrow;
    }

    public MoveBase()
    {
	    // The command can be interrupted, and an interruption does not count as a cancel.
	    mCanBeInterrupted = true;
	    mCancelOnInterrupt = false;
	    SetCursor(Cursors.Arrow);
    }

    public override bool PreExecute(CommandContext cc)
    {
	    return true;
    }


    /// <summary>
    /// Any selection change ends the command, because the edited object may no longer be the
    /// selected one.
    /// </summary>
    protected void OnSelectionChanged(object pSender)
    {
	    FireCommandEnded();
    }


    public override bool Execute(CommandContext cc)
    {
      // Execute only posts the user-interaction message. All editing happens later in the pushed
      // mouse and key handlers.
      Command.InsertInformationStatic(cc, commandMessage.UserInteractionMessage);
	    return true;
    }

    public override void PostExecute(CommandContext cc)
    {
    }

    public virtual void MouseMove(object sender, MouseEventArgs e)
    {
    }

    public virtual void LMouseDown(object sender, MouseButtonEventArgs e)
    {
    }

    public virtual void LMouseUp(object sender, MouseButtonEventArgs e)
    {
    }

    public virtual void KeyDown(object sender, KeyEventArgs e)
    {
      // Keys go on to the controller only once mCc is set. Before that, the call is skipped by the
      // null check.
      mCc?.Controller.KeyDown(sender,e);
    }

    public virtual void KeyUp(object sender, KeyEventArgs e)
    {
      mCc?.Controller.KeyUp(sender,e);
    }


    public override bool KeyStroke(Keys key, ModifierKeys modifiers)
    {
	    // Escape and Enter both only end the command. Neither rolls anything back here.
	    switch(key)
	    {
	    case Keys.Escape:
		    FireCommandEnded();
		    return true;
	    case Keys.Enter:
		    FireCommandEnded();
		    return true;
	    default:
		    return base.KeyStroke(key, modifiers);
	    }
    }

    /// <summary>
    /// Pushes the mouse and key handlers of the command and ends it when the selection changes;
    /// PopHandlers takes them down again.
    /// </summary>
    protected void PushHandlers(CommandContext cc)
    {
      mCc = cc;
      mMouseMoveHandler = new MouseEventHandler(MouseMove);
      cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
      mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
      cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
      mKeyDownHandler = new KeyEventHandler(KeyDown);
      cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
      mKeyUpHandler = new KeyEventHandler(KeyUp);
      cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);
      cc.Selection.Changed += new Sylenix.Dental.ChangedHandler(OnSelectionChanged);
    }

    protected void PopHandlers(CommandContext cc)
    {
      // Removing with a new delegate works because delegates compare equal when they have the same
      // target and method. Each handler is popped only if its field is set, and the field is then
      // cleared. A second call therefore pops nothing and the stack stays balanced. The mouse-up
      // handler is not pushed by PushHandlers; StartDrag adds it.
      cc.Selection.Changed -= new Sylenix.Dental.ChangedHandler(OnSelectionChanged);
      if (mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
      mMouseMoveHandler = null;
      if (mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
      mMouseLMouseDownHandler = null;
      if (mMouseLMouseUpHandler != null) cc.NavigationStack.PopMouseUpHandler();
      mMouseLMouseUpHandler = null;
      if (mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
      mKeyDownHandler = null;
      if (mKeyUpHandler != null) cc.NavigationStack.PopKeyUpHandler();
      mKeyUpHandler = null;
    }

    /// <summary>
    /// A drag runs in one undo transaction: StartDrag opens it and pushes the mouse-up handler,
    /// EndDrag commits it (or rolls it back) and pops the handler.
    /// </summary>
    protected void StartDrag()
    {
      // mCc must already be set, normally by PushHandlers. If the model or its undo manager is
      // null, no transaction is opened. A second StartDrag without an EndDrag does not push a
      // second mouse-up handler.
      mCc.Model?.GetUndoManager()?.StartTransaction();
      if (mMouseLMouseUpHandler == null)
      {
        mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
        mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
      }
    }

    protected void EndDrag(bool commit)
    {
      // commit=true keeps the drag's changes as one undo step, and false discards them.
      if (mMouseLMouseUpHandler != null) mCc.NavigationStack.PopMouseUpHandler();
      mMouseLMouseUpHandler = null;
      if (commit)
        mCc.Model?.GetUndoManager()?.CommitTransaction();
      else
        mCc.Model?.GetUndoManager()?.RollbackTransaction();
    }

    protected void FireMoveBaseEnded()
    {
	    MoveBaseEnded?.Invoke(this);
    }

    protected List<Drawable> TmpEnts
    {
      get
      {
        if(mTmpEnts == null)
        {
          mTmpEnts = new List<Drawable>();
        }
        return mTmpEnts;
      }
    }

    protected bool HasTmpEnts
    {
      get { return mTmpEnts != null && mTmpEnts.Count > 0; }
    }

    /// <summary>
    /// Each non-null drawable is removed from the scene and then disposed. If cc or its scene is
    /// null, the drawables are still disposed but not removed. The list is cleared and kept for
    /// reuse.
    /// </summary>
    protected void DisposeTmpEnts(CommandContext cc)
    {
      if(HasTmpEnts)
      {
	      foreach(Drawable c in TmpEnts)
	      {
		      if(c == null) 
			      continue;
		      cc?.Scene?.RemoveEntity(c);
		      c.Dispose();
	      }
	      TmpEnts.Clear();
      }
    }

    ~MoveBase()
    {
      // The finalizer path passes false, and the public Dispose passes true and stops
      // finalization. Both go through the virtual Dispose(bool), so subclass overrides run.
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
