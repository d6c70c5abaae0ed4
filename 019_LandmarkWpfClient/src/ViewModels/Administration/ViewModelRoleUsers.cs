/*
 * Edits the users assigned to a Role, as a child grid over the parent's UserRoles collection.
 * Saving adds new items to that collection and deleting removes them. The user column offers only
 * active users. DuplicateCommand copies the selected assignment without changing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelRoleUsers : ViewModelAdministrationBase<UserRole, UserRoleAdminRow>
    {
        public ViewModelRoleUsers(string header, Role parent, Action closeWindow)
            : base(header)
        {
            IsChildObject = true;
            CreateItem = () => new UserRole();
            // Each row gets the Users lookup so its UserId getter can show a user name.
            SetExtraLists = (row) =>
            {
                row.Users = Users;
            };
            CloseChildWindow = closeWindow;
            GetAdminItems = () => parent.UserRoles;
            ExtraSave = (item) =>
            {
                if (item.Id == 0) parent.UserRoles.Add(item);
            };
            ExtraDelete = (item) =>
            {
                parent.UserRoles.Remove(item);
            };
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<UserRole> CreateColumns(UserRoleAdminRow row)
        {
            return new AdminColumns<UserRole>(row)
                .CreateNewColumn("UserId", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Users.Where(x => x.Active.GetValueOrDefault()).ToList(), "User", "UserName");
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var userRole = CurrentItem.Item.CopyWithoutIDs();

            var row = CreateNewRow(userRole);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    public class UserRoleAdminRow : AdminGridRow<UserRole>
    {
        [Display(Name = "User")]
        public String UserId
        {
            get
            {
                // Ids of 0 or less, and ids missing from Users, show as null, so a row with no
                // user assigned displays blank.
                if (Item.UserId > 0 && Users.ContainsKey(Item.UserId))
                {
                    return Users[Item.UserId].UserName;
                }
                return null;
            }
        }
    }
}
