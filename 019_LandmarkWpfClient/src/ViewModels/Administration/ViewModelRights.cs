/*
 * Administration grid for rights, each shown by name and description. One command duplicates the
 * selected right, and another opens the security maintenance window for it. Both commands save the
 * selected row before they act.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelRights : ViewModelAdministrationBase<Right, RightAdminRow>
    {
        public ViewModelRights(string header) : base(header)
        {
            CreateItem = () => new Right();
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<Right> CreateColumns(RightAdminRow row)
        {
            return new AdminColumns<Right>(row)
                .CreateNewColumn("RightName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("RightDescription", AdminColumnTemplate.AdministrationTextTemplate);
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            // Both fields take the "Copy" suffix, so "Admin" becomes "AdminCopy", and the copy
            // carries no IDs.
            Right copy = CurrentItem.Item.CopyWithoutIDs();
            copy.RightName += "Copy";
            copy.RightDescription += "Copy";
            var copyRow = CreateNewRow(copy);
            AdministrationRows.Add(copyRow);
            CurrentItem = copyRow;
            SaveCurrentItem(CurrentItem);
        }

        public ICommand ShowSecurityMaintenanceCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowSecurityMaintenance);
            }
        }

        void ShowSecurityMaintenance()
        {
            SaveCurrentItem(CurrentItem);
            SecurityMaintenanceView secMaintWindow = new SecurityMaintenanceView();
            SecurityMaintenanceParmas parms = new SecurityMaintenanceParmas();
            // RightID is set only when a row is selected. The cast needs the window's DataContext
            // to be a ViewModelSecurityMaintenance, and ShowDialog blocks until the window closes.
            if (CurrentItem != null)
                parms.RightID = CurrentItem.Item.Id;
            ((ViewModelSecurityMaintenance)secMaintWindow.DataContext).Parms = parms;
            secMaintWindow.ShowDialog();
        }
    }

    public class RightAdminRow : AdminGridRow<Right>
    {
        public string RightName => Item.RightName;
        public string RightDescription => Item.RightDescription;
    }
}
