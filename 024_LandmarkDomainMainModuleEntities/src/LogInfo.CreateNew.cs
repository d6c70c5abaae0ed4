using System;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class LogInfo
    {
        /// <summary>
        /// A log row stamped now, with the message and the stack text it came with; callers
        /// set the source.
        /// </summary>
        public static LogInfo CreateNew(string message, string stack)
        {
            var now = DateTime.Now;
            return new LogInfo { LogMessage = message, LogStack = stack, LogTime = now, CreateDate = now };
        }
    }
}
