using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class ProjectAccountsView : IAdministrationView
    {
        public ProjectAccountsView()
        {
            // Local host for the grid. It is not needed after construction.
            AdministrationBase admin = new AdministrationBase();
            // Must precede the DuplicateCommand lookup, which reads this view model from
            // DataContext.
            admin.SetContext<ProjectAccount>(this, new ViewModelProjectAccounts("ProjectAccounts"));

            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelProjectAccounts).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
