/*
 * Shows the shared administration grid for document legal lookups. Unlike the plain grids, it
 * shows and wires three buttons: duplicate, add subdivision and search. Each button's command is
 * taken from the lookup view model that SetContext attaches.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;
using Telerik.Windows.Controls.Data.DataForm;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class DocumentLegalLookupsView : IAdministrationView
    {
        public DocumentLegalLookupsView()
        {
            AdministrationBase admin = new AdministrationBase();
            // This call must come before the three casts below. Each cast reads admin.DataContext
            // and throws if the result is not a ViewModelDocumentLegalLookup.
            admin.SetContext<DocumentLegalLookup>(this, new ViewModelDocumentLegalLookup("Document Legal Lookup"));

            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for these 3 buttons
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelDocumentLegalLookup).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            // The add-subdivision and search buttons are made visible only after their commands
            // are set.
            admin.AddSubdivisionButton.Command = (admin.DataContext as ViewModelDocumentLegalLookup).AddSubdivisionCommand;
            admin.AddSubdivisionButton.Visibility = Visibility.Visible;

            admin.SearchButton.Command = (admin.DataContext as ViewModelDocumentLegalLookup).SearchCommand;
            admin.SearchButton.Visibility = Visibility.Visible;
            InitializeComponent();
        }
    }
}
