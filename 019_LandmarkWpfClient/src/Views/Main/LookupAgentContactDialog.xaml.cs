/*
 * Shows a modal lookup dialog that lists agent contacts in a grid and narrows them as the user
 * types. Key releases in the search box rebuild the grid filter on the AgentName column and then
 * move focus to the first match. Enter or the accept button sets DialogResult to true, and Escape
 * or the cancel button sets it to false. The IModalWindow members forward to the Window, so a
 * caller holding only the interface can show the dialog, read the result and subscribe to Closed,
 * which winclosed relays.
 */
using Landmark.Wpf.Client.ViewModels.Orders;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for LookupAgentContactDialog.xaml
    /// </summary>
    public partial class LookupAgentContactDialog : Window, IModalWindow
    {
        /// <summary>
        /// Subscribers to the explicit IModalWindow.Closed event, kept apart from Window.Closed and
        /// invoked by winclosed.
        /// </summary>
        private EventHandler _closed;

        public LookupAgentContactDialog()
        {
            InitializeComponent();

            // Replaces the grid's default keyboard handling with the custom provider bound to this
            // grid.
            AgentContactsGrid.KeyboardCommandProvider = new MyCustomKeyboardCommandProvider(AgentContactsGrid);
        }
        #region IModalWindow implmentation
        /// <summary>
        /// Forwards to the Window's own DialogResult, so a value set through the interface is what
        /// ShowDialog reports.
        /// </summary>
        bool? IModalWindow.DialogResult
        {
            get
            {
                return this.DialogResult;
            }
            set
            {
                this.DialogResult = value;
            }
        }

        event EventHandler IModalWindow.Closed
        {
            add
            {
                _closed += value;
            }
            remove { _closed -= value; }
        }

        /// <summary>
        /// Routed to ShowDialog, so the call blocks until the dialog closes.
        /// </summary>
        void IModalWindow.Show()
        {
            this.ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get
            {
                return this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        void IModalWindow.Close()
        {
            this.Close();
        }

        #endregion

        private void winclosed(object sender, EventArgs e)
        {
            // Raised only when something has subscribed to IModalWindow.Closed.
            if (_closed != null)
                _closed(this, new EventArgs());
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // In WPF, setting DialogResult on a window opened by ShowDialog also closes it, and
            // ShowDialog returns this value to the caller.
            DialogResult = true;
            Close();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Enter accepts and Escape cancels; Handled stops the key from being routed further.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                DialogResult = true;
                Close();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                DialogResult = false;
                Close();
            }
        }

        /// <summary>
        /// Only Enter is handled here, so Escape inside the grid still reaches the window-level
        /// handler.
        /// </summary>
        private void grid_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Refilters on every key release except Tab and Shift, so moving focus or holding Shift
        /// does not rebuild the filter.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.LeftShift
                || e.Key == Key.RightShift) return;

            // Clears every column's filter inside one suspend/resume pair, so the grid refilters
            // once; this also drops filters the user set from the column headers.
            this.AgentContactsGrid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn column in this.AgentContactsGrid.Columns)
                column.ClearFilters();
            this.AgentContactsGrid.FilterDescriptors.ResumeNotifications();

            // Blank or whitespace-only text leaves the grid unfiltered, but a non-blank filter
            // uses the untrimmed text, so typing "smi" keeps rows whose AgentName contains "smi".
            if ((txtSearch.Text ?? "").Trim() != "")
            {
                GridViewColumn column = this.AgentContactsGrid.
                     Columns["AgentName"];
                IColumnFilterDescriptor descriptor =
                     column.ColumnFilterDescriptor;
                descriptor.SuspendNotifications();
                descriptor.FieldFilter.Filter1.Operator =
                     FilterOperator.Contains;
                descriptor.FieldFilter.Filter1.Value = txtSearch.Text;
                descriptor.ResumeNotifications();
                // Runs only after a filter is applied, so Enter right after typing picks the top
                // remaining row.
                SetFocusToFirstRow();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus starts in the search box so typing can begin at once.
            txtSearch.Focus();
        }

        private void SetFocusToFirstRow()
        {
            (this.DataContext as ViewModelLookupAgentContact).SetFocusToFirstItem();
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

    }
}
