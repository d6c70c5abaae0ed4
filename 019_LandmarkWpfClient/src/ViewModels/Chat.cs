/*
 * Holds one chat message's sender, text and time for binding, plus a display color derived from
 * the sender.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    public class Chat : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        public string UserName { get; set; }
        public string Text { get; set; }
        public string Time { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// Computed on each read: messages whose UserId matches the active connection's UserID show
        /// black, while others get the hex color.
        /// </summary>
        public string Color { get { return UserId == Main.Instance().ServiceAgentActiveConnection.UserID ? "Black" : "#FF3ABEF7"; } }
    }
}
