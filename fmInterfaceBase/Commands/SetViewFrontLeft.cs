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
    /// Turns the scene to the front left view. Execute always returns true and always fires the
    /// command ended event, whether or not a scene exists.
    /// </summary>
    public sealed class SetViewFrontLeft : SetView
    {
        private static LocString mLabel = null;

        public SetViewFrontLeft()
        {
            // The view type is Bottom, as in the other corner views, and not a front left value.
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
            // The label is created lazily once and then reused by every caller.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_FrontLeft", "Front left view");
            }

            return mLabel;
        }
        public override bool Execute(CommandContext cc)
        {
            // A missing context or scene skips the view change, and the command still ends
            // normally.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetFrontLeftView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());

            FireCommandEnded();
            return true;
        }
    }
}
