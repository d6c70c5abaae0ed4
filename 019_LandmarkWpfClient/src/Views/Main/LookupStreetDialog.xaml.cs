/*
 * Modal street picker: typing in the search box resets all filters on the streets grid and, when
 * the text is not blank, keeps only rows whose Street1 value starts with it, then has the view
 * model focus the first item. Enter or OK closes with DialogResult true, Escape or cancel with
 * false, and the IModalWindow members forward to the Window so callers can show it modally and
 * read that result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Landmark.Domain.MainModule.Entities;
using File = System.IO.File;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for LookupStreetDialog.xaml
    /// </summary>
    public partial class LookupStreetDialog : Window, IModalWindow
    {
        #region Constructor
        /// <summary>
        /// Swaps in a keyboard provider that drops the grid's Enter commands, leaving Enter to this
        /// dialog's handlers.
        /// </summary>
        public LookupStreetDialog()
        {
            InitializeComponent();
            ((RadGridView)this.StreetsGrid).KeyboardCommandProvider = new MyCustomKeyboardCommandProvider(this.StreetsGrid);

        }
        #endregion

        #region IModalWindow Members
        bool? IModalWindow.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes and permits the DialogResult assignments
        /// below.
        /// </summary>
        void IModalWindow.Show()
        {
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get { return DataContext; }
            set{ DataContext = value; }
        }

        void IModalWindow.Close()
        {
            this.Close();
        }
        #endregion

        #region Fields
        private EventHandler _closed;
        #endregion

        /// <summary>
        /// Copies the delegate before testing it, so an unsubscribe between the check and the call
        /// cannot leave it null; with no subscribers nothing is raised.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            var handler = this._closed;
            if (handler != null) handler(this, new System.EventArgs());
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void button2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Enter accepts and Escape cancels from anywhere in the window.
        /// </summary>
        private void win_keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                this.DialogResult = true;
                this.Close();
            }

            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }
        }

        private void grid_keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {


            if (e.Key == Key.Return)
            {
                e.Handled = true;
                this.DialogResult = true;
                this.Close();
            }
        }

        private void txtSearch_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Tab and Shift presses do not change the text, so the filter is left as it is.
            if (e.Key == Key.Tab || e.Key == Key.LeftShift || e.Key == Key.RightShift) return;

            // Clearing all column filters inside one suspend/resume pair triggers a single
            // refilter.
            this.StreetsGrid.FilterDescriptors.SuspendNotifications();

            foreach (var colClear in this.StreetsGrid.Columns)
            {
                colClear.ClearFilters();
            }
            this.StreetsGrid.FilterDescriptors.ResumeNotifications();

            // Whitespace-only input leaves the grid unfiltered; otherwise StartsWith means "Ma"
            // keeps "Main" and "Maple" but not "Old Main".
            if ((txtSearch.Text ?? "").Trim() != "")
            {
                var column = this.StreetsGrid.Columns["Street1"];
                var filterBoxColFilterDescr = column.ColumnFilterDescriptor;
                filterBoxColFilterDescr.SuspendNotifications();


                filterBoxColFilterDescr.FieldFilter.Filter1.Operator = FilterOperator.StartsWith;
                filterBoxColFilterDescr.FieldFilter.Filter1.Value = this.txtSearch.Text;
                filterBoxColFilterDescr.ResumeNotifications();
                SetFocusToFirstRow();
            }
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            txtSearch.Focus();
        }
        /// <summary>
        /// Assumes the DataContext is a ViewModelLookupStreet and lets it move focus to the first
        /// filtered item.
        /// </summary>
        private void SetFocusToFirstRow()
        {
            (this.DataContext as ViewModelLookupStreet).SetFocusToFirstItem();
       }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
