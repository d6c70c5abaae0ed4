/*
 * Login window that implements IModalWindow by forwarding to the WPF Window members. On Connect it
 * copies the entered credentials into the selected connection of ViewModelLoginDialog and calls
 * Main's Logon. If logon succeeds for a password-enabled connection with Windows authentication
 * checked, the user must also be found in Main.Users, be active and pass a domain credential
 * check. A full success saves connection preferences, publishes a ConnectionChange event, records
 * the service version and sets static values on several entity types, then closes with
 * DialogResult true. The check box handlers and EnableDisable keep the password box and check box
 * consistent with the selected connection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.Logging;
using TraceLogging = Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using System.DirectoryServices.AccountManagement;
using System.Reflection;
using Landmark.Wpf.Client.Services.Container;

namespace Landmark.Wpf.Client.Views.Main
{
    using Main = Landmark.Wpf.Client.Main;

    public partial class LoginDialog: IModalWindow
    {
        /// <summary>
        /// Keeps the password typed before Windows authentication was checked, so unchecking can
        /// put it back.
        /// </summary>
        private string _pass = "";

        public LoginDialog()
        {
            CacheMode = new BitmapCache { SnapsToDevicePixels = true };
            VisualCacheMode = new BitmapCache { SnapsToDevicePixels = true };
            InitializeComponent();
            Title = $"{Main.AppName} Version {Assembly.GetExecutingAssembly().GetName().Version}";
            lblVersion.Text = $"Version: {Assembly.GetExecutingAssembly().GetName().Version}";
            // In test mode the version text in both title and label is replaced with "Test Build",
            // and the label turns red.
            if (Main.TestMode)
            {
                Title = $"{Main.AppName} Test Build";
                lblVersion.Text = @"Test Build";
                lblVersion.Foreground = new SolidColorBrush(Colors.Red);
            }
            if (Main.InChronicleMode) imgdocmark.Visibility = Visibility.Visible;
        }

        #region IModalWindow Members

        /// <summary>
        /// These members are explicit interface implementations, reachable only through an
        /// IModalWindow reference, and each forwards to the matching Window member.
        /// </summary>
        bool? IModalWindow.DialogResult
        {
            get => DialogResult;
            set => DialogResult = value;
        }

        /// <summary>
        /// Backing delegate for IModalWindow.Closed, raised from winclosed.
        /// </summary>
        private EventHandler _closed;

        event EventHandler IModalWindow.Closed
        {
            add => _closed += value;
            remove => _closed -= value;
        }

        void IModalWindow.Show()
        {
            // Show maps to ShowDialog, so the caller blocks until the dialog closes. This is also
            // what makes setting DialogResult legal later on.
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get => DataContext;
            set => DataContext = value;
        }

        void IModalWindow.Close()
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Stops the data form from generating fields for these record-keeping properties by
        /// setting Cancel; every other property name is generated normally.
        /// </summary>
        private void RadDataForm_AutoGeneratingField(object sender, Telerik.Windows.Controls.Data.DataForm.AutoGeneratingFieldEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Id":
                case "Response":
                case "CreateByUserId":
                case "CreateDate":
                case "ModifyByUserId":
                case "ModifyDate":
                case "ChangeTracker":
                    {
                        e.Cancel = true;
                    }
                    break;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult throws InvalidOperationException when the window was not
                // shown modally; the empty catch lets Close still run in that case.
                DialogResult = false;
            }
            catch{ }
            Close();
        }

        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            // The previous cursor is saved here and restored in finally, on every exit path
            // including the early returns.
            var cursorWas = Mouse.OverrideCursor;

            try
            {

                IsEnabled = false;
                Mouse.OverrideCursor = Cursors.Wait;
                waiting.Visibility = Visibility.Visible;
                // The dialog is disabled, the wait cursor set and the indicator shown before
                // DoEvents, so these changes render before Logon blocks the UI thread.
                DoEvents();
                Main.ShowTestMessage(Main.TestModeMessageType.Main);
                ViewModelLoginDialog vm = DataContext as ViewModelLoginDialog;
                vm.SelectedItem.EncryptPasswordIfNeeded();
                vm.SelectedItem.UserName = txtLogin.Text;
                vm.SelectedItem.Password = txtPassword.Password;
                vm.SelectedItem.UseWindowsAuthentication = winauth.IsChecked.GetValueOrDefault(false);
                // The callback lets Logon push progress text into the dialog through
                // DisplayMessage while the call is still running.
                vm.SelectedItem.SetUpdateMessageAction(x => { DisplayMessage(x); });
                LandmarkConnection result = Main.Instance().Logon(vm.SelectedItem);

                var pe = vm.SelectedItem.PasswordEnabled;
                // These extra checks run only when logon succeeded, the connection has a password
                // and Windows authentication is checked. Each failure shows a message and returns
                // without setting DialogResult, so the dialog stays open and finally re-enables
                // it.
                if (result.LoginAttempResult && pe && winauth.IsChecked.GetValueOrDefault())
                {
                    if (vm.SelectedItem.Password.IsEmpty())
                    {
                        MessageBoxService dlg = new MessageBoxService();
                        dlg.Show("Enter your windows password", "Logon Failure", window);
                        return;
                    }

                    // Names are compared through CompareValue on both sides, and the first match
                    // wins. A match with Id 0 is treated as not found.
                    User user = Main.Users.FirstOrDefault(t => t.UserName.CompareValue() == vm.SelectedItem.UserName.CompareValue());
                    if (user == null || user.Id == 0)
                    {
                        MessageBoxService dlg = new MessageBoxService();
                        dlg.Show("Invalid User/Password", "Login Failed", window);
                        return;
                    }

                    // An Active value of null counts as inactive.
                    if (user.Active.GetValueOrDefault())
                    {
                        bool isAuthenticatedInAD = false;
                        // A Domain context binds to the domain of the current computer, and
                        // ValidateCredentials with Negotiate checks the typed name and password
                        // against it; false ends the attempt.
                        using (PrincipalContext pc = new PrincipalContext(ContextType.Domain))
                        {
                            isAuthenticatedInAD =
                                pc.ValidateCredentials(vm.SelectedItem.UserName, vm.SelectedItem.Password,
                                    ContextOptions.Negotiate);
                        }
                        if (!isAuthenticatedInAD)
                        {
                            MessageBoxService dlg = new MessageBoxService();
                            dlg.Show("Invalid User / Password", "Logon Failure", window);
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxService dlg = new MessageBoxService();
                        dlg.Show("User Not Active", "Logon Failure", window);
                        return;
                    }
                }

                // A logon that passed the Windows checks above falls through to here as well.
                if (result.LoginAttempResult)
                {
                    Properties.Settings.Default.ConnectionName = result.FriendlyConnectionName;
                    // The login name is remembered only for non-Windows authentication; the
                    // connection name and check box state are always saved.
                    if (!winauth.IsChecked.GetValueOrDefault(false))
                        Properties.Settings.Default.ConnectionLogin = result.UserName;
                    Properties.Settings.Default.WindowsAuthentication = winauth.IsChecked.GetValueOrDefault(false);
                    Properties.Settings.Default.Save();

                    var eloginevent = GetEvent<ConnectionChange>();
                    // Subscribers receive the text "connection - user", for example "Prod - jdoe".
                    eloginevent.Publish(result.FriendlyConnectionName + @" - " + result.UserName);

                    GetWCFServiceVersion(result);

                    TraceLogging.LogInfo("Connected To: " + result.FriendlyConnectionName + @" - " + result.UserName);
                    TraceLogging.LogInfo("WCF Version = " + Main.Instance().WCFServiceVersion);

                    #region singleton stamp settings.

                    // These static assignments apply to every later use of these types in the
                    // process, including code that runs after the dialog returns.
                    Stamps.LoggedInUserId = result.UserID;

                    Main.LoggedOn = true;

                    Receipt.ReceiptNumberDisplayFormat = Main.Instance().GetSettingValue.ReceiptNumberDisplayFormatEnum;

                    // One permission check decides confidential-field access for all four field
                    // types.
                    DocumentTypeField.UserHasAccessToConfidentialFields = Main.DoesHavePermission(RightConstants.DisplayConfidentialSsn);
                    IndexNameField.UserHasAccessToConfidentialFields = DocumentTypeField.UserHasAccessToConfidentialFields;
                    IndexDocLinkField.UserHasAccessToConfidentialFields = DocumentTypeField.UserHasAccessToConfidentialFields;
                    IndexLegalField.UserHasAccessToConfidentialFields = DocumentTypeField.UserHasAccessToConfidentialFields;

                    Landmark.Domain.MainModule.Entities.Document.SingleLegalFieldLegalLabel = Main.Instance().GetSettingValue.SingleLegalFieldLegalLabel;
                    Landmark.Domain.MainModule.Entities.Document.SingleLegalFieldParcelIdLabel = Main.Instance().GetSettingValue.SingleLegalFieldParcelIdLabel;
                    Landmark.Domain.MainModule.Entities.Document.SingleLegalFieldCaseNumberLabel = Main.Instance().GetSettingValue.SingleLegalFieldCaseNumberLabel;
                    #endregion

                    DialogResult = true;
                    Close();
                }
                else
                {
                    MessageBoxService dlg = new MessageBoxService();
                    // The failure text comes from Logon's result; the dialog stays open for
                    // another attempt.
                    dlg.Show(result.LoginFailureReason, "Logon Failure", window);
                    return;
                }
            }
            finally
            {
                // Runs after the early returns and after a successful Close, so the dialog is
                // never left disabled with the wait cursor.
                IsEnabled = true;
                Mouse.OverrideCursor = cursorWas;
                waiting.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Shows the indicator with the text and then pumps the dispatcher, so the message appears
        /// even though the caller is blocking the UI thread.
        /// </summary>
        public void DisplayMessage(string message)
        {
            waiting.Visibility = Visibility.Visible;
            txtMessage.Text = message;
            DoEvents();
        }

        public static void DoEvents()
        {
            // Invoke at Background priority with an empty delegate returns only after the
            // dispatcher has handled queued work of higher priority, such as layout and rendering,
            // so pending visual changes are drawn.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }
                
        private void GetWCFServiceVersion(LandmarkConnection connection)
        {
                // Only the exact, case-sensitive value "distributedserviceslayer" queries the
                // service for its version; any other business layer stores an empty string.
                if (connection.BusinessLayerConnection == @"distributedserviceslayer")
                {
                    Main.Instance().WCFServiceVersion = Main.Instance().Service.GetVersion();
                }
                else
                {
                   Main.Instance().WCFServiceVersion = "";
                }
        }

        /// <summary>
        /// The aggregator is resolved from ServiceContainer again on each access.
        /// </summary>
        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator => GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();

        protected new T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// Raises IModalWindow.Closed with the dialog as sender; nothing happens when there are no
        /// subscribers.
        /// </summary>
        private void winclosed(object sender, EventArgs e) => _closed?.Invoke(this, new EventArgs());

        private void form_loaded(object sender, RoutedEventArgs e)
        {
            // The callback passed with 500 moves focus to the password box only when the login box
            // holds non-blank text; a null Text counts as empty.
            UIHelper.SetTimeout(500, () =>
            {
                if ((txtLogin.Text ?? "").Trim() != "")
                {
                    txtPassword.Focus();
                }
            });

            if (System.Diagnostics.Debugger.IsAttached)
            {
                // With a debugger attached, the password box is pre-filled with a single
                // character.
                txtPassword.Password = "x";
            }
        }

        private void Image_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left mouse button to be pressed, which this handler's event
            // guarantees.
            DragMove();
        }

        private void winauth_Checked(object sender, RoutedEventArgs e)
        {
            // Checking saves and clears the password, unchecking restores it, and both then
            // recompute enablement.
            _pass = txtPassword.Password;
            txtPassword.Password = "";
            EnableDisable();
        }

        private void winauth_Unchecked(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = _pass;
            EnableDisable();
        }

        private void Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            EnableDisable();
        }

        private void EnableDisable()
        {
            ViewModelLoginDialog vm = DataContext as ViewModelLoginDialog;
            // Returns early when selection or check events fire before the view model is set.
            if (vm == null) return;

            winauth.IsEnabled = vm.SelectedItem.UseWindowsAuthEnabled;
            // Forcing the box checked raises winauth_Checked if it was unchecked. That clears the
            // password and calls back into this method once, and the second pass changes nothing.
            if (!winauth.IsEnabled) winauth.IsChecked = true;
            // Example: if PasswordEnabled and UseWindowsAuthEnabled are both false, the box is
            // disabled and checked, so the password box is disabled too.
            txtPassword.IsEnabled = vm.SelectedItem.PasswordEnabled || !winauth.IsChecked.GetValueOrDefault();
        }
    }
}
