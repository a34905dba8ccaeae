namespace fmInterfaceBase.Interaction.Base;

/// <summary>
/// Values equal the Windows Forms MouseButtons values, so a direct cast keeps the same button.
/// Combinations are bitwise, for example Left | Right = 3145728.
/// </summary>
public enum MouseButtons
{
    None = 0,

    // Summary:
    //     The left mouse button.
    Left = 1048576,
    //
    // Summary:
    //     The right mouse button.
    Right = 2097152,
    //
    // Summary:
    //     The middle mouse button.
    Middle = 4194304,
    //
    // Summary:
    //     The first XButton.
    XButton1 = 8388608,
    //
    // Summary:
    //     The second XButton.
    XButton2 = 16777216,

    Touch = 33554432,
    MOUSE_BUTTON_1 = Left, LeftButton = Left, LEFT = Left,
    MiddleButton = Middle,
}
