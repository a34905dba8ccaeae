using System.Collections.Concurrent;

namespace talneZo.Machine
{
    public enum MachineState
    { unknown, initializing, waitingForData, milling, error }

    /// <summary>
    /// Bit flags that can be combined. NO_UPDATA (0) is no flag, i.e. no status reported yet;
    /// the flags start at 0x10, and 0x4000 and 0x8000 are not used.
    /// </summary>
    public enum MachineStatus
    {
        NO_UPDATA = 0,
        /// <summary>
        /// Set while the machine ignores its buttons.
        /// </summary>
        stateLocked = 0x10,   // no reaction on esc, start, ... Button
        paused = 0x20,   // is paused and can continue
        systemError = 0x40,
        dataBufferEmpty = 0x80,
        commandExecuted = 0x100,
        jobCanceled = 0x200,
        menuOperated = 0x400,
        motorOperating = 0x800,
        fatalError = 0x1000,
        sleeping = 0x2000,
        /// <summary>
        /// Spindle and cover sit in the third byte, above the state bits.
        /// </summary>
        spindle = 0x00010000,
        cover = 0x00020000
    }
}
