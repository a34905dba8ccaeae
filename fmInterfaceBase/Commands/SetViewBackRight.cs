using Sylenix.Graphics;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using InfoBox;
using fmInterfaceBase.Windows;
using Sylenix.Utils;
using Sylenix.Database;
using Sylenix.Dental;

namespace fmInterfaceBase.Commands
{						
    /// <summary>
    /// Turns the scene to the back right view. Execute never returns false and always fires the
    /// command ended event, even when there is no scene to turn.
    /// </summary>
    public sealed class SetViewBackRight : SetView
    {
        private static LocString mLabel = null;

        public SetViewBackRight()
        {
            // The view type is Bottom here, the same as in the other corner views, and not a back
            // right value.
            mViewType = ViewType.Bottom;
        }

        /// <summary>
        /// Gets the labels of the command. The label is the command name that should appear
        /// in menu and tool bars etc. The user might want to localize it so no fixed
        /// string constant is used.
        /// </summary>
        /// <returns></returns>
        public static LocString GetLabel(CommandContext cc)
        {
            // The label is built once on first request and shared by every instance and every
            // context.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_BackRight", "Back right view");
            }

            return mLabel;
        }
        public override bool Execute(CommandContext cc)
        {
            // With no context or no scene the call is skipped, but the command still counts as
            // ended.
            if (cc != null && cc.Scene != null)
			    cc.Scene.SetBackRightView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());

            FireCommandEnded();
            return true;
        }
    }
}
