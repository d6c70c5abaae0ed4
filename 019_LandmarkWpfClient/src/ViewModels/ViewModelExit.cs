/*
 * Backs a view that shows the current login, connection and service version. From it the user can
 * log in again through a modal dialog, go to the home view, run imaging license actions, see
 * release notes or shut the application down. Display strings are read from Main.Instance() when
 * the object is built and read again after the login dialog, and each setter raises a change
 * notification so bound views update. Most commands are new objects on each read, while the What's
 * New command and the WorkStation are created once and kept.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    using System;
    using System.Linq.Expressions;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.Views;

    public class ViewModelExit : ViewModelBase
    {
        /// <summary>
        /// Null until WorkStation is first read, then holds the one instance that the property
        /// returns.
        /// </summary>
        private WorkStation _ws;
        private ICommand _showwhatsnews;
        /// <summary>
        /// Starts false, so ActivateCommand reports it cannot run until TurnAutoOn flips this flag.
        /// </summary>
        private bool _canAuto = false;
        private string _wcfServiceVersion = "";
        private string _loginName = "?";
        private string _connectionName = "?";
        /// <summary>
        /// An empty string here means the release notes have not been loaded yet; News checks for
        /// it.
        /// </summary>
        private string _news = "";

        public ViewModelExit()
            : base(false)
        {
            // In design mode these reads are skipped and the fields keep their "?" and ""
            // defaults.
            if (!NavigationController.IsInDesignMode)
            {
                LoginName = Main.Instance().CurrentLoggedInUser;
                ConnectionName = Main.Instance().CurrentConnectionName;
                WCFServiceVersion = Main.Instance().WCFServiceVersion;
            }

            FocusRightControl();
        }

        public override void SetParameter(string name, object value)
        {
            // The name and value are ignored; setting any parameter only schedules the focus
            // change again.
            FocusRightControl();
        }

        public void FocusRightControl()
        {
            try
            {
                // The focus move on the What's New button runs after a 900 ms delay, not straight
                // away.
                UIHelper.SetTimeout(900, () => ExitView.Getinstance().btnWhatsNew.Focus());
            }
            catch
            {
                //happens in design mode
            }
        }

        public ICommand GoHomeCommand
        {
            // A new command object is built on every read of this property.
            get { return new SimpleDelegateCommand(this.GoHome); }
        }

        public void GoHome()
        {
            Main.LogInfo("GoHome");
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        public ICommand ActivateCommand
        {
            get { return new DelegateCommand(Activate, CanAutoActivate); }
        }

        public void Activate()
        {
            ImagingLicenseManager.AutoLicense();
        }

        public bool CanAutoActivate()
        {
            return _canAuto;
        }

        public ICommand TurnAutoOnCommand
        {
            get { return new DelegateCommand(() => TurnAutoOn()); }
        }

        public void TurnAutoOn()
        {
            // Each call flips the flag, so two calls bring it back to false.
            _canAuto = !_canAuto;
        }

        public ICommand ManualCommand
        {
            get { return new DelegateCommand(() => ManualLicense()); }
        }

        public void ManualLicense()
        {
            ImagingLicenseManager.ManualLicense();
        }

        public ICommand EvalCommand
        {
            get { return new DelegateCommand(() => Eval()); }
        }

        public void Eval()
        {
            ImagingLicenseManager.EvalLicense();
        }

        public WorkStation WorkStation
        {
            get
            {
                if (_ws == null)
                {
                    // Created and filled by UpdateInfo on the first read only; later reads return
                    // the same object.
                    _ws = new WorkStation();
                    WorkStation.UpdateInfo(_ws);
                }

                return _ws;
            }
        }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        public ICommand LoginCommand { get { return new DelegateCommand(() => Login()); } }

        /// <summary>
        /// Gets or sets the WCF service version.
        /// </summary>
        public string WCFServiceVersion
        {
            get { return _wcfServiceVersion; }
            set
            {
                _wcfServiceVersion = value;
                RaisePropertyChanged(() => WCFServiceVersion);
            }
        }

        public string LoginName
        {
            get { return _loginName; }
            set
            {
                _loginName = value;
                RaisePropertyChanged(() => LoginName);
            }
        }

        public string ConnectionName
        {
            get { return _connectionName; }
            set
            {
                _connectionName = value;
                RaisePropertyChanged(() => ConnectionName);
            }
        }

        /// <summary>
        /// Logins this instance.
        /// </summary>
        public void Login()
        {
            var modalWindow = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LoginDialog);
            var model = new ViewModelLoginDialog();
            // When the dialog model asks to close, the window's DialogResult is set to true before
            // it closes.
            model.RequestClose += () => { modalWindow.DialogResult = true; modalWindow.Close(); };
            _modalDialogService.ShowDialog(modalWindow, model, _ =>
            {
                // The callback ignores its argument and reads the user name, friendly connection
                // name and service version again, so the labels follow a changed login.
                LoginName = Main.Instance().ServiceAgentActiveConnection.UserName;
                ConnectionName = Main.Instance().ServiceAgentActiveConnection.FriendlyConnectionName;
                WCFServiceVersion = Main.Instance().WCFServiceVersion;
            });
        }

        /// <summary>
        /// Gets the exit command.
        /// </summary>
        public ICommand ExitCommand { get { return new DelegateCommand(() => PerformExit()); } }

        /// <summary>
        /// Performs the exit.
        /// </summary>
        public void PerformExit()
        {
            System.Windows.Application.Current.Shutdown();
        }
        public ICommand ShowWhatsNewCommand
        {
            get
            {
                // Unlike the other commands, this one is created once and the same instance is
                // returned on every read.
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
        public string News
        {
            get {
                // If the file is missing or empty, _news stays "" and the next read checks the
                // disk again.
                if (_news == "")
                {
                    string _path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // The file is looked for in the folder that holds the executing assembly.
                    string _newsPath = _path + @"\whatsnew.txt";
                    if (System.IO.File.Exists(_newsPath))
                        _news = System.IO.File.ReadAllText(_newsPath);

                }
                return _news; 
            }
            // Assigned values are discarded; News only ever shows the file's text.
            set { }
        }

        public ICommand ExitCommandSample
        {
            get
            {
                // Shuts the application down in the same way as PerformExit.
                Action x1bracketless = () => System.Windows.Application.Current.Shutdown();

                return new DelegateCommand(x1bracketless);
            }
        }
    }
}
