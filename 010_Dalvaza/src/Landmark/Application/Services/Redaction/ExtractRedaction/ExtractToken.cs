/*
 * Keeps an access token and reports it expired once the local time of day reaches start time plus
 * lifespan seconds, so start 10:00:00 with lifespan 3600 expires at 11:00:00.
 */
using System;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractToken
    {
        public string AccessToken { get; set; }
        public int Lifespan { get; set; }
        public TimeSpan StartTime { get; set; }

        public bool IsExpired
        {
            get { return DateTime.Now.TimeOfDay >= StartTime.Add(new TimeSpan(0, 0, Lifespan)); }
        }
    }
}
