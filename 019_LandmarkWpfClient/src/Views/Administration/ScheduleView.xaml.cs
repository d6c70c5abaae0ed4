/*
 * Hosts a shared AdministrationBase control bound to a schedule view model and shows its duplicate
 * button, bound to the view model's DuplicateCommand. The base is added as a child before
 * InitializeComponent loads the XAML, and no Loaded filter is applied here.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for ScheduleView.xaml
    /// </summary>
    public partial class ScheduleView : UserControl, IAdministrationView
    {
        public ScheduleView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<Schedule>(this, new ViewModelSchedules("Schedules"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelSchedules).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
