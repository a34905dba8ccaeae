using System;
using System.Globalization;

namespace landaRex.Data
{
    /// <summary>
    /// A point in time that lists sort by: earlier before later, and no time (null) first.
    /// Shown as the local date and time.
    /// </summary>
    public class DateTimeCompare : IComparable
    {
        public DateTimeCompare(DateTime dateTime)
        {
            Value = dateTime;
        }

        public DateTime Value { get; }

        public int CompareTo(object obj)
        {
            DateTimeCompare other = obj as DateTimeCompare;
            return other == null ? 1 : Value.CompareTo(other.Value);
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
