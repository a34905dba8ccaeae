namespace Sylenix.Dental
{
    public enum MachineStatus
    {
        /// <summary>
        /// These bits differ from the same-named MachineError members. For example, Spindle is
        /// 0x10000 here but 0x400000 there, so convert between the two by name, not by number.
        /// </summary>
        Spindle = 0x00010000, // spindle switch turned off
        Cover = 0x00020000,    // teperatur outside the range
        StateLocked = 0x00000010,    // Stateflag is locked
        Paused = 0x00000020,    // Machine is temporarily paused (wait for the set axiss movement complete)
        SystemError = 0x00000040,    // Completion code of the rotary encoder is error
        DataBufferEmpty = 0x00000080,    // Command data buffer is empty
        CommandExecuted = 0x00000100,    // Command has been executed
        JobCanceled = 0x00000200,    // Job is stoped by the user
        MenuOperated = 0x00000400,    // Machine is playing menu operation
        MotorOperating = 0x00000800,    // Machine is operating for material personalize
        FatalError = 0x00001000,    // Machine has the fatal error 
        Sleeping = 0x00002000      // Sleeping mode
    }
}
