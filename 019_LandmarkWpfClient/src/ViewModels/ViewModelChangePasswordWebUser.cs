/*
 * Runs the same password-change dialog for a WebUser, which is identified by e-mail address
 * instead of user name. ChangeUserPassword loads the WebUser by id, fills the view model with its
 * Email and entity, and accepts the dialog when RequestClose is raised. ChangeThePassword looks
 * the account up by e-mail through the right service. Outside admin mode it checks the old
 * password either by direct text comparison or with PasswordHash.ValidatePassword, depending on
 * PasswordSalt. It then applies the same new-password checks as the User version and passes the
 * entity to Main<WebUser>.Change.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.ObjectBuilder2;
using System;
using System.Linq;

namespace Landmark.Wpf.Client.ViewModels
{
    internal class ViewModelChangePasswordWebUser : ViewModelBase
    {
        /// <summary>
        /// Static so the static ChangeUserPassword can report a missing user before any instance
        /// exists; every instance shares it.
        /// </summary>
        protected static IMessageBoxService _messageBoxService = new MessageBoxService(); // memebrr variable
        bool _adminMode = false;
        string _login = "";
        string _newpassword = "";
        string _oldpassword = "";
        string _confirmpassword = "";
        WebUser _inputUser = null;

        bool _result = false;
        public ViewModelChangePasswordWebUser(long userId, bool adminMode = false) : base(false)
        {
        }

        public static bool ChangeUserPassword(long userId, bool adminMode = false)
        {
            // Stays false unless the dialog callback reads Result after the window got a
            // DialogResult.
            var answer = false;
            WebUser user = null;
            user = Main<WebUser>.GetById(userId);
            if (user == null)
            {
                _messageBoxService.Show("User Not Found", "User Not Found");
                return false;
            }
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.ChangePasswordWebUser);
            var viewModel = new ViewModelChangePasswordWebUser(userId);
            viewModel.AdminMode = adminMode;
            viewModel.Id = userId;

            if (user != null)
            {
                viewModel.Login = user.Email;
                viewModel.InputUser = user;
            }
            // Raising RequestClose marks the dialog accepted and closes it; Result is read only
            // when DialogResult has a value.
            viewModel.RequestClose += () => { view.DialogResult = true; view.Close(); };
            viewModel._modalDialogService.ShowDialog(view, viewModel, (p) =>
            {
                if (view.DialogResult.HasValue)
                {
                    answer = p.Result;
                }
                else
                    answer = false;
            });
            return answer;
        }


        public bool AdminMode
        {
            get { return _adminMode; }
            set
            {
                _adminMode = value;
                RaisePropertyChanged(() => this.AdminMode);
                RaisePropertyChanged(() => this.NonAdminMode);
            }
        }
        /// <summary>
        /// Negation of AdminMode for bindings. The setter goes through AdminMode, so both
        /// notifications are raised.
        /// </summary>
        public bool NonAdminMode
        {
            get { return !AdminMode; }
            set
            {
                AdminMode = !value;
                RaisePropertyChanged(() => this.AdminMode);
                RaisePropertyChanged(() => this.NonAdminMode);
            }
        }

        public long Id { get; set; }


        public string Login
        {
            get { return _login; }
            set
            {
                _login = value;
                RaisePropertyChanged(() => this.Login);
            }
        }


        public string NewPassword
        {
            get { return _newpassword; }
            set
            {
                _newpassword = value;
                RaisePropertyChanged(() => this.NewPassword);
            }
        }


        public string OldPassword
        {
            get { return _oldpassword; }
            set
            {
                _oldpassword = value;
                RaisePropertyChanged(() => this.OldPassword);
            }
        }

        public string ConfirmPassword
        {
            get { return _confirmpassword; }
            set
            {
                _confirmpassword = value;
                RaisePropertyChanged(() => this.ConfirmPassword);
            }
        }

        public WebUser InputUser
        {
            get
            {
                return _inputUser;
            }

            set
            {
                _inputUser = value;
            }
        }

        // this method will check current password and then set the new password
        public bool ChangeThePassword(string oldpassword, string newpasword, string confirmpassword)
        {
            // The lookup uses the Login e-mail, not Id. An unknown address fails even in admin
            // mode, before any password check.
            var answer = Main.Instance().RightService.GetByEMail(this.Login);
            if (answer == null)
            {
                _messageBoxService.Show("Invalid Login", "Login Failed");
                return false;
            }

            // The else below pairs with the inner salt check, so admin mode skips both checks and
            // only a non-admin user is verified.
            if (!AdminMode)
                if (answer.PasswordSalt == 0)
                {
                    // With a salt of 0 the stored field is compared as text. A stored "abc  "
                    // trims to "abc" and matches a typed "abc", but a typed " abc" fails because
                    // the input is not trimmed. A null field counts as empty.
                    if ((answer.PasswordHash ?? "").Trim() != oldpassword)
                    {
                        _messageBoxService.Show("Old Password Incorrect", "Login Failed");
                        return false;
                    }
                }
                else
                {
                    // Any nonzero salt sends the typed value and the trimmed stored hash to
                    // PasswordHash.ValidatePassword.
                    if (!Infrastructure.CrossCutting.Utility.Serializer.Password.PasswordHash.ValidatePassword(oldpassword, answer.PasswordHash.NullSafeTrim()))
                    {
                        _messageBoxService.Show("Old Password Incorrect", "Login Failed");
                        return false;
                    }
                }

            // if success or admin mode , retrieve user and return success
            InputUser = answer;
            if (InputUser == null && AdminMode)
            {
                InputUser = Main<WebUser>.GetById(Id);
            }

            // check wheteher new and old password are entered correctly.
            if (newpasword == oldpassword)
            {
                _messageBoxService.Show("Password must be different from old password", "New Password Same as Old Passowrd");
                return false;
            }
            // The same-as-old check runs first, so an empty old password and an empty new password
            // are reported as identical rather than blank.
            if (newpasword.IsEmpty())
            {
                _messageBoxService.Show("Password cannot be blank", "Password Blank");
                return false;
            }
            if (newpasword != confirmpassword)
            {
                _messageBoxService.Show("New Password does not match Confirm Password", "Password Do Not Match");
                return false;
            }

            // everything is correct. set the password
            InputUser.ChangePassword(newpasword);
            // The entity changed above is passed to Main<WebUser>.Change, and the instance it
            // returns replaces InputUser.
            InputUser = Main<WebUser>.Change(InputUser);
            return true;

        }

        /// <summary>
        /// ChangeUserPassword subscribes to this to accept and close the dialog.
        /// </summary>
        public event System.Action RequestClose;

        //this is only property
        public bool Result
        {
            get
            {
                return _result;
            }
        }

    }
}
