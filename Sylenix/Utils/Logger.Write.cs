/*
 * Builds one text line per log call (local time to the millisecond, level text, caller and
 * message) and appends it to the file that LogSettings.GetLogFilePath names, but only once
 * IsLoggingAllowed accepts the level. The logger's name is held in a native object made in the
 * constructor and freed by cleanupLogger, and Log reads it back when no function name is given.
 * Writes from every logger in the process go through one static lock, so lines from different
 * threads never mix within the file. IO and access errors while writing are swallowed, so logging
 * never throws to the caller.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    /// <summary>
    /// A logger is named by its class and function; its lines go to the log file of the module
    /// log folder that LogSettings names, when the root level allows them.
    /// </summary>
    public sealed unsafe partial class Logger
    {
        /// <summary>
        /// Static, so all Logger instances share it and each appended line lands whole.
        /// </summary>
        private static readonly object sWriteLock = new object();

        public Logger() : this(string.Empty)
        {
        }

        public Logger(Type type) : this(type == null ? string.Empty : type.FullName)
        {
        }

        /// <summary>
        /// With a type, the name joins its full name and func, e.g. type Sylenix.Utils.Foo and func
        /// Run give "Sylenix.Utils.Foo.Run"; a null type leaves func alone, and a null func then
        /// becomes empty in the string constructor.
        /// </summary>
        public Logger(Type type, string func) : this(type == null ? func : type.FullName + "." + func)
        {
        }

        public Logger(string name)
        {
            this.mpLogger = (fmlog.logger*)Module1.@new(8UL);
            Module1.LoggerSetName(this.mpLogger, name ?? string.Empty);
        }

        ~Logger()
        {
            this.Dispose(false);
        }

        public void Log_Trace(string msg, string file, int line, string func) => this.Log(LogLevel.LOG_Trace, msg, file, line, func, null);

        public void Log_Debug(string msg, string file, int line, string func) => this.Log(LogLevel.LOG_Debug, msg, file, line, func, null);

        public void Log_Info(string msg, string file, int line, string func) => this.Log(LogLevel.LOG_Info, msg, file, line, func, null);

        public void Log_UI(string msg, string file, int line, string func) => this.Log(LogLevel.LOG_UI, msg, file, line, func, null);

        public void Log(LogLevel level, string msg, string file, int line, string func, LogObj logObj)
        {
            if (!this.IsLoggingAllowed(level))
                return;
            string name = Module1.LoggerName(this.mpLogger);
            string where = string.IsNullOrEmpty(func) ? name : func;
            if (!string.IsNullOrEmpty(file))
                where += " (" + file + ":" + line + ")";
            // The text ends with Environment.NewLine, so each call adds exactly one line.
            string text = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}{4}", DateTime.Now, LogSettings.LogLevelToString(level), where, msg, Environment.NewLine);
            lock (sWriteLock)
            {
                try
                {
                    string path = LogSettings.GetLogFilePath();
                    // The folder is created first because AppendAllText fails on a missing
                    // directory; CreateDirectory does nothing when it already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, text);
                    // logObj is given the path only after the text is written and while the lock
                    // is still held.
                    logObj?.DoWrite(path);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            // Keeps this object reachable until the call ends, so the finalizer cannot free
            // mpLogger while LoggerName is still reading it.
            GC.KeepAlive(this);
        }

        private void releaseLogger() => this.cleanupLogger();

        private void cleanupLogger()
        {
            Module1.delete(this.mpLogger, 8UL);
            // Cleared after deletion so the field no longer holds the freed address.
            this.mpLogger = null;
        }
    }
}
