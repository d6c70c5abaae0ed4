/*
 * Modal kiosk order window: IModalWindow.Show opens it with ShowDialog, so DialogResult is
 * assigned directly, without a modeless guard. Enter on the window or the grid accepts; Escape or
 * button2 cancels, and each of these closes the window. button1 instead hands the current
 * selection to the view model's RowSelected and leaves the window open. The last constructed
 * instance is published through a static accessor, and right-click resets the grid's sorting and
 * filters.
 */
using Landmark.Wpf.Client.ViewModels.Orders;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for KioskOrdersDialog.xaml
    /// </summary>
    public partial class KioskOrdersDialog : Window, IModalWindow {
        /// <summary>
        /// Overwritten by each new instance, so GetInstance returns the latest dialog created.
        /// </summary>
        private static KioskOrdersDialog _this;
        public KioskOrdersDialog() {
            _this = this;
            this.InitializeComponent();
        }
        public static KioskOrdersDialog GetInstance() {
            return _this;
        }

        #region IModalWindow impl

        bool? IModalWindow.DialogResult {
            get { return this.DialogResult; }
            set { this.DialogResult = value; }
        }

        private EventHandler _closed;
        event EventHandler IModalWindow.Closed {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        void IModalWindow.Show() {
            this.ShowDialog();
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

        private void winclosed(object sender, EventArgs e) {
            _closed(this, new EventArgs());
        }

        /// <summary>
        /// Does not set DialogResult or close. Any closing after a row is picked is left to the
        /// view model.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e) {
            (this.DataContext as ViewModelKioskOrders).RowSelected();
        }

        private void button2_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Enter reports true and Escape reports false, and both are marked handled so no other
        /// handler sees the key.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e) {
            if(e.Key == Key.Return) {
                e.Handled = true;
                this.DialogResult = true;
                this.Close();
            }
            if(e.Key == Key.Escape) {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }
        }

        /// <summary>
        /// Only Enter is caught on the grid. Escape bubbles up to win_keydown.
        /// </summary>
        private void grid_keydown(object sender, KeyEventArgs e) {
            if(e.Key == Key.Return) {
                e.Handled = true;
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
        /// Clears the sort descriptors and sets every column's SortingState to None, so no header
        /// shows a sort direction. Each column's filters are then cleared between
        /// SuspendNotifications and ResumeNotifications. Exceptions are caught and discarded.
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

    }


}
