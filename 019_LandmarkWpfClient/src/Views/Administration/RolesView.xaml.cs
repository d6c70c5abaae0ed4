/*
 * Builds the roles administration screen around an AdministrationBase with a ViewModelRoles,
 * enabling both the Duplicate button and the SecurityMaintenance control through the view model's
 * commands. The base is kept in a field so that UserControl_Loaded can apply its default active
 * filter after construction. The buttons are wired before InitializeComponent, and the filter call
 * waits for the handler.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for RolesView.xaml
    /// </summary>
    public partial class RolesView : UserControl, IAdministrationView
    {
        /// <summary>
        /// Same instance as the constructor's local administrationBase, kept for
        /// UserControl_Loaded.
        /// </summary>
        AdministrationBase _base;

        public RolesView()
        {
            var administrationBase = new AdministrationBase();
            this._base = administrationBase;
            administrationBase.SetContext<Role>(this, new ViewModelRoles("Roles"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelRoles).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            // Reads ShowSecurityMaintenanceCommand through the same DataContext cast as the
            // Duplicate binding above.
            administrationBase.SecurityMaintenance.Command = (administrationBase.DataContext as ViewModelRoles).ShowSecurityMaintenanceCommand;
            administrationBase.SecurityMaintenance.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Safe to dereference because the constructor assigns _base before this handler can
            // run.
            _base.FilterActiveIfDefault();
        }
    }
}
