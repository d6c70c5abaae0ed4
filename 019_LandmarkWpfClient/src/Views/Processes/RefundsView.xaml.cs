using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Processes;

namespace Landmark.Wpf.Client.Views.Processes
{
    public partial class RefundsView : UserControl
    {
        public RefundsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The approve, deny, void and export commands act on every row selected in the grid.
        /// </summary>
        private void refundsGrid_SelectionChanged(object sender, System.EventArgs e)
        {
            ((ViewModelRefunds)DataContext).SelectedResults = new ObservableCollection<Refund>(refundsGrid.SelectedItems.Cast<Refund>());
        }
    }
}
