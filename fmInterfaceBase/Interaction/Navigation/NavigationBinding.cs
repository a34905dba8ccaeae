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
        /// The view may be rotated with the mouse (a command can turn it off while it runs).
        /// </summary>
        public bool RotateEnabled { get; set; } = true;

        /// <summary>
        /// The mouse event rotates the view: rotating is enabled and the rotate binding's
        /// buttons and keys are pressed.
        /// </summary>
        public bool Rotating(MouseEventArgs e)
        {
            return RotateEnabled && mRotateMouseKeyBinding != null && mRotateMouseKeyBinding.CheckMouseKey(e);
        }

        /// <summary>
        /// The mouse event pans the view: the pan binding's buttons and keys are pressed.
        /// </summary>
        public bool Panning(MouseEventArgs e)
        {
            return mPanMouseKeyBinding != null && mPanMouseKeyBinding.CheckMouseKey(e);
        }

        /// <summary>
        /// The mouse position in the model view and the button states at this moment.
        /// </summary>
        public abstract MouseEventArgs GetMouseMoveEventArgs(CommandContext cc);

        /// <summary>
        /// A rotation or pan of the view has ended (the button went up or the cursor left).
        /// </summary>
        public virtual void NavigationEnded()
        {
        }
    }
}
