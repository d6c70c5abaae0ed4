/*
 * Keeps a search window alive for reuse. The latest instance is reachable through GetInstance, and
 * PerformLegalSearch hands a string to the view model. Closing only hides the window unless the
 * main window is closing. A right-click release on the results grid clears its sorting and
 * filtering.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModels.Search;
using Telerik.Windows.Controls;
using System.Net.Mail;
using Landmark.Wpf.Client.ImageViewer;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for TorrenSearchView.xaml
    /// </summary>
    public partial class TorrenSearchView : Window
    {
        /// <summary>
        /// Holds the most recently constructed window; each new instance replaces it.
        /// </summary>
        private static TorrenSearchView _this;

        public TorrenSearchView()
        {
            _this = this;
            InitializeComponent();
            // Focus is requested on the name box only after the XAML has created it.
            txtName.Focus();
        }

        public static TorrenSearchView GetInstance()
        {
            return _this;
        }

        public void PerformLegalSearch(string legal)
        {
            // DataContext is not set in this class, so it must already hold a
            // ViewModelTorrenSearch; otherwise vm is null and the next call throws.
            ViewModelTorrenSearch vm = this.DataContext as ViewModelTorrenSearch;
            vm.PerformLegalSearch(legal);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Closing is cancelled while the main window stays open, so the window and its search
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

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var c in grid.Columns)
                {
                    c.SortingState = Telerik.Windows.Controls.SortingState.None;
                }
                // Filter notifications are suspended while every column filter is cleared, so one
                // update follows instead of one per column. Any exception ends the method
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
