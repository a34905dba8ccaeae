namespace fmInterfaceBase.Interaction.Base
{
    /// <summary>
    /// The keys the commands react to, independent of the window system
    /// (see WinForms.WinFormsConverters for the WinForms values).
    /// </summary>
    public enum Keys
    {
        None = 0,
        Back,
        Tab,
        Enter, Return = Enter,
        Escape,
        Delete, KEY_DEL = Delete,
        ShiftKey,
        LShiftKey,
        RShiftKey,
        ControlKey,
        LControlKey, LControl = LControlKey, LEFT_CONTROL = LControlKey,
        RControlKey,
        Shift,
        Control, CONTROL = Control, KEY_CTRL = Control,
        Alt,
    }
}
