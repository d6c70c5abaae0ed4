/*
 * Modal agent picker whose grid is filtered as the user types in one of two search boxes: a name
 * box that matches by substring and a code box that matches exactly. Typing in either box resets
 * all grid filters, empties the other box and applies a single column filter, then asks the view
 * model to focus the first item. Enter or the OK button closes with DialogResult true, Escape or
 * the cancel button with false. The IModalWindow members forward to the Window so callers can show
 * it modally and read the result.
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
using File = System.IO.File;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for LookupAgentDialog.xaml
    /// </summary>
    public partial class LookupAgentDialog : Window, IModalWindow
    {
        #region Constructor
        /// <summary>
        /// Swaps in a keyboard provider that drops the grid's Enter commands, leaving Enter to this
        /// dialog's key handlers.
        /// </summary>
        public LookupAgentDialog()
        {
            InitializeComponent();
            ((RadGridView)this.AgentsGrid).KeyboardCommandProvider = new MyCustomKeyboardCommandProvider(this.AgentsGrid);


        }
        #endregion

        #region IModalWindow Members
        bool? IModalWindow.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        /// <summary>
        /// Subscribers are stored in _closed, which winclosed invokes when the window closes.
        /// </summary>
        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes and is what allows the handlers below to set
        /// DialogResult.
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
        /// Raises IModalWindow.Closed with this window as the sender.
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
        /// Enter accepts and Escape cancels from anywhere in the window; both mark the key as
        /// handled.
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

        /// <summary>
        /// Enter inside the grid closes the dialog as accepted, the same as the OK button.
        /// </summary>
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
            // Tab and Shift do not change the text, so they leave the current filter untouched.
            if (e.Key == Key.Tab || e.Key == Key.LeftShift || e.Key == Key.RightShift) return;


            // Notifications are suspended while every column's filters are cleared, so the grid
            // refilters once instead of once per column.
            this.AgentsGrid.FilterDescriptors.SuspendNotifications();
            foreach (var colClear in this.AgentsGrid.Columns)
            {
                colClear.ClearFilters();
            }
            this.AgentsGrid.FilterDescriptors.ResumeNotifications();

            // Blank or whitespace-only text leaves the grid unfiltered. Otherwise the code box is
            // emptied so only the name filter applies; typing "an" keeps every agent whose
            // AgentName contains "an".
            if ((txtSearch.Text ?? "").Trim() != "")
            {
                txtSearchCode.Text = "";
                var column = this.AgentsGrid.Columns["AgentName"];
                var filterBoxColFilterDescr = column.ColumnFilterDescriptor;
                filterBoxColFilterDescr.SuspendNotifications();

                filterBoxColFilterDescr.FieldFilter.Filter1.Operator = FilterOperator.Contains;
                filterBoxColFilterDescr.FieldFilter.Filter1.Value = this.txtSearch.Text;
                filterBoxColFilterDescr.ResumeNotifications();
                SetFocusToFirstRow();
            }
        }

        /// <summary>
        /// A client setting decides whether the code box or the name box starts with keyboard
        /// focus.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            
            if (Client.Main.Instance().GetSettingValue.FocusAgentCodeLookup)
                txtSearchCode.Focus();
            else
                txtSearch.Focus();

        }


        private void txtSearchCode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.LeftShift || e.Key == Key.RightShift) return;

            this.AgentsGrid.FilterDescriptors.SuspendNotifications();

            foreach (var colClear in this.AgentsGrid.Columns)
            {
                colClear.ClearFilters();
            }
            this.AgentsGrid.FilterDescriptors.ResumeNotifications();

            // Mirrors the name search but uses IsEqualTo on the Code column, so typing "12" keeps
            // a row whose code is "12" and drops "123".
            if ((txtSearchCode.Text ?? "").Trim() != "")
            {
                txtSearch.Text = "";
                var column = this.AgentsGrid.Columns["Code"];
                var filterBoxColFilterDescr = column.ColumnFilterDescriptor;
                filterBoxColFilterDescr.SuspendNotifications();


                filterBoxColFilterDescr.FieldFilter.Filter1.Operator = FilterOperator.IsEqualTo;
                filterBoxColFilterDescr.FieldFilter.Filter1.Value = this.txtSearchCode.Text;
                filterBoxColFilterDescr.ResumeNotifications();
                SetFocusToFirstRow();
            }
        }

        /// <summary>
        /// Requires the DataContext to be a ViewModelLookupAgent and delegates focusing the first
        /// filtered item to it.
        /// </summary>
        private void SetFocusToFirstRow()
        {
            (this.DataContext as ViewModelLookupAgent).SetFocusToFirstItem();
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
