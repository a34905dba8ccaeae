/*
 * Defines callback types for key down and key up that take WPF KeyEventArgs.
 */
using System.Windows.Input;


namespace alroTia.Interaction.WPF
{
    public delegate void KeyDownHandler(KeyEventArgs e);

    public delegate void KeyUpHandler(KeyEventArgs e);
}
