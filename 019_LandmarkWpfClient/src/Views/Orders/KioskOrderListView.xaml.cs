/*
 * Kiosk order list window that works either as a modal dialog or, when opened through
 * IModalWindow.Show, as a modeless window. A flag records which mode is in use, so DialogResult is
 * only set in dialog mode. Enter and Escape on the window, Enter on the grid, and the two buttons
 * all close it, reporting true or false when modal. The most recently constructed instance is kept
 * in a static field for GetInstance. Right-click resets the grid's sorting and filtering, and size
 * or state changes rescale the view model's font size.
 */
using Landmark.Wpf.Client.ViewModels.Orders;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for KioskOrderListView.xaml
    /// </summary>
    public partial class KioskOrderListView : Window, IModalWindow {
        /// <summary>
        /// Overwritten by every constructor call, so GetInstance returns the latest window created,
        /// whether or not it is still open.
        /// </summary>
        private static KioskOrderListView _this;
        public KioskOrderListView() {
            _this = this;
            this.InitializeComponent();
        }
        public static KioskOrderListView GetInstance() {
            return _this;
        }

        #region IModalWindow impl

        bool? IModalWindow.DialogResult {
            get { return this.DialogResult; }
            // WPF throws InvalidOperationException when DialogResult is set on a window not opened
            // with ShowDialog, so in modeless mode the value is dropped.
            set { if(!_shownModeless) this.DialogResult = value; }
        }

        private EventHandler _closed;
        event EventHandler IModalWindow.Closed {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// False until the window is opened through IModalWindow.Show. Nothing resets it
        /// afterwards. Every DialogResult assignment in this class checks it first.
        /// </summary>
        private bool _shownModeless;
        void IModalWindow.Show() {
            _shownModeless = true;
            this.Show();
        }

        object IModalWindow.DataContext {
            get {
                return this.DataContext;
            }
            set {
                this.DataContext = value;
            }
        }

        void IModalWindow.Close() {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Raises the interface event only when someone has subscribed through IModalWindow.Closed.
        /// </summary>
        private void winclosed(object sender, EventArgs e) {
            if(_closed != null)
                _closed(this, new EventArgs());
        }

        /// <summary>
        /// Accept button: reports true when modal, then closes in either mode.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e) {
            if(!_shownModeless)
                this.DialogResult = true;
            this.Close();
        }

        private void button2_Click(object sender, RoutedEventArgs e) {
            if(!_shownModeless)
                this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Marking Enter and Escape as handled stops the routed key event from reaching further
        /// handlers after the window has closed.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e) {
            if(e.Key == Key.Return) {
                e.Handled = true;
                if(!_shownModeless)
                    this.DialogResult = true;
                this.Close();
            }
            if(e.Key == Key.Escape) {
                e.Handled = true;
                if(!_shownModeless)
                    this.DialogResult = false;
                this.Close();
            }
        }

        /// <summary>
        /// The grid reacts only to Enter. Escape is left to bubble up to win_keydown.
        /// </summary>
        private void grid_keydown(object sender, KeyEventArgs e) {
            if(e.Key == Key.Return) {
                e.Handled = true;
                if(!_shownModeless)
                    this.DialogResult = true;
                this.Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
        }

        private void SetFocusToFirstRow() {
            (this.DataContext as ViewModelKioskOrders).SetFocusToFirstItem();
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e) {
           ClearGridFilters(KioskOrdersGrid);
        }

        /// <summary>
        /// Resets sorting by clearing the descriptors and setting every column's SortingState to
        /// None, so headers stop showing a sort direction. Filter notifications are suspended while
        /// each column's filters are cleared, then resumed. Any exception during the reset is
        /// caught and discarded.
        /// </summary>
        public void ClearGridFilters(Telerik.Windows.Controls.RadGridView grid) {

            try {
                grid.SortDescriptors.Clear();

                foreach (Telerik.Windows.Controls.GridViewColumn c in grid.Columns)
                    c.SortingState = Telerik.Windows.Controls.SortingState.None;


                grid.FilterDescriptors.SuspendNotifications();

                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                    col.ClearFilters();

                grid.FilterDescriptors.ResumeNotifications();
            }



            catch { }
        }


        /// <summary>
        /// Two overloads let the same rescaling be attached both to SizeChanged and to events that
        /// pass plain EventArgs.
        /// </summary>
        private void checkfont(object sender, SizeChangedEventArgs e) {
            CheckFont();
        }
        private void checkfont(object sender, EventArgs e) {
            CheckFont();
        }
        /// <summary>
        /// Font size is the width divided by 60. The cast truncates the width before an integer
        /// division, so a normal window 1259.5 wide gives 1259 / 60 = 20, and a maximized window on
        /// a 1920-wide primary screen gives 32. A minimized window leaves the size unchanged.
        /// </summary>
        private void CheckFont() {
            if(this.WindowState == System.Windows.WindowState.Normal) {
                (this.DataContext as ViewModelKioskOrders).FontSize = (int)this.Width / 60;
            }
            else if(this.WindowState == System.Windows.WindowState.Maximized) {
                (this.DataContext as ViewModelKioskOrders).FontSize = (int)System.Windows.SystemParameters.PrimaryScreenWidth / 60;
            }

        }
    }
}
