/*
 * Two button states, Released and Pressed; every other member is an alias with the same value.
 */
namespace fmInterfaceBase.Interaction.Base;

public enum MouseButtonStates
{
    Released,
    Pressed,
    Up = Released,
    Down = Pressed,
    None = Released, NONE = Released, ButtonNone = Released,
    MOUSE_PRESSED = Pressed,
}
