/*
 * Static rounding helpers that pass a double, plus a decimal-place count for RoundImp, straight to
 * Module1.dcp or dcq.
 */
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

namespace Sylenix.Utils
{
    public sealed class Round
    {
        public static double RoundImp(double value, int decimalPlaces)
        {
            return Module1.dcp(value, decimalPlaces);
        }

        public static double Round1(double value)
        {
            return Module1.dcq(value);
        }
    }
}
