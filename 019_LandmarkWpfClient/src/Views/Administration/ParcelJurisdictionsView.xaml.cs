/*
 * Builds the parcel-jurisdiction administration screen around an AdministrationBase with a
 * ViewModelParcelJurisdictions. Besides Duplicate, this view also binds and shows the base's
 * Search button, pointing it at the view model's SearchCommand. Both bindings read the base's
 * DataContext after SetContext and before InitializeComponent.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for ParcelJurisdictionsView.xaml
    /// </summary>
    public partial class ParcelJurisdictionsView : UserControl, IAdministrationView
    {
        public ParcelJurisdictionsView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<ParcelJurisdiction>(this, new ViewModelParcelJurisdictions("ParcelJurisdictions"));
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelParcelJurisdictions).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = System.Windows.Visibility.Visible;
            // The view model is cast from DataContext a second time here; both casts must yield
            // the same ViewModelParcelJurisdictions, or the command read throws.
            administrationBase.SearchButton.Command = (administrationBase.DataContext as ViewModelParcelJurisdictions).SearchCommand;
            administrationBase.SearchButton.Visibility = System.Windows.Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
