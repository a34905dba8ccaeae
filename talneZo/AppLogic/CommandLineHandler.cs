using System;
using System.Collections.Generic;
using System.Linq;

using Sylenix.Utils;

using landaRex;

namespace talneZo.AppLogic
{
    /// <summary>
    /// Reads the process command line on every call and never caches it, so each lookup pays for a
    /// fresh parse and a new logger.
    /// </summary>
    public static class CommandLineHandler
    {
        /// <summary>
        /// Returns a readable list of strings corresponding to all command line parameters the application was started up with.
        /// The path to the executable itself is ignored!
        /// </summary>
        public static List<string> CommandLineArgs
        {
            get
            {
                List<string> list = Environment.GetCommandLineArgs().ToList();
                // Element 0 of GetCommandLineArgs is always the program path. Dropping it leaves
                // only user arguments, and the list can then be empty.
                list.RemoveAt(0); // remove path to the executable
                return list;
            }
        }

        /// <summary>
        /// Use this to explicitly search for command line parameter with given name.
        /// </summary>
        /// <param name="paramFlag">Name of command line parameter</param>
        /// <returns>true if command line parameter exists, otherwise false.</returns>
        public static bool IsCommandLineParamExisting(string paramFlag)
        {
            if (string.IsNullOrEmpty(paramFlag))
                return false;

            // Any exception during the search is logged and shown in a modal error box, then the
            // method returns false. Callers cannot tell a failure from an absent flag.
            Logger lo = new Logger("talneZo.AppLogic.CommandLineHandler");

            try
            {
                List<string> commandLineArgs = CommandLineArgs;

                lo.Log_Debug(string.Format("Check existence of command line parameter '{0}'", paramFlag));
                if ((commandLineArgs != null) && (commandLineArgs.Count > 0))
                {
                    int flagLen = paramFlag.Length;
                    // search case insensitive for command line parameter
                    foreach (string param in commandLineArgs)
                    {
                        // A bare flag matches only when the whole argument has the flag's length.
                        // "Test" does not match "TestMode", so use the value overload for
                        // "Name=value" forms.
                        if (param.Length != flagLen)
                            continue;
                        if (StringUtil.EqualsNonCaseSensitive(param.Substring(0, flagLen), paramFlag))
                        {
                            lo.Log_Debug(string.Format("command line parameter '{0}' exists.", paramFlag));
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // log and message box!!
                lo.Log_Debug(exc.Message);
                LocString locString = new LocString("Msg_Title_Error", "Error");
                InfoBox.CustomMessageBox.ShowMessageBox(exc.Message, locString.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }


            return false;
        }

        /// <summary>
        /// Use this to explicitly search for command line parameters given in a list.
        /// </summary>
        /// <param name="paramFlags">List of possible command line parameter</param>
        /// <returns>returns if ANY of the given parameters is found within command line parameters.</returns>
        public static bool IsCommandLineParamExisting(List<string> paramFlags)
        {
            // Returns true on the first flag found, in list order. Null or empty entries are
            // skipped instead of failing the whole search.
            if (paramFlags == null || paramFlags.Count == 0)
                return false;
            foreach (string param in paramFlags)
            {
                if (string.IsNullOrEmpty(param))
                    continue;
                if (IsCommandLineParamExisting(param))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Use this to add any command line parameter after a given flag.
        /// <example> Like AutomationMode="Test"</example>
        /// </summary>
        /// <param name="paramFlag">Name of command line parameter incl. "=" sign</param>
        /// <param name="val">OUT The value of parameter</param>
        /// <returns>true if command line parameter wit value is existing, otherwise false.</returns>
        public static bool GetCommandLineValue<T>(string paramFlag, ref T val)
        {
            // val is reset to its default before any check, so on every false return the caller
            // sees default(T), never its own earlier value.
            val = default(T);

            if (string.IsNullOrEmpty(paramFlag))
                return false;

            Logger lo = new Logger("talneZo.AppLogic.CommandLineHandler");
            try
            {
                List<string> commandLineArgs = CommandLineArgs;
                lo.Log_Debug(string.Format("Search value for command line parameter '{0}'", paramFlag));
                if ((commandLineArgs != null) && (commandLineArgs.Count > 0))
                {
                    int flagLen = paramFlag.Length;
                    // search case insensitive for command line parameter
                    foreach (string param in commandLineArgs)
                    {
                        // The argument must be strictly longer than the flag, so a value of at
                        // least one character follows. For example, flag "Mode=" (5 chars) with
                        // argument "mode=Test" gives value "Test".
                        if (param.Length <= flagLen)
                            continue;
                        if (StringUtil.EqualsNonCaseSensitive(param.Substring(0, flagLen), paramFlag))
                        {
                            var value = param.Substring(flagLen);
                            // The length check above means this branch cannot be reached. After
                            // the break, the search stops and false is returned.
                            if (string.IsNullOrEmpty(value))
                            {
                                // log error
                                var msg = string.Format("Value for start parameter '{0}' is empty.", paramFlag);
                                lo.Log_Debug(msg); // write in log file
                                // message modal
                                LocString _msgTitle = new LocString("Msg_Title_Error", "Error");
                                InfoBox.CustomMessageBox.ShowMessageBox(msg, _msgTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                                // Stops at the first argument whose prefix matches. Later
                                // arguments with the same flag are never looked at.
                                break;
                            }


                            // get value from string and cast to T and return
                            val = (T)Convert.ChangeType(value, typeof(T));
                            // Convert.ChangeType can throw on a value that does not fit T, for
                            // example "abc" for int. The catch below reports that with a modal box
                            // and returns false.
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // log error
                var msg = string.Format("Failed to get start parameter value of '{0}':\n{1}", paramFlag, exc.Message);
                lo.Log_Debug(msg); // write in log file

                // message modal
                LocString _msgTitle = new LocString("Msg_Title_Error", "Error");
                InfoBox.CustomMessageBox.ShowMessageBox(msg, _msgTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Use this to add any command line parameter after a given flag.
        /// <example> Like AutomationMode="Test"</example>
        /// </summary>
        /// <param name="paramFlags">List of Names of command line parameters incl. "=" sign</param>
        /// <param name="val">OUT the value of- the according parameter.</param>
        /// <returns>true if command line parameter wit value is existing, otherwise false.</returns>
        public static bool GetCommandLineValue<T>(List<string> paramFlags, ref T val)
        {
            val = default(T);

            if (paramFlags == null || paramFlags.Count == 0)
                return false;

            // The first flag in list order that yields a value wins. Because each attempt resets
            // val, a failed flag leaves val at default.
            foreach (var paramFlag in paramFlags)
            {
                if (string.IsNullOrEmpty(paramFlag))
                    continue;
                if (GetCommandLineValue<T>(paramFlag, ref val))
                    return true;
            }

            return false;
        }

    }
}
