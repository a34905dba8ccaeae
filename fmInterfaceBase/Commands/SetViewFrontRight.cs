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
    /// Turns the scene to the front right view. Execute always reports success and always fires the
    /// command ended event.
    /// </summary>
    public sealed class SetViewFrontRight : SetView
    {
        private static LocString mLabel = null;

        public SetViewFrontRight()
        {
            // The view type is Bottom, as in the other corner views, and not a front right value.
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
            // The label is created lazily once and then shared by every instance.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_FrontRight", "Front right view");
            }

            return mLabel;
        }
        public override bool Execute(CommandContext cc)
        {
            // Without a context or scene nothing is drawn, yet the command still ends.
            if (cc != null && cc.Scene != null)
			    cc.Scene.SetFrontRightView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());

            FireCommandEnded();
            return true;
        }
    }
}
