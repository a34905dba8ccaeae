using System.Collections.Generic;
using Sylenix.Graphics;
using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Base of the interactive move commands: the context and the mouse and key handlers they
    /// push on the navigation stack while they run.
    /// </summary>
    public class Move : Command
    {
        private List<Drawable> mTmpEnts;

        protected MouseEventHandler mMouseMoveHandler = null;
        protected MouseButtonEventHandler mMouseLMouseDownHandler = null;
        protected MouseButtonEventHandler mMouseLMouseUpHandler = null;
        protected MouseButtonEventHandler mMouseDoubleClickHandler = null;
        protected KeyEventHandler mKeyDownHandler = null;
        protected KeyEventHandler mKeyUpHandler = null;

        public Move()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = true;
        }

        /// <summary>
        /// A change of the selection ends the move.
        /// </summary>
        protected void OnSelectionChanged(object pSender)
        {
            FireCommandEnded();
        }

        /// <summary>
        /// Drawables shown in the scene while the command runs.
        /// </summary>
        protected List<Drawable> TmpEnts
        {
            get
            {
                if (mTmpEnts == null)
                    mTmpEnts = new List<Drawable>();
                return mTmpEnts;
            }
        }

        protected bool HasTmpEnts => mTmpEnts != null && mTmpEnts.Count > 0;

        /// <summary>
        /// Removes the temporary drawables from the scene and disposes them.
        /// </summary>
        protected void DisposeTmpEnts(CommandContext cc)
        {
            if (!HasTmpEnts)
                return;
            foreach (Drawable d in mTmpEnts)
            {
                if (d == null)
                    continue;
                cc?.Scene?.RemoveEntity(d);
                d.Dispose();
            }
            mTmpEnts.Clear();
        }
    }
}
