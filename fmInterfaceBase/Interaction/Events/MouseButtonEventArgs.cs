using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.Events
{
    /// <summary>
    /// A mouse button pressed or released: the button that changed, its new state and the click count.
    /// </summary>
    public class MouseButtonEventArgs : MouseEventArgs
    {
        public MouseButtons ChangedButton { get; }
        public MouseButtonStates ButtonState { get; }
        public int Clicks { get; }

        public MouseButtonEventArgs(Point pos, MouseButtonStates left, MouseButtonStates right, MouseButtonStates middle,
            MouseButtons changedButton, MouseButtonStates buttonState, int clicks)
            : base(pos, left, right, middle)
        {
            ChangedButton = changedButton;
            ButtonState = buttonState;
            Clicks = clicks;
        }

        /// <summary>
        /// The event of a button that went down (or up, when isUp is set) at the position.
        /// </summary>
        public MouseButtonEventArgs(bool isUp, MouseButtons changedButton, int clicks, Point pos,
            MouseButtonStates left, MouseButtonStates right, MouseButtonStates middle)
            : this(pos, left, right, middle, changedButton, isUp ? MouseButtonStates.Released : MouseButtonStates.Pressed, clicks)
        {
        }
    }

    /// <summary>
    /// The mouse wheel turned by Delta (120 a notch, positive away from the user).
    /// </summary>
    public class MouseWheelEventArgs : MouseEventArgs
    {
        public int Delta { get; }

        public MouseWheelEventArgs(Point pos, MouseButtonStates left, MouseButtonStates right, MouseButtonStates middle, int delta)
            : base(pos, left, right, middle)
        {
            Delta = delta;
        }
    }

    /// <summary>
    /// A key pressed or released, with the modifier keys held; a handler sets Handled when it used the key.
    /// </summary>
    public class KeyEventArgs
    {
        public Keys Key { get; }
        public ModifierKeys Modifiers { get; }
        public bool Handled { get; set; }

        /// <summary>
        /// Answers whether a modifier key is held now; the view that knows the keyboard sets it.
        /// </summary>
        public static event IsModifierPressedHandler IsModifierPressedEvent;

        public static bool IsModifierPressed(ModifierKeys modifiers)
        {
            return IsModifierPressedEvent?.Invoke(modifiers) ?? false;
        }

        public KeyEventArgs(Keys key, ModifierKeys modifiers)
        {
            Key = key;
            Modifiers = modifiers;
        }
    }

    /// <summary>
    /// Files dragged over or dropped on a view.
    /// </summary>
    public class DragEventArgs
    {
        public string[] Files { get; }
        public Point Position { get; }
        public DragDropEffects Effect { get; set; } = DragDropEffects.None;

        public DragEventArgs(string[] files, Point position)
        {
            Files = files;
            Position = position;
        }
    }
}
