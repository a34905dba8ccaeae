/*
 * Gives process-wide settings read from the appSettings section of the application configuration,
 * each with a fixed default, plus a shared CloseLock flag. Settings are read again on every
 * property access, and a value that is missing or fails to parse yields the default.
 */
using System;
using System.Configuration;
using CodeMeter;
using System.Diagnostics;

namespace CodeMeterTools
{
    public class Globals
    {
        /// <summary>
        /// Reads firmcode from app.config
        /// </summary>
        public static uint FM_FirmCode
        {
            get
            {
                // For example, FirmCode="abc" or a negative number fails uint.TryParse and the
                // default is returned.
                object val = ConfigurationManager.AppSettings["FirmCode"];

                uint result;
                if ((val != null) && (val is string) && (uint.TryParse((val as string), out result)))
                    return result;

                // default
                return 102339;
            }
        }

        public static uint FM_FeatureCode
        {
            get
            {
                // Fixed value, not read from configuration.
                return 0x80000000;
            }
        }

        public static int WebRequest_MaxRetries
        {
            get
            {
                object val = ConfigurationManager.AppSettings["MaxWebReqRetries"];

                int result;
                // int.TryParse accepts zero and negative values, which are returned as they are.
                if ((val != null) && (val is string) && (int.TryParse((val as string), out result)))
                    return result;

                // default
                return 10;
            }
        }

        public static int WebRequest_RetrySleepMillSec
        {
            get
            {
                object val = ConfigurationManager.AppSettings["RetrySleepMillSec"];

                int result;
                if ((val != null) && (val is string) && (int.TryParse((val as string), out result)))
                    return result;

                // default
                return 1500;
            }
        }

        /// <summary>
        /// Static flag shared by the whole process. ImportUpdateFile sets it around license
        /// activation, and every change is written to Trace.
        /// </summary>
        private static bool mCloseLock;

        public static bool CloseLock
        {
            get
            {
                return mCloseLock;
            }
            set
            {
                mCloseLock = value;
                Trace.WriteLine(String.Format("CloseLock = {0}", value));
            }
        }
    }
}
