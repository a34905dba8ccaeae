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

        /// <summary>The value rounded down to the given count of decimal digits: Floor(44.0129, 3) is 44.012.</summary>
        public static double Floor(double value, int decimalDigits)
        {
            double factor = Math.Pow(10, decimalDigits);
            return Math.Floor(value * factor) / factor;
        }

        /// <summary>The value rounded up to the given count of decimal digits: Ceiling(44.01, 1) is 44.1.</summary>
        public static double Ceiling(double value, int decimalDigits)
        {
            double factor = Math.Pow(10, decimalDigits);
            return Math.Ceiling(value * factor) / factor;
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
