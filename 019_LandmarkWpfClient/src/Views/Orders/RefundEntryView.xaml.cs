/*
 * Runs a modal refund-entry dialog that callers open and close through IModalWindow. Before
 * blocking in ShowDialog, it places itself against the main window. OK, Enter, Cancel and Escape
 * each end the dialog by setting DialogResult and closing. When the window closes, winclosed
 * raises the interface's own Closed event to whoever subscribed through the interface.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Unity;
using Landmark.Wpf.Client.Views.Index;
using Telerik.Windows.Controls;
using Landmark.Wpf.Client.Models.Index;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;

namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for RefundEntryView.xaml
    /// </summary>
    public partial class RefundEntryView : Window, IModalWindow
    {
        /// <summary>
        /// Handlers added through IModalWindow.Closed, kept apart from Window.Closed and raised by
        /// winclosed with this window as sender.
        /// </summary>
        private EventHandler _closed;

        public RefundEntryView()
        {
            InitializeComponent();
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
        /// Left lines up with the main window's left edge, or its monitor's left edge when
        /// maximized, and Top sits 100 units above the main window's vertical midpoint; e.g. a main
        /// window at Top 50 with Height 900 gives 50 + 450 - 100 = 400.
        /// </summary>
        void IModalWindow.Show()
        {
            WindowInteropHelper helper = new WindowInteropHelper(MainWindow.GetInstance());
            // When maximized, the main window's Left and Top hold its restored position, so the
            // left edge comes from the bounds of the monitor found through its handle, and Top is
            // measured from zero instead of from the main window's Top.
            if (MainWindow.GetInstance().WindowState == WindowState.Maximized)
            {
                this.Left = Screen.FromHandle(helper.Handle).Bounds.Left;
                double mainWindowCenterY = MainWindow.GetInstance().Height / 2;
                double thisWindowHalfWayFromTopToIndexFieldsPanel = 100;
                this.Top = mainWindowCenterY - thisWindowHalfWayFromTopToIndexFieldsPanel;
            }
            else
            {
                this.Left = MainWindow.GetInstance().Left;
                double mainWindowCenterY = MainWindow.GetInstance().Height / 2;
                double thisWindowHalfWayFromTopToIndexFieldsPanel = 100;
                this.Top = MainWindow.GetInstance().Top + mainWindowCenterY - thisWindowHalfWayFromTopToIndexFieldsPanel;
            }
            this.ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get
            {
                return DataContext;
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
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Enter and Escape mirror OK and Cancel, and marking the key handled stops it from also
        /// acting on the focused control.
        /// </summary>
        private void win_keydown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                e.Handled = true;
                this.DialogResult = true;
                this.Close();
            }
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                this.DialogResult = false;
                this.Close();
            }
        }

        private void SetFirstFocus()
        {
        }

        private void win_ContRend(object sender, EventArgs e)
        {
            SetFirstFocus();
        }

        /// <summary>
        /// DragMove needs a pressed mouse button, so the state is checked first; this lets the
        /// panel drag the whole window.
        /// </summary>
        private void StackPanel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                this.DragMove();
        }
        #endregion Events
    }
}
