/*
 * Modal ZIP code picker that keeps a static reference to its latest instance. Typing in the search
 * box resets all filters on the zips grid and, for non-blank text, keeps rows whose ZipCode1
 * starts with it before the view model focuses the first item. Enter or OK closes with
 * DialogResult true, Escape or cancel with false, and the IModalWindow members forward to the
 * Window for callers that show it modally.
 */
using System;
using System.CodeDom;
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
    /// Interaction logic for LookupZipDialog.xaml
    /// </summary>
    public partial class LookupZipDialog : Window, IModalWindow
    {

        /// <summary>
        /// Set by every constructor call, so it holds the most recently created dialog, is null
        /// until one exists, and still refers to that dialog after it closes.
        /// </summary>
        private static LookupZipDialog _this = null;

        public static LookupZipDialog GetInstance()
        {            
            return _this;      
        }


        #region Constructor
        public LookupZipDialog()
        {
            _this = this;
            InitializeComponent();

            ((RadGridView)this.ZipsGrid).KeyboardCommandProvider = new MyCustomKeyboardCommandProvider(this.ZipsGrid);

            // Focuses the grid during construction; Window_Loaded later moves focus to the search
            // box.
            this.ZipsGrid.Focus();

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
        /// ShowDialog blocks until the window closes and lets the handlers set DialogResult.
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
        /// Raises IModalWindow.Closed with this dialog as the sender.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            this._closed(this, new System.EventArgs());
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
        /// Enter accepts and Escape cancels anywhere in the window; both mark the key handled.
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
            // Tab and Shift are skipped so moving focus does not rebuild the filter.
            if (e.Key == Key.Tab || e.Key == Key.LeftShift || e.Key == Key.RightShift) return;

            // Filters on every column are cleared in one suspended batch, so the grid refilters
            // once.
            this.ZipsGrid.FilterDescriptors.SuspendNotifications();

            foreach (var colClear in this.ZipsGrid.Columns)
            {
                colClear.ClearFilters();
            }
            this.ZipsGrid.FilterDescriptors.ResumeNotifications();

            // For non-blank text, StartsWith makes "021" a prefix match that keeps "02134" but
            // drops "10021".
            if ((txtSearch.Text ?? "").Trim() != "")
            {
                var column = this.ZipsGrid.Columns["ZipCode1"];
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
        /// Needs a ViewModelLookupZip as DataContext; the view model puts focus on the first
        /// remaining item.
        /// </summary>
        private void SetFocusToFirstRow()
        {
            (this.DataContext as ViewModelLookupZip).SetFocusToFirstItem();
        }

    }
}
