/*
 * Holds license-wide settings as static properties. Creating any Globals instance resets all of
 * them to their defaults.
 */
using System.Xml.Serialization;
using landaRex;

namespace cyteRel.ProductStructure
{
    public class Globals
    {
        public static int ExpirationDaySpan { get; set; }
        public static int MaintenanceDaySpan { get; set; }
        public static int NextRegistrationDaySpan { get; set; }
        public static int EPD_MaxUserDefinableIndexRange { get; set; }
        public static string CustomerID { get; set; }

        /// <summary>
        /// Since the properties are static, each construction overwrites earlier values; for
        /// example, a CustomerID assigned beforehand becomes empty again.
        /// </summary>
        public Globals()
        {
            ExpirationDaySpan = 365;
            MaintenanceDaySpan = 365;
            NextRegistrationDaySpan = 183;
            EPD_MaxUserDefinableIndexRange = 10;
            CustomerID = string.Empty;
        }
    }
}
