namespace Sylenix.Dental
{
    //----  machine related Enums -----------
    public enum MachineError
    {
        /// <summary>
        /// Written as -2147483647 - 1 to give int.MinValue, the lowest value the underlying int can
        /// hold.
        /// </summary>
        Unknown = -2147483647 - 1,
        /// <summary>
        /// Every other member is a single bit from 0x10 upward, so several can be combined or
        /// tested with a mask against Succeed (0).
        /// </summary>
        Succeed = 0,
        VPanelNotRunning = 0x0010,			// VPanel is not started.
        AlreadyOpenedSubWindow = 0x0020,			// Opening over opens the window that has been opened.
        InvalidOpenSettingsWindow = 0x0040,			// Canaot open settings window.
        MachineNotFound = 0x0080,            // device is not found
        MachineNotConnected = 0x0100,        // Machine is not connected.
        MillingBurNotFound = 0x0200,			// The number of milling bar is invalid.
        StockerOutOfRange = 0x0400,			// The number of stocker is out of range.
        ProgressNotDisplayed = 0x0800,			// Machining progress cannot be displayed.
        /// <summary>
        /// These bit values differ from MachineStatus below; the two enums cannot be cast into each
        /// other.
        /// </summary>
        StateLocked = 0x1000,			// All of these when cover is opened.
        Paused = 0x2000,			// Under a suspension of machining job.
        SystemError = 0x4000,			// System error has occured.
        DataBufferEmpty = 0x8000,			// The data buffer is empty.
        CommandExecuted = 0x10000,		// Cannot execute because of execution of the command.
        JobCanceled = 0x20000,		// JobState canceled.
        MenuOperated = 0x40000,		// Cannot execute because Machine side is operating on menu.
        MotorOperating = 0x80000,		// Cannot execute because Machine side is operating on Jog menu.
        FatalError = 0x100000,    // Fatal Error (All of these when VPanel is error)
        Sleeping = 0x200000,  // Sleeping
        Spindle = 0x400000,     // Spindle is not restored.
        Cover = 0x800000    // Open the cover.
    }
  


    /// <summary>
    /// Numbering is sequential, not bit flags; a status holds one value at a time. The status*
    /// and eMilling* names are the connect's and the progress display's names for the same values;
    /// a job done successfully (MachiningDoneSuccess) has ended, a cancel done (CancelDone) is cancelled.
    /// </summary>
    public enum MachineConnect
    {
        Unknown = 0,
        WaitingForData = 1,
        Error = 2,
        ErrorFatal = 3,
        Started = 4,
        Paused = 5,
        Suspended = 6,
        Resumed = 7,
        Ended = 8,
        Cancelled = 9,
        NoConnect = 10,
        NCOutput = 11,
        NoMachineRoot = 12,
        Machining = 13,
        MachiningDone = 14,
        MachiningDoneSuccess = Ended,
        CancelError = 16,
        CancelDone = Cancelled,
        FatalError = ErrorFatal,
        statusUnknown = Unknown,
        statusWaitingForData = WaitingForData,
        statusError = Error,
        statusFatalError = ErrorFatal,
        statusStarted = Started,
        statusPaused = Paused,
        statusSuspended = Suspended,
        statusResumed = Resumed,
        statusEnded = Ended,
        statusCancelled = Cancelled,
        eMillingStarted = Started,
        eMillingGenerating = NCOutput,
        eMillingOngoing = Machining,
        eMillingSuspended = Suspended,
        eMillingEnded = Ended,
        eMillingCancelled = Cancelled,
        eMillingError = Error,
        eMachineError = ErrorFatal
    }

    /// <summary>
    /// Coarser than MachineConnect; note WaitingForData is 2 here but 1 there.
    /// </summary>
    public enum MachineState
    {
        /// <summary>
        /// unknown state
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Initialize state
        /// </summary>
        Initializing = 1,
        
        /// <summary>
        /// Machine connected, waiting for a job is is a state whre we can start
        /// idle or ready to machine 
        /// </summary>
        WaitingForData = 2,
        
        /// <summary>
        /// Machine is milling
        /// active / busy
        /// </summary>
        Milling = 3,

        Error = 4,

        stateUnknown = Unknown,

        /// <summary>
        /// Waiting for data: free for a new session.
        /// </summary>
        FreeSession = WaitingForData
    }

    /// <summary>
    /// Single-bit values with a gap after 0x2000 (Spindle is 0x10000), so a raw status word can be
    /// tested bit by bit.
    /// </summary>
    public enum MachineStatus
    {
        /// <summary>
        /// Don't open with unit operation.
        /// Open cover.
        /// Cannot operate the unit.
        /// </summary>
        StateLocked = 0x0010,

        /// <summary>
        /// Pause during the milling job.
        /// </summary>
        Paused = 0x0020,

        /// <summary>
        /// System error occured.
        /// </summary>
        SystemError = 0x0040,

        /// <summary>
        /// Automatic detection of CAD data is interrupted.
        /// </summary>
        DataBufferEmpty = 0x0080,

        /// <summary>
        /// Operation has been canceled since executing some command.
        /// </summary>
        CommandExecuted = 0x0100,

        /// <summary>
        /// Milling job is cancelled.
        /// </summary>
        JobCanceled = 0x0200,

        /// <summary>
        /// Cannot excecute from machine side since machine itself is operating on menu.
        /// </summary>
        MenuOperated = 0x0400,

        /// <summary>
        /// Cannot execute from machine side since machine itself is operating on jogging menu.
        /// </summary>
        MotorOperating = 0x0800,

        /// <summary>
        /// Fatal error (VPanel error).
        /// </summary>
        FatalError = 0x1000,

        /// <summary>
        /// Now being sleep.
        /// </summary>
        Sleeping = 0x2000,

        /// <summary>
        /// Spindle is not restored (Being spindle conversion).
        /// </summary>
        Spindle = 0x00010000,

        /// <summary>
        /// Open the cover.
        /// </summary>
        Cover = 0x00020000
    }

    
  
    
}
