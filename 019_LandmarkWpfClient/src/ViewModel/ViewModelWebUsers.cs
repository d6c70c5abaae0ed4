/*
 * Drives the web-user administration screen. It shows a grid of WebUser records filled by name or
 * email search, and a selected CurrentItem that is saved whenever the selection changes and before
 * add, search, clear, duplicate or back. Saving goes through ChangeWebUser. On a duplicate-key
 * failure it either deletes a just-created user or deactivates an existing one under a placeholder
 * email, and then a master account's fields are copied to its sub-accounts. Assigning WebUsers
 * rebuilds MasterWebUsers, and that setter clears CurrentItem, so replacing the list saves the
 * selected user first. A NavigateAwaySave event also triggers a save while WebUsersView is the
 * workspace.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.ViewModel
{
    public class ViewModelWebUsers : ViewModelBase
    {

        private readonly Telerik.Windows.Controls.DelegateCommand _rowEditComplete;

        #region Constructor ------------------------------------------------------------------------

        /// <summary>
        /// Several methods write this field directly to change the selection without triggering the
        /// save in the CurrentItem setter.
        /// </summary>
        private WebUser _currentItem = null;
        public ViewModelWebUsers()
            : base(false)
        {
            // The command is created only outside design mode; in the designer RowEditComplete
            // returns null.
            if (!NavigationController.IsInDesignMode)
                _rowEditComplete = new Telerik.Windows.Controls.DelegateCommand(RowEditCompleteCommand);

            // The subscription stays in place until UnSubscribeToEvents is called.
            SubscribeToEvents();
        }
        public void SubscribeToEvents()
        {
            GetEvent<NavigateAwaySave>().Subscribe(NavigateSave);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<NavigateAwaySave>().Unsubscribe(NavigateSave);
        }

        public ICommand ShowAuditCommand
        {
            get { return new DelegateCommand(ShowAudit); }
        }

        private void ShowAudit()
        {
            // Only saved users (positive Id) are audited. The dictionary key is the runtime type
            // name, and the value holds just that user's Id, so a user with Id 42 yields one entry
            // whose list is [42].
            if ((CurrentItem != null) && (CurrentItem.Id > 0))
            {
                Dictionary<string, List<long>> auditPair = new Dictionary<string, List<long>>
                {
                    {CurrentItem.GetType().Name, new List<long>{CurrentItem.Id}}
                };
                NavigationController.ShowAuditWindow(auditPair, "Audits");
            }
        }

        public void NavigateSave(bool value)
        {
            // Saves only when the active workspace view is WebUsersView, so a NavigateAwaySave
            // raised while another screen is shown does nothing here.
            if (NavigationController.workspaceView is WebUsersView)
            {
                SaveCurrentItem(true);
            }
        }

        #endregion

        /// <summary>
        /// Saves the row the user just finished editing. Duplicate-email handling in ChangeWebUser
        /// applies here too, so the row may be deleted or deactivated.
        /// </summary>
        private void RowEditCompleteCommand(object parameter)
        {
            ChangeWebUser((WebUser)parameter);
        }

        public ICommand RowDoubleClick
        {
            get { return new Telerik.Windows.Controls.DelegateCommand(RowDoubleClickAction); }
        }

        public void RowDoubleClickAction(object paramter)
        {
        }

        public ICommand ChangePasswordCommand
        {
            get { return new DelegateCommand(ChangePassword); }
        }

        private void ChangePassword()
        {
            // Reads the backing field directly and passes the selected user's Id and true to the
            // password dialog.
            if (_currentItem == null)
                adr.Show("WebUser Not Selected.", "Nothing Selected");
            else
                ViewModelChangePasswordWebUser.ChangeUserPassword(_currentItem.Id, true);
        }

        #region Service Methods -----------------------------------------------------------------

        public WebUser ChangeWebUser(WebUser WebUser)
        {
            try
            {
                return Main<WebUser>.Change(WebUser);
            }
            catch (Exception ex)
            {
                // Duplicates are detected by finding "duplicate key" in the lower-cased exception
                // text, which includes inner exceptions. Any other failure is rethrown unchanged.
                if (ex.ToString().NullSafeTrimToLower().Contains("duplicate key"))
                {
                    // A user created by AddNewItem carries NewlyAdded. It is deleted from the
                    // store, deselected through the field and dropped from the grid. The null
                    // return tells SaveCurrentItem to stop.
                    if (WebUser.NewlyAdded)
                    {
                        adr.Show("Email address is already in use: removing duplicate.", "Duplicate Email");
                        Main<WebUser>.Delete(WebUser);
                        _currentItem = null;
                        WebUsers.Remove(WebUser);
                        return null;
                    }
                    else
                    {
                        // An existing user keeps its record but gets a placeholder email built
                        // from its Id, e.g. Id 42 gives "new WebUser 42", and is made inactive
                        // before a second save. An exception from that retry is not caught here.
                        adr.Show("Email address is already in use: resetting email and changing to in-active.", "Duplicate Email");
                        WebUser.Email = "new WebUser " + WebUser.Id.ToString();
                        WebUser.Active = false;
                        return Main<WebUser>.Change(WebUser);
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        public override void SaveCurrentItem(bool save = true)
        {
            // Passing false skips saving, and with no selection there is nothing to save.
            if (!save) return;

            if (CurrentItem == null) return;

            // ChangeWebUser may delete the user and return null; sub-accounts are updated only
            // when a user comes back.
            WebUser user = ChangeWebUser(CurrentItem);

            if (user != null)
            {
                // The result goes to the field, not the property, so the setter's own save does
                // not run again and the selection is not re-announced.
                _currentItem = user;
                // here we save web users dependent data
                SaveSubAccountsDependentData(CurrentItem);
            }
        }

        private void SaveSubAccountsDependentData(WebUser WebUserParent)
        {
            // Only a user with no master (MasterAccountId null or 0) counts as a master. Its
            // account-level fields are pushed to every sub-account id the order service returns,
            // skipping the master's own id.
            if (WebUserParent.MasterAccountId == null || WebUserParent.MasterAccountId == 0)
            {
                List<long> allSubAccountsIds = Main.Instance().OrderService.GetWebAccountUsersIds(WebUserParent.Id);
                foreach (var id in allSubAccountsIds.Where(m => m != WebUserParent.Id))
                {
                    // Each sub-account is reloaded and saved on its own through ChangeWebUser, so
                    // a duplicate-key conflict on one gets the same handling as a direct edit.
                    WebUser record = Main<WebUser>.GetById(id);
                    record.Active = WebUserParent.Active;
                    record.AgentId = WebUserParent.AgentId;
                    record.AddressLine1 = WebUserParent.AddressLine1;
                    record.AddressLine2 = WebUserParent.AddressLine2;
                    record.City = WebUserParent.City;
                    record.State = WebUserParent.State;
                    record.CompanyName = WebUserParent.CompanyName;
                    record.Country = WebUserParent.Country;
                    record.PhoneNumber = WebUserParent.PhoneNumber;
                    record.ZipCode = WebUserParent.ZipCode;
                    record = ChangeWebUser(record);
                }
            }
        }

        #endregion Service Methods --------------------------------------------------------------
        private ObservableCollection<string> _states;
        public ObservableCollection<string> States
        {
            get
            {
                // The fixed list of two-letter codes for the state picker is built once, on first
                // read. The setter raises no change notification.
                if (_states == null)
                {
                    _states = new ObservableCollection<string>();
                    _states.Add("AL");
                    _states.Add("AK");
                    _states.Add("AZ");
                    _states.Add("AR");
                    _states.Add("CA");
                    _states.Add("CO");
                    _states.Add("CT");
                    _states.Add("DE");
                    _states.Add("FL");
                    _states.Add("GA");
                    _states.Add("HI");
                    _states.Add("ID");
                    _states.Add("IL");
                    _states.Add("IN");
                    _states.Add("IA");
                    _states.Add("KS");
                    _states.Add("KY");
                    _states.Add("LA");
                    _states.Add("ME");
                    _states.Add("MD");
                    _states.Add("MA");
                    _states.Add("MI");
                    _states.Add("MN");
                    _states.Add("MS");
                    _states.Add("MO");
                    _states.Add("MT");
                    _states.Add("NE");
                    _states.Add("NV");
                    _states.Add("NH");
                    _states.Add("NJ");
                    _states.Add("NM");
                    _states.Add("NY");
                    _states.Add("NC");
                    _states.Add("ND");
                    _states.Add("OH");
                    _states.Add("OK");
                    _states.Add("OR");
                    _states.Add("PA");
                    _states.Add("RI");
                    _states.Add("SC");
                    _states.Add("SD");
                    _states.Add("TN");
                    _states.Add("TX");
                    _states.Add("UT");
                    _states.Add("VT");
                    _states.Add("VA");
                    _states.Add("WA");
                    _states.Add("WV");
                    _states.Add("WI");
                    _states.Add("WY");
                }
                return _states;
            }
            set
            {
                _states = value;
            }
        }

        public ICommand ClearCommand
        {
            get { return new DelegateCommand(Clear); }
        }

        void Clear()
        {
            // The save comes before the reset. Setting WebUsers to null also nulls MasterWebUsers
            // and the selection, and the next read of WebUsers returns a fresh empty collection.
            SaveCurrentItem(true);
            WebUsers = null;
        }

        public ICommand SearchCommand
        {
            get { return new DelegateCommand(Search); }
        }

        void Search()
        {
            // The current edit is saved before the prompt opens; the search itself runs in
            // OnPromptClosed after the dialog closes.
            SaveCurrentItem(true);
            DialogParameters dp = new DialogParameters
            {
                Content = "Enter name or email",
                Closed = OnPromptClosed,
                Owner = System.Windows.Application.Current.MainWindow,
                Theme = new Expression_DarkTheme(),
            };
            RadWindow.Prompt(dp);
        }

        private void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            // Blank or whitespace input is ignored. Otherwise the order service's results, sorted
            // by last name, are merged into the current list rather than replacing it.
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                string strText = "";
                strText = e.PromptResult.NullSafeTrim();
                if (!strText.IsEmpty())
                {
                    AddWebUsers(new ObservableCollection<WebUser>(Main.Instance().OrderService.GetBySearchText(strText).OrderBy(t => t.LastName)));
                }
            }
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(AddNewItem); }
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        void Delete()
        {
            // The Delete command only reports that deletion is not permitted and removes no
            // record.
            adr.Show("Deleting Web Users Not Permitted","Cannot Delete");
        }

        public ICommand BackCommand
        {
            get { return new SimpleDelegateCommand(GoBack); }
        }

        public void GoBack()
        {
            SaveCurrentItem(true);
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.AdministrationView");
        }

        public override void DeleteCurrentItem()
        {
            if (CurrentItem != null)
            {
                string message = "Are you sure you want to delete: " + CurrentItem.ToString() + " ?";
                string caption = "Confirm Delete";

                // Nothing happens unless the user confirms with OK. DeleteWebUser then removes the
                // user from the store and the grid and clears the selection.
                if (adr.Show(message, caption, GenericMessageBoxButton.OkCancel) == GenericMessageBoxResult.Ok)
                {
                    DeleteWebUser(CurrentItem);
                    RaisePropertyChanged(() => WebUsers);
                }
            }
        }

        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }

        void Duplicate()
        {
            // The check repeats after saving, because saving can delete a newly added user with a
            // duplicate email and null the selection.
            if (CurrentItem == null) return;
            SaveCurrentItem(true);
            if (CurrentItem == null) return;
            WebUser newWebUser = CurrentItem.CopyWithoutIDs();
            // "Copy" is appended to both values, e.g. "agent1" becomes "agent1Copy". If the email
            // still clashes, the duplicate-key error is reported and the copy is not added.
            newWebUser.UserName = newWebUser.UserName + "Copy";
            newWebUser.Email = newWebUser.Email + "Copy";
            try
            {
                newWebUser = AddWebUser(newWebUser);
            }
            catch (Exception ex)
            {
                if (!ex.ToString().NullSafeTrimToLower().Contains("duplicate key"))
                    throw;
                adr.Show("Email address is already in use.", "Duplicate Email");
                return;
            }
            WebUsers.Add(newWebUser);
            // Selecting the copy goes through the setter, which saves the previous item first.
            CurrentItem = newWebUser;

            RaisePropertyChanged(() => WebUsers);
        }

        public override void AddNewItem()
        {
            SaveCurrentItem(true);
            // here is how to create an empty new
            WebUser var = WebUser.CreateNew();
            // NewlyAdded makes ChangeWebUser delete this record, rather than deactivate it, if its
            // email later turns out to be taken.
            var.NewlyAdded = true;
            Random randomGen = new Random(DateTime.Now.Millisecond);
            // Next excludes its upper bound, so the placeholder is e.g. "new WebUser 4821" with a
            // number from 1000 to 9998.
            var.Email = "new WebUser " + randomGen.Next(1000, 9999).ToString();
            // The record is stored at once, and the entity the store returns, not the local one,
            // is added to the grid and selected.
            var = AddWebUser(var);

            WebUsers.Add(var);
            CurrentItem = var;

            RaisePropertyChanged(() => WebUsers);
        }

        public WebUser AddWebUser(WebUser WebUser)
        {
            return Main<WebUser>.Add(WebUser);
        }

        public void DeleteWebUser(WebUser WebUser)
        {
            // The selection is cleared through the field so the setter does not try to save the
            // user just deleted; the grid row is removed last.
            Main<WebUser>.Delete(WebUser);
            _currentItem = null;
            WebUsers.Remove(WebUser);
        }

        public bool CanEdit
        {
            get
            {
                // The CurrentItem setter raises a notification for this property whenever the
                // selection changes.
                return (CurrentItem != null);
            }
        }

        public ICommand RowEditComplete
        {
            get
            {
                return _rowEditComplete;
            }
        }

        public WebUser CurrentItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                // The outgoing selection is saved before the switch, so every selection change,
                // including setting null as MasterWebUsers does, is a save point.
                SaveCurrentItem(true);
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
                RaisePropertyChanged(() => CanEdit);
            }
        }

        private ObservableCollection<Agent> _Agents;
        public ObservableCollection<Agent> Agents
        {
            get
            {
                if (_Agents == null)
                {
                    // Built once, on first read, from Main.Agents ordered by agent name.
                    _Agents = new ObservableCollection<Agent>(Main.Agents.OrderBy(x => x.AgentName));
                }
                return _Agents;
            }
            set
            {
                _Agents = value;
                RaisePropertyChanged(() => Agents);
            }
        }

        private ObservableCollection<WebUser> _WebUsers;
        public ObservableCollection<WebUser> WebUsers
        {
            get
            {
                if (_WebUsers == null)
                {
                    // Never returns null: after Clear the field is null, so a new empty collection
                    // is created here without a notification.
                    _WebUsers = new ObservableCollection<WebUser>();
                }
                return _WebUsers;
            }
            set
            {
                // LoadMasters runs before the field is replaced. It assigns MasterWebUsers, whose
                // setter clears CurrentItem, so the selected user is saved while the old list is
                // still in place.
                LoadMasters(value);
                _WebUsers = value;
                RaisePropertyChanged(() => WebUsers);
            }
        }

        private void AddWebUsers(ObservableCollection<WebUser> users)
        {
            // The existing collection is changed in place and then reassigned, so the setter still
            // rebuilds the masters and clears the selection.
            ObservableCollection<WebUser> existingUsers = _WebUsers;
            if (existingUsers == null)
                existingUsers = new ObservableCollection<WebUser>();
            foreach (WebUser webuser in users.OrderBy(t => t.LastName))
            {
                if (!WebuserExists(existingUsers, webuser.Id))
                    existingUsers.Add(webuser);
            }
            this.WebUsers = existingUsers;
        }

        private bool WebuserExists(ObservableCollection<WebUser> users, long id)
        {
            // Id 0 counts as present, so unsaved records are never merged in; other ids are
            // matched by a linear scan.
            if (id == 0)
                return true;
            foreach (var user in users)
            {
                if (user.Id == id)
                    return true;
            }
            return false;
        }

        private void LoadMasters(ObservableCollection<WebUser> source)
        {
            if (source == null)
            {
                MasterWebUsers = null;
            }
            else
            {
                ObservableCollection<WebUser> masters = new ObservableCollection<WebUser>();
                foreach (var item in source)
                {
                    // Each user's master, if MasterAccountId is set and the store finds it, and
                    // then the user itself are fetched again by Id and added once each. For
                    // example, users 5 (no master) and 7 (master 5) yield 5 and 7, later sorted by
                    // email.
                    if (!MasterExists(masters, item.MasterAccountId.GetValueOrDefault(0)))
                        if (Main<WebUser>.GetById(item.MasterAccountId.GetValueOrDefault(0)) != null)
                            masters.Add(Main<WebUser>.GetById(item.MasterAccountId.GetValueOrDefault(0)));
                    if (!MasterExists(masters, item.Id))
                        if (Main<WebUser>.GetById(item.Id) != null)
                            masters.Add(Main<WebUser>.GetById(item.Id));
                }
                // The list is ordered by Email and assigned through the property, which clears the
                // selection.
                MasterWebUsers = new ObservableCollection<WebUser>(masters.ToList().OrderBy(t => t.Email));
            }
        }

        private bool MasterExists(ObservableCollection<WebUser> masters, long id)
        {
            // Id 0 stands for no master; treating it as present skips a store lookup for it.
            if (id == 0)
                return true;
            foreach (var master in masters)
            {
                if (master.Id == id)
                    return true;
            }
            return false;
        }

        private ObservableCollection<WebUser> _MasterWebUsers;
        public ObservableCollection<WebUser> MasterWebUsers
        {
            get
            {
                return _MasterWebUsers;
            }
            set
            {
                // Clearing the selection first saves the selected user before the master list
                // changes.
                CurrentItem = null;
                _MasterWebUsers = value;
                RaisePropertyChanged(() => MasterWebUsers);
            }
        }
    }
}
