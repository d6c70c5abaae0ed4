using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Administration;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Administration
{
    public partial class EndoresmentsView : IAdministrationView
    {
        public EndoresmentsView()
        {
            // Local host for the grid. It is not needed after construction.
            AdministrationBase admin = new AdministrationBase();
            // Must come before the cast of DataContext to ViewModelEndorsements below.
            admin.SetContext<Endorsement>(this, new ViewModelEndorsements("Endorsements"));

            this.AddChild(admin);
            // DataContext comes from the UserControl so we need to specify the right DataContext for this button
            admin.DuplicateButton.Command = (admin.DataContext as ViewModelEndorsements).DuplicateCommand;
            admin.DuplicateButton.Visibility = Visibility.Visible;

            InitializeComponent();
        }
    }
}
