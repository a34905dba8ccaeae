using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Edits the top plane of the selected sinter pins with the top plane control; each drag on
    /// the plane is one undo transaction.
    /// </summary>
    public sealed class SetSinterPinTopPlane : MoveBase
    {
        private static LocString mLabel;
        private SinterPinTopPlaneControl mControl;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterPin_SetTopPlane", "Set top plane of sintering pins");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.IsAtLeastOneFreeObjectSelected<SinterPin>();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            mControl = new SinterPinTopPlaneControl();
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
            if (mControl == null)
                return;
            if (mMouseLMouseUpHandler == null)
            {
                mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
                SetCursor(GetCursor(mControl.HotOperation));
            }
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
                // A click beside the plane ends the command.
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
