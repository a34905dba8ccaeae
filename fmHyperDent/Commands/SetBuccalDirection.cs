 #region Using directives

using System;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Controls.hyperDENTForm;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using Sylenix.Dental;
using fmInterfaceBase.Interface;

#endregion

namespace fmHyperDent.Commands
{
    /// <summary>
    /// This command allows the user to create a buccal direction on a part by clicking a start point and an end point.
    /// </summary>
    public sealed class SetBuccalDirection : Command
    {
        /// <summary>
        /// When true, callers are expected to clear the part selection once the command ends;
        /// nothing in this class reads it.
        /// </summary>
        public bool ForceResetPartSelection { get; set; } = true;

        private KeyEventHandler mKeyDownHandler = null;
        private KeyEventHandler mKeyUpHandler = null;
        private MouseEventHandler mMouseMoveHandler = null;
        private MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private MouseButtonEventHandler mMouseLMouseUpHandler = null;
        private MouseButtonEventHandler mMouseDblClickHandler = null;
        /// <summary>
        /// Only one of the two scene controls is attached at a time: the buccal control while
        /// picking, the part draw control afterwards.
        /// </summary>
        private BuccalDirSetControl mBuccalDirSetControl = null;
        private PartDrawControl mPartDrawControl = null;
        private static LocString mLabel;

        /// <summary>
        /// SelectionChanges are only needed to be disabled internally for the duration of setting multiple undo/redo operations,
        /// not to be disabled during the entire command execution. hence this bool knowledge will be kept here.
        /// </summary>
        private bool mSelectionChangesDisabled = false;

        private bool mHasBeenDisposed = false;

        public SetBuccalDirection() : base()
        {
            mCanBeInterrupted           = true;
            mCancelOnInterrupt          = false;
            mCanSelectionBeChanged      = true;
            mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }

        public void DetachFromScene()
        {
            // Only the buccal control is detached here, and it is not disposed, so it can be
            // attached again later.
            if(mBuccalDirSetControl is not null) mBuccalDirSetControl.DetachFromScene();
        }

        public void SwitchControl()
        {
            // The swap only happens once: after the buccal control is nulled, repeated calls do
            // nothing, so PostExecute can call this after a click already finished the command.
            if(mBuccalDirSetControl is not null)
            {
                mBuccalDirSetControl.DetachFromScene();
                mBuccalDirSetControl.Dispose();
                mBuccalDirSetControl = null;
                // The part draw control is set before the swap, by the panel or by PreExecute.
                mPartDrawControl.AttachToScene();
            }
        }

        public void SetPartDrawControl(PartDrawControl partDrawControl)
        {
            // The command owns the part draw control, so any previous one is disposed before it is
            // replaced.
            if(mPartDrawControl is not null)
            {
                mPartDrawControl.Dispose();
            }
            mPartDrawControl = partDrawControl;
        }

        public void SetInitialStart()
        {
            if(mBuccalDirSetControl is not null)
            {
                mBuccalDirSetControl.SetInitialStart();
            }
        }

        /// <summary>
        /// Changes the command tooltip, this information is displayed at the top of the main window
        /// </summary>
        private void SetInformationMessages()
        {
            commandMessage.UpdateImmediately      = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetBuccalDir_MainMessage", "Click on part to create buccal dir at this position.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created once and shared by every instance of the command.
            if(mLabel is null)
            {
                mLabel = new LocString("Form_Operation_SetMillingDir_SetBuccalDir", "Set buccal direction");
            }
            return mLabel;
        }

        /// <summary>
        /// Check weather a command is possible at the current context (document context in this case).
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc is not null;
        }

