/*
 * Code-behind for a maintenance window whose only logic is a Cancel handler that closes it;
 * everything else comes from the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for FeeMaintenanceView.xaml
    /// </summary>
    public partial class FeeMaintenanceView : Window
    {
        public FeeMaintenanceView()
        {
            this.InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
