// The navigation parameter the process queues hand to the order view ("ProcessQueue"): which process is being worked,
// the order taken from the queue, and the queue row itself when the caller has one.
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ProcessQueueParameter
    {
        public ProcessQueue Process { get; set; }
        public long OrderId { get; set; }
        public Queue Queue { get; set; }
    }
}
