/*
 * Backs a login dialog. It holds the typed login and password, a Windows-authentication switch,
 * the known connections with the selected one, and a busy overlay with its message. The connection
 * list is built on its first read. That read also picks the active connection and login, then
 * overrides them with values saved in application settings. With Windows authentication on, Login
 * reports the network login and Password an empty string, whatever was typed. DisplayMessage shows
 * a busy message and pumps the dispatcher so it is painted before the caller continues.
 */
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelLoginDialog : ViewModelBase
    {
        /// <summary>
        /// The typed values are kept even while Windows authentication hides them, so switching it
        /// off brings them back.
        /// </summary>
        private string _login = "";
        private string _password = "";
        private bool _windowsAuthentication = false;

        //Process Screen Notifier
        private bool _isBusy = false;
        /// <summary>
        /// This is the default overlay text until DisplayMessage or the setter replaces it.
        /// </summary>
        private string _processingMessage = "Logging In...";

        public ViewModelLoginDialog()
            : base(false)
        {
        }

        public event Action RequestClose;

        public string Copyright
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                foreach (var att in assembly.GetCustomAttributes(false))
                {
                    var attType = att.GetType();
                    if (attType == typeof(AssemblyCopyrightAttribute))
                    {
                        var copyAttribute = (AssemblyCopyrightAttribute)att;
                        return copyAttribute.Copyright;
                    }
                }
                return string.Empty;
            }
        }

        public string Login
        {
            get
            {
                // The network login is returned without overwriting _login, so a later setter call
                // still changes only the stored value.
                if (WindowsAuthentication)
                    return Infrastructure.CrossCutting.Utility.Serializer.OSInfo.OSVersionInfo.NetworkLogin();
                else
                    return _login;
            }
            set
            {
                _login = value;
                RaisePropertyChanged(() => Login);
            }
        }

        public string Password
        {
            get
            {
                if (WindowsAuthentication)
                    return "";
                else
                    return _password;
            }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool WindowsAuthentication
        {
            get { return _windowsAuthentication; }
            set
            {
                // The Login and Password getters depend on this flag, so bound controls are told
                // that both may have changed, along with UseLandmarkLogin.
                _windowsAuthentication = value;
                RaisePropertyChanged(() => WindowsAuthentication);
                RaisePropertyChanged(() => UseLandmarkLogin);
                RaisePropertyChanged(() => Login);
                RaisePropertyChanged(() => Password);
            }
        }

        public ICommand ShowConnectionInfoCommand
        {
            // A new command object is built on every read, unlike ShowWhatsNewCommand, which is
            // cached.
            get { return new DelegateCommand(ShowConnectionInfo); }
        }

        private void ShowConnectionInfo()
        {
            // Acts on whichever connection is selected; SelectedItem is first filled when
            // Connections is read.
            SelectedItem.ShowConnectionInfo();
        }

        public bool UseLandmarkLogin
        {
            get { return !_windowsAuthentication; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        #region HACK TO FORCE A REDRAW

        public static void DoEvents()
        {
            // Invoke blocks until the dispatcher reaches Background priority, so queued layout and
            // render work, which has higher priority, runs first; the empty delegate exists only
            // to wait for that point.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new System.Threading.ThreadStart(() => { }));
        }

        #endregion HACK TO FORCE A REDRAW

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        public void DisplayMessage(string message)
        {
            // IsBusy is raised before pumping so the overlay is already visible when the repaint
            // happens.
            this.IsBusy = true;
            this.ProcessingMessage = message;
            DoEvents();
        }

        private ObservableCollection<LandmarkConnection> _connections;

        public ObservableCollection<LandmarkConnection> Connections
        {
            get
            {
                if (_connections == null)
                {
                    // The shared connection list is copied once into a new collection, and later
                    // reads return that same collection.
                    _connections = new ObservableCollection<LandmarkConnection>(GlobalConnectionSingleton.GetInstance().Connections);
                    // Defaults come from the active service connection and can be overridden by
                    // the saved settings below.
                    SelectedItem = Main.Instance().ServiceAgentActiveConnection;
                    Login = Main.Instance().ServiceAgentActiveConnection.UserName;

                    // Null or whitespace-only saved values count as not saved and leave the
                    // defaults in place.
                    string storedConnection = (Properties.Settings.Default.ConnectionName ?? "").Trim();
                    string storedLogin = (Properties.Settings.Default.ConnectionLogin ?? "").Trim();

                    LandmarkConnection conn = null;
                    if (storedConnection != "")
                        conn = GlobalConnectionSingleton.GetInstance().LMConnections.GetByFriendlyName(storedConnection);
                    // A saved name that matches no connection leaves the active connection
                    // selected.
                    if (conn != null)
                        SelectedItem = conn;
                    if (storedLogin != "")
                        Login = storedLogin;

                    // Any failure reading the saved flag is swallowed, leaving the flag as it was;
                    // setting it also re-raises Login and Password.
                    try
                    {
                        WindowsAuthentication = Properties.Settings.Default.WindowsAuthentication;
                    }
                    catch
                    {
                    }
                }
                return _connections;
            }
        }

        private LandmarkConnection _selectedItem;

        public LandmarkConnection SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        private ICommand LoginCommand
        {
            get
            {
                return new SimpleDelegateCommand(Logon);
            }
        }

        public void Logon()
        {
        }

        private ICommand _showwhatsnews;

        public ICommand ShowWhatsNewCommand
        {
            get
            {
                // Created on first read and reused afterwards.
                if (_showwhatsnews == null)
                {
                    _showwhatsnews = new SimpleDelegateCommand(ShowNews);
                }
                return _showwhatsnews;
            }
        }

        private void ShowNews()
        {
            Main.ShowWhatsNew();
        }
    }
}
