/*
 * Gives the library three log levels, each with overloads taking zero to four format arguments,
 * and forwards every message to a Sylenix.Utils.Logger. The overloads that take arguments compose
 * the text with string.Format before forwarding, while the message-only overloads pass the text
 * unchanged. Instances come from LogManager.GetCurrentClassLogger, but the class has no fields, so
 * every instance behaves the same.
 */
using Sylenix.Utils;

namespace CodeMeterTools
{
    /// <summary>
    /// Each call builds a new Sylenix.Utils.Logger under the name "CodeMeterTools.Logger", so this
    /// class holds no state and one instance can be shared freely. Every entry carries the same
    /// file label, line number and a method label naming the level.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Passes msg as written, so braces in it are not read as placeholders; for example "{0}"
        /// is logged literally.
        /// </summary>
        public void Error(string msg)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }

        /// <summary>
        /// formatParameter is typed object, so string.Format binds to its single-argument overload
        /// even when an array is passed, and an int[] shows as "System.Int32[]" instead of being
        /// spread over placeholders. A null msg makes string.Format throw ArgumentNullException,
        /// and a placeholder such as {1} with only one argument throws FormatException, before
        /// anything is logged.
        /// </summary>
        public void Error(string msg, object formatParameter)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }

        /// <summary>
        /// Example: Error("Box {0} failed with {1}", 7, "timeout") logs "Box 7 failed with
        /// timeout"; placeholders may repeat or appear in any order.
        /// </summary>
        public void Error(string msg, object formatParameter1, object formatParameter2)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }

        public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }

        /// <summary>
        /// Four arguments is the most any overload takes, so longer messages must be formatted by
        /// the caller and passed to the message-only form.
        /// </summary>
        public void Error(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Error");
        }

        /// <summary>
        /// The same format rules and exceptions as in the Error overloads apply here and in the
        /// Info overloads below, with "CodeMeterTools.Logger.Info" as the method label.
        /// </summary>
        public void Info(string msg)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }

        public void Info(string msg, object formatParameter)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }

        public void Info(string msg, object formatParameter1, object formatParameter2)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }

        public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }

        public void Info(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Info(string.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Info");
        }

        /// <summary>
        /// Trace is the only group that forwards to Log_Trace; as before, the message-only form
        /// passes its text without formatting.
        /// </summary>
        public void Trace(string msg)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Trace(msg, "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }

        public void Trace(string msg, object formatParameter)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Trace(string.Format(msg, formatParameter), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }

        public void Trace(string msg, object formatParameter1, object formatParameter2)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Trace(string.Format(msg, formatParameter1, formatParameter2), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }

        public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Trace(string.Format(msg, formatParameter1, formatParameter2, formatParameter3), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }

        /// <summary>
        /// string.Format is called without a provider, so arguments use the current culture; for
        /// example, a double 1.5 appears as "1,5" under a culture with comma decimals.
        /// </summary>
        public void Trace(string msg, object formatParameter1, object formatParameter2, object formatParameter3, object formatParameter4)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("CodeMeterTools.Logger");
            logger.Log_Trace(string.Format(msg, formatParameter1, formatParameter2, formatParameter3, formatParameter4), "CMTools_ExternAPI.cs", 1521, "CodeMeterTools.Logger.Trace");
        }
    }
}
