using System;
using System.Windows.Input;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// A key pressed or released, as read from the keyboard before any element handles it.
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
        public RawKeyEventArgs(Key key, bool isKeyDown)
        {
            Key = key;
            IsKeyDown = isKeyDown;
        }

        public Key Key { get; }
        public bool IsKeyDown { get; }
    }
}
