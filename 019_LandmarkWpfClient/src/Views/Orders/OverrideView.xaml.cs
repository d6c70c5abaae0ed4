/*
 * Override window exposed through IModalWindow: Show opens it modally, DialogResult and
 * DataContext map straight onto the window's own members, and Closed is re-raised from the
 * window's closed handler with this window as sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for OverrideView.xaml
    /// </summary>
    public partial class OverrideView : Window, IModalWindow {

        /// <summary>
        /// Holds the IModalWindow.Closed subscribers, invoked only from winclosed.
        /// </summary>
        private EventHandler _closed;

        public OverrideView() {
            this.InitializeComponent();
        }

        #region IModalWindow impl
        
        bool? IModalWindow.DialogResult {
            get { return this.DialogResult; }
            set { this.DialogResult = value; }
        }

        event EventHandler IModalWindow.Closed {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// ShowDialog blocks the caller until the window closes, which is what allows DialogResult
        /// to be set.
        /// </summary>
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
            // do not use DialogResult here, it doesn't work
            this.Close();
        }
        #endregion

        /// <summary>
        /// Forwards the window's close to subscribers of the interface event.
        /// </summary>
        private void winclosed(object sender, EventArgs e) {
            _closed(this, new EventArgs());
        }
    }
}
