// Stand-in for the Log4Net.Async package, which is not served here: its
// ParallelForwardingAppender hands each logging event on to the attached appenders from a
// background task, so the caller does not wait for the write.
using System.Threading.Tasks;
using log4net.Appender;
using log4net.Core;

namespace Log4Net.Async
{
    public class ParallelForwardingAppender : ForwardingAppender
    {
        private Task _last = Task.CompletedTask;
        private readonly object _gate = new object();

        protected override void Append(LoggingEvent loggingEvent)
        {
            loggingEvent.Fix = FixFlags.All;
            lock (_gate)
                _last = _last.ContinueWith(t => base.Append(loggingEvent));
        }

        protected override void OnClose()
        {
            _last.Wait();
            base.OnClose();
        }
    }
}
