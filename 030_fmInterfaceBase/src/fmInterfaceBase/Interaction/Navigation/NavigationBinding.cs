using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Interaction.Navigation
{
    /// <summary>
    /// Which mouse buttons and keys rotate and pan the view, and the mouse state of the window system.
    /// </summary>
    public abstract class NavigationBinding
    {
        protected IMouseKeyBinding mRotateMouseKeyBinding;
        protected IMouseKeyBinding mPanMouseKeyBinding;

        public IMouseKeyBinding RotateMouseKeyBinding
        {
            get { return mRotateMouseKeyBinding; }
            set { mRotateMouseKeyBinding = value; }
        }

        public IMouseKeyBinding PanMouseKeyBinding
        {
            get { return mPanMouseKeyBinding; }
            set { mPanMouseKeyBinding = value; }
        }

        /// <summary>
        /// The mouse position in the model view and the button states at this moment.
        /// </summary>
        public abstract MouseEventArgs GetMouseMoveEventArgs(CommandContext cc);
    }
}
