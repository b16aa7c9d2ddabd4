using System;

namespace SyroFen.CytaVik.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Midnight of the first day of the date's month.
        /// </summary>
        public static DateTime FirstDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        /// <summary>
        /// The date at the given time of day; no time gives midnight.
        /// </summary>
        public static DateTime SetTime(this DateTime date, Time time)
        {
            return time == null ? date.Date : date.Date.Add(new TimeSpan(time.Hours, time.Minutes, time.Seconds));
        }

        /// <summary>
        /// Midnight of the last day on or before the date that is startOfWeek.
        /// </summary>
        public static DateTime StartOfWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            int diff = (7 + (date.DayOfWeek - startOfWeek)) % 7;
            return date.Date.AddDays(-diff);
        }
    }
}
