/*
 * Lists whether a touch stayed or moved; None, listed first, is the default.
 */
using System.Windows;


namespace alroTia.Interaction.WPF
{
    public enum TouchMotion
    {
        None,
        Stayed,
        Moved,
    }
}
