/*
 * Parses a short interval code into either a day of the month or an amount of days, months or
 * years. A leading D selects day-of-month; otherwise a trailing D, M or Y selects the unit. Day
 * and Amount are each set only in their own case.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Landmark.Domain.MainModule.Entities.Business.Email
{
    public class EmailInterval
    {
        public Interval Interval { get; set; }
        public int Amount { get; set; }

        public int Day { get; set; }

        public static EmailInterval GetEmailInterval(string interval)
        {
            
            Dictionary<string, Interval> intervalMap = new Dictionary<string, Interval>() { { "D", Interval.Day }, { "M", Interval.Month }, { "Y", Interval.Year } };
            // The pattern is not anchored, so the first match anywhere counts: "D15" gives Day 15
            // with Interval Month, "3M" gives Amount 3 with Interval Month, and "x12Yz" gives
            // Amount 12 with Interval Year.
            Regex regex = new Regex("(D?)([0-9]+)([DMY]?)");
            Match match = regex.Match(interval);
            if (!match.Success)
            {
                return null;
            }
            int intervalValue;
            // TryParse fails when the digit run exceeds int's range, which returns null.
            if (!int.TryParse(match.Groups[2].Value, out intervalValue))
            {
                return null;
            }
            EmailInterval emailInterval = new EmailInterval();
            if (match.Groups[1].Value == "D")
            {
                emailInterval.Day = intervalValue;
                emailInterval.Interval = Interval.Month;
                return emailInterval;
            }
            else 
            {
                if (intervalMap.Keys.Contains(match.Groups[3].Value))
                {
                    emailInterval.Amount = intervalValue;
                    emailInterval.Interval = intervalMap[match.Groups[3].Value];
                    return emailInterval;
                }
            }

            // Reached when no unit letter follows the digits, as in "7": the object is returned
            // with Amount 0, Day 0 and Interval at its default.
            return emailInterval;
        }
    }
}
