using System;

namespace landaRex
{
    /// <summary>
    /// String helpers, callable statically or as extension methods.
    /// </summary>
    public static partial class StringUtil
    {
        /// <summary>Ordinal comparison that ignores case; two nulls are equal.</summary>
        public static bool EqualsNonCaseSensitive(this string str, string other)
        {
            return string.Equals(str, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether str contains part, ignoring case; false when either is null.</summary>
        public static bool ContainsNonCaseSensitive(this string str, string part)
        {
            return str != null && part != null && str.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>Splits at every separator; empty parts are kept. Null or "" gives null.</summary>
        public static string[] SeperateString(this string str, char separator)
        {
            return string.IsNullOrEmpty(str) ? null : str.Split(separator);
        }

        /// <summary>The number rounded to at most nrOfDigits decimals, without trailing zeros, in the current culture: 20.00 gives "20", 18.5 gives "18.5".</summary>
        public static string GetFormattedMinText(decimal value, int nrOfDigits)
        {
            int digits = Math.Max(0, nrOfDigits);
            return Math.Round(value, digits).ToString(digits == 0 ? "0" : "0." + new string('#', digits), System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>Splits at the first separator only: "a.b.c" gives "a" and "b.c". Null gives null.</summary>
        public static string[] SplitStringAfterChar(this string str, char separator)
        {
            return str?.Split(new[] { separator }, 2);
        }
    }
}
