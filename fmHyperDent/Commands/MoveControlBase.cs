using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Base of the commands that drag the handles of a scene control: the control hovers while no
    /// drag runs and follows the mouse during one. Each drag is one undo transaction; a click
    /// beside the handles ends the command.
    /// </summary>
    public abstract class MoveControlBase : MoveBase
    {
        protected abstract bool HasControl { get; }

        protected abstract void HoverControl(uint x, uint y);

        protected abstract void ModifyControl(uint x, uint y);

        protected abstract bool StartModifyControl(uint x, uint y);

        protected abstract void EndModifyControl(uint x, uint y);

        /// <summary>
        /// Detaches the control from the scene and disposes it.
        /// </summary>
        protected abstract void RemoveControl();

        public override void PostExecute(CommandContext cc)
        {
            PopHandlers(cc);
            RemoveControl();
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            if (!HasControl)
                return;
            if (mMouseLMouseUpHandler == null)
                HoverControl((uint)e.Position.X, (uint)e.Position.Y);
            else
                ModifyControl((uint)e.Position.X, (uint)e.Position.Y);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || !HasControl)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            StartDrag();
            if (!StartModifyControl((uint)e.Position.X, (uint)e.Position.Y))
            {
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
            if (HasControl)
                EndModifyControl((uint)e.Position.X, (uint)e.Position.Y);
            EndDrag(true);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
