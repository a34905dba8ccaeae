using System;

namespace landaRex
{
    public static partial class StringUtil
    {
        /// <summary>
        /// The text in double quotes when it holds white space (a path for a log line or a
        /// command line), else unchanged.
        /// </summary>
        public static string EnsureQuotesForWhitspaces(this string str)
        {
            if (string.IsNullOrEmpty(str) || (str.Length > 1 && str.StartsWith("\"") && str.EndsWith("\"")))
                return str;
            foreach (char c in str)
            {
                if (char.IsWhiteSpace(c))
                    return "\"" + str + "\"";
            }
            return str;
        }

        public static bool StartsWithNonCaseSensitive(this string str, string start)
        {
            return str != null && start != null && str.StartsWith(start, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The object of type T the XML text describes; malformed XML throws.
        /// </summary>
        public static T LoadFromString<T>(this string text)
        {
            return SerializableBase.LoadFromString<T>(text);
        }
    }
}
