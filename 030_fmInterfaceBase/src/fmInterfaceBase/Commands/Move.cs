using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Base of the interactive move commands: the context and the mouse and key handlers they
    /// push on the navigation stack while they run.
    /// </summary>
    public class Move : Command
    {
        protected CommandContext mCc = null;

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
    }
}
