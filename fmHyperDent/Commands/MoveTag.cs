/*
 * Lets the user move and turn one selected tag with a tag edit control. PreExecute creates the
 * control, lets InitControl choose the enabled handles, then attaches the control and pushes the
 * handlers. This order puts the handle settings in place before the control joins the scene. Each
 * overridden MoveControlBase hook passes straight on to the control.
 */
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
    public class MoveTag : MoveControlBase
    {
        private static LocString mLabel;
        /// <summary>
        /// Protected so that derived commands overriding InitControl work on the same control.
        /// </summary>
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
            // Unlike MoveSinterPin, the tag is not stored; the selection is only checked.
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

        protected override bool HasControl => mControl != null;
        protected override void HoverControl(uint x, uint y) => mControl.Hover(x, y, 4u);
        protected override void ModifyControl(uint x, uint y) => mControl.Modify(x, y);
        protected override bool StartModifyControl(uint x, uint y) => mControl.StartModify(x, y, 4u);
        protected override void EndModifyControl(uint x, uint y) => mControl.EndModify(x, y);

        /// <summary>
        /// Null-safe, so it does nothing if called twice or before the control exists.
        /// </summary>
        protected override void RemoveControl()
        {
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }
    }
}
