/*
 * Hosts a shared AdministrationBase control bound to a user view model and shows its duplicate and
 * security-maintenance buttons, wired to that view model's commands. The base is kept in a field
 * so that, once the control has loaded, its default active filter can be applied.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for ManageUsersView.xaml
    /// </summary>
    public partial class ManageUsersView : UserControl, IAdministrationView
    {
        private AdministrationBase _base;
        public ManageUsersView()
        {
            AdministrationBase ab = new AdministrationBase();
            _base = ab;

            ab.SetContext<User>(this, new ViewModelUsers("Users"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelUsers).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            ab.SecurityMaintenance.Command = (ab.DataContext as ViewModelUsers).ShowSecurityMaintenanceCommand;
            ab.SecurityMaintenance.Visibility = Visibility.Visible;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the base stored by the constructor, which has always run before Loaded can
            // fire.
            _base.FilterActiveIfDefault();
        }
    }
}
