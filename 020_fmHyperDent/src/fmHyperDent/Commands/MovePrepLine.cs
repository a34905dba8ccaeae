using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves the points of the selected prep line with the prep line edit control: a left drag on
    /// the line moves its points in one undo transaction, Del erases the point under the cursor.
    /// </summary>
    public sealed class MovePrepLine : MoveBase
    {
        private static LocString mLabel;
        private PreplineEditControl mControl;
        private uint mX;
        private uint mY;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_PrepLine_Move", "Move prep line");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            PrepLine prepLine = cc?.ExactlyOneFreeObjectSelected<PrepLine>();
            return prepLine != null && cc.Model?.FindPartOf(prepLine) != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            PrepLine prepLine = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            NestedPart part = cc.Model.FindPartOf(prepLine);
            // Prep lines of finished parts stay as they are.
            if (part.ProcessStatus == ProcessStatus.Finished)
                return false;

            mControl = new PreplineEditControl(part, prepLine, (Sylenix.Graphics.Scene)cc.Scene);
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

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            mX = (uint)e.Position.X;
            mY = (uint)e.Position.Y;
            if (mControl == null)
                return;
            if (mMouseLMouseUpHandler == null)
                mControl.Hover(mX, mY, 4u);
            else
                mControl.Modify(mX, mY);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            StartDrag();
            if (!mControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
            {
                // A click beside the prep line ends the move.
                EndDrag(false);
                FireCommandEnded();
            }
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc.Controller?.MouseUp(sender, e);
                return;
            }
            mControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
            EndDrag(true);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.KEY_DEL && mControl != null)
            {
                mCc.Model?.GetUndoManager()?.StartTransaction();
                if (mControl.ErasePoint(mX, mY, 4u))
                    mCc.Model?.GetUndoManager()?.CommitTransaction();
                else
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
