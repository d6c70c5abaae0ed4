/*
 * One row of a kiosk drop-off: its document count or not-recording flag, and the order and receipt
 * filled in after posting.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels
{
    public class DropOffOrderDoc
    {
        public int TransNumber { get; set; }
        public int DocumentCount { get; set; }
        public bool NotRecording { get; set; }
        public Order Order { get; set; }
        public Receipt Receipt { get; set; }
    }
}
