/*
 * Code-behind for the check requests view. A right-click release on the requests grid clears that
 * grid's sorting and filtering. Ending a cell edit forwards two commands to the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Properties;
using Landmark.Wpf.Client.ViewModels.Index;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Landmark.Wpf.Client.ViewModels.Orders;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for CheckRequestsView.xaml
    /// </summary>
    public partial class CheckRequestsView
    {

        public CheckRequestsView()
        {
            InitializeComponent();
        }
        
        private void MouseRightButtonUpCaseCheckRequestFeesGrid(object sender, MouseButtonEventArgs e)
        {
        }


        private void MouseRightButtonUpCheckRequestsGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(CheckRequestsGrid);
        }

        /// <summary>
        /// An edited check request is marked dirty and its PeopleSoft field-length state read again.
        /// </summary>
        private void CheckRequestsGrid_CellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
        {
            // Assumes the DataContext is a CheckRequestsViewModel; any other value makes the cast
            // throw. The request is marked dirty before the field refresh runs.
            var vm = (CheckRequestsViewModel)DataContext;
            vm.MarkCaseCheckRequestDirtyCommand.Execute(null);
            vm.RefreshPeopleSoftFieldsCommand.Execute(null);
        }

        /// <summary>
        /// Clears the sort descriptors and resets each column's sort indicator, then clears each
        /// column's filters. Filter notifications are suspended around the filter loop so the grid
        /// refilters once on resume. Any exception is swallowed, so the grid may be left partly
        /// cleared.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }
    }
}
