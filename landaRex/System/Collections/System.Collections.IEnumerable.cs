/*
 * Reports whether a non-generic sequence is null or has no first element, advancing a new
 * enumerator once.
 */
using System.Collections;
using System.Collections.Generic;

namespace System.Collections
{
    public static class ExtensionMethods
    {
        public static bool IsNullOrEmpty(this IEnumerable source)
        {
            if (source == null) return true;
            var c = source.GetEnumerator();

            return c.MoveNext() == false;
        }

    }
}
