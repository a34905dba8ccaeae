/*
 * Wraps a native fmlog logger pointer and exposes its level, a permission check and logging
 * shortcuts for each level. Level and IsLoggingAllowed read mpLogger into a local and return a
 * neutral result when it is null. They call GC.KeepAlive afterwards so the wrapper cannot be
 * finalized mid-call. The Log_ methods all forward to one Log method with a fixed level, and
 * disposal goes through releaseLogger or cleanupLogger depending on the path.
 */
using fmlog;
using Sylenix.Utils;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    public sealed unsafe partial class Logger : IDisposable
    {
        private logger* mpLogger;
        internal logger* unmanaged()
        {
            return this.mpLogger;
        }

        public LogLevel Level
        {
            get
            {
                logger* ptr = this.mpLogger;
                if (ptr != null)
                {
                    logLevel level = Module1.dap(ptr);
                    GC.KeepAlive((object)this);
                    // The logLevel from dap is cast to LogLevel by numeric value, so the two enums
                    // must keep the same values.
                    return (LogLevel)level;
                }
                GC.KeepAlive((object)this);
                // A wrapper without a native logger reports LOG_None.
                return LogLevel.LOG_None;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsLoggingAllowed(LogLevel level)
        {
            logger* ptr = this.mpLogger;
            if (ptr != null)
            {
                bool allowed = Module1.dar(ptr, (logLevel)level);
                GC.KeepAlive((object)this);
                return allowed;
            }
            else
            {
                GC.KeepAlive((object)this);
                // With no native logger, logging is not allowed at any level.
                return false;
            }
                
        }

        public void Log_Trace(string msg, [Optional] LogObj logObj, [Optional] string file, [Optional] int line, [Optional] string func)
        {
            // Log takes logObj last, after file, line and func, whereas in these shortcuts it
            // comes second.
            this.Log(LogLevel.LOG_Trace, msg, file, line, func, logObj);
        }

        public void Log_Debug(string msg, [Optional] LogObj logObj, [Optional] string file, [Optional] int line, [Optional] string func)
        {
            this.Log(LogLevel.LOG_Debug, msg, file, line, func, logObj);
        }

        public void Log_Info(string msg, [Optional] LogObj logObj, [Optional] string file, [Optional] int line, [Optional] string func)
        {
            this.Log(LogLevel.LOG_Info, msg, file, line, func, logObj);
        }

        public void Log_UI(string msg, [Optional] LogObj logObj, [Optional] string file, [Optional] int line, [Optional] string func)
        {
            this.Log(LogLevel.LOG_UI, msg, file, line, func, logObj);
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.releaseLogger();
            }
            else
            {
                this.cleanupLogger();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
