/*
 * Holds one user's activity row and turns its raw values into display text: a logged-on flag, the
 * last logon or logoff time, an hh:mm:ss duration and a documents-per-hour rate. UserMetricFilter
 * carries a report's date range and location switch.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class UserMetric
    {
        public string Process { get; set; }
        public string UserName { get; set; }
        public DateTime Date { get; set; }
        public string Location { get; set; }
        public int Duration { get; set; }
        public int DocumentCount { get; set; }
        public int OrderCount { get; set; }
        public DateTime? LastLogon { get; set; }
        public DateTime? LastLogoff { get; set; }
        public bool? LoggedOn { get; set; }

        public string IsLoggedOn
        {
            get { return LoggedOn == true ? "YES" : "NO"; }
        }
        public string LoginInfo
        {
            get
            {
                string result = "";
                // A null time fails the lifted comparison, so a row with no logon falls to the
                // logoff branch, and a row with neither time gives "".
                if (LoggedOn == true && LastLogon > DateTime.MinValue)
                {
                    result = "Logged On: " + LastLogon.Value.ToString("MM/dd/yyyy hh:mm:ss ttt");
                }
                else if (LastLogoff > DateTime.MinValue)
                {
                    result = "Logged Off: " + LastLogoff.Value.ToString("MM/dd/yyyy hh:mm:ss ttt");
                }
                return result;
            }
        }        
        public string DurationFull
        {
            get
            {
                // Duration is read as milliseconds, and Hours is only the part within a day:
                // 90,000,000 ms (25 hours) shows as 01:00:00.
                TimeSpan ts = TimeSpan.FromMilliseconds(Duration);
                return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
            }
        }

        public int DocumentsPerHour
        {
            get
            {
                int result = 0;
                TimeSpan ts = TimeSpan.FromMilliseconds(Duration);
                if (ts.TotalHours > 0)
                    result = (int)Math.Ceiling(DocumentCount / ts.TotalHours);
                return result;
            }
        }
    }

    public class UserMetricFilter
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool ShowLocation { get; set; }        
    }
}
