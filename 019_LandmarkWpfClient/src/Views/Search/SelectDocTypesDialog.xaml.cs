/*
 * Adapts a WPF window to IModalWindow through explicit interface members that forward
 * DialogResult, DataContext and Close to the window, with Show opening it modally. OK and Cancel
 * set the result to true or false and close it. The winclosed handler passes the window's close on
 * to subscribers of IModalWindow.Closed.
 */
using System;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SelectDocTypesDialog.xaml
    /// </summary>
    public partial class SelectDocTypesDialog : Window, IModalWindow
    {
        /// <summary>
        /// Backs the explicit Closed event; handlers added through IModalWindow are kept here,
        /// apart from the window's own Closed event.
        /// </summary>
        private EventHandler _closed;

        public SelectDocTypesDialog()
        {
            InitializeComponent();
        }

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
            remove
            {
                _closed -= value;
            }
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so a caller of IModalWindow.Show resumes only
        /// after the result is set.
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


        /// <summary>
        /// Invokes the handlers added through IModalWindow.Closed, passing this window as sender.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        /// <summary>
        /// Setting DialogResult also ends ShowDialog, which then returns true; Cancel returns
        /// false.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
