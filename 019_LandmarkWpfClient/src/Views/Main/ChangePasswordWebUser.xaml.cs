/*
 * Password-change dialog for web users that implements IModalWindow by forwarding to the Window,
 * so callers can bind a ViewModelChangePasswordWebUser, show it modally and listen for Closed. The
 * passwords typed into the three boxes go to the view model's ChangeThePassword, and the window
 * closes only on a true result. Enter reuses the Override button handler, so both paths close the
 * same way. Escape and Cancel close with DialogResult false. When the window loads, admin mode
 * starts at the new password field. NewPassword is updated from the new-password box when focus
 * leaves it after an edit.
 */
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModels;
using System;
using System.Security;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for ChangePasswordWebUser.xaml
    /// </summary>
    public partial class ChangePasswordWebUser : Window, IModalWindow
    {
        /// <summary>
        /// Subscribers added through IModalWindow.Closed; winclosed raises them.
        /// </summary>
        private EventHandler _closed;
        /// <summary>
        /// Marks an unsaved edit to the new password so that losing focus writes NewPassword only
        /// once per change.
        /// </summary>
        private bool PasswordChanged = false;

        public ChangePasswordWebUser()
        {
            InitializeComponent();
        }

        System.Nullable<bool> IModalWindow.DialogResult
        {
            get
            {
                return this.DialogResult;
            }
            set
            {
                this.DialogResult = value;
            }
        }

        event EventHandler IModalWindow.Closed
        {
            add
            {
                this._closed += value;
            }
            remove
            {
                this._closed -= value;
            }
        }

        /// <summary>
        /// Blocks the caller until the dialog closes, since it uses ShowDialog.
        /// </summary>
        void IModalWindow.Show()
        {
            this.ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get
            {
                return this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        void IModalWindow.Close()
        {
            this.Close();
        }

        /// <summary>
        /// Calls _closed without a null check, so IModalWindow.Closed needs a subscriber by the
        /// time the window closes.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        /// <summary>
        /// A false result keeps the dialog open for correction. A true result closes it without
        /// setting DialogResult, so ShowDialog reports false.
        /// </summary>
        private void btnOverride_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as ViewModelChangePasswordWebUser;

            if (viewModel.ChangeThePassword(txtPasswordold.Password, txtPassword.Password, txtPasswordconfirm.Password))
            {
                this.Close();  
            }


        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Enter behaves like the OK button and closes only when ChangeThePassword accepts the
        /// passwords.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // Delegating here keeps the Enter and click paths identical, including leaving
                // DialogResult unset on success.
                btnOverride_Click(sender, e);
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.DialogResult = false;
                Close();
            }

        }

        private void Image_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Expects a ViewModelChangePasswordWebUser as DataContext; any other type makes the cast
        /// yield null.
        /// </summary>
        private void form_loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as ViewModelChangePasswordWebUser;
            if (viewModel.AdminMode)
                txtPassword.Focus();
            else
                txtPasswordold.Focus();
        }

        private void Password_Changed(object sender, EventArgs e)
        {
            PasswordChanged = true;
        }
        /// <summary>
        /// Clearing the flag before the null check means a missed push is not retried on the next
        /// lost focus.
        /// </summary>
        private void Password_LostFocus(object sender, EventArgs e)
        {
            if (PasswordChanged)
            {
                PasswordChanged = false;
                var viewModel = this.DataContext as ViewModelChangePasswordWebUser;
                if (viewModel != null)
                    viewModel.NewPassword = txtPassword.Password;
            }
        }
    }
}
