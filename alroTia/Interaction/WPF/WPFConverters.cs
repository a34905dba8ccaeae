/*
 * Maps WPF input types onto the fmInterfaceBase.Interaction types. Button states, mouse buttons,
 * keys and modifier flags are converted one by one, and the event converters build the interface
 * base's event args from them, with positions measured relative to a given element.
 * ConvertKeyEventArgs does not depend on its argument alone: it reads the modifiers from the
 * current keyboard state. ConvertDragEventArgs only handles dragged files.
 */
using System.Windows;
using System.Windows.Input;
using fmInterfaceBase.Interaction.Base;
using IPoint = fmInterfaceBase.Interaction.Point;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// Turns WPF mouse, key and drag events into the interface base's events.
    /// </summary>
    public static class WPFConverters
    {
        public static MouseButtonStates ConvertButtonState(MouseButtonState state)
        {
            // Any state other than Pressed maps to Released.
            return state == MouseButtonState.Pressed ? MouseButtonStates.Pressed : MouseButtonStates.Released;
        }

        public static MouseButtons ConvertMouseButton(MouseButton button)
        {
            switch (button)
            {
                case MouseButton.Left: return MouseButtons.Left;
                case MouseButton.Right: return MouseButtons.Right;
                case MouseButton.Middle: return MouseButtons.Middle;
                case MouseButton.XButton1: return MouseButtons.XButton1;
                case MouseButton.XButton2: return MouseButtons.XButton2;
                // Values outside the five named buttons give None.
                default: return MouseButtons.None;
            }
        }

        /// <summary>
        /// Only the keys listed here have a counterpart; letters, digits and function keys, among
        /// others, give Keys.None.
        /// </summary>
        public static Keys ConvertKey(Key key)
        {
            switch (key)
            {
                case Key.Back: return Keys.Back;
                case Key.Tab: return Keys.Tab;
                case Key.Enter: return Keys.Enter;
                case Key.Escape: return Keys.Escape;
                case Key.Delete: return Keys.Delete;
                case Key.LeftShift: return Keys.LShiftKey;
                case Key.RightShift: return Keys.RShiftKey;
                case Key.LeftCtrl: return Keys.LControlKey;
                case Key.RightCtrl: return Keys.RControlKey;
                // Both Alt keys and Key.System map to the one Alt value, unlike Shift and Ctrl,
                // which keep left and right apart.
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.System: return Keys.Alt;
                default: return Keys.None;
            }
        }

        public static fmInterfaceBase.Interaction.Base.ModifierKeys ConvertModifierKeys(System.Windows.Input.ModifierKeys modifiers)
        {
            // Each flag is tested on its own, so combinations carry over, e.g. Control with Shift
            // gives Control | Shift.
            var result = fmInterfaceBase.Interaction.Base.ModifierKeys.None;
            if ((modifiers & System.Windows.Input.ModifierKeys.Alt) != 0)
                result |= fmInterfaceBase.Interaction.Base.ModifierKeys.Alt;
            if ((modifiers & System.Windows.Input.ModifierKeys.Control) != 0)
                result |= fmInterfaceBase.Interaction.Base.ModifierKeys.Control;
            if ((modifiers & System.Windows.Input.ModifierKeys.Shift) != 0)
                result |= fmInterfaceBase.Interaction.Base.ModifierKeys.Shift;
            if ((modifiers & System.Windows.Input.ModifierKeys.Windows) != 0)
                result |= fmInterfaceBase.Interaction.Base.ModifierKeys.Windows;
            return result;
        }

        public static fmInterfaceBase.Interaction.Events.KeyEventArgs ConvertKeyEventArgs(KeyEventArgs e)
        {
            if (e == null)
                return null;
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
            // Alt+Delete converts to Keys.Delete; the modifiers come from Keyboard.Modifiers at
            // the time of the call, not from the event.
            return new fmInterfaceBase.Interaction.Events.KeyEventArgs(ConvertKey(e.Key == Key.System ? e.SystemKey : e.Key),
                ConvertModifierKeys(Keyboard.Modifiers));
        }

        public static fmInterfaceBase.Interaction.Events.MouseEventArgs ConvertMouseEventArgs(IInputElement relativeTo, MouseEventArgs e)
        {
            Point p = e.GetPosition(relativeTo);
            return new fmInterfaceBase.Interaction.Events.MouseEventArgs(new IPoint(p.X, p.Y),
                ConvertButtonState(e.LeftButton), ConvertButtonState(e.RightButton), ConvertButtonState(e.MiddleButton));
        }

        public static fmInterfaceBase.Interaction.Events.MouseButtonEventArgs ConvertMouseButtonEventArgs(IInputElement relativeTo, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(relativeTo);
            // Along with all three main button states, the changed button, its new state and the
            // click count (2 for a double click) are passed on.
            return new fmInterfaceBase.Interaction.Events.MouseButtonEventArgs(new IPoint(p.X, p.Y),
                ConvertButtonState(e.LeftButton), ConvertButtonState(e.RightButton), ConvertButtonState(e.MiddleButton),
                ConvertMouseButton(e.ChangedButton), ConvertButtonState(e.ButtonState), e.ClickCount);
        }

        public static fmInterfaceBase.Interaction.Events.MouseWheelEventArgs ConvertMouseWheelEventArgs(IInputElement relativeTo, MouseWheelEventArgs e)
        {
            Point p = e.GetPosition(relativeTo);
            // Delta is passed on in WPF wheel units, where one notch of a standard wheel is 120.
            return new fmInterfaceBase.Interaction.Events.MouseWheelEventArgs(new IPoint(p.X, p.Y),
                ConvertButtonState(e.LeftButton), ConvertButtonState(e.RightButton), ConvertButtonState(e.MiddleButton), e.Delta);
        }

        /// <summary>
        /// The files dragged over the element and the position; null when the data holds no files.
        /// </summary>
        public static fmInterfaceBase.Interaction.Events.DragEventArgs ConvertDragEventArgs(object sender, DragEventArgs e)
        {
            // Data without files, such as dragged text, gives null, so callers can ignore that
            // drag.
            if (e == null || !e.Data.GetDataPresent(DataFormats.FileDrop))
                return null;
            Point p = e.GetPosition(sender as IInputElement);
            // A FileDrop entry that is not a string array gives a null file list.
            return new fmInterfaceBase.Interaction.Events.DragEventArgs(e.Data.GetData(DataFormats.FileDrop) as string[], new IPoint(p.X, p.Y));
        }
    }
}
