/*
 * A WPF window that edits a record in a Telerik RadDataForm and exposes itself through
 * IModalWindow. Each interface member forwards to the matching Window member, and Show opens the
 * window modally. The two buttons set DialogResult and close. Interface Closed subscribers are
 * raised by winclosed, and bookkeeping or tracking properties are left out of the generated form.
 */
using System;
using System.Windows;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.DataForm;

namespace Landmark.Wpf.Client.Views.Administration
{
    /// <summary>
    /// Interaction logic for EditAbbreviationDialog.xaml
    /// </summary>
    public partial class EditAbbreviationDialog : Window, IModalWindow
    {
        /// <summary>
        /// Holds the handlers added through the explicit IModalWindow.Closed event. This is kept
        /// apart from Window.Closed.
        /// </summary>
        private EventHandler _closed;

        public EditAbbreviationDialog()
        {
            InitializeComponent();
        }

        #region IModalWindow Members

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
        /// ShowDialog blocks until the window closes, so callers can read DialogResult right after
        /// Show returns.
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
            // Copying the handler to a local means a concurrent unsubscribe cannot null it between
            // the check and the call.
            EventHandler handler = _closed;
            if (handler != null) handler(this, new EventArgs());
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // WPF only allows setting DialogResult on a window opened with ShowDialog, which is
            // how IModalWindow.Show opens it.
            this.DialogResult = true;
            this.Close();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Cancelling a property here stops RadDataForm from generating an editor for it. Any name
        /// not listed still gets a field.
        /// </summary>
        private void RadDataForm_AutoGeneratingField(object sender, AutoGeneratingFieldEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Id":
                case "CreateDate":
                case "CreateByUserId":
                case "ModifyDate":
                case "ModifyByUserId":
                case "Response":
                case "ChangeTracker":
                    e.Cancel = true;
                    break;
            }
        }
    }
}
