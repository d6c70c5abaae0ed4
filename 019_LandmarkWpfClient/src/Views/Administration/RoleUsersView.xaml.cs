/*
 * Hosts the user assignments of one parent Role inside an AdministrationBase typed on UserRole.
 * The Role and closeWindow callback are passed to ViewModelRoleUsers, titled "User Roles", and the
 * Duplicate button is bound and shown before the XAML loads.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for RoleUsersView.xaml
    /// </summary>
    public partial class RoleUsersView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public RoleUsersView(Role parent, Action closeWindow)
        {
            var administrationBase = new AdministrationBase();
            // The generic argument is UserRole, while the class and view model are named for role
            // users; keep it in step with the view model if either one changes.
            administrationBase.SetContext<UserRole>(this, new ViewModelRoleUsers("User Roles", parent, closeWindow));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelRoleUsers).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
