/*
 * Code-behind for the main window, which publishes itself as a static instance so the view model
 * can reach its SearchGrid. Sort and filter clearing on a Telerik RadGridView is done here,
 * triggered by a right mouse button release or called by the view model before each search.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace OfflineViewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the most recently constructed window; GetInstance returns null until the
        /// constructor has run.
        /// </summary>
        private static MainWindow _this;

        public static MainWindow GetInstance()
        {
            return _this;
        }

        public MainWindow()
        {
            _this = this;
            InitializeComponent();
            // Runs after InitializeComponent, which creates the named controls such as
            // txtSearchValue.
            txtSearchValue.Focus();
        }

        void MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }

                // Notifications are suspended while each column's filters are cleared and resumed
                // once afterward, so the grid reacts to one change instead of one per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        public void ClearGridSorts(bool value)
        {
            try
            {
                this.SearchGrid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn col in this.SearchGrid.Columns)
                {
                    col.SortingState = SortingState.None;
                }

                this.SearchGrid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn col in this.SearchGrid.Columns)
                {
                    col.ClearFilters();
                }
                this.SearchGrid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }
    }
}
