/*
 * Hosts a shared AdministrationBase control bound to a street view model and shows its duplicate
 * button, whose command is read back from the base's DataContext after SetContext.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for StreetsView.xaml
    /// </summary>
    public partial class StreetsView : UserControl, IAdministrationView
    {
        public StreetsView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<Street>(this, new ViewModelStreets("Streets"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelStreets).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
