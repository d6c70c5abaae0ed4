/*
 * Modal dialog that collects an override reason and a login/password, checks them against the
 * configured override requirement, and asks a ViewModelOverride in DataContext to perform the
 * override. Checking runs in Submit, reached from the Override button or the Return key; Return
 * first copies the password box into the view model so Submit sees it. Cancel and Escape close
 * with DialogResult false. The IModalWindow members forward to the underlying Window so callers
 * can drive the dialog through that interface, and the last constructed instance is kept in a
 * static field for GetInstance.
 */
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModels;
using System;
using System.Windows;
using System.Windows.Input;
using WindowsAuthenticateType = Landmark.Domain.MainModule.Entities.Business.LandmarkConnection.WindowsAuthenticateMethod;

namespace Landmark.Wpf.Client.Views.Main
{
    public partial class OverrideViewDialog : Window, IModalWindow
    {
        /// <summary>
        /// Set by Password_Changed and cleared once the password is copied, so the view model's
        /// Password is only overwritten when the box was edited since the last copy.
        /// </summary>
        bool PasswordChanged = false;
        /// <summary>
        /// Holds the most recently constructed dialog; each new instance replaces it, and
        /// GetInstance returns it.
        /// </summary>
        static OverrideViewDialog _this;
        public OverrideViewDialog()
        {
            _this = this;
            InitializeComponent();
        }

        public static OverrideViewDialog GetInstance()
        {
            return _this;
        }


        #region IModalWindow

        bool? IModalWindow.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        event EventHandler _closed;
        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        void IModalWindow.Show()
        {
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void IModalWindow.Close()
        {
            Close();
        }

        #endregion IModalWindow

        /// <summary>
        /// Relays the window's close to whatever was attached through IModalWindow.Closed.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        private void btnOverride_Click(object sender, RoutedEventArgs e)
        {
            Submit();
        }

        private void Submit()
        {
            // Submit is also reached from the Return key, which bypasses the button, so a disabled
            // button must block keyboard submission too.
            if (!btnOverride.IsEnabled) return;

            ViewModelOverride overrideViewModel = DataContext as ViewModelOverride;
            if (overrideViewModel != null)
            {
                // Each case checks only the reason fields; a failed check shows a message and
                // returns with the dialog still open. For example, with requirement 2, the combo
                // list visible and both reason fields empty, the user sees "Please enter a reason
                // or pick from the list".
                switch (OverrideRequirement)
                {
                    case 1: //Reason From List
                        if (overrideViewModel.ComboListVisible && overrideViewModel.OverrideReasonCombo.IsEmpty())
                        {
                            new MessageBoxService().Show("Please pick a reason from the list", "No Reason Picked From List");
                            return;
                        }
                        if (!overrideViewModel.ComboListVisible && overrideViewModel.OverrideReason.IsEmpty())
                        {
                            new MessageBoxService().Show("Please enter a reason", "No Reason Entered");
                            return;
                        }
                        break;
                    case 2: //Reason From List With Free Entry

                        if (overrideViewModel.OverrideReason.IsEmpty() && overrideViewModel.OverrideReasonCombo.IsEmpty())
                        {
                            if (overrideViewModel.ComboListVisible)
                                new MessageBoxService().Show("Please enter a reason or pick from the list", "No Reason Entered");
                            else
                                new MessageBoxService().Show("Please enter a reason", "No Reason Entered");
                            return;
                        }
                        break;
                    // Requires both: a list pick when the list is visible, and a typed reason
                    // whether or not the list is shown.
                    case 3:
                        if (overrideViewModel.ComboListVisible && overrideViewModel.OverrideReasonCombo.IsEmpty())
                        {
                            new MessageBoxService().Show("Please pick a reason from the list", "No Reason Picked From List");
                            return;
                        }
                        if (overrideViewModel.OverrideReason.IsEmpty())
                        {
                            new MessageBoxService().Show("Please enter a reason", "No Reason Entered");
                            return;
                        }
                        break;
                    // Any other setting value needs only a typed reason; the list is ignored.
                    default:
                        if (overrideViewModel.OverrideReason.IsEmpty())
                        {
                            new MessageBoxService().Show("Please enter a reason", "No Reason Entered");
                            return;
                        }
                        break;

                }

                // Credentials are checked after the reason, so a missing reason is reported first;
                // Override runs only when both pass, and the window then closes.
                if (overrideViewModel.InputUser == null)
                {
                    new MessageBoxService().Show("Please enter a valid login/password", "Invalid Login/Password");
                    return;
                }
                overrideViewModel.Override();
            }
            overrideViewModel = null;
            // If DataContext is not a ViewModelOverride, no checks run and the window simply
            // closes.
            Close();
        }

        private int OverrideRequirement
        {
            get
            {
                return Landmark.Wpf.Client.Main.Instance().GetSettingValue.OverrideRequirement;
            }
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Copies a pending password edit into the view model before the checks; without
                // it, a password typed while focus is still in the box would not reach the view
                // model.
                Password_LostFocus(sender, e);
                Submit();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                DialogResult = false;
                Close();
            }
        }

        private void Image_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void form_loaded(object sender, RoutedEventArgs e)
        {
            if ((txtLogin.Text ?? "").Trim() != "")
                txtPassword.Focus();
            else
                txtLogin.Focus();

            // Windows authentication is pre-checked only when the active connection uses it and
            // reports a method other than None.
            if (GlobalConnectionSingleton.GetInstance().ActiveConnection.UseWindowsAuthentication)
            {
                if (GlobalConnectionSingleton.GetInstance().ActiveConnection.GetWindowsAuthenticateType() != WindowsAuthenticateType.None)
                    winauth.IsChecked = true;
            }

        }

        private void Password_Changed(object sender, EventArgs e)
        {
            PasswordChanged = true;
        }
        /// <summary>
        /// The password is copied on lost focus rather than on every keystroke; pressing Return
        /// also runs this before submitting.
        /// </summary>
        private void Password_LostFocus(object sender, EventArgs e)
        {
            if (PasswordChanged)
            {
                PasswordChanged = false;
                ViewModelOverride overrideViewModel = DataContext as ViewModelOverride;
                if (overrideViewModel != null)
                    overrideViewModel.Password = txtPassword.Password;

                overrideViewModel = null;
            }
        }
    }
}
