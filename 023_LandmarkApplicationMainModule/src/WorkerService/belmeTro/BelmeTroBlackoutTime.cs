/*
 * Holds a time-of-day window as a start and end TimeSpan.
 */
using System;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public class BelmeTroBlackoutTime
    {
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
    }
}
