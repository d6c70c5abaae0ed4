using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Spans between two dates as the interest rules count them.
    /// </summary>
    public static class DateDiffExtensions
    {
        /// <summary>Whole calendar months from start to end; a month counts once its day is reached.</summary>
        public static int MonthDay2Diff(this DateTime end, DateTime start)
        {
            int months = (end.Year - start.Year) * 12 + end.Month - start.Month;
            if (end.Day < start.Day)
                months--;
            return months;
        }

        /// <summary>Whole 30-day periods from start to end.</summary>
        public static int MonthDay3Diff(this DateTime end, DateTime start)
        {
            return (int)((end.Date - start.Date).TotalDays / 30);
        }
    }
}
