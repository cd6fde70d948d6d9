using System;
using System.Globalization;

namespace Web.API.Extensions
{
    /// <summary>
    /// Time of day given to the API as text: "HH:mm" or "HH:mm:ss".
    /// </summary>
    public static class TimeExtensions
    {
        private static readonly string[] TimeFormats = { @"hh\:mm", @"hh\:mm\:ss" };

        public static bool IsValidTime(this string time)
        {
            return TryParseTime(time, out TimeSpan value);
        }

        /// <summary>
        /// The day of date at the given time; defaultTime when time is empty.
        /// </summary>
        public static DateTime SetTime(this DateTime date, string time, string defaultTime)
        {
            TimeSpan value;
            if (string.IsNullOrEmpty(time) || !TryParseTime(time, out value))
            {
                TryParseTime(defaultTime, out value);
            }
            return date.Date.Add(value);
        }

        private static bool TryParseTime(string time, out TimeSpan value)
        {
            return TimeSpan.TryParseExact(time ?? "", TimeFormats, CultureInfo.InvariantCulture, out value) && value < TimeSpan.FromDays(1);
        }
    }
}
