/*
 * Hosts the bulk scanning screen, binding it to a new ViewModelBulkScanning when it is
 * constructed.
 */
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Processes;
namespace Landmark.Wpf.Client.Views.Processes
{    
    public partial class BulkScanningView : UserControl
    {
        public BulkScanningView()
        {
            InitializeComponent();

            DataContext = new ViewModelBulkScanning();

            // Focuses BadGrid after a 1000 ms delay through UIHelper.SetTimeout, not during
            // construction.
            Client.ViewModel.UIHelper.SetTimeout(1000, () => BadGrid.Focus());
        }
    }
}
