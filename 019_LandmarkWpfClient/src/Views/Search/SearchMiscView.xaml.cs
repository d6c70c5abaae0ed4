/*
 * Keeps a search window alive for reuse. The latest instance is reachable through GetInstance, and
 * closing only hides it unless the main window is closing. A right-click release on the results
 * grid clears its sorting and filtering.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SearchMiscView.xaml
    /// </summary>
    public partial class SearchMiscView : Window
    {
        private static SearchMiscView _this;

        public SearchMiscView()
        {
            _this = this;
            InitializeComponent();
        }

        public static SearchMiscView GetInstance()
        {
            return _this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Closing is cancelled while the main window stays open, so the same instance and its
        /// state can be shown again; Hide runs either way.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!MainWindow.GetInstance().IsClosing)
                e.Cancel = true;
            Hide();

        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(gridResults);
        }

        /// <summary>
        /// Sort descriptors and each column's sort arrow are cleared first, then every column
        /// filter.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var c in grid.Columns)
                {
                    c.SortingState = Telerik.Windows.Controls.SortingState.None;
                }
                // Filter notifications are suspended while the columns are cleared, so listeners
                // see one update instead of one per column. Any exception ends the method
                // silently.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var c in grid.Columns)
                {
                    c.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

    }
}
