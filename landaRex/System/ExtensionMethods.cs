/*
 * Null-tolerant checks on arrays, a per-item action runner for sequences, and a Version comparison
 * that treats missing build and revision parts as zero.
 */
using System;

namespace System
{
    public static partial class ExtensionMethods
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

        /// <summary>
        /// T[].WhereNotNull(): a null array yields an empty sequence.
        /// </summary>
        public static Collections.Generic.IEnumerable<T> WhereNotNull<T>(this T[] source)
        {
            if (source == null)
                yield break;
            foreach (T item in source)
                if (item != null)
                    yield return item;
        }

        public static void ForEach<T>(this Collections.Generic.IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        public static bool IsGreaterThan(this Version thisVersion, Version otherVersion)
        {
            static Version flatten(Version version)
            {
                // Flattening matters because Version stores an undefined part as -1, which sorts
                // below 0, so 1.2 would compare less than 1.2.0. After flattening, 1.2 and 1.2.0
                // are equal and neither is greater.
                return new Version(version.Major, version.Minor, version.Build == -1 ? 0 : version.Build, version.Revision == -1 ? 0 : version.Revision);
            }
            return flatten(thisVersion) > flatten(otherVersion);
        }
    }
}
