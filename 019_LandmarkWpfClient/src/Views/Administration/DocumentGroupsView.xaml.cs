using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class DocumentGroupsView : IAdministrationView
    {
        public DocumentGroupsView()
        {
            // Local host for the grid. No later handler needs it.
            AdministrationBase admin = new AdministrationBase();
            // Must run before the DuplicateCommand lookup, which reads this view model back from
            // DataContext.
            admin.SetContext<DocumentGroup>(this, new ViewModelDocumentGroup("Document Groups"));
            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelDocumentGroup).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;
            InitializeComponent();
        }
    }
}
