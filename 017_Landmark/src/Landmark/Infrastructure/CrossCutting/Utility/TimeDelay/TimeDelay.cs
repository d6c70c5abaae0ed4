using System;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;

namespace Landmark.Infrastructure.CrossCutting.Utility.TimeDelay
{
    /// <summary>
    /// Time Delay Utility - not unit tested
    /// </summary>
    public class TimeDelay
    {
        /// <summary>
        /// Number of default retries
        /// </summary>
        public static int DefaultNumberofRetries = 10;
        /// <summary>
        /// Default Retry Time Delay
        /// </summary>
        public static int DefaultRetryTimeDelay = 0;

        /// <summary>
        /// The retry attempt becomes the delay in seconds only when the default delay is negative;
        /// e.g. attempt 3 waits 3 seconds.
        /// </summary>
        public static void ProcessTimeDelay(int retryAttempt)
        {
            // 0 = NO DELAY
            if (DefaultRetryTimeDelay == 0) return;
            // negative = progressive retry delay
            if (DefaultRetryTimeDelay < 0)
                Delay(retryAttempt);
            // positive = static retry delay for retries
            if (DefaultRetryTimeDelay > 0)
                Delay(DefaultRetryTimeDelay);
        }

        /// <summary>
        /// polite delay between database access retries
        /// </summary>
        public static void Delay(int seconds)
        {
            DateTime intialTime = DateTime.Now;
            // Busy-waits on the wall clock, keeping the thread and a CPU core occupied for the
            // whole delay.
            while (intialTime.AddSeconds(seconds) > DateTime.Now) { }
        }
    }
}
