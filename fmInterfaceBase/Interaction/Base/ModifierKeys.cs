namespace fmInterfaceBase.Interaction.Base;

/// <summary>
/// Values are powers of two and can be combined with OR, for example Control | Shift = 6.
/// </summary>
public enum ModifierKeys
{
    None = 0,

    /// <summary>VK_MENU (or alt).</summary>
    Alt = 1,

    /// <summary>VK_CONTROL</summary>
    Control = 2,

    /// <summary>VK_SHIFT</summary>
    Shift = 4,

    /// <summary>VK_LWIN</summary>
    Windows = 8
}
