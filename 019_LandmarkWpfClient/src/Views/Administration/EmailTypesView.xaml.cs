using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class EmailTypesView : IAdministrationView
    {
        public EmailTypesView()
        {
            // Local host for the grid. Nothing keeps it after construction.
            AdministrationBase admin = new AdministrationBase();
            // Must run before the DuplicateCommand lookup, which reads this view model from
            // DataContext.
            admin.SetContext<EmailType>(this, new ViewModelEmailTypes("EmailTypes"));

            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelEmailTypes).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
