using System;
using System.Threading;

namespace fmInterfaceBase.Interaction.Tooltip
{
    /// <summary>
    /// Shows the tool tip of the object under the cursor of a view: after the cursor has rested
    /// for the delay, the context is asked for the tool tip at the cursor position, and the view
    /// shows it until the cursor moves on. The view's own handler shows and hides the tip.
    /// </summary>
    public abstract class TooltipHandler
    {
        /// <summary>
        /// Milliseconds the cursor rests before the tool tip opens.
        /// </summary>
        public const int TooltipDelay = 700;

        private readonly SynchronizationContext mContext;
        private Timer mTooltipTimer;

        protected object mObjAtCursorPos;
        protected bool mIsTooltipCurrentlyShown;
        protected Point mLastPopupPosition;

        protected TooltipHandler(ITooltipContext tooltipContext)
        {
            TooltipContext = tooltipContext;
            mContext = SynchronizationContext.Current;
        }

        public ITooltipContext TooltipContext { get; }

        /// <summary>
        /// The object found under the cursor when the tool tip was last asked for.
        /// </summary>
        public object ObjAtCursorPos { get { return mObjAtCursorPos; } }

        private bool mTooltipEnabled = true;

        /// <summary>
        /// While false, no tool tip opens, and an open one is closed.
        /// </summary>
        public bool TooltipEnabled
        {
            get { return mTooltipEnabled; }
            set
            {
                mTooltipEnabled = value;
                if (!value)
                {
                    EndTooltip();
                }
            }
        }

        /// <summary>
        /// The cursor moved: an open tool tip closes, and the delay starts again.
        /// </summary>
        public virtual void MouseMove()
        {
            if (mIsTooltipCurrentlyShown)
            {
                EndTooltip();
            }
            if (!TooltipEnabled || !ShowInformation)
            {
                return;
            }
            StopTooltipTimer();
            mTooltipTimer = new Timer(OnTooltipTimer, null, TooltipDelay, Timeout.Infinite);
        }

        private void OnTooltipTimer(object state)
        {
            if (mContext != null)
            {
                mContext.Post(s => CreateTooltip(CurrentCursorPosition), null);
            }
            else
            {
                CreateTooltip(CurrentCursorPosition);
            }
        }

        protected void StopTooltipTimer()
        {
            mTooltipTimer?.Dispose();
            mTooltipTimer = null;
        }

        public virtual void MouseLeave()
        {
            TooltipEnabled = false;
        }

        public virtual void MouseEnter()
        {
            TooltipEnabled = true;
        }

        /// <summary>
        /// Asks the context for the tool tip at the position and shows it.
        /// </summary>
        public abstract void CreateTooltip(Point position);

        public abstract void EndTooltip();

        protected abstract void ShowTooltip(TooltipInfo tTipInfo);

        /// <summary>
        /// The setting that tool tips are shown at all.
        /// </summary>
        protected virtual bool ShowInformation { get { return true; } }

        /// <summary>
        /// The setting is read again on the next tool tip.
        /// </summary>
        public virtual void ReleaseShowInformation()
        {
        }

        protected abstract Point CurrentCursorPosition { get; }

        public virtual void Destroy()
        {
            StopTooltipTimer();
        }
    }
}
