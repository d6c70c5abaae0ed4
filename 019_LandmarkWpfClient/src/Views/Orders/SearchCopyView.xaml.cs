/*
 * Runs a modal copy-search dialog, exposed through IModalWindow, that checks its view model before
 * it accepts. OK and Enter both go through btnOk_Click, which reads the ViewModelSearchCopy in
 * DataContext and shows a message, leaving the dialog open, while the page range or fee is
 * invalid. Cancel and Escape close it with a false result, and closing raises the interface's
 * Closed subscribers through winclosed.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Landmark.Wpf.Client.ViewModels.Orders;
using Unity;
using Landmark.Wpf.Client.Views.Index;
using Telerik.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Models.Index;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Input;


namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for SearchCopyView.xaml
    /// </summary>
    public partial class SearchCopyView : System.Windows.Window, IModalWindow
    {
        private EventHandler _closed;

        public SearchCopyView()
        {
            InitializeComponent();
            // fee only exists after InitializeComponent, so focusing it has to follow that call;
            // the fee field starts with the focus.
            fee.Focus();
        }
        #region IModalWindow Members

        bool? IModalWindow.DialogResult
        {
            get { return this.DialogResult; }
            set { this.DialogResult = value; }
        }

        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// No placement is applied here; ShowDialog blocks until the dialog ends.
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

        #endregion IModalWindow Members

        #region Events

        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = (ViewModelSearchCopy)DataContext;
            // The page range is checked only when UsePageRange is on; a failure shows a message
            // and returns, so DialogResult stays unset and the dialog stays open for correction.
            if (dataContext.CurrentItem.UsePageRange && dataContext.CurrentItem.PageRangeInValid())
            {
                dataContext.MessageBoxService.Show("Page Range is Invalid.", "Invalid Range");
                return;
            }
            // A FeeId of zero or below counts as no fee chosen, e.g. 0 blocks acceptance while 3
            // passes.
            if (!(dataContext.CurrentItem.FeeId > 0))
            {
                dataContext.MessageBoxService.Show("Fee Not Selected.", "Fee Missing");
                return;
            }

            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void win_keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter applies the same page-range and fee checks as the OK button.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                e.Handled = true;
                btnOk_Click(sender, e);
            }
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }
        }

        private void form_loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            
        }
        #endregion Events
    }
}
