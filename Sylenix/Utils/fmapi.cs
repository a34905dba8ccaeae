/*
 * Declares shared enums, an interface for checking whether something is mapped, and a log-write
 * callback type; alias members give several names the same integer values.
 */
namespace Sylenix.Utils
{
using System.Runtime.InteropServices;

public enum ErrorCorrectionEnum : int
{
    Undefined = -1,
    Low = 0,
    Medium = 1,
    Quartile = 2,
    High = 3,
}

public interface IMapped
{
    /// <summary>
    /// The bool return is marshalled as a single byte (U1), not a four-byte Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool mapped();
}

public enum LogLevel : int
{
    LOG_None = 0,
    LOG_Trace = 1,
    LOG_Debug = 2,
    LOG_Info = 3,
    LOG_UI = 4,
    // Names callers use for the same levels
    DEBUG = LOG_Debug,
    Debug = LOG_Debug,
    INFO = LOG_Info,
    Info = LOG_Info,
    /// <summary>
    /// Error has value 4, so it compares equal to LOG_UI.
    /// </summary>
    Error = LOG_UI,
}

public delegate void LogObjDoWriteHandler(string file);

public enum MissingDirectoryBehavior : int
{
    Undefined = 0,
    Retry = 1,
    CreateFromProp = 2,
    CreateFromDefault = 3,
    CreateFromSelected = 4,
    // Names callers use for the same behaviors
    relax = Retry,
    goDefaultRelax = CreateFromDefault,
    SelectedPath = CreateFromSelected,
}
}
