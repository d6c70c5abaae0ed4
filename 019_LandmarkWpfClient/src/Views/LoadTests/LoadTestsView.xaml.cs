/*
 * Handles two events of this user control: releasing the right mouse button resets GridView1's
 * sorting and filtering, and loading the control gives keyboard focus to txtTimes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.LoadTests
{
    /// <summary>
    /// Interaction logic for LoadTestsView.xaml
    /// </summary>
    public partial class LoadTestsView : UserControl
    {
        public LoadTestsView()
        {
            InitializeComponent();
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearGridFilters(GridView1);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            // Any exception raised during the reset is caught and discarded, so the grid keeps
            // whatever state it had reached.
            try
            {

                // Both the sort descriptors and each column's SortingState are reset, so no column
                // header is left showing a sort state.
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }
                // Notifications are suspended while each column's filters are cleared, so the grid
                // re-filters once at ResumeNotifications rather than once per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            { }
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtTimes.Focus();
        }
    }
}
