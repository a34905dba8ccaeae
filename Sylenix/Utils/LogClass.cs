/*
 * Describes a log class as a mutable name, an enabled flag and a log level, and builds preset
 * lists of them. Both DisplayName and ToString return the level's display text from LogSettings,
 * not the name. The two static factories create new, disabled instances, all named "root", on each
 * call; they differ only in which levels they include.
 */
using Sylenix.Utils;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    public sealed class LogClass
    {
        private string mName;
        private bool mEnabled;
        private LogLevel mLevel;
        
        /// <summary>
        /// Computed from mLevel on each read, so changing Level also changes this text.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return LogSettings.LogLevelToDisplayString(this.mLevel);
            }
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                this.mName = value;
            }
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mEnabled = value;
            }
        }

        public LogLevel Level
        {
            get
            {
                return this.mLevel;
            }
            set
            {
                this.mLevel = value;
            }
        }

        /// <summary>
        /// No checks are made: a null name is stored as given.
        /// </summary>
        public LogClass(string name, [MarshalAs(UnmanagedType.U1)] bool enabled, LogLevel level)
        {
            this.mName = name;
            this.mEnabled = enabled;
            this.mLevel = level;
        }

        public sealed override string ToString()
        {
            return LogSettings.LogLevelToDisplayString(this.mLevel);
        }

        /// <summary>
        /// Returns five entries in this order: None, Trace, Debug, Info, UI. Each call gives the
        /// caller a fresh list and fresh objects.
        /// </summary>
        public static List<LogClass> LogClasses()
        {
            List<LogClass> LogClassList = new List<LogClass>();
            LogClassList.Add(new LogClass("root", false, LogLevel.LOG_None));
            LogClassList.Add(new LogClass("root", false, LogLevel.LOG_Trace));
            LogClassList.Add(new LogClass("root", false, LogLevel.LOG_Debug));
            LogClassList.Add(new LogClass("root", false, LogLevel.LOG_Info));
            LogClassList.Add(new LogClass("root", false, LogLevel.LOG_UI));
            return LogClassList;
        }

        /// <summary>
        /// A three-entry subset of LogClasses (None, Info and UI) that leaves out Trace and Debug.
        /// </summary>
        public static List<LogClass> LogRootClasses()
        {
            List<LogClass> LogClassList = new List<LogClass>();
            LogClassList.Add((new LogClass("root", false, LogLevel.LOG_None)));
            LogClassList.Add((new LogClass("root", false, LogLevel.LOG_Info)));
            LogClassList.Add((new LogClass("root", false, LogLevel.LOG_UI)));
            return LogClassList;
        }
    }
}
