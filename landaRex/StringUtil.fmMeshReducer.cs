using System.Text;

namespace landaRex
{
    public static partial class StringUtil
    {
        /// <summary>
        /// Appends one entry "description (pattern)|pattern" to a file dialog filter, after a '|'
        /// when the filter holds entries already.
        /// </summary>
        public static void AppendFilter(ref StringBuilder filter, string description, string pattern)
        {
            if (filter.Length > 0)
                filter.Append('|');
            filter.Append(description).Append(" (").Append(pattern).Append(")|").Append(pattern);
        }
    }
}
