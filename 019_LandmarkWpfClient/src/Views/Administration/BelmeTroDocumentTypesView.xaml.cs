using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class BelmeTroDocumentTypesView : IAdministrationView
    {
        public BelmeTroDocumentTypesView()
        {
            // Local host for the grid. It is not needed after construction.
            AdministrationBase admin = new AdministrationBase();
            // Must precede the cast of DataContext to ViewModelBelmeTroDocumentTypes below.
            admin.SetContext<BelmeTroDocumentType>(this, new ViewModelBelmeTroDocumentTypes("BelmeTroDocumentTypes"));
            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelBelmeTroDocumentTypes).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
