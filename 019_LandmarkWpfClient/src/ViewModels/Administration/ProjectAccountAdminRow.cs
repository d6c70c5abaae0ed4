/*
 * Presents a ProjectAccount as a grid row whose seven string properties read straight from the
 * wrapped Item on each access, with no caching or formatting. The grid's column order is set in
 * ViewModelProjectAccounts, not by the order of the properties here.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ProjectAccountAdminRow : AdminGridRow<ProjectAccount>
    {
        public string AccountName
        {
            get
            {
                return Item.AccountName;
            }
        }

        public string AccountNumber
        {
            get
            {
                return Item.AccountNumber;
            }
        }

        public string Project
        {
            get
            {
                return Item.Project;
            }
        }

        public string Organization
        {
            get
            {
                return Item.Organization;
            }
        }

        public string Expenditure
        {
            get
            {
                return Item.Expenditure;
            }
        }

        public string Task
        {
            get
            {
                return Item.Task;
            }
        }

        public string Award
        {
            get
            {
                return Item.Award;
            }
        }
    }
}
