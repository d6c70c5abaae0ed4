/*
 * Records one load-test entry, keeping its timestamp both as a DateTime and as display text.
 */
using System;

namespace Landmark.Wpf.Client.ViewModels.LoadTests
{
    public class LoadTest
    {
        public void GetTime()
        {
            _time = DateTime.Now;
            // Formats as a 12-hour clock with milliseconds and an AM/PM marker; SetTime formats
            // the same way.
            Time = _time.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
        }
        public void SetTime(DateTime time)
        {
            _time = time;
            Time = _time.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
        }
        private DateTime _time { get; set; }

        public long Number { get; set; }
        public string Time { get; set; }
        public string Test { get; set; }
        public string Result { get; set; }


        public LoadTest()
        {
        }

    }
}
