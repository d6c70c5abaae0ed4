namespace Landmark.Domain.MainModule.Entities
{
    public partial class EmailQueue
    {
        /// <summary>
        /// Values of Status: a message waits until it is ready, then is sent or fails.
        /// </summary>
        public enum EmailStatus : byte
        {
            ReadyToBeSent = 0,
            ReadyHoldForAttachment = 1,
            Sent = 2,
            Failed = 3
        }
    }
}
