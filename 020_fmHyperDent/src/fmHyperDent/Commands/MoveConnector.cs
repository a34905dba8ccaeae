using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves the selected connector with a scene control: a left drag on one of its handles moves
    /// it, in one undo transaction per drag; Ctrl switches to extrusion movement.
    /// </summary>
    public sealed class MoveConnector : MoveBase
    {
        private static LocString mLabel;
        private ConnectorMoveControl mControl;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Connector_Move", "Move connector");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            // Only an editable connector that does not depend on the blank may be moved.
            Connector connector = cc?.ExactlyOneFreeObjectSelected<Connector>();
            return connector != null && connector.CanEdit() && !connector.BlankDependent;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            Connector connector = cc.ExactlyOneFreeObjectSelected<Connector>();
            if (connector.NestedPart == null || connector.NestedPart.ProcessStatus == ProcessStatus.NULL)
                return false;

            mControl = new ConnectorMoveControl(connector, (Sylenix.Graphics.Scene)cc.Scene);
            mControl.Size = 0.8;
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
                // A click beside the connector's handles ends the move.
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
            if (e.Key == Keys.CONTROL && mControl != null)
            {
                mControl.EnableExtrusionMovement(true);
                mControl.SwitchSurface();
            }
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Keys.CONTROL && mControl != null)
            {
                mControl.EnableExtrusionMovement(false);
                mControl.SwitchSurface();
            }
            base.KeyUp(sender, e);
        }
    }
}
