using System;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class LogInfo
    {
        /// <summary>
        /// A log row stamped now, with the message and its log type; callers
        /// set the source.
        /// </summary>
        public static LogInfo CreateNew(string message, string logType)
        {
            var now = DateTime.Now;
            return new LogInfo { LogMessage = message, LogType = logType, LogTime = now, CreateDate = now };
        }
    }
}
