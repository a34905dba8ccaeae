using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Places the selected tag freely: the tag edit control moves it along all three axes of its
    /// own system.
    /// </summary>
    public sealed class SetTag : MoveTag
    {
        private static LocString mLabel;

        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Tag_Set", "Set tag");
            }
            return mLabel;
        }

        protected override void InitControl(TagEditControl control)
        {
            control.LocalXYZOperations = true;
            control.XYMovementEnabled = true;
            control.ZMovementEnabled = true;
        }
    }

    /// <summary>
    /// Tilts the selected tag: the same control turns the tag's insert direction instead of
    /// moving it.
    /// </summary>
    public sealed class SetTagInsertDirection : MoveTag
    {
        private static LocString mLabel;

        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Tag_SetInsertDirection", "Set tag insert direction");
            }
            return mLabel;
        }

        protected override void InitControl(TagEditControl control)
        {
            control.TiltInsteadMove = true;
            control.XRotationEnabled = true;
            control.YRotationEnabled = true;
        }
    }
}
