/*
 * Keeps the logging switch and root level in static fields that are read lazily from logging.cfg
 * in the application's log folder. Every getter and setter calls load first, so the file is read
 * at most once and never overwrites values set later. SaveSettings writes both back in the same
 * key=value form. Each process gets a module folder named after the application and its process
 * id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
    /// <summary>
    /// Log settings: enabled flag and root level, kept in logging.cfg of the application log
    /// folder (ApplicationData\SYLENIX\&lt;app&gt;\log); each process logs into its own module folder
    /// there.
    /// </summary>
    public sealed partial class LogSettings
    {
        /// <summary>
        /// Set once for the process; a missing or unreadable config leaves the defaults, logging
        /// off.
        /// </summary>
        private static bool sLoaded;
        private static bool sEnabled;
        private static LogLevel sRootLevel = LogLevel.LOG_None;
        private static string sModuleDir;

        private static string appName()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            // Falls back to the process name when there is no entry assembly.
            return entry != null ? entry.GetName().Name : Process.GetCurrentProcess().ProcessName;
        }

        private static string configPath() => Path.Combine(GetLogAppDirPath(), "logging.cfg");

        internal static bool ConfigExists() => File.Exists(configPath());

        private static void load()
        {
            if (sLoaded)
                return;
            // Set before reading, so a missing file is not checked again.
            sLoaded = true;
            if (!ConfigExists())
                return;
            foreach (string line in File.ReadAllLines(configPath()))
            {
                int eq = line.IndexOf('=');
                // Lines without a key before '=' are skipped. Unknown keys are ignored.
                if (eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                if (key == "enabled")
                    sEnabled = value == "true";
                else if (key == "level")
                    sRootLevel = StringToLogLevel(value);
            }
        }

        /// <summary>
        /// The level loggers log at and above; None while logging is off.
        /// </summary>
        internal static LogLevel EffectiveLevel()
        {
            load();
            return sEnabled ? sRootLevel : LogLevel.LOG_None;
        }

        public static void SetLoggingEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            // Loading first keeps a later lazy load from overwriting this value with the file's
            // value.
            load();
            sEnabled = enabled;
        }

        public static void SetRootLogLevel(LogLevel level)
        {
            load();
            sRootLevel = level;
        }

        /// <summary>
        /// Applies the settings: with logging on, the module log folder is created.
        /// </summary>
        public static void CheckActivation()
        {
            if (EffectiveLevel() != LogLevel.LOG_None)
                Directory.CreateDirectory(GetLogAppModuleDirPath());
        }

        public static void SaveSettings()
        {
            load();
            Directory.CreateDirectory(GetLogAppDirPath());
            // Writes both keys in the form load reads, creating the log folder if needed.
            File.WriteAllLines(configPath(), new[] { "enabled=" + (sEnabled ? "true" : "false"), "level=" + LogLevelToString(sRootLevel) });
        }

        public static string GetLogAppDirPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", appName(), "log");
        }

        public static string GetLogAppModuleDirPath()
        {
            // Computed once per process. For example, application Tool with process id 4312 gets
            // the folder Tool_4312.
            if (sModuleDir == null)
                sModuleDir = Path.Combine(GetLogAppDirPath(), appName() + "_" + Process.GetCurrentProcess().Id);
            return sModuleDir;
        }

        internal static string GetLogFilePath() => Path.Combine(GetLogAppModuleDirPath(), appName() + ".log");
    }
}
