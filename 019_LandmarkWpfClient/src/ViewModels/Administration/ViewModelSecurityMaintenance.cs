/*
 * Runs a three-tab security maintenance screen for users, roles and rights, and edits the
 * user-role and role-right links between them. The constructor caches active users, roles, rights
 * and both link tables once, and every list shown later is filled from these caches. The Users,
 * Roles and Rights collections change meaning by tab: the current tab's collection is the master
 * list, and the other two are cleared and refilled by the Selected* setters to show what the
 * selection is linked to. The Edit* commands open a checklist dialog, write added or removed link
 * rows through Main<T>, mirror each change in the cached link lists, then reselect to refresh the
 * details.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Resources;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    class ViewModelSecurityMaintenance : ViewModelBase, INotifyPropertyChanged
    {
        #region private variables
        /// <summary>
        /// Holds active users only, sorted by name, so inactive users never appear in any list or
        /// dialog and their link rows are never shown or changed here.
        /// </summary>
        List<User> _baseUsers;
        List<Role> _baseRoles;
        List<Right> _baseRights;
        /// <summary>
        /// The two link caches are kept in step with the store by the Edit methods, so the detail
        /// lists are rebuilt from them without requerying.
        /// </summary>
        List<UserRole> _baseUserRole;
        List<RoleRight> _baseRoleRight;
        /// <summary>
        /// The tabs are 0 for users, 1 for roles and 2 for rights, and each Selected* setter
        /// rebuilds detail lists only when this value matches its own tab.
        /// </summary>
        int _selectedTab = 0;
        SecurityMaintenanceParmas _parms;
        System.Collections.ObjectModel.ObservableCollection<User> _users;
        /// <summary>
        /// _lastUser, _lastRole and _lastRight keep the most recent non-null selection, so a tab
        /// switch or a finished edit can restore it after its list was cleared.
        /// </summary>
        User _lastUser;
        User _selectedUser;
        System.Collections.ObjectModel.ObservableCollection<User> _selectedUsers;
        /// <summary>
        /// Roles and Rights start empty and are filled only by a selection or a tab switch, while
        /// Users is built lazily from _baseUsers, so tab 0 has its master list before SelectedTab
        /// is ever set.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<Role> _roles = new System.Collections.ObjectModel.ObservableCollection<Role>();
        System.Collections.ObjectModel.ObservableCollection<Role> _selectedRoles;
        System.Collections.ObjectModel.ObservableCollection<Right> _selectedRights;
        System.Collections.ObjectModel.ObservableCollection<Right> _rights = new System.Collections.ObjectModel.ObservableCollection<Right>();
        Role _lastRole;
        Role _selectedRole;
        Right _lastRight;
        Right _selectedRight;
        #endregion

        /// <summary>
        /// Most properties raise this event directly, and the three Selected* collections notify
        /// through the base class's RaisePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region constructor
        public ViewModelSecurityMaintenance() : base(false)
        {
            // GetValueOrDefault treats a null Active flag as false, which leaves that user out.
            _baseUsers = Main.Users.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.UserName).ToList();
            _baseRoles = Main.Roles.OrderBy(t => t.RoleName).ToList();
            _baseRights = Main.Rights.OrderBy(t => t.RightName).ToList();
            _baseUserRole = Main<UserRole>.GetAll();
            _baseRoleRight = Main<RoleRight>.GetAll();
        }
        #endregion


        #region properties
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedTab"));

                // The tab being entered gets a fresh master collection from its cache, because the
                // other tabs' selection setters clear and refill that same collection as a detail
                // list. Restoring the last selection then refills the other two collections as
                // details, and if nothing was ever selected, null simply clears them.
                switch (_selectedTab)
                {
                    case 0:
                        Users = new System.Collections.ObjectModel.ObservableCollection<User>(_baseUsers);
                        SelectedUser = _lastUser;
                        break;
                    case 1:
                        Roles = new System.Collections.ObjectModel.ObservableCollection<Role>(_baseRoles);
                        SelectedRole = _lastRole;
                        break;
                    case 2:
                        Rights = new System.Collections.ObjectModel.ObservableCollection<Right>(_baseRights);
                        SelectedRight = _lastRight;
                        break;
                }
            }
        }

        /// <summary>
        /// Each read builds a new DelegateCommand, and both NoEdit commands only show a notice
        /// naming the tab where that edit is done.
        /// </summary>
        public ICommand NoEditUserCommand => new DelegateCommand(NoEditUser);

        void NoEditUser()
        {
            adr.Show("Select the Users Tab to Edit Users", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
        }

        public ICommand NoEditRightCommand => new DelegateCommand(NoEditRight);

        void NoEditRight()
        {
            adr.Show("Select the Rights Tab to Edit Rights", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
        }

        public ICommand EditUserRolesCommand => new DelegateCommand(EditUserRoles);

        /// <summary>
        /// Changes the selected user's roles through the shared checklist dialog by flagging every
        /// cached role that a link row joins to the user, letting the dialog edit those flags, and
        /// reconciling the flags against the link rows once the dialog reports a selection. For
        /// example, a user 5 linked to roles 1 and 3 who leaves roles 1 and 2 checked gains row
        /// (5,2), loses row (5,3) and keeps (5,1) untouched.
        /// </summary>
        void EditUserRoles()
        {
            if (SelectedUser == null)
            {
                adr.Show("Select a User to edit their Roles", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
                return;
            }
            var view = new Views.Administration.SelectItemsView();
            var parms = new SelectItemParmas();
            foreach (Role t in _baseRoles)
            {
                // The flags are reset first because they live on the shared cached Role objects
                // and would otherwise still hold the previous dialog's state.
                t.Selected = false;
                if (_baseUserRole.Any(q => q.RoleId == t.Id && SelectedUser.Id == q.UserId))
                {
                    t.Selected = true;
                }
            }
            parms.view = view;
            // The dialog receives the roles typed as Publisher and shows the property named by
            // DisplayMember, and the loop below casts each item back to Role to read its flag.
            parms.Items = _baseRoles.ToList<Publisher>();
            parms.DisplayMember = "RoleName";
            ((ViewModelSelectItems)view.DataContext).Parms = parms;
            // ShowDialog blocks until the dialog closes, and while parms.Selected stays false no
            // link rows are written, although the flags set above stay on the cached roles.
            view.ShowDialog();
            if (parms.Selected)
            {
                foreach (var item in parms.Items)
                {
                    var t = item as Role;
                    if (t.Selected)
                    {
                        // A row is added only for a checked role with no existing row, so
                        // confirming an unchanged list writes nothing.
                        if (!_baseUserRole.Any(q => q.RoleId == t.Id && SelectedUser.Id == q.UserId))
                        {
                            var _newrow = new UserRole();
                            _newrow.UserId = SelectedUser.Id;
                            _newrow.RoleId = t.Id;
                            // The cache keeps the instance that Add returns, and that same
                            // instance is what a later Delete receives.
                            _newrow = Main<UserRole>.Add(_newrow);
                            _baseUserRole.Add(_newrow);
                        }
                    }
                    else
                    {
                        if (_baseUserRole.Any(q => q.RoleId == t.Id && SelectedUser.Id == q.UserId))
                        {
                            // Only the first row matching the pair is deleted and removed from the
                            // cache.
                            var row = _baseUserRole.FirstOrDefault(q => q.RoleId == t.Id && SelectedUser.Id == q.UserId);
                            Main<UserRole>.Delete(row);
                            _baseUserRole.Remove(row);
                        }
                    }
                }
                // On the users tab, reassigning the remembered user reruns the SelectedUser
                // setter, which rebuilds Roles and Rights from the updated link cache.
                SelectedUser = _lastUser;
            }
        }


        public ICommand EditRoleUsersCommand => new DelegateCommand(EditRoleUsers);

        /// <summary>
        /// Mirrors EditUserRoles from the role side, with the cached active users as the checklist
        /// and UserRole rows pairing each user with the selected role.
        /// </summary>
        void EditRoleUsers()
        {
            if (SelectedRole == null)
            {
                adr.Show("Select a Role to edit their Users", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
                return;
            }
            var view = new Views.Administration.SelectItemsView();
            var parms = new SelectItemParmas();
            foreach (User t in _baseUsers)
            {
                t.Selected = false;
                if (_baseUserRole.Any(q => q.RoleId == SelectedRole.Id && t.Id == q.UserId))
                {
                    t.Selected = true;
                }
            }
            parms.view = view;
            parms.Items = _baseUsers.ToList<Publisher>();
            parms.DisplayMember = "UserName";
            ((ViewModelSelectItems)view.DataContext).Parms = parms;
            view.ShowDialog();
            if (parms.Selected)
            {
                foreach (var item in parms.Items)
                {
                    var t = item as User;
                    if (t.Selected)
                    {
                        if (!_baseUserRole.Any(q => q.UserId == t.Id && SelectedRole.Id == q.RoleId))
                        {
                            var _newrow = new UserRole();
                            _newrow.RoleId = SelectedRole.Id;
                            _newrow.UserId = t.Id;
                            _newrow = Main<UserRole>.Add(_newrow);
                            _baseUserRole.Add(_newrow);
                        }
                    }
                    else
                    {
                        if (_baseUserRole.Any(q => q.UserId == t.Id && SelectedRole.Id == q.RoleId))
                        {
                            var row = _baseUserRole.FirstOrDefault(q => q.UserId == t.Id && SelectedRole.Id == q.RoleId);
                            Main<UserRole>.Delete(row);
                            _baseUserRole.Remove(row);
                        }
                    }
                }
                // Reselecting the remembered role refreshes the roles tab's Users and Rights
                // details from the updated cache.
                SelectedRole = _lastRole;
            }
        }

        public ICommand EditRightRolesCommand => new DelegateCommand(EditRightRoles);

        /// <summary>
        /// Applies the same pattern to RoleRight rows, with every cached role as the checklist,
        /// checked where it already grants the selected right.
        /// </summary>
        void EditRightRoles()
        {
            if (SelectedRight == null)
            {
                adr.Show("Select a Right to edit their Roles", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
                return;
            }
            var view = new Views.Administration.SelectItemsView();
            var parms = new SelectItemParmas();
            foreach (Role t in _baseRoles)
            {
                t.Selected = false;
                if (_baseRoleRight.Any(q => q.RoleId == t.Id && SelectedRight.Id == q.RightId))
                {
                    t.Selected = true;
                }
            }
            parms.view = view;
            parms.Items = _baseRoles.ToList<Publisher>();
            parms.DisplayMember = "RoleName";
            ((ViewModelSelectItems)view.DataContext).Parms = parms;
            view.ShowDialog();
            if (parms.Selected)
            {
                foreach (var item in parms.Items)
                {
                    var t = item as Role;
                    if (t.Selected)
                    {
                        if (!_baseRoleRight.Any(q => q.RoleId == t.Id && SelectedRight.Id == q.RightId))
                        {
                            var _newrow = new RoleRight();
                            _newrow.RightId = SelectedRight.Id;
                            _newrow.RoleId = t.Id;
                            _newrow = Main<RoleRight>.Add(_newrow);
                            _baseRoleRight.Add(_newrow);
                        }
                    }
                    else
                    {
                        if (_baseRoleRight.Any(q => q.RoleId == t.Id && SelectedRight.Id == q.RightId))
                        {
                            var row = _baseRoleRight.FirstOrDefault(q => q.RoleId == t.Id && SelectedRight.Id == q.RightId);
                            Main<RoleRight>.Delete(row);
                            _baseRoleRight.Remove(row);
                        }
                    }
                }
                // Reselecting the remembered right rebuilds the rights tab's Roles and Users
                // details.
                SelectedRight = _lastRight;
            }
        }

        public ICommand EditRoleRightCommand => new DelegateCommand(EditRoleRight);

        /// <summary>
        /// Edits which rights the selected role grants, using the cached rights as the checklist
        /// and RoleRight rows as the links.
        /// </summary>
        void EditRoleRight()
        {
            if (SelectedRole == null)
            {
                adr.Show("Select a Role to edit their Rights", "Cannot Edit", GenericMessageBoxButton.Ok, Views.Administration.SecurityMaintenanceView.GetInstance());
                return;
            }
            var view = new Views.Administration.SelectItemsView();
            var parms = new SelectItemParmas();
            foreach (Right t in _baseRights)
            {
                t.Selected = false;
                if (_baseRoleRight.Any(q => q.RightId == t.Id && SelectedRole.Id == q.RoleId))
                {
                    t.Selected = true;
                }
            }
            parms.view = view;
            parms.Items = _baseRights.ToList<Publisher>();
            parms.DisplayMember = "RightName";
            ((ViewModelSelectItems)view.DataContext).Parms = parms;
            view.ShowDialog();
            if (parms.Selected)
            {
                foreach (var item in parms.Items)
                {
                    var t = item as Right;
                    if (t.Selected)
                    {
                        if (!_baseRoleRight.Any(q => q.RightId == t.Id && SelectedRole.Id == q.RoleId))
                        {
                            var _newrow = new RoleRight();
                            _newrow.RightId = t.Id;
                            _newrow.RoleId = SelectedRole.Id;
                            _newrow = Main<RoleRight>.Add(_newrow);
                            _baseRoleRight.Add(_newrow);
                        }
                    }
                    else
                    {
                        if (_baseRoleRight.Any(q => q.RightId == t.Id && SelectedRole.Id == q.RoleId))
                        {
                            var row = _baseRoleRight.FirstOrDefault(q => q.RightId == t.Id && SelectedRole.Id == q.RoleId);
                            Main<RoleRight>.Delete(row);
                            _baseRoleRight.Remove(row);
                        }
                    }
                }
                // As in EditRoleUsers, the refresh goes through the SelectedRole setter and
                // rebuilds details only on the roles tab.
                SelectedRole = _lastRole;
            }
        }

        /// <summary>
        /// Preselects an item from the opening parameters, checking UserID, then RoleID, then
        /// RightID, so only the first positive id counts. For example, RoleID 4 with RightID 9
        /// selects role 4 on tab 1 and ignores the right. A role or right id switches the tab
        /// first, because that rebuilds the master collection the lookup searches, while a user id
        /// searches Users on the current tab. An id with no match selects null, which clears the
        /// details.
        /// </summary>
        public SecurityMaintenanceParmas Parms
        {
            get => _parms;
            set
            {
                _parms = value;
                if (_parms != null && _parms.UserID > 0)
                {
                    SelectedUser = Users.FirstOrDefault(t => t.Id == _parms.UserID);
                }
                else if (_parms != null && _parms.RoleID > 0)
                {
                    SelectedTab = 1;
                    SelectedRole = Roles.FirstOrDefault(t => t.Id == _parms.RoleID);
                }
                else if (_parms != null && _parms.RightID > 0)
                {
                    SelectedTab = 2;
                    SelectedRight = Rights.FirstOrDefault(t => t.Id == _parms.RightID);

                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        /// <summary>
        /// On the roles and rights tabs this same collection is cleared and reused for detail rows.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                    _users = new System.Collections.ObjectModel.ObservableCollection<User>(_baseUsers);
                return _users;
            }
            set
            {
                _users = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public User SelectedUser
        {
            get => _selectedUser;
            set
            {
                // A null selection is not remembered, so _lastUser still points at the previous
                // user for later restores.
                if (value != null)
                    _lastUser = value;

                _selectedUser = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedUser"));
                // Roles and Rights are details only on the users tab, since on the other tabs they
                // are master lists that must not be cleared.
                if (SelectedTab == 0)
                {
                    Roles.Clear();
                    Rights.Clear();

                    if (_selectedUser != null)
                    {
                        // The cached roles are walked in name order so the details keep that
                        // order. For each role the user holds, every right with a link row to that
                        // role is added, and the break stops after the first matching row. A right
                        // granted by two of the user's roles is therefore added once per role.
                        foreach (var t in _baseRoles)
                        {
                            if (_baseUserRole.Any(q => q.RoleId == t.Id && _selectedUser.Id == q.UserId))
                            {
                                Roles.Add(t);
                                foreach (var right in _baseRights)
                                {
                                    foreach (var tr in _baseRoleRight.Where(q => q.RoleId == t.Id && right.Id == q.RightId))
                                    {
                                        Rights.Add(right);
                                        break;
                                    }
                                }
                            }

                        }
                    }
                    // This makes SelectedRoles the same instance as Roles and raises its change
                    // notification.
                    SelectedRoles = Roles;
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Role> Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Roles"));
            }
        }

        /// <summary>
        /// Each of the three Selected* collections is created empty on first read, and replacing
        /// one notifies through the base class.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<User> SelectedUsers
        {
            get
            {
                if (_selectedUsers == null)
                    _selectedUsers = new System.Collections.ObjectModel.ObservableCollection<User>();
                return _selectedUsers;
            }
            set
            {
                _selectedUsers = value;
                RaisePropertyChanged(() => SelectedUsers);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Role> SelectedRoles
        {
            get
            {
                if (_selectedRoles == null)
                    _selectedRoles = new System.Collections.ObjectModel.ObservableCollection<Role>();
                return _selectedRoles;
            }
            set
            {
                _selectedRoles = value;
                RaisePropertyChanged(() => SelectedRoles);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Right> SelectedRights
        {
            get
            {
                if (_selectedRights == null)
                    _selectedRights = new System.Collections.ObjectModel.ObservableCollection<Right>();
                return _selectedRights;
            }
            set
            {
                _selectedRights = value;
                RaisePropertyChanged(() => SelectedRights);
            }
        }
        public Role SelectedRole
        {
            get => _selectedRole;
            set
            {
                if (value != null)
                    _lastRole = value;
                _selectedRole = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedRole"));
                // On the roles tab, Users and Rights become details, listing the role's active
                // users in name order and then each right with at least one link row to the role,
                // added once because of the break.
                if (SelectedTab == 1)
                {
                    Users.Clear();
                    Rights.Clear();

                    if (_selectedRole != null)
                    {
                        foreach (var t in _baseUsers)
                        {
                            if (_baseUserRole.Any(q => q.UserId == t.Id && _selectedRole.Id == q.RoleId))
                            {
                                Users.Add(t);
                            }
                        }
                        foreach (var right in _baseRights)
                        {
                            foreach (var tr in _baseRoleRight.Where(q => q.RoleId == _selectedRole.Id && right.Id == q.RightId))
                            {
                                Rights.Add(right);
                                break;
                            }
                        }
                    }
                    // SelectedRoles is pointed at the Roles master instance here as well.
                    SelectedRoles = Roles;
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Right> Rights
        {
            get
            {
                return _rights;
            }
            set
            {
                _rights = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Rights"));
            }
        }

        public Right SelectedRight
        {
            get => _selectedRight;
            set
            {

                if (value != null)
                    _lastRight = value;
                _selectedRight = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedRight"));
                // On the rights tab, Roles lists each role with a link row to the right, once per
                // role because of the outer break. The active users of each such role are then
                // appended, so a user holding two of those roles appears twice.
                if (SelectedTab == 2)
                {
                    Roles.Clear();
                    Users.Clear();

                    if (_selectedRight != null)
                    {
                        foreach (var t in _baseRoles)
                        {
                            foreach (var tr in _baseRoleRight.Where(q => q.RoleId == t.Id && _selectedRight.Id == q.RightId))
                            {
                                Roles.Add(t);
                                foreach (var user in _baseUsers)
                                {
                                    foreach (var ur in _baseUserRole.Where(q => q.RoleId == t.Id && q.UserId == user.Id))
                                    {
                                        Users.Add(user);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    // SelectedRoles again ends up as the same instance as Roles.
                    SelectedRoles = Roles;

                }
            }
        }
        #endregion
    }
}
