/*
 * Translates mouse buttons, keys and modifier flags between the interface base's enums and the
 * WinForms enums, each by an explicit switch or flag test. Only the listed values survive a round
 * trip, and every other value becomes None. The key conversions are asymmetric: going to WinForms,
 * the Shift, Control and Alt modifier values are mapped, while coming back only the key code part
 * is kept. Modifiers must then be read separately with the modifier conversion.
 */
using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.WinForms
{
    /// <summary>
    /// Maps the interface base's mouse buttons and keys to and from their WinForms values.
    /// </summary>
    public static class WinFormsConverters
    {
        /// <summary>
        /// Five buttons have a WinForms counterpart; any other value, such as the touch button the
        /// controller checks for, becomes None.
        /// </summary>
        public static System.Windows.Forms.MouseButtons ConvertMouseButtonValue(MouseButtons button)
        {
            switch (button)
            {
                case MouseButtons.Left: return System.Windows.Forms.MouseButtons.Left;
                case MouseButtons.Right: return System.Windows.Forms.MouseButtons.Right;
                case MouseButtons.Middle: return System.Windows.Forms.MouseButtons.Middle;
                case MouseButtons.XButton1: return System.Windows.Forms.MouseButtons.XButton1;
                case MouseButtons.XButton2: return System.Windows.Forms.MouseButtons.XButton2;
                default: return System.Windows.Forms.MouseButtons.None;
            }
        }

        /// <summary>
        /// WinForms buttons form a flags enum, but the switch matches whole values only. With Left
        /// and Right pressed together, the value equals neither case and the result is None.
        /// </summary>
        public static MouseButtons ConvertMouseButtonValue(System.Windows.Forms.MouseButtons button)
        {
            switch (button)
            {
                case System.Windows.Forms.MouseButtons.Left: return MouseButtons.Left;
                case System.Windows.Forms.MouseButtons.Right: return MouseButtons.Right;
                case System.Windows.Forms.MouseButtons.Middle: return MouseButtons.Middle;
                case System.Windows.Forms.MouseButtons.XButton1: return MouseButtons.XButton1;
                case System.Windows.Forms.MouseButtons.XButton2: return MouseButtons.XButton2;
                default: return MouseButtons.None;
            }
        }

        /// <summary>
        /// Unlike the reverse direction, this one also maps the modifier values Shift, Control and
        /// Alt; keys not listed become None.
        /// </summary>
        public static System.Windows.Forms.Keys ConvertKeyValue(Keys key)
        {
            switch (key)
            {
                case Keys.Back: return System.Windows.Forms.Keys.Back;
                case Keys.Tab: return System.Windows.Forms.Keys.Tab;
                case Keys.Enter: return System.Windows.Forms.Keys.Enter;
                case Keys.Escape: return System.Windows.Forms.Keys.Escape;
                case Keys.Delete: return System.Windows.Forms.Keys.Delete;
                case Keys.ShiftKey: return System.Windows.Forms.Keys.ShiftKey;
                case Keys.LShiftKey: return System.Windows.Forms.Keys.LShiftKey;
                case Keys.RShiftKey: return System.Windows.Forms.Keys.RShiftKey;
                case Keys.ControlKey: return System.Windows.Forms.Keys.ControlKey;
                case Keys.LControlKey: return System.Windows.Forms.Keys.LControlKey;
                case Keys.RControlKey: return System.Windows.Forms.Keys.RControlKey;
                case Keys.Shift: return System.Windows.Forms.Keys.Shift;
                case Keys.Control: return System.Windows.Forms.Keys.Control;
                case Keys.Alt: return System.Windows.Forms.Keys.Alt;
                default: return System.Windows.Forms.Keys.None;
            }
        }

        public static Keys ConvertKeyValue(System.Windows.Forms.Keys key)
        {
            // Masking with KeyCode drops the modifier bits, so Control plus Delete converts to
            // Delete. For the same reason the Shift, Control and Alt modifier values are never
            // returned from here.
            switch (key & System.Windows.Forms.Keys.KeyCode)
            {
                case System.Windows.Forms.Keys.Back: return Keys.Back;
                case System.Windows.Forms.Keys.Tab: return Keys.Tab;
                case System.Windows.Forms.Keys.Enter: return Keys.Enter;
                case System.Windows.Forms.Keys.Escape: return Keys.Escape;
                case System.Windows.Forms.Keys.Delete: return Keys.Delete;
                case System.Windows.Forms.Keys.ShiftKey: return Keys.ShiftKey;
                case System.Windows.Forms.Keys.LShiftKey: return Keys.LShiftKey;
                case System.Windows.Forms.Keys.RShiftKey: return Keys.RShiftKey;
                case System.Windows.Forms.Keys.ControlKey: return Keys.ControlKey;
                case System.Windows.Forms.Keys.LControlKey: return Keys.LControlKey;
                case System.Windows.Forms.Keys.RControlKey: return Keys.RControlKey;
                default: return Keys.None;
            }
        }

        /// <summary>
        /// Each modifier flag is tested on its own and collected, so Control, Shift and a letter
        /// key together give Control and Shift. The key code bits are ignored.
        /// </summary>
        public static ModifierKeys ConvertModifierKeys(System.Windows.Forms.Keys modifiers)
        {
            ModifierKeys result = ModifierKeys.None;
            if ((modifiers & System.Windows.Forms.Keys.Alt) != 0)
                result |= ModifierKeys.Alt;
            if ((modifiers & System.Windows.Forms.Keys.Control) != 0)
                result |= ModifierKeys.Control;
            if ((modifiers & System.Windows.Forms.Keys.Shift) != 0)
                result |= ModifierKeys.Shift;
            return result;
        }
    }
}
