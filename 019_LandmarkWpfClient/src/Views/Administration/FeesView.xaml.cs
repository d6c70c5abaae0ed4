/*
 * Hosts a shared AdministrationBase control bound to a fee view model and shows its duplicate and
 * fee-maintenance buttons, wired to that view model's commands. The base is kept in a field so the
 * Loaded handler can apply its default active filter.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for FeesView.xaml
    /// </summary>
    public partial class FeesView : UserControl, IAdministrationView
    {
        private AdministrationBase _base;
        public FeesView()
        {
            AdministrationBase ab = new AdministrationBase();
            _base = ab;

            ab.SetContext<Fee>(this, new ViewModelFees("Fees"));
            this.AddChild(ab);
            // The view model is read back from the base's DataContext; if that is not a
            // ViewModelFees, the cast gives null and this line throws.
            ab.DuplicateButton.Command = (ab.DataContext as ViewModelFees).DuplicateCommand;
            ab.DuplicateButton.Visibility = System.Windows.Visibility.Visible;

            ab.FeeMaintenance.Command = (ab.DataContext as ViewModelFees).ShowFeeMaintenanceCommand;
            ab.FeeMaintenance.Visibility = Visibility.Visible;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _base.FilterActiveIfDefault();
        }

    }
}
