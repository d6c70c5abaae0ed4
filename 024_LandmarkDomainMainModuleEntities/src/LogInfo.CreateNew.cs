using System;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class LogInfo
    {
        /// <summary>
        /// A new log entry with its message and stack text, stamped now; callers set source and
        /// category.
        /// </summary>
        public static LogInfo CreateNew(string message, string stack)
        {
            var now = DateTime.Now;
            return new LogInfo { LogMessage = message, LogStack = stack, LogTime = now, CreateDate = now };
        }
    }
}
