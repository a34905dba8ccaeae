using System;

namespace landaRex
{
    /// <summary>
    /// String helpers, callable statically or as extension methods.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>Ordinal comparison that ignores case; two nulls are equal.</summary>
        public static bool EqualsNonCaseSensitive(this string str, string other)
        {
            return string.Equals(str, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
