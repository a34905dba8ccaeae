using System;

namespace landaRex
{
    public static class MathUtil
    {
        /// <summary>List of numbers that also gives their maximum.</summary>
        public class SummableListU<T> : System.Collections.Generic.List<T> where T : IComparable<T>
        {
            public T Max()
            {
                T max = default(T);
                for (int i = 0; i < Count; i++)
                    if (i == 0 || this[i].CompareTo(max) > 0)
                        max = this[i];
                return max;
            }
        }
    }
}
