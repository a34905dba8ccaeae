using System;
using System.Collections.Generic;

namespace landaRex
{
    public static partial class Linq
    {
        /// <summary>
        /// Runs the action on each item of the sequence.
        /// </summary>
        public static void ForEach<T>(IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}
