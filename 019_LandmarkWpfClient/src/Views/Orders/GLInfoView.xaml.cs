/*
 * A WPF window driven through IModalWindow: the interface's Show opens it modally, its
 * DialogResult, DataContext and Close map straight onto the window's own members, and its Closed
 * event is raised from the window's closed handler. When it loads, the window copies the main
 * window's left edge and width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for GLInfoView.xaml
    /// </summary>
    public partial class GLInfoView : Window, IModalWindow {

        /// <summary>
        /// Backing delegate for the explicit IModalWindow.Closed event. It is kept apart from
        /// Window.Closed so that interface subscribers are notified through winclosed, with this
        /// window as sender.
        /// </summary>
        private EventHandler _closed;

        public GLInfoView() {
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
        /// Maps to ShowDialog, so the caller blocks until the window closes, and setting
        /// DialogResult is allowed.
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
        /// Handler for the window's close. It re-raises the close to subscribers of the interface
        /// event.
        /// </summary>
        private void winclosed(object sender, EventArgs e) {
            _closed(this, new EventArgs());
        }

        /// <summary>
        /// Returns true as soon as the rectangle overlaps any monitor's working area, meaning the
        /// screen area minus taskbars and docked bars. Returns false if nothing overlaps.
        /// </summary>
        private bool IsVisibleOnAnyScreen( System.Drawing.Rectangle rect ) {
            foreach ( System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens ) {
                if ( screen.WorkingArea.IntersectsWith( rect ) ) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lines the window up horizontally with the main window by copying its left edge and
        /// width. The vertical position and height are left as they are.
        /// </summary>
        private void Window_Loaded( object sender, RoutedEventArgs e ) {
            this.Left = MainWindow.GetInstance().Left;
            this.Width = MainWindow.GetInstance().Width;
        }

    }
}
