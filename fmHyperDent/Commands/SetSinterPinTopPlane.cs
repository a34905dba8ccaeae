/*
 * Lets the user edit the top plane of the selected sinter pins by dragging a
 * SinterPinTopPlaneControl. PreExecute creates the control and attaches it to the scene, then
 * pushes the input handlers. The overrides below pass each pointer position to that control.
 * RemoveControl detaches and disposes the control.
 */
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
    public sealed class SetSinterPinTopPlane : MoveControlBase
    {
        private static LocString mLabel;
        private SinterPinTopPlaneControl mControl;

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is static, so it is built once on first use and shared by every instance.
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
            // The selection check runs again here, and a missing scene stops the command before
            // any control is created or attached.
            if (!CanBeExecuted(cc) || cc.Scene == null)
                return false;
            mControl = new SinterPinTopPlaneControl();
            // The control is attached before the handlers are pushed, so it is already in the
            // scene when the first pointer event arrives.
            mControl.AttachToScene();
            PushHandlers(cc);
            return true;
        }

        protected override bool HasControl => mControl != null;

        protected override void HoverControl(uint x, uint y)
        {
            mControl.Hover(x, y, 4u);
            // The cursor follows the HotOperation that this Hover call has just set.
            SetCursor(GetCursor(mControl.HotOperation));
        }

        protected override void ModifyControl(uint x, uint y) => mControl.Modify(x, y);
        protected override bool StartModifyControl(uint x, uint y) => mControl.StartModify(x, y, 4u);
        protected override void EndModifyControl(uint x, uint y) => mControl.EndModify(x, y);

        protected override void RemoveControl()
        {
            // Both calls are null-conditional, so calling this twice is harmless. Clearing the
            // field makes HasControl report false afterwards.
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }
    }
}
