/*
 * Modal printer-selection dialog that implements IModalWindow by forwarding to the Window, so
 * callers can bind data, show it and observe Closed. The OK button and Enter close with
 * DialogResult true, while the Cancel button and Escape close with false. This code reads no
 * selection itself and reports only the dialog result. Enter is handled both at window level and
 * on the printer grid.
 */
using Landmark.Chat;
using Landmark.Wpf.Client.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for SelectPrinterDialog.xaml
    /// </summary>
    public partial class SelectPrinterDialog : Window, IModalWindow
    {
        /// <summary>
        /// Delegate list behind IModalWindow.Closed, raised from winclosed.
        /// </summary>
        private EventHandler _closed;

        public SelectPrinterDialog()
        {
            InitializeComponent();
            // Replaces the grid's keyboard command provider with one built around the same grid.
            this.PrinterGrid.KeyboardCommandProvider = new Main.MyCustomKeyboardCommandProvider(this.PrinterGrid);
        }

        System.Nullable<bool> IModalWindow.DialogResult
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
                this._closed += value;
            }
            remove
            {
                this._closed -= value;
            }
        }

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

        private void winclosed(object sender, EventArgs e)
        {
            // Invoked without a null check, so a Closed subscriber is expected before the dialog
            // closes.
            _closed(this, new EventArgs());
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void win_keydown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                e.Handled = true;
                this.DialogResult = true;
                Close();
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                this.DialogResult = false;
                Close();
            }
        }

        /// <summary>
        /// Accepts the dialog on Return within the grid, matching the window-level handler; marking
        /// the key handled stops any further routing.
        /// </summary>
        private void grid_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                this.DialogResult = true;
                Close();
            }
        }
    }
}
