/*
 * Code-behind for the ledger grid view. Releasing the right mouse button over LedgerGrid resets
 * all sorting and every column filter.
 */
namespace Landmark.Wpf.Client.Views.Orders
{
    using System.Windows;
    using System.Windows.Controls;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.Events;
    using Landmark.Wpf.Client.ViewModels.Orders;
    using Unity;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Data.PropertyGrid;
    using Telerik.Windows.Controls.GridView;
    using Landmark.Wpf.Client.ViewModel;


    /// <summary>
    /// Interaction logic for LedgerView.xaml
    /// </summary>   
    public partial class LedgerView : UserControl
    {
        private void MouseRightButtonUpLedgerGrid(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(LedgerGrid);
        }

        public LedgerView()
        {
            this.InitializeComponent();
            
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                // Both the sort descriptors and each column's SortingState are cleared, so the
                // header sort indicators match the unsorted data.
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                // Notifications are suspended while the columns are cleared, so the grid
                // re-filters once at the end instead of after each column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch { }
        }
    }
}
