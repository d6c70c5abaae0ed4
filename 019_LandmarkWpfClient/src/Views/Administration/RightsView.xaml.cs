/*
 * Builds the rights administration screen around an AdministrationBase with a ViewModelRights.
 * Beyond the usual Duplicate button, it binds the base's SecurityMaintenance control to the view
 * model's ShowSecurityMaintenanceCommand and makes it visible. All bindings are made before
 * InitializeComponent.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for RightsView.xaml
    /// </summary>
    public partial class RightsView : UserControl, IAdministrationView
    {
        public RightsView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<Right>(this, new ViewModelRights("Rights"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelRights).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            // SecurityMaintenance is enabled here and in RolesView in this document, each time
            // bound to that view model's ShowSecurityMaintenanceCommand.
            administrationBase.SecurityMaintenance.Command = (administrationBase.DataContext as ViewModelRights).ShowSecurityMaintenanceCommand;
            administrationBase.SecurityMaintenance.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
