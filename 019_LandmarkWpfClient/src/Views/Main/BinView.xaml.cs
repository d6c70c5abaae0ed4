/*
 * Keeps a Telerik chart in step with the GridView1 grid of this window. Filters added in the grid
 * are collected into one OR-combined composite descriptor that is handed to the chart. Grouping by
 * the "Process" or "Bin #" column swaps in the matching series-mapping set from the window
 * resources and shows the chart, while any other grouping hides it. A right-button release clears
 * all grid sorting and filtering. The previousMap field is shared between grouping events so that
 * the chart's mappings are rebuilt only when the chosen column changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for BinView.xaml
    /// </summary>
    public partial class BinView : Window
    {
        /// <summary>
        /// Header of the column whose mapping was loaded last; it is compared on each grouping
        /// event so an unchanged choice does not rebuild SeriesMappings.
        /// </summary>
        string previousMap;
        /// <summary>
        /// A single composite shared across filter events; it accumulates every active grid filter,
        /// so the chart reflects all of them at once.
        /// </summary>
        CompositeFilterDescriptor chartFilterDescriptorCol = new CompositeFilterDescriptor();

        public BinView()
        {
            InitializeComponent();
           
            
        }

        /// <summary>
        /// Example: on a 1920x1080 screen, maximizing gives Width 1280 and Height 800; on a screen
        /// 1280 wide but under 800 tall, only the width is set.
        /// </summary>
        private void Win_StateChanged(object sender, EventArgs e)
        {
            //maximum width to show all data rows of results grid and chart filter
            if (this.WindowState == WindowState.Maximized &&
                SystemParameters.FullPrimaryScreenWidth >= 1280)
            {
                this.Width = 1280;
                if (SystemParameters.FullPrimaryScreenHeight >= 800)
                    this.Height = 800;
            }
        }

        /// <summary>
        /// Because the composite uses Or, a row reaches the chart if it matches any one grid
        /// filter; removed descriptors are taken out of the composite by reference.
        /// </summary>
        private void GridView1_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            if (e.Added.Count() > 0)
            {
                foreach (FilterDescriptor fd in e.Added)
                {
                    FilterDescriptor fdToAdd = fd;
                    chartFilterDescriptorCol.FilterDescriptors.Add(fdToAdd);
                    chartFilterDescriptorCol.LogicalOperator = FilterCompositionLogicalOperator.Or;
                  
                }
            }            
            foreach (IFilterDescriptor fd in e.Removed)
            {
                chartFilterDescriptorCol.FilterDescriptors.Remove(fd);
            }
            RadChart1.FilterDescriptors.Add(chartFilterDescriptorCol);
        }

        /// <summary>
        /// Visits group descriptors in order and stops at the first "Process" or "Bin #" column.
        /// The title is set on each visit, so it ends on that column or, with none, on the last
        /// group. Example: groups [Date, Bin #] give "By Bin #" and BinMapping; [Date] alone gives
        /// "By Date" and a collapsed chart.
        /// </summary>
        private void RadGridView_Grouped(object sender, GridViewGroupedEventArgs e)
        {
            bool diffMap = true;
            SeriesMappingCollection chartMap = null;
            foreach (IGroupDescriptor descriptor in GridView1.GroupDescriptors)
            {
                // Assumes every group descriptor is column-based; any other kind throws
                // InvalidCastException here.
                ColumnGroupDescriptor cgd = (ColumnGroupDescriptor)descriptor;
                switch (cgd.Column.Header.ToString())
                {
                    case "Process":
                        chartMap=(SeriesMappingCollection)this.Resources["ProcessMapping"];
                        break;
                    case "Bin #":
                        chartMap=(SeriesMappingCollection)this.Resources["BinMapping"];
                        break;
                    default:
                        break;
                }

                ChartTitle.Content = "By " + cgd.Column.Header.ToString();


                if (chartMap != null)
                {
                    // False when the same column is chosen again, which leaves the chart's current
                    // mappings in place.
                    diffMap = previousMap != cgd.Column.Header.ToString();
                    previousMap = cgd.Column.Header.ToString();
                    break;
                }
            }

            if(chartMap != null)
            {
                if (diffMap)
                {
                    // Clearing first keeps mappings from the previous column from mixing with the
                    // new set.
                    RadChart1.SeriesMappings.Clear();
                    foreach (SeriesMapping sm in chartMap)
                    {
                        RadChart1.SeriesMappings.Add(sm);
                    }
                }
                RadChart1.Visibility = Visibility.Visible;
            }
            else
            {
                RadChart1.Visibility = Visibility.Collapsed;
            }            
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {   
            ClearGridFilters(GridView1);
        }

        /// <summary>
        /// Resets sorting first, then filtering. Any exception is swallowed, so the grid can be
        /// left only partly reset.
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

              

                // Suspending batches the per-column clears, so listeners are notified once on
                // resume and not once per column.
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
