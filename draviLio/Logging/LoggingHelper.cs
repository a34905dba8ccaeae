/*
 * Wraps a Logger created for a given class name and forwards debug messages to it with the
 * caller's file, line and member, which the compiler fills in.
 */
using System.Runtime.CompilerServices;
using Sylenix.Utils;

namespace draviLio.Logging
{
    public class LoggingHelper
    {
        private Logger mLogger;

        public LoggingHelper(string className)
        {
            mLogger = new Logger(className);
        }

        public void Log_Debug(string msg, [CallerLineNumber] int lineNumber = 0,
                              [CallerMemberName] string func = null, [CallerFilePath] string file = null)
        {
            mLogger.Log_Debug(msg, file, lineNumber, func);
        }
    }
}
