/*
 * Defines an event-handler-shaped callback that takes a sender and RawKeyEventArgs.
 */
namespace alroTia.Interaction.WPF
{
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);
}
