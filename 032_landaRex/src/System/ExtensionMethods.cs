using System;

namespace System
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// T[].IsNullOrEmpty()
        /// </summary>
        public static bool IsNullOrEmpty<T>(this T[] source)
        {
            if (source == null)
                return true;
            return source.Length == 0;
        }

        public static bool IsGreaterThan(this Version thisVersion, Version otherVersion)
        {
            static Version flatten(Version version)
            {
                return new Version(version.Major, version.Minor, version.Build == -1 ? 0 : version.Build, version.Revision == -1 ? 0 : version.Revision);
            }
            return flatten(thisVersion) > flatten(otherVersion);
        }
    }
}
