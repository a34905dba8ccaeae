using System;

namespace landaRex
{
    public static class MathUtil
    {
        /// <summary>The decimal digits of the number's absolute value, most significant first; 0 gives { 0 }.</summary>
        public static int[] GetDigitsFromInteger(this int value)
        {
            string digits = Math.Abs((long)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            int[] result = new int[digits.Length];
            for (int i = 0; i < digits.Length; i++)
                result[i] = digits[i] - '0';
            return result;
        }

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
