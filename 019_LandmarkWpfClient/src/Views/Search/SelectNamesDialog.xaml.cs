/*
 * Adapts a WPF window to IModalWindow through explicit interface members. DialogResult,
 * DataContext and Close forward to the window, and Show opens it modally. OK and Cancel record
 * true or false and close, and winclosed passes the close on to handlers added through
 * IModalWindow.Closed.
 */
using System;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Search
{
    /// <summary>
    /// Interaction logic for SelectNamesDialog.xaml
    /// </summary>
    public partial class SelectNamesDialog : Window, IModalWindow
    {
        /// <summary>
        /// Stores handlers of the explicit Closed event, separate from the window's own Closed
        /// event.
        /// </summary>
        private EventHandler _closed;

        public SelectNamesDialog()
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
        /// A caller of IModalWindow.Show is blocked until the window closes, because ShowDialog
        /// runs modally.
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
        /// Calls the stored Closed handlers with this window as sender.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        /// <summary>
        /// Setting DialogResult makes ShowDialog return true; Cancel makes it return false.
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
