using System;

namespace landaRex
{
    public static partial class ConverterUtil
    {
        /// <summary>
        /// Now on the servers' clock (UTC), which dates from the licence and registration servers
        /// are compared with.
        /// </summary>
        public static DateTime InvariantDateNow
        {
            get { return DateTime.UtcNow; }
        }

        /// <summary>
        /// The time on the servers' clock (UTC); times of unspecified kind are taken as UTC already.
        /// </summary>
        public static DateTime DateTimeToInvariantCalendar(DateTime dateTime)
        {
            return dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }
    }
}
