using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using landaRex;
using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// The command line as the WPF programs read it: their App has no Main arguments, so the
    /// arguments are taken from the process until an evaluation stores others.
    /// </summary>
    public static partial class CommandLineHandler
    {
        static CommandLineHandler()
        {
            CommandLineArgs = Environment.GetCommandLineArgs().Skip(1).ToArray();
            HiddenMode = IsCommandLineParamExisting(new List<string> { "-hidden" });
        }

        /// <summary>
        /// Started with "-h" or "-minimized": the window opens minimized.
        /// </summary>
        public static bool MinimizedMode
        {
            get { return IsCommandLineParamExisting(new List<string> { "-h", "-minimized" }); }
        }

        /// <summary>
        /// Started with "-ns" or "-nosplash": no splash screen.
        /// </summary>
        public static bool NoSplash
        {
            get { return IsCommandLineParamExisting(new List<string> { "-ns", "-nosplash" }); }
        }

        /// <summary>
        /// "-log" turns logging on, "-log:level" at that level.
        /// </summary>
        public static void EvaluateLogFile()
        {
            string level = null;
            if (GetCommandLineValue("-log:", ref level))
            {
                Sylenix.Utils.LogSettings.SetLoggingEnabled(true);
                Sylenix.Utils.LogSettings.SetRootLogLevel(Sylenix.Utils.LogSettings.StringToLogLevel(level));
            }
            else if (IsCommandLineParamExisting(new List<string> { "-log" }))
            {
                Sylenix.Utils.LogSettings.SetLoggingEnabled(true);
            }
        }

        /// <summary>
        /// Evaluates the process's arguments (CommandLineArgs) into the settings.
        /// </summary>
        public static void EvaluateCommandLineParameters(AppGlobals settings)
        {
            EvaluateCommandLineParameters(CommandLineArgs, settings);
        }

        /// <summary>
        /// The value after the key of the first argument starting with it ("-overlay:" gives the
        /// text after the colon), converted to T; false when no argument has the key or its value
        /// does not convert.
        /// </summary>
        public static bool GetCommandLineValue<T>(string key, ref T value)
        {
            if (CommandLineArgs == null || string.IsNullOrEmpty(key))
                return false;
            foreach (string arg in CommandLineArgs)
            {
                if (arg == null || arg.Length <= key.Length || !StringUtil.EqualsNonCaseSensitive(arg.Substring(0, key.Length), key))
                    continue;
                try
                {
                    value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(arg.Substring(key.Length));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// One of the arguments is one of the given switches (any case).
        /// </summary>
        public static bool IsCommandLineParamExisting(List<string> switches)
        {
            if (CommandLineArgs == null || switches == null)
                return false;
            return CommandLineArgs.Any(arg => switches.Any(s => StringUtil.EqualsNonCaseSensitive(arg, s)));
        }
    }
}
