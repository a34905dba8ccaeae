using System;

using landaRex;
using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Keeps the command line of the main program and applies its settings arguments
    /// ("-s:key:value") to the application settings.
    /// </summary>
    public static partial class CommandLineHandler
    {
        /// <summary>
        /// The arguments of the last evaluation; null before it or when there were none.
        /// </summary>
        public static string[] CommandLineArgs { get; private set; }

        /// <summary>
        /// True when the program was started with "-hidden" (its window is not shown).
        /// </summary>
        public static bool HiddenMode { get; private set; }

        /// <summary>
        /// Stores the arguments, reads "-hidden" and writes each "-s:key:value" into the settings.
        /// The value ends at the next colon, as in the language argument of Program.Main.
        /// </summary>
        public static void EvaluateCommandLineParameters(string[] args, AppGlobals settings)
        {
            CommandLineArgs = args;
            HiddenMode = false;
            if (args == null)
                return;

            int settingPrefixLength = "-s:".Length;
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg))
                    continue;

                if (StringUtil.EqualsNonCaseSensitive(arg, "-hidden"))
                {
                    HiddenMode = true;
                }
                else if (settings != null && arg.Length > settingPrefixLength &&
                    StringUtil.EqualsNonCaseSensitive(arg.Substring(0, settingPrefixLength), "-s:"))
                {
                    string[] parts = arg.Split(':');
                    if (parts.Length > 2 && !string.IsNullOrEmpty(parts[1]))
                        settings.SetValue(parts[1], parts[2]);
                }
            }
        }
    }
}
