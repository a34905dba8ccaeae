/*
 * Lets the user flip the base of one selected sinter frame to the other side by clicking a side
 * shown by a set control. PreExecute keeps the frame and attaches the control before pushing the
 * input handlers. PostExecute pops the handlers, then detaches and disposes the control. MouseMove
 * and LMouseDown both hover the control at the cursor and read its Side, and only Left or Right
 * counts as a side.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves the base of the selected sinter frame to the other side of the part: the sinter frame
    /// set control shows the side under the cursor, a click on a side switches the base there (one
    /// undo transaction); a click beside the part ends the command.
    /// </summary>
    public sealed class MoveSinterFrame : MoveBase
    {
        private static LocString mLabel;
        private SinterFrameSetControl mControl;
        private SinterFrame mFrame;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterFrame_Move", "Move sinter frame");
            }
            return mLabel;
        }

        /// <summary>
        /// Hides the base check: exactly one free sinter frame must be selected, it must use a
        /// base, and its nested part must be neither user- nor system-locked.
        /// </summary>
        public static new bool CanBeExecuted(CommandContext cc)
        {
            SinterFrame frame = cc?.ExactlyOneFreeObjectSelected<SinterFrame>();
            return frame != null && frame.UsesBase && frame.NestedPart != null && !frame.NestedPart.GetUserLocked() && !frame.NestedPart.GetSystemLocked();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            mFrame = cc.ExactlyOneFreeObjectSelected<SinterFrame>();
            mControl = new SinterFrameSetControl();
            mControl.AttachToScene();
            PushHandlers(cc);
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            PopHandlers(cc);
            if (mControl != null)
            {
                mControl.DetachFromScene();
                mControl.Dispose();
                mControl = null;
            }
        }

        /// <summary>
        /// Without a control, before PreExecute or after PostExecute, moves are ignored; the hand
        /// cursor marks a side that a click would switch to.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            if (mControl == null)
                return;
            mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            bool onSide = mControl.Side == SinterFrameSide.Left || mControl.Side == SinterFrameSide.Right;
            SetCursor(onSide ? Cursors.Hand : Cursors.Default);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Other buttons, and clicks while no control exists, go on to the scene controller
            // unchanged.
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            // Hovering again at the click point makes Side match the click even when no mouse move
            // came first.
            mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            if (mControl.Side != SinterFrameSide.Left && mControl.Side != SinterFrameSide.Right)
            {
                // A click beside both sides ends the command without changing the frame.
                FireCommandEnded();
                return;
            }
            // When SwitchBaseSide reports failure the transaction is rolled back, so a failed
            // click leaves no undo step.
            mCc.Model?.GetUndoManager()?.StartTransaction();
            if (mFrame.SwitchBaseSide())
                mCc.Model?.GetUndoManager()?.CommitTransaction();
            else
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            // KeyStroke may consume the key; only keys it leaves unhandled reach the base handler.
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
