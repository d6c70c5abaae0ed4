/*
 * Represents one chat participant for binding: their identity and host, their message list, and UI
 * flags for draft input, open window, unread, new chat and login state. The flag and Input setters
 * raise change notifications so bound views update, but the plain auto-properties do not.
 */
using System.Collections.ObjectModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ChatUser : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private string _input;
        private bool _isOpen;
        private bool _newMessage;
        private bool _newChat;
        private bool _loggedOff;

        public long Id { get; set; }
        public string UserName { get; set; }
        public string HostName { get; set; }
        public string Display { get { return UserName + " (" + HostName + ")"; } }
        public ObservableCollection<Chat> Chats { get { return _chats; } }
        private ObservableCollection<Chat> _chats = new ObservableCollection<Chat>();

        public string Input { get { return _input; } set { _input = value; RaisePropertyChanged("Input"); } }
        /// <summary>
        /// Opening the conversation clears the unread flag, and that flag raises its own
        /// notification before IsOpen's.
        /// </summary>
        public bool IsOpen { get { return _isOpen; } set { _isOpen = value; if (_isOpen) { NewMessage = false; } RaisePropertyChanged("IsOpen"); } }
        public bool NewMessage { get { return _newMessage; } set { _newMessage = value; RaisePropertyChanged("NewMessage"); } }
        public bool NewChat { get { return _newChat; } set { _newChat = value; RaisePropertyChanged("NewChat"); } }
        /// <summary>
        /// LoggedIn is derived from LoggedOff and has no setter, so its notification is raised here
        /// too.
        /// </summary>
        public bool LoggedOff { get { return _loggedOff; } set { _loggedOff = value; RaisePropertyChanged("LoggedOff", "LoggedIn"); } }
        public bool LoggedIn { get { return !LoggedOff; } }
    }
}
