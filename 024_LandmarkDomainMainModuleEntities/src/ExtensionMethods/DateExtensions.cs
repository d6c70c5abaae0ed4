using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.ExtensionMethods
{
    public static class DateExtensions
    {
        /// <summary>
        /// Pushes dt forward to a weekday that is not a holiday and is inside working hours.
        /// Example: Saturday 09:00:05 becomes Monday 09:00:05, and Friday 07:15 becomes Friday
        /// 08:00:01.
        /// </summary>
        public static DateTime ToRegularMonFri8To5(this DateTime dt, List<DateTime> dtHolidays, int WorkDayStart = 8, int WorkDayEnd = 17)
        {
            bool dateFound = false;
            do
            {
                if (dt.Hour < WorkDayStart)
                {
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, WorkDayStart, 0, 1);
                }
                else if (dt.Hour >= WorkDayEnd && dt.Second > 0)
                {
                    dt = dt.AddDays(1);
                    dt = new DateTime(dt.Year, dt.Month, dt.Day, WorkDayStart, 0, 1);
                }
                // The weekend skip keeps the time of day.
                while (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                {
                    dt = dt.AddDays(1);
                }


                dateFound = true;
                // With a null list, only weekends are skipped.
                if (dtHolidays != null)
                {
                    foreach (DateTime dtHoliday in dtHolidays)
                    {
                        // Compares only the date part, so the time stored in a holiday entry is
                        // ignored.
                        if (dt.Year == dtHoliday.Year && dt.Month == dtHoliday.Month && dt.Day == dtHoliday.Day)
                        {
                            // Moves to the next day and drops hours and seconds. Example: 10:30:01
                            // becomes 00:30:00 the next day, and the next pass snaps it to
                            // WorkDayStart. The loop repeats because that day may also be a
                            // weekend or a holiday.
                            dt = dt.AddDays(1).AddHours(-1 * dt.Hour).AddSeconds(-1 * dt.Second);
                            dateFound = false;
                            break;
                        }
                    }
                }

            }
            while (!dateFound);

            return dt;
        }
    }
}
