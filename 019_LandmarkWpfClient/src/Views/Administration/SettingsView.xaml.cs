/*
 * Hosts a shared AdministrationBase control bound to a settings view model and shows its duplicate
 * button, whose command is read back from the base's DataContext after SetContext.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl, IAdministrationView
    {
        public SettingsView()
        {
            AdministrationBase ab = new AdministrationBase();
            ab.SetContext<Setting>(this, new ViewModelSettings("Settings"));
            this.AddChild(ab);
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelSettings).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            InitializeComponent();
        }
    }
}
