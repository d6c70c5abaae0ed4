/*
 * Lets an administrator edit User accounts in the shared administration grid, covering login,
 * complexity levels, security question, contact details, indexing IDs, agent and status flags.
 * Passwords are not edited in a cell; a button column hands the user's Id to the change-password
 * dialog. The duplicate command clones the selected user with "Copy" suffixes, and a further
 * command opens the security maintenance dialog for the selected user.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelUsers : ViewModelAdministrationBase<User, UserRightRow>
    {
        public ViewModelUsers(string header) : base("Users")
        {
            // New users start active and not locked out, exclude indexing IDs from export, and
            // carry placeholder name and password values meant to be changed.
            CreateItem = () => { return new User
            {
                UserName = "new user",
                PasswordHash = "changepassword",
                Active = true,
                IsLockedOut = false,
                IncludeIndexingIDsInExport = false
            }; };

            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<User> CreateColumns(UserRightRow row)
        {
            // The Password column is a "Change Password" button that runs ChangeUserPassword with
            // the row's user Id and true. IsLockedOut is shown under the label "Read Only", and
            // AgentId is picked from AgentsList, displaying each agent's AgentName.
            return new AdminColumns<User>(row)
                .CreateNewColumn("UserName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewButtonColumn("Password",item =>ViewModelChangePassword.ChangeUserPassword(item.Id, true),"Change Password")                
                .CreateNewColumn("PromptForNewPassword", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("ComplexityLevel", AdminColumnTemplate.AdministrationNumberTemplate, label: "Recording Complexity")
                .CreateNewColumn("IndexingComplexityLevel", AdminColumnTemplate.AdministrationNumberTemplate, label: "Indexing Complexity")
                .CreateNewColumn("SecurityQuestion", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("SecurityAnswer", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("FirstName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("LastName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AddressLine1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AddressLine2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("City", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("State", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ZipCode", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Email", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Website", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("PhoneNumber", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IndexingAgencyId", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IndexingIndexerId", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IncludeIndexingIDsInExport", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("IsLockedOut", AdminColumnTemplate.AdministrationCheckboxTemplate, label: "Read Only")
                .CreateNewColumn("AgentId", AdminColumnTemplate.AdministrationComboBoxTemplate, AgentsList, label: "Agent", listDisplayPath: "AgentName")
                .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate);

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            // Saving first stores pending edits. "clerk1" / "Clerk" is then copied as "clerk1Copy"
            // / "ClerkCopy" with no IDs, so it is stored as a new user.
            var source = CurrentItem.Item.CopyWithoutIDs();
            source.UserName += "Copy";
            source.LastName += "Copy";
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
        public ICommand ShowSecurityMaintenanceCommand
        {
            get { return new SimpleDelegateCommand(ShowSecurityMaintenance); }
        }
        void ShowSecurityMaintenance()
        {
            // Pending edits of the current user are saved before the dialog opens.
            SaveCurrentItem(CurrentItem);
            var view = new SecurityMaintenanceView();
            var p = new SecurityMaintenanceParmas();
            // With no row selected, UserID keeps its default of 0.
            if (CurrentItem != null)
                p.UserID = CurrentItem.Item.Id;
            ((ViewModelSecurityMaintenance)view.DataContext).Parms = p;
            // ShowDialog opens the security dialog modally.
            view.ShowDialog();
        }
    }
}
