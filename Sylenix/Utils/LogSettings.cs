/*
 * Converts log levels between the LogLevel enum, fixed English names and localized display text.
 * LogLevelToString and StringToLogLevel form a round trip over the same five names, and unknown
 * input on either side becomes None. LogLevelToDisplayString instead builds a LocString from a
 * string id and an English default and returns its text; StringToLogLevel reads that text back
 * only where it equals an English name exactly. All members are static and share no state.
 */
using System.Text;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using valmebex;
using Sylenix.Utils;

namespace Sylenix.Utils
{
    public sealed partial class LogSettings
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LocCfgExists()
        {
            // The native result is passed straight through with nothing cached, so each call asks
            // again.
            return Module1.dam();
        }

        /// <summary>
        /// Unknown values give "None"; StringToLogLevel parses these exact strings back, so change
        /// both together.
        /// </summary>
        public static string LogLevelToString(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.LOG_None:
                    return "None";
                case LogLevel.LOG_Trace:
                    return "Trace";
                case LogLevel.LOG_Debug:
                    return "Debug";
                case LogLevel.LOG_Info:
                    return "Info";
                case LogLevel.LOG_UI:
                    // Example: LOG_UI gives "User interface", and StringToLogLevel("User
                    // interface") returns LOG_UI again.
                    return "User interface";
                default:
                    return "None";
            }
        }

        /// <summary>
        /// Returns localized text, with the English default given for each id.
        /// </summary>
        public static string LogLevelToDisplayString(LogLevel level)
        {
            string stringId;
            LocString locString;
            switch (level)
            {
                case LogLevel.LOG_None:
                    // LOG_None uses the General_None id rather than a Logging_ one, the same id as
                    // the fallback below.
                    stringId = "General_None";
                    locString = new LocString(stringId, "None");
                    break;
                case LogLevel.LOG_Trace:
                    stringId = "Logging_Trace";
                    locString = new LocString(stringId, "Trace");
                    break;
                case LogLevel.LOG_Debug:
                    stringId = "Logging_Debug";
                    locString = new LocString(stringId, "Debug");
                    break;
                case LogLevel.LOG_Info:
                    stringId = "Logging_Info";
                    locString = new LocString(stringId, "Info");
                    break;
                // LOG_UI is tested here so unknown values fall through to None.
                default:
                    if (level != LogLevel.LOG_UI)
                    {
                        stringId = "General_None";
                        locString = new LocString(stringId, "None");
                        break;
                    }
                    stringId = "Logging_UI";
                    locString = new LocString(stringId, "User interface");
                    break;
            }
            // Every branch of the switch assigns locString, so it is always set when read here.
            return locString.GetString();
        }

        /// <summary>
        /// Exact, case-sensitive match; anything else, null included, gives LOG_None.
        /// </summary>
        public static LogLevel StringToLogLevel(string level)
        {
            // Example: "trace" or " Trace" match none of these tests and give LOG_None, so callers
            // must pass the exact names.
            if (level == "None")
                return LogLevel.LOG_None;
            if (level == "Trace")
                return LogLevel.LOG_Trace;
            if (level == "Debug")
                return LogLevel.LOG_Debug;
            if (level == "Info")
                return LogLevel.LOG_Info;

            LogLevel result;
            if (level == "User interface")
            {
                result = LogLevel.LOG_UI;
            }
            else
            {
                result = LogLevel.LOG_None;
            }
            return result;
        }
    }
}
