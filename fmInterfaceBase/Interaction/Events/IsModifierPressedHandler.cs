using System;
using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.Events
{
    /// <summary>
    /// Delegate to provide queries about whether modifier keys are currently pressed.
    /// </summary>
    /// <returns>true if the modifier is pressed</returns>
    public delegate bool IsModifierPressedHandler(ModifierKeys modifiers);
}
