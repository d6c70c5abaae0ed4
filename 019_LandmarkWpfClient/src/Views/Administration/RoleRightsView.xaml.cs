/*
 * Hosts the rights of one parent Role inside an AdministrationBase, with the Role and closeWindow
 * callback handed to ViewModelRoleRights. The constructor binds and shows the Duplicate button
 * before loading the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for RoleRightsView.xaml
    /// </summary>
    public partial class RoleRightsView : UserControl, IAdministrationView, IAdministrationChildView
    {
        public RoleRightsView(Role parent, Action closeWindow)
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<RoleRight>(this, new ViewModelRoleRights("Role Rights", parent, closeWindow));
            this.AddChild(administrationBase);
            // The as-cast returns null unless DataContext is a ViewModelRoleRights, in which case
            // reading DuplicateCommand throws.
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelRoleRights).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
