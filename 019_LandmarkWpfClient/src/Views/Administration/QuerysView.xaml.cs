/*
 * Builds the queries administration screen around an AdministrationBase with a ViewModelQuerys
 * titled "Queries". It turns on three extra base buttons, Duplicate, Export and Import, binding
 * each one to the matching view-model command. Each button follows the same pattern: take the
 * command from the DataContext cast, then set the button to Visible.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    /// <summary>
    /// Interaction logic for QuerysView.xaml
    /// </summary>
    public partial class QuerysView : UserControl, IAdministrationView
    {
        public QuerysView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<Query>(this, new ViewModelQuerys("Queries"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelQuerys).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = Visibility.Visible;
            // Export and Import are enabled only in this view in this document, each wired to the
            // view model's own command.
            administrationBase.ExportButton.Command = (administrationBase.DataContext as ViewModelQuerys).ExportCommand;
            administrationBase.ExportButton.Visibility = Visibility.Visible;
            administrationBase.ImportButton.Command = (administrationBase.DataContext as ViewModelQuerys).ImportCommand;
            administrationBase.ImportButton.Visibility = Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
