#region Usings

using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using System.Windows.Controls;
using System.Windows.Input;

#endregion Usings

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    /// <summary>
    /// View model for the roles page
    /// </summary>
    public class ViewModelRoles : ViewModelAdministrationBase<Role, RoleAdminRow>
    {
        #region Constructor

        /// <summary>
        /// Create a new view model for the roles page
        /// </summary>
        /// <param name="header"></param>
        public ViewModelRoles(string header)
            : base(header)
        {
            CreateItem = () => new Role();

            // Roles are loaded through the role service rather than held locally.
            GetAdminItems = () => Main.Instance().RoleService.GetAllRoles();

            base.CreateColumns = (row) => CreateColumns(row);
        }

        #endregion Constructor

        #region CreateColumns

        /// <summary>
        /// Create the columns for the administration grid
        /// </summary>
        /// <param name="row"></param>
        /// <returns>The columns of the grid</returns>
        public AdminColumns<Role> CreateColumns(RoleAdminRow row)
        {
            return new AdminColumns<Role>(row)
                .CreateNewColumn("RoleName")
                .CreateNewColumn("RoleDescription")
                .CreateNewChildButtonColumn("RoleRights",
                                            (x) => x,
                                            (item, closeWindow) => new RoleRightsView(item, closeWindow))
                .CreateNewChildButtonColumn("UserRoles",
											(x) => x,
				                            (item, closeWindow) => new RoleUsersView(item, closeWindow));
        }

        #endregion CreateColumns

        #region DeleteItem

        /// <summary>
        /// Delete the role
        /// </summary>
        /// <param name="item"></param>
        public override void DeleteItem(Role item)
        {
            Main.Instance().RoleService.DeleteRole(item);
        }

        #endregion DeleteItem

        #region Duplicate

        /// <summary>
        /// Command for the duplicate button
        /// </summary>
        public ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }

        /// <summary>
        /// Duplciate the current row
        /// </summary>
        private void Duplicate()
        {
            // Persist pending edits to the selected row before it is cloned or replaced, so the
            // copy starts from the saved state and the edits are not lost when the selection
            // moves.
            SaveCurrentItem(CurrentItem);

            // Checked after the save, because with nothing selected there is nothing to duplicate.
            if (CurrentItem == null)
                return;

            //  Clone the current item
            Role copy = CurrentItem.Item.CopyWithoutIDs();

            // The suffix is appended with no separator, so a role named "Admin" becomes
            // "AdminCopy"; duplicating the copy again gives "AdminCopyCopy".
            copy.RoleName += "Copy";
            copy.RoleDescription += "Copy";

            //  Create a new row for the cloned item
            RoleAdminRow newRow = CreateNewRow(copy);

            //  Add the new row
            AdministrationRows.Add(newRow);

            //  Set the new row as the selected item
            CurrentItem = newRow;

            // Save the new row right away so the duplicate exists in the store even if the user
            // navigates off without editing.
            SaveCurrentItem(CurrentItem);
        }

        #endregion Duplicate

        #region ShowSecurityMaintenanceCommand

        /// <summary>
        /// Command to show the security maintenance
        /// </summary>
        public ICommand ShowSecurityMaintenanceCommand { get { return new SimpleDelegateCommand(ShowSecurityMaintenance); } }

        /// <summary>
        /// Show the security maintenance
        /// </summary>
        private void ShowSecurityMaintenance()
        {
            // Save first so the maintenance dialog reads the current state of the selected role.
            SaveCurrentItem(CurrentItem);

            SecurityMaintenanceView view = new SecurityMaintenanceView();

            SecurityMaintenanceParmas parms = new SecurityMaintenanceParmas();
            // With no selection the dialog still opens, but RoleID stays at its default value.
            if (CurrentItem != null)
                parms.RoleID = CurrentItem.Item.Id;

            ((ViewModelSecurityMaintenance)view.DataContext).Parms = parms;

            // Modal; execution resumes only after the dialog closes.
            view.ShowDialog();
        }

        #endregion ShowSecurityMaintenanceCommand
    }
}
