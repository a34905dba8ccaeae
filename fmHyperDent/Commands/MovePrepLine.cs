using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// The prep line move that the prep line and undercut editing start on the selected prep
    /// line: the point editing of MovePrepLine_PolyLine.
    /// </summary>
    public sealed class MovePrepLine : MovePrepLine_PolyLine
    {
        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_PrepLine_Move", "Move prep line");
            }
            return mLabel;
        }
    }
}
