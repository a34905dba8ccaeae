/*
 * Machine result codes: Succeed is zero and each other value is a distinct single bit from 0x10 up
 * to 0x800000, so several codes can be combined with OR and tested with a mask. Unknown sits on
 * the sign bit, apart from all the others.
 */
namespace Sylenix.Dental
{
    // Error values returned by the NotifyMachinetatus event.
    public enum MachineError
    {
        /// <summary>
        /// C# masks an int shift count to five bits, so &gt;&gt; 32 shifts by zero and Unknown
        /// stays 0x80000000, which is int.MinValue.
        /// </summary>
        Unknown     = (unchecked((int)0x80000000) >> 32),
        Succeed     =(0x00),
        VPanelNotRunning = (0x00000010),
        AlreadyOpenedSubWindow = (0x00000020),
        InvalidOpenSettingsWindow = (0x00000040),
        MachineNotFound = (0x00000080),
        MachineNotConnected = (0x00000100),
        MillingBurNotFound = (0x00000200),
        StockerOutOfRange = (0x00000400),
        ProgressNotDisplayed = (0x00000800),
        StateLocked = (0x00001000),
        Paused = (0x00002000),
        SystemError = (0x00004000),
        DataBufferEmpty = (0x00008000),
        CommandExecuted = (0x00010000),
        JobCanceled = (0x00020000),
        MenuOperated = (0x00040000),
        MotorOperating = (0x00080000),
        FatalError = (0x00100000),
        Sleeping = (0x00200000),
        Spindle = (0x00400000),
        Cover = (0x00800000)
    };
}
