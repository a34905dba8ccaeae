/*
 * Static settings read from the application's appSettings on every property access, so a changed
 * configuration is picked up without caching. A default is used whenever a key is missing or does
 * not parse. The class also holds the process-wide CloseLock flag.
 */
using System;
using System.Configuration;
using System.Diagnostics;

namespace CodeMeterTools
{
    public class Globals
    {
        private static bool mCloseLock = false;

        public static uint FM_FirmCode
        {
            get
            {
                // A missing or non-numeric FirmCode, or one outside the uint range such as -1,
                // falls back to 102339.
                object value = ConfigurationManager.AppSettings["FirmCode"];
                uint result;
                if (value != null && value is string &&
                    UInt32.TryParse(value as string, out result))
                {
                    return result;
                }
                // default use FM demo firmcode
                return 102339;
            }
        }

        public static uint FM_FeatureCode
        {
            get
            {
                return 0x80000000;
            }
        }


        public static int WebRequest_MaxRetries
        {
            get
            {
                // The value is parsed as an int, so a negative setting is returned unchanged; 5 is
                // used when the key is missing or does not parse.
                object value = ConfigurationManager.AppSettings["MaxWebReqRetries"];
                int result;
                if (value != null && value is string &&
                    int.TryParse(value as string, out result))
                {
                    return result;
                }
                return 5;
            }
        }

        public static int WebRequest_RetrySleepMillSec
        {
            get
            {
                object value = ConfigurationManager.AppSettings["RetrySleepMillSec"];
                int result;
                if (value != null && value is string &&
                    int.TryParse(value as string, out result))
                {
                    return result;
                }
                return 1500;
            }
        }

        /// <summary>
        /// Every set writes a trace line, even when the value does not change. ImportUpdateFile
        /// raises the flag around license activation and clears it in a finally block.
        /// </summary>
        public static bool CloseLock { get { return mCloseLock; } set { mCloseLock = value; Trace.WriteLine(String.Format("CloseLock = {0}", value)); } }
    }
}
