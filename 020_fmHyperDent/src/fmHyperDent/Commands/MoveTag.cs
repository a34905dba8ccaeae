using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves and rotates the selected tag with the tag edit control; each drag on one of its
    /// handles is one undo transaction.
    /// </summary>
    public class MoveTag : MoveBase
    {
        private static LocString mLabel;
        protected TagEditControl mControl;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Tag_Move", "Move tag");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            PartTag tag = cc?.ExactlyOneFreeObjectSelected<PartTag>();
            return tag != null && tag.NestedPart != null && !tag.NestedPart.GetUserLocked() && !tag.NestedPart.GetSystemLocked();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            mControl = new TagEditControl();
            InitControl(mControl);
            mControl.AttachToScene();
            PushHandlers(cc);
            return true;
        }

        /// <summary>
        /// The tag is moved in its plane and turned about its normal.
        /// </summary>
        protected virtual void InitControl(TagEditControl control)
        {
            control.XYMovementEnabled = true;
            control.ZRotationEnabled = true;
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
            if (mControl == null)
                return;
            if (mMouseLMouseUpHandler == null)
                mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            else
                mControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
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
                // A click beside the handles ends the command.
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

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
