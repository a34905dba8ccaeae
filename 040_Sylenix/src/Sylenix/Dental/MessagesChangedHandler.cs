/*
 * Callback signature taking one object argument and returning nothing.
 */
namespace Sylenix.Dental
{
    public delegate void MessagesChangedHandler(object p0);
}
