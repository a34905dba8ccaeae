/*
 * Adapts the shared tooltip logic to a WPF UserControl: CreateTooltip asks the ITooltipContext
 * what lies under a point and, if it reports tooltip info, ShowTooltip builds a WPF ToolTip
 * holding a ToolTipContent, fills its icon, caption and text, attaches it to the control and opens
 * it. EndTooltip detaches and closes it, and MouseLeave switches tooltips off once the pointer is
 * no longer directly over the control. The ShowInformation setting is read once from application
 * globals and cached until ReleaseShowInformation clears it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using fmInterfaceBase.Interaction.Tooltip;
using fmInterfaceBase.Interaction;
using alroTia.Interaction;
using System.Windows.Input;
using Sylenix.Dental;

namespace alroTia.Interaction.Tooltip
{
    public class WPFTooltipHandler : TooltipHandler
    {
        protected System.Windows.Controls.UserControl mUserControl;

        protected System.Windows.Controls.ToolTip mTooltip;
        protected ToolTipContent mTooltipControl;

        /// <summary>
        /// Cached setting; null means not read yet, so the next ShowInformation read fetches it
        /// again.
        /// </summary>
        private bool? mShowInformation;

        public WPFTooltipHandler(ITooltipContext tooltipContext,
                                 System.Windows.Controls.UserControl userControl) : base(tooltipContext)
        {
            mUserControl = userControl;
        }

        public override void CreateTooltip(fmInterfaceBase.Interaction.Point position)
        {
            if (TooltipContext != null)
            {
                TooltipInfo tTipInfo;
                object objAtCursorPos;

                if (TooltipContext.GetToolTipInfo(position, out tTipInfo, out objAtCursorPos))
                {
                    ShowTooltip(tTipInfo);
                }

                // Stored whether or not tooltip info was found, so it tracks the last object under
                // the cursor even when no tooltip opens.
                mObjAtCursorPos = objAtCursorPos;
            }
        }

        public override void EndTooltip()
        {
            try
            {
                // Both checks are needed since ShowTooltip may return before any tooltip or
                // control is in place.
                if (mTooltip != null &&
                    mUserControl != null)
                {
                    // first detach tooltip from ui element
                    System.Windows.Controls.ToolTipService.SetToolTip(mUserControl, null);

                    // actually this call shouldn't be necessary, so keep it here for the moment
                    mTooltip.IsOpen = false;
                }

                StopTooltipTimer();
            }
            finally
            {
                // Cleared in finally so the shown flag resets even if detaching or stopping the
                // timer throws.
                mIsTooltipCurrentlyShown = false;
            }
        }

        public override void MouseLeave()
        {
            // IsMouseDirectlyOver is false while the pointer is over a child element as well, so
            // tooltips are disabled in that case too.
            if (mUserControl != null &&
                !mUserControl.IsMouseDirectlyOver)
            {
                TooltipEnabled = false;
            }
        }

        protected override bool ShowInformation
        {
            get
            {
                if (mShowInformation == null)
                {
                    object showTooltip = Sylenix.Dental.AppGlobals.Instance().GetValue(
                        "toolTip_ShowInformation");

                    // A missing setting yields false; a stored value is unboxed as bool.
                    mShowInformation = (showTooltip != null && (bool)showTooltip);
                }
             
                return mShowInformation.Value;
            }
        }

        /// <summary>
        /// reset show information flag if tab mode has changed
        /// </summary>
        public override void ReleaseShowInformation()
        {
            mShowInformation = null;
        }

        protected override void ShowTooltip(TooltipInfo tTipInfo)
        {
            try
            {
                // Stopped first, so the timer is halted even on the early returns below.
                StopTooltipTimer();

                if (tTipInfo == null ||
                    mUserControl == null)
                {
                    return;
                }

                // close tooltip (if already visible)
                if (mTooltip != null)
                {
                    mTooltip.IsOpen = false;
                    System.Windows.Controls.ToolTipService.SetToolTip(mUserControl, null);
                    mTooltip = null;
                }

                if (tTipInfo.IsEmpty)
                {
                    return;
                }

                // After the block above mTooltip is always null here, so a new ToolTip and
                // ToolTipContent are built on each call.
                if (mTooltip == null ||
                    mTooltipControl == null)
                {
                    mTooltip = new System.Windows.Controls.ToolTip();

                    mTooltipControl = new ToolTipContent();
                    mTooltip.Content = mTooltipControl;

                    // assign style
                    mTooltip.Style = mTooltipControl.FindResource("ToolTipCaption") as
                        System.Windows.Style;
                }

                // A ready ImageSource in CustomIconObj wins; otherwise the icon name goes through
                // ImageSrc, whose setter converts it into ImageSource.
                System.Windows.Media.ImageSource imgSrc = tTipInfo.CustomIconObj != null? tTipInfo.CustomIconObj as System.Windows.Media.ImageSource : null;
                if (imgSrc != null)
                    mTooltipControl.ImageSource = imgSrc;
                else
                    mTooltipControl.ImageSrc = tTipInfo.CustomIconName;
                mTooltipControl.CaptionText = tTipInfo.Title;
                mTooltipControl.ContentText = tTipInfo.Text;
                mTooltipControl.Margin = new Thickness(0);
                mLastPopupPosition = tTipInfo.Position;

                // first attach tooltip to ui element
                System.Windows.Controls.ToolTipService.SetToolTip(mUserControl, mTooltip);

                // take UI zoom into account
                alroTia.AppLogic.UIZoom.SetElementZoom(mTooltip);

                // display tooltip
                mTooltip.IsOpen = true;
            }
            finally
            {
                // Runs on every exit, including the early returns for null or empty info.
                mIsTooltipCurrentlyShown = true;
            }

        }

        protected override fmInterfaceBase.Interaction.Point CurrentCursorPosition
        {
            get
            {
                // WPF position relative to mUserControl, copied into the framework-neutral Point.
                System.Windows.Point point = System.Windows.Input.Mouse.GetPosition(mUserControl); return new fmInterfaceBase.Interaction.Point(point.X, point.Y); }
        }
    }
}
