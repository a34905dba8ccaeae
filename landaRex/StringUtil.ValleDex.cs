using System.Text.RegularExpressions;

namespace landaRex
{
    public static partial class StringUtil
    {
        /// <summary>
        /// Cuts the bracketed parts out of a version text, e.g. "7.0(0)1.17" gives "7.01.17", so
        /// that Version.Parse reads it; null stays null.
        /// </summary>
        public static string TrimVersion(string version)
        {
            return version == null ? null : Regex.Replace(version, @"\([^)]*\)", string.Empty).Trim();
        }
    }
}
