/*
 * Resets sorting and filtering on the closeout grid or the payments grid when the right mouse
 * button is released over it, with both handlers routed through ClearGridFilters.
 */
using Landmark.Domain.MainModule.Entities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for FinanceView.xaml
    /// </summary>
    public partial class FinanceView : UserControl
    {
        public FinanceView()
        {
            InitializeComponent();
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(CloseoutGrid);
        }
        private void MouseRightButtonUp2(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(PaymentsGrid);
        }
        /// <summary>
        /// Clears the sort descriptors and sets each column's sort indicator to None, then clears
        /// each column's filters while filter-descriptor notifications are suspended, so the grid
        /// gets one notification on resume instead of one per column. Any exception is swallowed,
        /// which can leave the grid only partly reset.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }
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
