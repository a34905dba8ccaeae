/*
 * Drags one connector in the scene with a ConnectorMoveControl. The control is created and
 * attached in PreExecute, and mouse and key handlers are pushed on the navigation stack at the
 * same time. Execute starts a drag straight away at the current mouse position. Each drag start
 * (InitOperation or a left press) opens an undo transaction, and LMouseUp commits it; a failed
 * pick or an exception rolls it back. A failed pick also tears the control down and ends the
 * command. PostExecute undoes everything PreExecute and the drag handlers set up, and the public
 * Start/Modify/End methods let other code drive the same control.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Binding;
using fmInterfaceBase.Interaction.Commands;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Knobs;
using System;

namespace fmHyperDent.Commands
{
   public sealed class MoveConnectorImmediate : Move
   {
      /// <summary>
      /// Set only by the constructor; PreExecute refuses to run when it is null.
      /// </summary>
      private Connector mConnector;

      private static Sylenix.Utils.LocString mLabel;
      
      public Connector Connector
      {
         get
         {
            return mConnector;
         }
      }
      /// <summary>
      /// Lives from a successful PreExecute until a failed pick, PostExecute or Dispose. The mouse
      /// handlers check for null before using it; the key handlers and the public drive methods do
      /// not.
      /// </summary>
      ConnectorMoveControl mConnectorMoveControl = null;

      bool mHasBeenDisposed = false;

      /// <summary>
      /// Keeps a held Ctrl key, whose KeyDown repeats, from switching the surface more than once
      /// per press.
      /// </summary>
      bool mCtrlDown = false;

      public MoveConnectorImmediate(Connector connector)
      {      
         mConnector = connector;

         commandMessage.UpdateImmediately = true;
         commandMessage.MessageType = CommandMessage.MessageTypeEnum.NONE;
      }

      public static LocString GetLabel(CommandContext cc)
      {
         if (mLabel == null)
         {
            mLabel = new LocString("Menu_Connector_Move", "Move connector");
         }
         return mLabel;
      }

      /// <summary>
      /// Always true; the connector checks live in the Connector overload and in PreExecute.
      /// </summary>
      public static bool CanBeExecuted(CommandContext cc)
      {
         return true;
      }

      /// <summary>
      /// Rejects a null, non-editable or blank-dependent connector.
      /// </summary>
      public static bool CanBeExecuted(Connector connector)
      {
         if (connector == null)
         {
            return false;
         }

         if (!connector.CanEdit())
         {
            return false;
         }

         if (connector.BlankDependent)
         {
            return false;
         } 

         return true;
      }

      public override bool PreExecute(CommandContext cc)
      {
         if (!CanBeExecuted(cc))
            return false;

         // A scene is required because the move control attaches to it.
         if (cc.Scene == null)
            return false;

         mCc = cc;
         
         if (mConnector != null)
         {
            if (mConnector.BlankDependent)
            {
               return false;
            }

            Sylenix.Dental.NestedPart nestedPart = mConnector.NestedPart;
            // An unprocessed nested part (ProcessStatus.NULL) stops the command before any control
            // is created.
            if (nestedPart == null || nestedPart.ProcessStatus == ProcessStatus.NULL)
               return false;

            mConnectorMoveControl = new ConnectorMoveControl(mConnector, cc.Scene);
            mConnectorMoveControl.Size = 0.8;
            mConnectorMoveControl.AttachToScene();
         }
         else
         {
            return false;
         }

         // The mouse-up handler is not pushed here; a drag start pushes it, so PostExecute pops it
         // only when it is present.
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

         // After a failed pick the control is already null, so an interrupted command is not
         // cancelled twice.
         if (mCancelOnInterrupt && mConnectorMoveControl != null)
            CancelCommand();

         if (mConnectorMoveControl != null)
         {
            mConnectorMoveControl.DetachFromScene();
            mConnectorMoveControl.Dispose();
         }

         mConnectorMoveControl = null;

         // Each pop is guarded by its field, so only handlers that were pushed are popped. Nulling
         // the fields makes a second PostExecute pop nothing.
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

      public override bool Execute(CommandContext cc)
      {
         // The drag begins without a click, using the mouse position reported by the navigation
         // binding.
         InitOperation(mCc.NavigationBinding.GetMouseMoveEventArgs(mCc));
         return true;
      }

      private void InitOperation(MouseEventArgs e)
      {
         // Popping an existing mouse-up handler before pushing a new one keeps at most one
         // LMouseUp on the stack.
         if (mMouseLMouseUpHandler != null)
         {
            mCc.NavigationStack.PopMouseUpHandler();
         }

         mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
         mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

         bool cancelCommand = false;
         if (mConnectorMoveControl != null)
         {
            // The transaction opened here stays open until LMouseUp commits it, or until the
            // failure branches below roll it back.
            if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
               mCc.Model.GetUndoManager().StartTransaction();
            try
            {
               if (mConnectorMoveControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
               {
                  //nop.
               }
               else
               {
                  // When nothing is picked, the command tears itself down and ends.
                  // RollbackTransaction runs once on this path.
                  if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
                     mCc.Model.GetUndoManager().RollbackTransaction();

                  if (mMouseLMouseUpHandler != null)
                     mCc.NavigationStack.PopMouseUpHandler();

                  mMouseLMouseUpHandler = null;

                  mConnectorMoveControl.DetachFromScene();

                  mConnectorMoveControl.Dispose();
                  mConnectorMoveControl = null;
                  
                  cancelCommand = true;
               }
            }
            catch
            {
               if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
                  mCc.Model.GetUndoManager().RollbackTransaction();

            }
         }
         if (cancelCommand)
         {
            FireCommandEnded();
         }
      }

      public override void MouseMove(object sender, MouseEventArgs e)
      {
         if (mConnectorMoveControl != null)
         {
            // With no button held the control only hovers; with the left button held it applies
            // the move.
            if (e.LeftButton == MouseButtonStates.NONE)
               mConnectorMoveControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            else
               mConnectorMoveControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
         }
      }

      public override void LMouseDown(object sender, MouseButtonEventArgs e)
      {
         // Presses of any other button go to the controller and start no drag.
         if (e.ChangedButton != MouseButtons.LEFT)
         {
            if (mCc.Controller != null) 
               mCc.Controller.MouseDown(sender, e);
      
            return; 
         }


         // Repeats InitOperation but at the click position, so each left press opens its own
         // transaction.
         if (mMouseLMouseUpHandler != null)
         {
            mCc.NavigationStack.PopMouseUpHandler();
         }

         mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
         mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

         bool cancelCommand = false;
         if (mConnectorMoveControl != null)
         {
            if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
               mCc.Model.GetUndoManager().StartTransaction();
            try
            {
               if (mConnectorMoveControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
               {
                  //nop.
               }
               else
               {
                  if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
                     mCc.Model.GetUndoManager().RollbackTransaction();

                  if (mMouseLMouseUpHandler != null)
                     mCc.NavigationStack.PopMouseUpHandler();

                  mMouseLMouseUpHandler = null;

                  mConnectorMoveControl.DetachFromScene();

                  mConnectorMoveControl.Dispose();
                  mConnectorMoveControl = null;
                  
                  cancelCommand = true;
               }
            }
            catch
            {
               if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
                  mCc.Model.GetUndoManager().RollbackTransaction();

            }
         }
         if (cancelCommand)
            FireCommandEnded();
      }

      public override void LMouseUp(object sender, MouseButtonEventArgs e)
      {
         if (e.ChangedButton != MouseButtons.LEFT)
         {
            if (mCc.Controller != null) 
               mCc.Controller.MouseUp(sender, e);
      
            return; 
         }

         // The handler is popped first, so each push is matched by exactly one release.
         if (mMouseLMouseUpHandler != null)
            mCc.NavigationStack.PopMouseUpHandler();
         mMouseLMouseUpHandler = null;

         try
         {
            // EndModify runs before the commit; an exception in either rolls the transaction back
            // instead.
            if (mConnectorMoveControl != null)
               mConnectorMoveControl.EndModify((uint)e.Position.X, (uint)e.Position.Y);

            if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
               mCc.Model.GetUndoManager().CommitTransaction();
         }
         catch
         {
            if (mCc.Model != null && mCc.Model.GetUndoManager() != null)
               mCc.Model.GetUndoManager().RollbackTransaction();

         }
      }

      public override void KeyDown(object sender, KeyEventArgs e)
      {
         // Only the first Ctrl KeyDown of a press switches to extrusion movement; every key still
         // reaches the controller.
         if (e.Key == Keys.CONTROL && !mCtrlDown)
         {
            mCtrlDown = true;
            mConnectorMoveControl.EnableExtrusionMovement(true);
            mConnectorMoveControl.SwitchSurface();
         }

         if (mCc.Controller != null)
         {
            mCc.Controller.KeyDown(sender, e);
         }
      }

      public override void KeyUp(object sender, KeyEventArgs e)
      {
         // Clears the flag so the next Ctrl press switches again, and switches the surface back.
         if (e.Key == Keys.CONTROL)
         {
            mCtrlDown = false;
            mConnectorMoveControl.EnableExtrusionMovement(false);
            mConnectorMoveControl.SwitchSurface();
         }

         if (mCc.Controller != null)
         {
            mCc.Controller.KeyUp(sender, e);
         }
      }

   
      /// <summary>
      /// Both properties are true exactly when the control exists; check them before calling the
      /// methods below, which use the control directly.
      /// </summary>
      public bool IsMoveAnchorAllowed
      {
         get
         {
            if (mConnectorMoveControl == null)
               return false;

            return true;
         }
      }

      public bool IsMoveEndAllowed
      {
         get
         {
            if (mConnectorMoveControl == null)
               return false;

            return true;
         }
      }

      /// <summary>
      /// StartAnchorMove and StartEndMove run the same steps: hover, then StartModify at the same
      /// point. They ignore the pick result and, unlike InitOperation and LMouseDown, open no undo
      /// transaction.
      /// </summary>
      public void StartAnchorMove(uint x, uint y)
      {
         mConnectorMoveControl.Hover(x, y, 4u);
         mConnectorMoveControl.StartModify(x, y, 4u);
      }

      public void StartEndMove(uint x, uint y)
      {
         mConnectorMoveControl.Hover(x, y, 4u);
         mConnectorMoveControl.StartModify(x, y, 4u);
      }

      public void Modify(uint x, uint y)
      {
         mConnectorMoveControl.Modify(x, y);
      }

      public void EndModify(uint x, uint y)
      {
         mConnectorMoveControl.EndModify(x, y);
      }

      ~MoveConnectorImmediate()
      {
         Dispose(false);
      }
      public new void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      protected override void Dispose(bool disposing)
      {
         // The flag makes any call after the first a no-op, including the finalizer after an
         // explicit Dispose.
         if (mHasBeenDisposed)
            return;

         // The control is disposed only on explicit disposal; the finalizer path leaves it alone
         // and goes straight to the base class.
         if (disposing)
         {
            if (mConnectorMoveControl != null)
            {
               mConnectorMoveControl.Dispose();
               mConnectorMoveControl = null;
            }
         }
         mHasBeenDisposed = true;
         base.Dispose(disposing);
      }
   }
}