        /// <summary>
        /// Here we do command initialization. We store the command context and install the mouse and key event handlers
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public override bool PreExecute(CommandContext cc)
        {
            // A selected part wins over a focused one, and exactly one free part is required; with
            // none or several, the command does not start.
            if(cc.Scene is null) return false;

            NestedPart nestedPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            if(nestedPart is null)
            {
                nestedPart = cc.ExactlyOneFreeObjectFocused<NestedPart>();
            }
            if(nestedPart is null) return false;

            // Remeber context to access.
            mCc = cc;

            // Push mouse move handler so we can track mouse moves and update our status
            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // The buccal control is created only after the handlers are pushed, so PostExecute
            // must pop them even when picking never started.
            mBuccalDirSetControl = new BuccalDirSetControl(nestedPart, cc.Scene);
            mBuccalDirSetControl.AttachToScene();
            // Started without a panel that hands in its draw control, the part gets its own.
            if(mPartDrawControl is null) SetPartDrawControl(new PartDrawControl(nestedPart, cc.Scene));

            // remember the selection state and allow changes while the command runs
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            mCc.Selection.EnableSelectionChangedEvent = false;
            mCc.Selection.DisableChanges = false;

            return true;
        }

        /// <summary>
        /// This is the command cleanup method. Here we remove the installed event handlers.
        /// </summary>
        /// <param name="cc"></param>
        public override void PostExecute(CommandContext cc)
        {
            // reset to SelectionChanges status before command execution
            mCc.Selection.DisableChanges = mSelectionChangesDisabled;
            // Restoration uses mCc, so it depends on PreExecute having succeeded and set mCc.
            mCc.Selection.EnableSelectionChangedEvent = true;

            SwitchControl();

            // Each handler is popped only if it was pushed. Because the stack has no handles, an
            // unbalanced pop would remove a handler that belongs to another command.
            if(mMouseMoveHandler is not null) cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;

            if(mMouseLMouseDownHandler is not null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;

            if(mMouseLMouseUpHandler is not null) cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;

            if(mKeyDownHandler is not null) cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;

            if(mKeyUpHandler is not null) cc.NavigationStack.PopKeyUpHandler();
            mKeyUpHandler = null;

            if(mMouseDblClickHandler is not null) cc.NavigationStack.PopMouseDoubleClickHandler();
            mMouseDblClickHandler = null;
        }

        /// <summary>
        /// Does nothing since we need the mouse up event.
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public override bool Execute(CommandContext cc)
        {
            // Returning false keeps the command alive; the work happens in the mouse handlers,
            // which call FireCommandEnded themselves.
            return false;
        }

        /// <summary>
        /// Updates status of current action whenever mouse moves
        /// </summary>
        public void MouseMove(object sender, MouseEventArgs e)
        {
            if(mCc.Controller is not null)
            {
                mCc.Controller.MouseMoveInfo(sender, e);
            }

            // Hover preview runs only while no mouse button is held, so camera drags do not move
            // the preview. The 4u value is passed unchanged to every pick call.
            if((mBuccalDirSetControl is not null) && e.CheckAllButtonStates(0))
            {
                mBuccalDirSetControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            }
        }

        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton != MouseButtons.LeftButton)
            {
                // A non-left click cancels a half-set direction (start already placed); otherwise
                // the click goes to the controller, for example for camera navigation.
                if(mBuccalDirSetControl is not null && mBuccalDirSetControl.StartSet())
                {
                    mBuccalDirSetControl.Reset();
                }
                else
                {
                    if(mCc.Controller is not null)
                    {
                        mCc.Controller.MouseDown(sender, e);
                    }
                }
            }
            else
            {
                if(e.Clicks == 2)
                {
                    mMouseDblClickHandler = new MouseButtonEventHandler(MouseDblClick);
                    mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
                }
                else
                {
                    // Push mouse up because we need to transform the elements as the mouse moves.
                    // We need to store the eventargs for this, because for somehow unknown reasons
                    // complete mouse clicks (down/up) are not recognized.
                    // Only clicking down is passed to this command (and button up to camera).
                    if(mMouseLMouseUpHandler is not null)
                    {
                        mCc.NavigationStack.PopMouseUpHandler();
                    }

                    mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                    mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                }
            }
        }

        public void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton != MouseButtons.LeftButton)
            {
                if(mCc.Controller is not null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
            }
            else
            {
                // Now the mouse button up was triggered as well as the button up was pressed
                // reset mouse complete mouse button up event handler. Since we do not need it anymore.
                if(mMouseLMouseUpHandler is not null)
                {
                    // The up handler is one-shot: it is popped before the click is processed, so a
                    // later up event will not reach it.
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler = null;

                uint mouseX = (uint)e.Position.X;
                uint mouseY = (uint)e.Position.Y;

                if(mBuccalDirSetControl is not null)
                {
                    // The first left click places the start point and the second creates the
                    // direction and ends the command.
                    if(mBuccalDirSetControl.StartSet())
                    {
                        UndoManager mgr = mCc.Model?.GetUndoManager();
                        mgr?.StartTransaction();
                        try
                        {
                            // Create buccal dir and finish this command
                            mBuccalDirSetControl.CreateBuccalDir(mouseX, mouseY, 4u);
                            // SwitchControl runs inside the transaction, so on an exception the
                            // control swap may not have happened. FireCommandEnded still runs
                            // afterwards.
                            SwitchControl();

                            mgr?.CommitTransaction();
                        }
                        catch
                        {
                            // Any exception is swallowed after rollback; the user gets no message.
                            mgr?.RollbackTransaction();
                        }

                        FireCommandEnded();
                    }
                    else if(!mBuccalDirSetControl.StartSet())
                    {
                        mBuccalDirSetControl.SetStart(mouseX, mouseY, 4u);
                    }
                }
            }
        }

        /// <summary>
        /// Up handler used only after a double click. It pops itself without picking, so the
        /// release does not set a start point.
        /// </summary>
        public void LMouseUpDummy(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton != MouseButtons.LeftButton)
            {
                if(mCc.Controller is not null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
            }
            else
            {
                if(mMouseLMouseUpHandler is not null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler = null;
            }
        }

        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if(e.ChangedButton == MouseButtons.LeftButton)
            {
                // disable current mouse up handling..
                if(mCc is not null && mCc.NavigationStack is not null)
                {
                    if(mMouseDblClickHandler is not null)
                    {
                        mCc.NavigationStack.PopMouseDoubleClickHandler();
                    }
                    mMouseDblClickHandler = null;
                }

                // install dummy mouse up handler, because we need to finish handling of mouse clicks first
                mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUpDummy);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

                // now install the move connector command by executing it
                if(CommandHandler.GetInstance() is not null)
                {
                    CommandHandler.GetInstance().CommandExe(new MoveConnector());
                }
            }
        }

        /// <summary>
        /// Handle delete and esc stroke.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void KeyDown(object sender, KeyEventArgs e)
        {
            if(!KeyStroke(e.Key, e.Modifiers))
            {
                if(mCc.Controller is not null)
                {
                    mCc.Controller.KeyDown(sender, e);
                }
            }
        }

        /// <summary>
        /// Returns true when the key was consumed, so KeyDown does not forward it to the
        /// controller.
        /// </summary>
        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Check for backspace
            if(key == Keys.Back)
            {
                if(mBuccalDirSetControl is not null)
                {
                    mBuccalDirSetControl.Reset();
                }

                return true;
            }
            // Check for delete
            else if(key == Keys.Delete)
            {
                if(CommandHandler.GetInstance() is not null)
                {
                    if(DeleteObject<Connector>.CanBeExecuted(mCc))
                    {
                        if(CommandHandler.GetInstance().CommandExe(new fmInterfaceBase.Commands.DeleteConnector()))
                        {
                            // Since we are already executed by CommandExe we can discard the connector here.
                            // It would otherwise be discarded with the next mouse click.
                        }
                    }
                }
                return true;
            }
            // Check for escape or return
            else if(key == Keys.Escape || ( mCommandEndOnReturn && key == Keys.Return ))
            {
                // The command is ended before a half-set start is reset. Reset must therefore stay
                // valid after the command has ended.
                FireCommandEnded();

                if(mBuccalDirSetControl is not null && mBuccalDirSetControl.StartSet())
                {
                    mBuccalDirSetControl.Reset();
                }

                return true;
            }
            else return false;
        }

        ~SetBuccalDirection()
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
            // This guard keeps the finalizer and an explicit Dispose from disposing twice.
            if(mHasBeenDisposed) return;

            if(disposing)
            {
                // Managed controls are touched only when disposing is true, because in the
                // finalizer they may already be collected.
                if(mBuccalDirSetControl is not null)
                {
                    mBuccalDirSetControl.Dispose();
                    mBuccalDirSetControl = null;
                }
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
    }
}
