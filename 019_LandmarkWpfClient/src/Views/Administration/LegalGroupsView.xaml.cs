using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class LegalGroupsView : IAdministrationView
    {
        public LegalGroupsView()
        {
            AdministrationBase admin = new AdministrationBase();

            // The entity type is DocumentType. Legal field groups are edited as document type
            // records through ViewModelLegalGroups.
            admin.SetContext<DocumentType>(this, new ViewModelLegalGroups("Legal Field Groups"));
            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelLegalGroups).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
