/*
 * Administers project accounts in a grid. It supplies only a factory for new accounts, the column
 * layout and a Duplicate command, and relies on the base view model for everything else.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelProjectAccounts : ViewModelAdministrationBase<ProjectAccount, ProjectAccountAdminRow>
    {
        public ViewModelProjectAccounts(string header) : base(header)
        {
            // New accounts come from ProjectAccount.CreateNew, so their defaults are set on the
            // entity rather than here.
            CreateItem = () => ProjectAccount.CreateNew();
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<ProjectAccount> CreateColumns(ProjectAccountAdminRow row)
        {
            // AccountNumber is created first even though the row class declares AccountName first;
            // the order of this chain sets the order in which the columns are created.
            return new AdminColumns<ProjectAccount>(row)
               .CreateNewColumn("AccountNumber", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("AccountName", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Project", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Organization", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Expenditure", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Task", AdminColumnTemplate.AdministrationTextTemplate)
               .CreateNewColumn("Award", AdminColumnTemplate.AdministrationTextTemplate);
        }

        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(this.Duplicate); }
        }

        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(this.CurrentItem);
            var copy = CurrentItem.Item.CopyWithoutIDs();
            // Only AccountName gets the suffix, so Main becomes MainCopy; AccountNumber and the
            // other fields are not changed here.
            copy.AccountName = copy.AccountName + "Copy";
            ProjectAccountAdminRow nr = CreateNewRow(copy);
            
            this.AdministrationRows.Add(nr);
            this.CurrentItem = nr;
            this.SaveCurrentItem(this.CurrentItem);            
        }
    }
}
