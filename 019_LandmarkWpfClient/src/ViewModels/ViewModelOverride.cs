using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using System.Windows;
using Landmark.Wpf.Client.Views.Main;
using System.DirectoryServices.AccountManagement;

namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// ViewModelOverride
    /// 
    /// Creates an Override Requirement for certain indexing methods
    /// 
    /// IMPORTANT:
    /// You must User ViewModelOverride.GetOverride to use ViewModelOverride
    /// and ViewModelOverride.CurrentUserHasRightsOrCompletedOverride
    /// to test if you did the override
    /// </summary>
    class ViewModelOverride : ViewModelBase
    {        
        public long _preventUser;

        protected IMessageBoxService _messageBoxService = new MessageBoxService();

        #region Constructors
        public ViewModelOverride(string overrideFriendlyText, string rightName, long orderId, long preventUser = 0):base(false)
        {
            _preventUser = preventUser;
            FriendlyText = overrideFriendlyText;

            // NOTE: this is the first initializer of this dialog.  This text may get changed
            // but if it does not needs to be 'Override XXXX', we default it to this when the window
            // gets initialized.
            if (FriendlyText == null || FriendlyText.Trim().Length == 0)
                FriendlyText = "Override Type Here";

            RightToOverride = Main.Rights.FirstOrDefault(x => x.RightName.ToLower().Trim() == rightName.ToLower().Trim());
            OrderId = orderId;
        }
        #endregion

        #region Properties
        public long OrderId { get; set; }

        public static long LastOverrideUserId { get; set; }
        #endregion

        #region Static Methods

        /// <summary>
        /// Current User Has Rights Or Completed Override
        /// 
        /// When Override is required, you want to this function
        /// this lets the user know if the current logged in user has the right to do this
        /// or if an override was done in the past.
        /// </summary>
        /// <param name="overrideFriendlyText">The Override Text that appears in the box where you enter the reason</param>
        /// <param name="rightName">The Name of the right, pulled from the database</param>
        /// <param name="orderId">Order ID needs to be here because it is required in the database</param>
        /// <returns>True it </returns>
        public static bool CurrentUserHasRightsOrCompletedOverride(string overrideFriendlyText, string rightName, long orderId, long preventUser = 0)
        {
            bool ret = false;
                     
            if (Main.DoesHavePermission(rightName, Main.Instance().CurrentLoggedInUserID()) && (preventUser == 0 || preventUser != Main.Instance().CurrentLoggedInUserID()))
            {
                ret = true;
            }
            else
            {
                ret = GetOverride(overrideFriendlyText, rightName, orderId, preventUser);                
            }

            return ret;
        }

        /// <summary>
        /// GetOverride
        /// 
        /// This brings up the override window, and lets the user to input their override data
        /// they have to be a member of the right so it is verified, once the verification works,
        /// the box let's them put in the reason code, and it creates the override information
        /// </summary>
        /// <param name="overrideFriendlyText">The Override Text that appears in the box where you enter the reason</param>
        /// <param name="rightName">The Name of the right, pulled from the database</param>
        /// <param name="orderId">Order ID needs to be here because it is required in the database</param>
        public static bool GetOverride(string overrideFriendlyText, string rightName, long orderId = 0, long preventUser = 0)
        {
            bool answer = false;
            User currentUser = null;
                       

            // this does the actual check of the human who is trying to do this operation
            if (Main.DoesHavePermission(rightName, Main.Instance().CurrentLoggedInUserID()))
            {
                currentUser = Main.Users.FirstOrDefault(x => x.Id == Main.Instance().CurrentLoggedInUserID());
            }


            // passes the friendly text in from where this is called
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.OverrideDialog);
            

            // This is passed in the ViewWrapper as ViewModel
            ViewModelOverride model_override = new ViewModelOverride(overrideFriendlyText, rightName, orderId, preventUser);

            if (currentUser != null)
            {
                model_override.Login = currentUser.UserName;
                model_override.Loading = true;
                model_override.Loading = false;
            }
            // passes the view window back to actual ViewModelWrapper
            model_override.RequestClose += new Action(() =>
            {
                view.DialogResult = true;
                view.Close();
            });


            // Display the ModalDialog, show it is ShowDialog Style
            model_override._modalDialogService.ShowDialog<ViewModelOverride>(view, model_override,
                p =>
                {
                    if (view.DialogResult.HasValue)
                    {
                        answer = p.Result;
                    }
                    else
                    {
                        answer = false;
                    }
               }
            );

            return answer;
            
        }
        #endregion

        #region Accessors
        private string _freindlyText = "Override";
        public string FriendlyText
        {
            get { return _freindlyText; }
            set
            {
                _freindlyText = value;
                RaisePropertyChanged(() => FriendlyText);
            }
        }


        public string OverrideReason { get; set; }

        public string OverrideReasonCombo { get; set; }

        private Landmark.Domain.MainModule.Entities.Right RightToOverride { get; set; }

        private bool _canOverride = false;
        public bool CanOverride 
        {
            get { return _canOverride; }
            set
            {
                _canOverride = value;
                RaisePropertyChanged(() => CanOverride);
            }
        }
       
        private string _login = "";
        public string Login 
        {
            get { return _login; }
            set
            {
                _login = value;
                RaisePropertyChanged(() => Login);

                ObtainInputUser();
            }
        }
        

        private string _password = "";
        public string Password 
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);

                ObtainInputUser();
            }
        }

        private Landmark.Domain.MainModule.Entities.User _inputUser = null;

        public Landmark.Domain.MainModule.Entities.User InputUser
        {
            get { return _inputUser; }
            set { _inputUser = value;  CheckCredentials(); }
        }


        private bool _windowsAuthentication = false;
        public bool WindowsAuthentication
        {
            get { return _windowsAuthentication; }
            set { _windowsAuthentication = value;
                RaisePropertyChanged(() => WindowsAuthentication);
            }
        }
        #endregion
        #region Functions

        public bool Loading = false;
        private void ObtainInputUser()
        {
            InputUser = null;

            if (Login.Trim().Length > 0 && Password.Trim().Length > 0)
            {
                if (WindowsAuthentication == true)
                {
                    var user =
                            Main.Users.FirstOrDefault(t => t.UserName.CompareValue() == this.Login.CompareValue());

                    if (user == null || user.Id == 0)
                    {
                        if (Loading == false)
                            _messageBoxService.Show("Invalid User/Password", "Login Failed", OverrideViewDialog.GetInstance());
                    }
                    else
                    {
                        if (user.Active == true)
                        {
                            bool bValidCredentials = false;
                            using (PrincipalContext principalContext = new PrincipalContext(ContextType.Domain))
                            {
                                bValidCredentials =
                                    principalContext.ValidateCredentials(this.Login,
                                                                         this.Password,
                                                                         ContextOptions.Negotiate);
                            }

                            if (bValidCredentials == false)
                            {
                                if (Loading == false)
                                    _messageBoxService.Show("Invalid User / Password", "Login Failed", OverrideViewDialog.GetInstance());
                            }
                            else
                                InputUser = user;
                        }
                        else
                        {
                            if (Loading == false)
                                _messageBoxService.Show("User Not Active", "Login Failed", OverrideViewDialog.GetInstance());
                        }

                    }
                }
                else
                {

                    using (GetUserAttempt attempt = Main.Instance().RightService.GetUserByLoginAndPassword(Login, Password))
                    {
                        if (!attempt.Success)
                        {
                            if (Loading == false)
                                _messageBoxService.Show(attempt.FailureReason, "Login Failed", OverrideViewDialog.GetInstance());
                        }
                        else
                            InputUser = attempt.User;
                    }                
                }
            }
        }

        private void CheckCredentials()
        {
            if (InputUser != null && RightToOverride != null)
            {
                if (Main.DoesHavePermission(RightToOverride.RightName, InputUser.Id) && (_preventUser == 0 || _preventUser != InputUser.Id))
                {
                    CanOverride = true;
                }
                else
                {
                    CanOverride = false;
                    if (_preventUser != 0)
                        if (_preventUser == InputUser.Id)
                        {
                            _messageBoxService.Show(
                                "Same User cannot perform this action, please ask a supervisor to override this.",
                                "Same User Check", OverrideViewDialog.GetInstance());

                            CanOverride = false;
                        }
                }
            }
            else
                CanOverride = false;
        }
               
        #endregion
        #region ComboBoxies
        public bool ComboListVisible
        {
            get
            {
                return (Reasons != null && Reasons.Count > 0);
            }
        }

        public bool TextBoxVisible
        {
            get { return !ComboListVisible; }
        }

        private LookupListRetriever _lookupListsRetriever;
        public LookupListRetriever LookupListRetriever
        {
            get
            {
                if (_lookupListsRetriever == null)
                {
                    _lookupListsRetriever = new LookupListRetriever(Main.LookupLists);
                }
                return _lookupListsRetriever;
            }
        }

        private string _listName = "";
        private string ListName
        {
            get
            {
                if (_listName == "")
                {
                    if (Main.LookupLists.Count(t => t.ListName.NullSafeTrimToLower() == ("Override_" + RightToOverride?.RightName).NullSafeTrimToLower()) > 0)
                        _listName = "Override_" + RightToOverride.RightName;
                    else
                        _listName = "Override";
                }
                return _listName;
            }
        }

        public List<string> Reasons
        {
            get
            {
                return LookupListRetriever.GetActiveComboItems(ListName);
            }
        }
        #endregion

        #region Command
        public void Override()
        {
            if (InputUser == null)
                return;

            try
            {
                Override o = new Override();
                o.OverrideByUserId = InputUser.Id;
                o.OverrideType = RightToOverride.RightName;       

                if (StringExtensions.IsEmpty(OverrideReasonCombo) == false)
                    o.OverrideReason = OverrideReasonCombo + ": " + OverrideReason;
                else
                    o.OverrideReason = OverrideReason;

                o.OrderId = OrderId;

                Main.Instance().RightService.SaveOverride(o);
                LastOverrideUserId = o.OverrideByUserId.GetValueOrDefault();

                TraceLogging.LogInfo("Override: " + o.OverrideType + " Reason=" + o.OverrideReason);

                _result = true;
            }
            catch
            {
                _result = false;
                throw;
            }

        }
        #endregion

        #region EventAggregatorCommands
        public event Action RequestClose;
        #endregion


        #region IModalDialog

        private bool _result = false;
        public bool Result
        {
            get
            {
                return _result;
            }
        }
        #endregion

    }
}
