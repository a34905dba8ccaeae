/*
 * Moves one selected sinter pin by dragging a control that can only move in the pin's XY plane.
 * PreExecute bases the control on the pin's pin-to-world transform and disables Z movement and
 * every rotation. The drag reaches the control through the overridden MoveControlBase hooks. On
 * mouse up, the control's origin is compared with the pin position, and a pin that moved is
 * replaced by a new one with the same diameter and angle.
 */
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves the selected sinter pin with a move control in the pin's system. When a drag has
    /// moved the control, the pin is set anew at the control's origin (same diameter and angle)
    /// and the old pin is deleted, in one undo transaction.
    /// </summary>
    public sealed class MoveSinterPin : MoveControlBase
    {
        private static LocString mLabel;
        private MoveRotationControl mControl;
        private SinterPin mPin;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_SinterPin_Move", "Move sintering pin");
            }
            return mLabel;
        }

        /// <summary>
        /// Pins of locked parts, or of parts in PRE_PRODUCTION status, cannot be moved.
        /// </summary>
        public static new bool CanBeExecuted(CommandContext cc)
        {
            SinterPin pin = cc?.ExactlyOneFreeObjectSelected<SinterPin>();
            return pin != null && pin.NestedPart != null && !pin.NestedPart.GetUserLocked() && !pin.NestedPart.GetSystemLocked()
                && pin.NestedPart.ProcessStatus != PartProcessStatus.PRE_PRODUCTION;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            mPin = cc.ExactlyOneFreeObjectSelected<SinterPin>();
            mControl = new MoveRotationControl(cc.Scene);
            mControl.BaseSystem = mPin.PinToWorldTrafo;
            mControl.XYMovementEnabled = true;
            mControl.ZMovementEnabled = false;
            mControl.XRotationEnabled = false;
            mControl.YRotationEnabled = false;
            mControl.ZRotationEnabled = false;
            mControl.AttachToScene();
            PushHandlers(cc);
            return true;
        }

        protected override bool HasControl => mControl != null;

        protected override void HoverControl(uint x, uint y)
        {
            // The cursor follows the control's hot operation, so it shows which handle a press
            // would grab.
            mControl.Hover(x, y, 4u);
            SetCursor(GetCursor(mControl.HotOperation));
        }

        protected override void ModifyControl(uint x, uint y) => mControl.Modify(x, y);
        protected override bool StartModifyControl(uint x, uint y) => mControl.StartModify(x, y, 4u);
        protected override void EndModifyControl(uint x, uint y) => mControl.EndModify(x, y);

        protected override void RemoveControl()
        {
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseUp(sender, e);
                return;
            }
            // The drag is ended on the control first, so BaseSystem holds the final placement.
            EndModifyControl((uint)e.Position.X, (uint)e.Position.Y);
            // The control's origin, mapped through its base system into world coordinates, is
            // where the pin goes.
            Point3d position = mControl.BaseSystem * new Point3d(0, 0, 0);
            NestedPart part = mPin.NestedPart;
            // Moves of at most 1e-6 count as no move. For example, a drag of 0.5 gives a length of
            // 0.5 and replaces the pin, while a press without dragging gives 0 and only ends the
            // drag.
            if ((position - mPin.Position).Length > 1e-6 && part != null)
            {
                // The new pin is created before the old one is deleted. mPin then points to it, so
                // a further drag is compared with the new position.
                SinterPin moved = part.CreateSinterPin(position, mPin.Diameter, mPin.Angle);
                mPin.SetDeleted();
                mPin = moved;
                // EndDrag gets true only when the pin was replaced.
                EndDrag(true);
            }
            else
                EndDrag(false);
        }
    }
}
