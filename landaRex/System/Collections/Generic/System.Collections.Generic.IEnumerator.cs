/*
 * Adds LINQ-style helpers for generic sequences: lazy appending and prepending of single items,
 * null-tolerant emptiness checks, concatenation and null filtering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
    public static class ExtensionMethods
    {

        /// <summary>
        /// Returns a sequence with the additionalitem attached to it.
        /// </summary>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, T additionalItem)
        {
            // Deferred via yield, so a null source only throws once the result is enumerated.
            foreach (var item in source)
                yield return item;
            yield return additionalItem;
        }

        /// <summary>
        /// Returns a sequence with the additionalitem attached to it.
        /// </summary>
        public static IEnumerable<T> AppendIfNotNull<T>(this IEnumerable<T> source, T additionalItem)
        {
            foreach (var item in source)
                yield return item;
            // Only this overload skips a null item; for a non-nullable value type the test always
            // passes.
            if (additionalItem != null) yield return additionalItem;
        }

        /// <summary>
        /// Returns a sequence with the additionalitem attached to it.
        /// </summary>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> source, T additionalItem)
        {
            yield return additionalItem;
            foreach (var item in source)
                yield return item;
        }

        /// <summary>
        /// source?.Count &gt; 0 is false for a null source, so the negation reports null as empty.
        /// </summary>
        public static bool IsNullOrEmpty<TKey, TValue>(this Dictionary<TKey, TValue> source) => !(source?.Count > 0);

        public static bool IsNullOrEmpty<T>(this List<T> source) => !(source?.Count > 0);

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            if (source == null) return true;
            // Any pulls at most one element, which a single-pass sequence cannot give back.
            return !source.Any();
        }

        /// <summary>
        /// A null argument counts as an empty sequence instead of throwing.
        /// </summary>
        public static IEnumerable<T> TryConcat<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first != null)
                foreach (var e in first)
                    yield return e;

            if (second != null)
                foreach (var e in second)
                    yield return e;
        }

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) => source?.Where(i => i != null) ?? Enumerable.Empty<T>();

        /// <summary>
        /// Nulls are removed before predicate runs, so it never sees a null, and a null source
        /// yields an empty sequence.
        /// </summary>
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.WhereNotNull().Where(predicate);
    }
}
