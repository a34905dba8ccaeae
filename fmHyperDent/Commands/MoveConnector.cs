/*
 * Moves a single selected connector by dragging. PreExecute builds a ConnectorMoveControl in the
 * scene and pushes the handlers. The base class routes mouse input to the five one-line overrides,
 * and RemoveControl takes the control down at the end. Pressing and releasing Ctrl switches the
 * control between extrusion movement and normal movement.
 */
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
    public sealed class MoveConnector : MoveControlBase
    {
        private static LocString mLabel;
        private ConnectorMoveControl mControl;
        /// <summary>
        /// A held Ctrl sends KeyDown repeatedly, and this flag makes the control switch only once
        /// per press.
        /// </summary>
        private bool mCtrlDown;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Connector_Move", "Move connector");
            }
            return mLabel;
        }

        /// <summary>
        /// The new modifier hides the base's static check, so callers naming this class get the
        /// connector rule.
        /// </summary>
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
            // A connector without a nested part, or whose part has ProcessStatus.NULL, cannot be
            // moved. PreExecute returns false here, before any control is built or handler pushed.
            if (connector.NestedPart == null || connector.NestedPart.ProcessStatus == ProcessStatus.NULL)
                return false;

            mControl = new ConnectorMoveControl(connector, cc.Scene);
            // This sets the size of the control in the scene. The hover and pick tolerance of 4 is
            // passed separately in the overrides below.
            mControl.Size = 0.8;
            mControl.AttachToScene();
            PushHandlers(cc);
            return true;
        }

        protected override bool HasControl => mControl != null;
        protected override void HoverControl(uint x, uint y) => mControl.Hover(x, y, 4u);
        protected override void ModifyControl(uint x, uint y) => mControl.Modify(x, y);
        protected override bool StartModifyControl(uint x, uint y) => mControl.StartModify(x, y, 4u);
        protected override void EndModifyControl(uint x, uint y) => mControl.EndModify(x, y);

        protected override void RemoveControl()
        {
            // The calls are null-safe, so RemoveControl may run even if no control was built. The
            // field is cleared, so a second call does nothing.
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Keys.CONTROL && mControl != null && !mCtrlDown)
            {
                mCtrlDown = true;
                mControl.EnableExtrusionMovement(true);
                mControl.SwitchSurface();
            }
            base.KeyDown(sender, e);
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Keys.CONTROL && mControl != null)
            {
                // KeyUp resets without checking mCtrlDown, so releasing Ctrl always turns
                // extrusion off.
                mCtrlDown = false;
                mControl.EnableExtrusionMovement(false);
                mControl.SwitchSurface();
            }
            base.KeyUp(sender, e);
        }
    }
}
