/*
 * Metrics window pairing a grid with a chart. Grid filters are collected into one OR-combined
 * composite filter applied to the chart. Grouping the grid picks the chart's series mappings from
 * window resources by column header, and hides the chart when no group's header matches. Releasing
 * the right mouse button clears the grid's sorting and filtering.
 */
using System.Windows;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Charting;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for UserMetricsView.xaml
    /// </summary>
    public partial class UserMetricsView : Window
    {
        /// <summary>
        /// Gathers the grid's active filters for the chart; it lives as long as the window and is
        /// reused on every filter change.
        /// </summary>
        CompositeFilterDescriptor chartFilterDescriptorCol = new CompositeFilterDescriptor();
        public UserMetricsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the window is maximized on a primary screen at least 1280 wide, Width becomes 1280,
        /// and Height becomes 800 only if the screen is at least 800 tall.
        /// </summary>
        void Win_StateChanged(object sender, System.EventArgs e)
        {
            if (WindowState == WindowState.Maximized && SystemParameters.FullPrimaryScreenWidth >= 1280)
            {
                Width = 1280;
                if (SystemParameters.FullPrimaryScreenHeight >= 800)
                    Height = 800;
            }

        }

        void GridView1_Filtered(object sender, Telerik.Windows.Controls.GridView.GridViewFilteredEventArgs e)
        {
            if (e.Added.Count() > 0)
            {
                foreach (FilterDescriptor filterDescriptor in e.Added)
                {
                    FilterDescriptor newDescriptor = filterDescriptor;
                    this.chartFilterDescriptorCol.FilterDescriptors.Add(newDescriptor);
                    // Or means the chart shows items matching any one grid filter, not all of
                    // them.
                    this.chartFilterDescriptorCol.LogicalOperator = FilterCompositionLogicalOperator.Or;
                }
            }
            foreach (IFilterDescriptor filterDescriptor in e.Removed)
            {
                this.chartFilterDescriptorCol.FilterDescriptors.Remove(filterDescriptor);
            }
            // The same composite is added to the chart's filters only once.
            if (!this.RadChart1.FilterDescriptors.Contains(this.chartFilterDescriptorCol))
                this.RadChart1.FilterDescriptors.Add(this.chartFilterDescriptorCol);
        }
        /// <summary>
        /// Header of the grouping whose mappings are currently on the chart; used to avoid
        /// reloading the same mappings.
        /// </summary>
        string previousMap = "";
        void RadGridView_Grouped(object sender, Telerik.Windows.Controls.GridViewGroupedEventArgs e)
        {
            bool first = true;
            SeriesMappingCollection sm = null;
            // Groups are scanned in order and the first with a known header wins; the title is
            // overwritten for each group scanned, so with no match it names the last group.
            // Example: grouped by Process then Date, Process is found first; if Process was also
            // the previous map, first is false and the chart's mappings stay as they are.
            foreach (IGroupDescriptor group in this.GridView1.GroupDescriptors)
            {
                ColumnGroupDescriptor columnGroup = (ColumnGroupDescriptor)group;
                switch (columnGroup.Column.Header.ToString())
                {                    
                    case "Process":
                        sm = (SeriesMappingCollection)Resources["ProcessMapping"];
                        break;
                    case "User Name":
                        sm = (SeriesMappingCollection)Resources["PersonMapping"];
                        break;
                    case "Location":
                        sm = (SeriesMappingCollection)Resources["LocationMapping"];
                        break;
                    case "Date":
                        sm = (SeriesMappingCollection)Resources["DateMapping"];
                        break;
                }

                ChartTitle.Content = "By " + columnGroup.Column.Header.ToString();
                if (sm != null)
                {
                    first = previousMap != columnGroup.Column.Header.ToString();
                    previousMap = columnGroup.Column.Header.ToString();
                    break;
                }
            }
            if (sm != null)
            {
                if (first)
                {
                    this.RadChart1.SeriesMappings.Clear();
                    foreach (var x in sm)
                    {
                        RadChart1.SeriesMappings.Add(x);
                    }
                }
                this.RadChart1.Visibility = Visibility.Visible;
            }
            else
            {
                this.RadChart1.Visibility = Visibility.Collapsed;
            }
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(GridView1);
        }
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var column in grid.Columns)
                    column.SortingState = SortingState.None;
                // Filter notifications are suspended while each column's filters are cleared, and
                // resumed once afterwards.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var column in grid.Columns)
                    column.ClearFilters();

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch { }
        }
    }
}
