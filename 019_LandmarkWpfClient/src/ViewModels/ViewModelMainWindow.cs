/*
 * Main-window view model: on construction it subscribes to the busy event, runs the modal login,
 * then applies the bottom-bar text and colors from the active connection. A successful login
 * starts a data-cache thread and StartupChat, which, when the saved chat preference is Visible,
 * registers a peer name, subscribes to chat events and starts GetLoggedInUsers, a background loop
 * that resolves peers to workstation hosts and keeps Users in step, pausing 500 ms between passes.
 * Incoming ChatEvent messages and SendCommand both end in NewMessage, which appends to a
 * ChatUser's history on the UI thread and may bring the window forward. Chats opened from Users
 * live in ChatUsers until RemoveCommand drops them, while queue locks are tracked separately and
 * drive OpenQueueText and OpenQueueVisibility.
 */
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.PeerToPeer;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Landmark.Wpf.Client.ViewModels
{
	public class ViewModelMainWindow : ViewModelBase
	{
		#region variables
		/// <summary>
		/// Set true only after StartupChat finishes peer setup; GetLoggedInUsers checks it on each
		/// pass, so while it is false no pass does any work and no further pass is scheduled.
		/// </summary>
		private bool _peerSuccess = false;
		private ObservableCollection<ChatUser> _users = new ObservableCollection<ChatUser>();
		private List<WorkStation> _workstations;
		/// <summary>
		/// AddQueueLock does not dedupe, so one Id can appear more than once until RemoveQueueLock
		/// clears every match.
		/// </summary>
		private readonly List<Queue> queuelocks = new List<Queue>();

		private string _title = "Landmark";
		private bool _isBusy = false;
		private ObservableCollection<ChatUser> _chatUsers = new ObservableCollection<ChatUser>();
		private Visibility _readOnlyVisibility = Visibility.Collapsed;
		private Visibility _chatVisibility = Visibility.Collapsed;
		/// <summary>
		/// Rotation angle for the chat toggle, kept by the ChatVisibility setter: 180 when chat is
		/// Visible, 0 otherwise.
		/// </summary>
		private double _chatVisibilityRotate = 180;
		private Brush _bottomBarColor;
		private Brush _bottomBarTextColor;
		private string _bottomBarText;


		private ICommand _chatVisibilityCommand;
		private ICommand _userCommand;
		private ICommand _sendCommand;
		private ICommand _removeCommand;
		#endregion

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", SetLastError = true)]
		static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

		/// <summary>
		/// Login runs synchronously inside the constructor; the bottom bar is read only after it
		/// returns, and colors are parsed only when the text is non-blank.
		/// </summary>
		public ViewModelMainWindow()
            : base(false)
        {
			GetEvent<MainWindowBusyEvent>().Subscribe(e => IsBusy = e);

            Login();
			BottomBarText = Main.Instance().ServiceAgentActiveConnection.BottomBarText;
			if (!string.IsNullOrWhiteSpace(BottomBarText)) SetBottomBarColors();
        }

		/// <summary>
		/// BrushConverter accepts color names or hex strings such as "#FF0000". A blank setting
		/// keeps the current brush, and a parse error is logged; if the bar color fails, the text
		/// color is not tried.
		/// </summary>
		private void SetBottomBarColors()
		{
			try
			{
				BrushConverter converter = new BrushConverter();
				if (!string.IsNullOrWhiteSpace(Main.Instance().ServiceAgentActiveConnection.BottomBarColor))
					BottomBarColor = (Brush)converter.ConvertFromString(Main.Instance().ServiceAgentActiveConnection.BottomBarColor);
				if (!string.IsNullOrWhiteSpace(Main.Instance().ServiceAgentActiveConnection.BottomBarTextColor))
					BottomBarTextColor = (Brush)converter.ConvertFromString(Main.Instance().ServiceAgentActiveConnection.BottomBarTextColor);
			}
			catch (Exception x)
			{
				Main.Instance().LogException(x);
			}
		}

		#region Methods

		public void StartupChat()
		{
			string status = Main.Instance().GetUserPreferenceValue.GetPreference("ChatVisibility");
			int statusNumber = 0;
			if (int.TryParse(status, out statusNumber))
			{
				// The saved number is cast through byte to Visibility, so "0" gives Visible, "1"
				// Hidden and "2" Collapsed; a missing or non-numeric value keeps the current
				// setting.
				ChatVisibility = (Visibility)(byte)statusNumber;
			}

			if (ChatVisibility == Visibility.Visible)
			{
				// Any failure during setup leaves _peerSuccess false, so no polling starts;
				// _peerSuccess must be set before GetLoggedInUsers, whose task does nothing
				// otherwise.
				try
				{
					RegisterPeer();

					Main.Instance().CreateChat(Main.Instance().ServiceAgentActiveConnection.UserID);

					GetEvent<ChatEvent>().Subscribe(ChatEvent_Event);

					_peerSuccess = true;
					GetLoggedInUsers();
				}
				catch (Exception)
				{
					_peerSuccess = false;
				}
			}
		}

		/// <summary>
		/// True only when the foreground window belongs to this process, and false when there is no
		/// foreground window.
		/// </summary>
		public static bool ApplicationIsActivated()
		{
			var activatedHandle = GetForegroundWindow();
			if (activatedHandle == IntPtr.Zero)
			{
				return false;       // No window is currently activated
			}

			var procId = Process.GetCurrentProcess().Id;
			int activeProcId;
			GetWindowThreadProcessId(activatedHandle, out activeProcId);

			return activeProcId == procId;
		}


		/// <summary>
		/// Lazily loaded cache of workstations with a positive login ID and a non-blank login user;
		/// setting _workstations to null forces the next read to reload.
		/// </summary>
		List<WorkStation> WorkStations
		{
			get
			{
				if (_workstations == null)
					_workstations = Main<WorkStation>.GetAll().Where(x => x.LandmarkLoginID > 0 && !string.IsNullOrWhiteSpace(x.LandmarkLoginUser)).ToList();
				return _workstations;
			}
		}


		public ObservableCollection<ChatUser> Users
		{
			get { return _users; }
		}

		public Visibility OpenQueueVisibility
		{
			get { return queuelocks.Count == 0 ? Visibility.Collapsed : Visibility.Visible; }
		}

		public string OpenQueueText
		{
			get
			{
				return string.Join(Environment.NewLine, queuelocks.Select(queue =>
				{
					// Each lock becomes "TYPE - id", with the type name in upper case and OrderId
					// used unless it is null, in which case DocumentId must have a value.
					var orderId = queue.OrderId ?? queue.DocumentId.Value;
					return string.Format("{0} - {1}", queue.QueueItemType.ToString().ToUpper(), orderId);
				}));
			}
		}

		public void AddQueueLock(Queue queue)
		{
			if (queue == null) return;
			queuelocks.Add(queue);

			RaisePropertyChanged(() => OpenQueueText);
			RaisePropertyChanged(() => OpenQueueVisibility);
		}

		public void RemoveQueueLock(Queue queue)
		{
			// Matching is by Id, and every entry with that Id is removed; a null or unknown queue
			// returns without raising change notifications.
			if (queue == null || null == queuelocks.FirstOrDefault(q => q.Id == queue.Id)) return;
			queuelocks.RemoveAll(q => q.Id == queue.Id);

			RaisePropertyChanged(() => OpenQueueText);
			RaisePropertyChanged(() => OpenQueueVisibility);
		}

		public void GetLoggedInUsers()
		{
			// Each pass runs on a task pool thread, so every change to Users or to a chat history
			// goes through Dispatcher.Invoke.
			Task.Factory.StartNew(() =>
			{
				if (_peerSuccess)
				{
					try
					{
						IComparer<ChatUser> comparer = new UserComparer();
						PeerNameResolver resolver = new PeerNameResolver();
						var collection = resolver.Resolve(_peer);
						IEnumerable<string> collectionHostNames = collection
							.Select(x =>
							{
								// Only the first IPv4 endpoint of each peer is reverse-resolved;
								// peers without one are dropped.
								IPEndPoint address = x.EndPointCollection.FirstOrDefault(y => y.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
								if (address != null)
								{
									// Host names are cut to the upper-case part before the first
									// dot, so "pc12.corp.local" becomes "PC12", which matches the
									// trimmed upper-case WorkstationName lookup.
									string hostName = Dns.GetHostEntry(address.Address.ToString()).HostName.Trim().ToUpper();
									if (hostName.IndexOf('.') < 0) return hostName;
									else return hostName.Substring(0, hostName.IndexOf('.'));
								}
								else return null;
							}).Where(x => x != null);

						foreach (string hostName in collectionHostNames)
						{
							var work = FindWorkStationByHost(hostName);
							if (work != null)
							{
								//check if the user is already there
								if (!_users.Any(x => x.Id == work.LandmarkLoginID))
								{
									// New users go in by UserName order through AddSorted, so the
									// list stays sorted without a re-sort.
									var user = new ChatUser { Id = work.LandmarkLoginID.GetValueOrDefault(), UserName = work.LandmarkLoginUser, HostName = hostName };
									System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => AddSorted(_users, user, comparer)));
								}
							}
						}

						//if user is in the users list but not in the collection then remove them
						for (int i = _users.Count - 1; i >= 0; i--)
						{
							// Users whose host is missing from this pass are removed, iterating
							// from the end so RemoveAt(i) leaves lower indexes valid; an open chat
							// with them is marked logged off and gets a notice line.
							if (!collectionHostNames.Any(x => x == _users[i].HostName))
							{
								var chatUser = _chatUsers.FirstOrDefault(x => _users[i].Id == x.Id);
								if (chatUser != null)
								{
									chatUser.LoggedOff = true;
									System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => chatUser.Chats.Add(new Chat { Time = DateTime.Now.ToShortTimeString(), Text = "User has logged off." })));
								}
								System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => _users.RemoveAt(i)));
							}
						}
					}
					catch (Exception)
					{

					}
					finally
					{
						// The finally block schedules the next pass after 500 ms even when a pass
						// throws.
						Thread.Sleep(500);
						Task.Factory.StartNew(() => GetLoggedInUsers());
					}
				}
			});
		}

		/// <summary>
		/// A miss clears the cache and searches again against a fresh load, so a workstation that
		/// joined after the first load can still be found; every miss costs a reload.
		/// </summary>
		private WorkStation FindWorkStationByHost(string hostName)
		{
			var result = WorkStations.FirstOrDefault(x => x.WorkstationName.ToUpper().Trim() == hostName);

			if (result == null)
			{
				//_workstation is a cached object, reload it in case a new user happens to join
				_workstations = null;
			}

			return WorkStations.FirstOrDefault(x => x.WorkstationName.ToUpper().Trim() == hostName);
		}

		/// <summary>
		/// Uses the same reload-on-miss lookup as FindWorkStationByHost, keyed by login ID, with a
		/// null ID treated as 0.
		/// </summary>
		private WorkStation FindWorkStationById(long id)
		{
			var result = WorkStations.FirstOrDefault(x => x.LandmarkLoginID.GetValueOrDefault() == id);

			if (result == null)
			{
				//_workstation is a cached object, reload it in case a new user happens to join
				_workstations = null;
			}
			return WorkStations.FirstOrDefault(x => x.LandmarkLoginID.GetValueOrDefault() == id);
		}

		public void PublishKeyEvent(ModifierKeys modKeys, System.Windows.Forms.Keys keys)
		{
			GetEvent<KeyPressedEvent>().Publish(new KeyPressedEventArgs(modKeys, keys));
		}

		/// <summary>
		/// Linear insertion before the first element not less than item: inserting "Bob" into
		/// ["Ann","Cal"] stops at index 1, giving ["Ann","Bob","Cal"], and an equal item goes ahead
		/// of existing equals.
		/// </summary>
		public static void AddSorted<T>(IList<T> list, T item, IComparer<T> comparer = null)
		{
			if (comparer == null)
				comparer = Comparer<T>.Default;

			int i = 0;
			while (i < list.Count && comparer.Compare(list[i], item) < 0)
				i++;
			list.Insert(i, item);
		}

		void RegisterPeer()
		{
			// Every client registers the same unsecured peer name, which is the name
			// GetLoggedInUsers resolves to find the others.
			_peer = new PeerName("LandmarkClientApplication", PeerNameType.Unsecured);
			_registration = new PeerNameRegistration(_peer, 80);
			_registration.Start();
		}

		PeerName _peer;
		PeerNameRegistration _registration;

		public class UserComparer : IComparer<ChatUser>
		{
			int IComparer<ChatUser>.Compare(ChatUser x, ChatUser y)
			{
				return x.UserName.CompareTo(y.UserName);
			}
		}

		#region Properties

		public bool UsersIsOpen
		{
			get
			{
				return _usersIsOpen;
			}
			set
			{
				_usersIsOpen = value;
				RaisePropertyChanged(() => UsersIsOpen);
			}
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public ObservableCollection<ChatUser> ChatUsers
		{
			get { return _chatUsers; }
		}


		public bool IsBusy
		{
			// Always false in design mode, whatever was set.
			get { return !NavigationController.IsInDesignMode && _isBusy; }
			set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public Brush BottomBarColor
		{
			get { return _bottomBarColor; }
			set
			{
				_bottomBarColor = value;
				RaisePropertyChanged(() => BottomBarColor);
			}
		}

		public Brush BottomBarTextColor
		{
			get { return _bottomBarTextColor; }
			set
			{
				_bottomBarTextColor = value;
				RaisePropertyChanged(() => BottomBarTextColor);
			}
		}

		public string BottomBarText
		{
			get { return _bottomBarText; }
			set
			{
				_bottomBarText = value;
				RaisePropertyChanged(() => BottomBarText);
				// BottomBarVisibility is derived from the text, so it is raised here too.
				RaisePropertyChanged(() => BottomBarVisibility);
			}
		}

		public Visibility BottomBarVisibility
		{
			get { return string.IsNullOrWhiteSpace(BottomBarText) ? Visibility.Collapsed : Visibility.Visible; }
		}

		public Visibility ReadOnlyVisibility
		{
			get { return _readOnlyVisibility; }
			set
			{
				_readOnlyVisibility = value;
				RaisePropertyChanged(() => ReadOnlyVisibility);
			}
		}

		public Visibility ChatVisibility
		{
			// When the HideChat setting is on, this always returns Collapsed and ignores the
			// stored value, so the setter then sets the rotation to 0.
			get { if (MainChatVisibility == Visibility.Collapsed) return MainChatVisibility; return _chatVisibility; }
			set
			{
				_chatVisibility = value;
				ChatVisibilityRotate = ChatVisibility == Visibility.Visible ? 180 : 0;
				RaisePropertyChanged(() => ChatVisibility);
			}
		}

		public Visibility MainChatVisibility
		{
			get { return Main.Instance().GetSettingValue.HideChat ? Visibility.Collapsed : Visibility.Visible; }
		}
		#endregion

		public ICommand ChatVisibilityCommand
		{
			get
			{
				if (_chatVisibilityCommand == null)
				{
					_chatVisibilityCommand = new DelegateCommand(() =>
					{
						// Toggles the panel and saves the state as its byte value, the format
						// StartupChat parses back.
						ChatVisibility = ChatVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
						Main.SaveUserPreference("ChatVisibility", ((byte)ChatVisibility).ToString());
					});
				}
				return _chatVisibilityCommand;
			}
		}

		public ICommand UserCommand
		{
			get
			{
				if (_userCommand == null)
				{
					_userCommand = new DelegateCommand<ChatUser>(x =>
					{
						// Closes the user list and adds a user not yet in ChatUsers, creating
						// their chat on a background task, then opens the chat either way.
						UsersIsOpen = false;
						if (!_chatUsers.Any(y => y.Id == x.Id))
						{
							Task.Factory.StartNew(() => Main.Instance().CreateChat(x.Id));
							_chatUsers.Add(x);
						}
						x.IsOpen = true;
					});
				}
				return _userCommand;
			}
		}

		public void SendCommand_Execute(ChatUser x)
		{
			// Messages to a logged-off user are dropped. Input is copied before it is cleared
			// because the send runs later on another thread.
			if (x.LoggedIn)
			{
				NewMessage(x, Main.Instance().ServiceAgentActiveConnection.UserID, x.Input, Main.Instance().ServiceAgentActiveConnection.UserName);
				var message = x.Input;
				x.Input = null;
				Task.Factory.StartNew(() => Main.Instance().SendMessage(x.Id, message));
			}
		}

		public ICommand SendCommand
		{
			get
			{
				if (_sendCommand == null)
				{
					_sendCommand = new DelegateCommand<ChatUser>(SendCommand_Execute);
				}
				return _sendCommand;
			}
		}

		public ICommand RemoveCommand
		{
			get
			{
				if (_removeCommand == null)
				{
					_removeCommand = new DelegateCommand<ChatUser>(x =>
					{
						ChatUser user = _chatUsers.FirstOrDefault(y => y.Id == x.Id);

						if (user != null)
						{
							_chatUsers.Remove(user);

							// The chat is closed on the service only for other users, never for
							// the current user's own ID.
							if (user.Id != Main.Instance().ServiceAgentActiveConnection.UserID)
								Task.Factory.StartNew(() => Main.Instance().CloseChat(user.Id));
						}
					});
				}
				return _removeCommand;
			}
		}

		private bool _usersIsOpen;

		public double ChatVisibilityRotate
		{
			get { return _chatVisibilityRotate; }
			set
			{
				_chatVisibilityRotate = value;
				RaisePropertyChanged(() => ChatVisibilityRotate);
			}
		}

		public void Login()
		{
			// RequestClose marks the dialog successful; any other close leaves DialogResult false
			// or null, and the callback then shuts the application down.
			var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LoginDialog);

			ViewModelLoginDialog viewModel = new ViewModelLoginDialog();
			viewModel.RequestClose += () =>
			{
				view.DialogResult = true;
				view.Close();
			};

			_modalDialogService.ShowDialog(view, viewModel, p =>
			{
				if (view.DialogResult.HasValue && view.DialogResult.Value)
				{
					ReadOnlyVisibility = LandmarkConnection.ReadOnlyUser ? Visibility.Visible : Visibility.Collapsed;

					// Data caching runs on its own thread, so StartupChat follows without waiting
					// for it.
					Thread _chacheData = new Thread(Main.Instance().CacheData);
					_chacheData.Start();

					StartupChat();
				}
				else
				{
					System.Windows.Application.Current.Shutdown();
				}

				string text = Main.Instance().ServiceAgentActiveConnection.UserName;
				string title = Main.Instance().ServiceAgentActiveConnection.FriendlyConnectionName;
			});
		}

		#endregion

		#region Event Handlers      
		public void ChatEvent_Event(ChatData data)
		{
			//if it is for the user and not from the user
			if (data.ToUserId == Main.Instance().ServiceAgentActiveConnection.UserID)
			{
				// Only messages addressed to the current user and of ChatType.Message are handled.
				// An unknown sender gets a ChatUser only if a workstation has that login ID;
				// otherwise the message is dropped.
				var userId = data.UserId;
				var user = _chatUsers.FirstOrDefault(x => x.Id == userId);
				if (data.ChatType == ChatType.Message)
				{
					if (user == null)
					{
						var work = FindWorkStationById(userId);
						if (work == null) return;

						user = new ChatUser() { Id = userId, UserName = data.Username, HostName = work.WorkstationName.Trim().ToUpper() };

						Task.Factory.StartNew(() => Main.Instance().CreateChat(user.Id));

						System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => _chatUsers.Add(user)));
					}
					NewMessage(user, data.UserId, data.Message, data.Username);
				}
			}
		}

		private void NewMessage(ChatUser user, long userId, string message, string username)
		{
			// Runs on the UI thread and blocks the caller until done. Topmost is set true then
			// false to bring the window forward without leaving it on top, and errors while doing
			// so are ignored.
			System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			{
				user.Chats.Add(new Chat { UserId = userId, Text = message, Time = DateTime.Now.ToShortTimeString(), UserName = username });
				user.NewChat = true;
				if (Main.Instance().GetSettingValue.ShowChatWindowOnNewMessage)
				{
					try
					{
						if (MainWindow.GetInstance().WindowState == WindowState.Minimized) MainWindow.GetInstance().WindowState = WindowState.Maximized;
						if (!ApplicationIsActivated())
						{
							var window = MainWindow.GetInstance();
							if (window != null)
							{
								window.Activate(); window.Topmost = true; window.Topmost = false; window.Focus();
							}
						}
						ChatVisibility = System.Windows.Visibility.Visible;
						user.IsOpen = true;
					}
					catch
					{ }

				}
				// The NewMessage flag marks unread content only while that user's chat is closed.
				if (!user.IsOpen)
				{
					user.NewMessage = true;
				}
			}));
		}
		#endregion
	}
}
