using System;

namespace Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Days of the week from Monday; saved as bytes, so the order must not change.
        /// </summary>
        public enum WEEK_DAY : byte
        {
            MONDAY,
            TUESDAY,
            WEDNESDAY,
            THURSDAY,
            FRIDAY,
            SATURDAY,
            SUNDAY
        }

        public static WEEK_DAY ToWeekDay(this DateTime date)
        {
            // DayOfWeek counts from Sunday.
            return (WEEK_DAY)(((int)date.DayOfWeek + 6) % 7);
        }

        /// <summary>
        /// The local time now, with its Kind left unspecified.
        /// </summary>
        public static DateTime NowKindUnspecified => DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
    }
}
