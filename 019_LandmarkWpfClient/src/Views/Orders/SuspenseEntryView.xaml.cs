/*
 * Runs a modal suspense-entry dialog, exposed through IModalWindow, whose DataContext must be a
 * ViewModelSuspense. It places itself against the main window before blocking in ShowDialog,
 * focuses the code combo box once content renders, and runs the view model's update-reason command
 * on each code change. Keyboard shortcuts drive the document image through the view model's
 * ViewModelIndexFields. Control_KeyDown tries Shift combinations first and hands the key to the
 * Ctrl and Alt handler only while it is still unhandled.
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
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;


namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for SuspenseEntryView.xaml
    /// </summary>
    public partial class SuspenseEntryView : Window, IModalWindow
    {
        /// <summary>
        /// Handlers subscribed through IModalWindow.Closed, raised by winclosed with this window as
        /// sender.
        /// </summary>
        private EventHandler _closed;

        public SuspenseEntryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads through DataContext on every access, so it follows a replaced view model; a
        /// DataContext of another type makes the cast throw.
        /// </summary>
        public ViewModelIndexFields ViewModelIndexFields
        {
            get { return ((ViewModelSuspense)this.DataContext).ViewModelIndexFields; }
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
        /// Left meets the main window's left edge, or its monitor's left edge when maximized, and
        /// Top sits 100 above the main window's vertical midpoint; e.g. Top 40 and Height 800 give
        /// 40 + 400 - 100 = 340, or 300 when maximized.
        /// </summary>
        void IModalWindow.Show()
        {
            WindowInteropHelper helper = new WindowInteropHelper(MainWindow.GetInstance());
            // When maximized, the main window's Left and Top hold its restored position, so the
            // monitor bounds found through its handle supply the left edge, and Top is measured
            // from zero.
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
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Every selection change runs TriggerUpdateReasonCommand with a null parameter, without
        /// checking CanExecute.
        /// </summary>
        private void cboCode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ((ViewModelSuspense)this.DataContext).TriggerUpdateReasonCommand.Execute(null);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Enter accepts and Escape cancels with no further checks, and marking the key handled
        /// keeps it from reaching the focused control.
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
            cboCode.Focus();
        }

        /// <summary>
        /// Runs once content has rendered, so cboCode exists and can take the focus.
        /// </summary>
        private void win_ContRend(object sender, EventArgs e)
        {
            SetFirstFocus();
        }

        /// <summary>
        /// DragMove needs a pressed button, hence the check; the panel serves as a drag handle for
        /// the window.
        /// </summary>
        private void StackPanel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Shift shortcuts are tried first, and the Ctrl/Alt handler runs only if none of them
        /// claimed the key, so a key press triggers at most one action.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            Shift_KeyDown(sender, e);
            if (!e.Handled)
            {
                CTRL_KeyDown(sender, e);
            }
        }

        private void Shift_KeyDown(object sender, KeyEventArgs e)
        {

            // Modifiers must equal Shift exactly, so Shift combined with Ctrl or Alt matches
            // nothing here.
            switch (e.KeyboardDevice.Modifiers)
            {
                case ModifierKeys.Shift:
                    // Left, Right, Home and End call the page-navigation methods, Up and Down the
                    // move-page methods, and PageUp and PageDown ImageControlMoveTop and
                    // ImageControlMoveBottom; any other key stays unhandled for CTRL_KeyDown.
                    switch (e.Key)
                    {
                        case Key.Left:
                            ViewModelIndexFields.ImageControlGoToPreviousPage();
                            e.Handled = true;
                            break;
                        case Key.Right:
                            ViewModelIndexFields.ImageControlGoToNextPage();
                            e.Handled = true;
                            break;
                        case Key.End:
                            ViewModelIndexFields.ImageControlGoToLastPage();
                            e.Handled = true;
                            break;
                        case Key.Home:
                            ViewModelIndexFields.ImageControlGoToFirstPage();
                            e.Handled = true;
                            break;
                        case Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;
                        case Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;
                        case Key.PageUp:
                            ViewModelIndexFields.ImageControlMoveTop();
                            e.Handled = true;
                            break;
                        case Key.PageDown:
                            ViewModelIndexFields.ImageControlMoveBottom();
                            e.Handled = true;
                            break;
                    }
                    break;
            }
        }

    private void CTRL_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyboardDevice.Modifiers)
            {
                case ModifierKeys.Control:
                    switch (e.Key)
                    {
                        case Key.H:
                            // Ctrl+H shows the tooltip of the GroupLegalEntry bound to the element
                            // that raised the key, read through its DataContext; with no such
                            // entry or an empty tooltip, the key stays unhandled and keeps
                            // routing.
                            if (e.OriginalSource is FrameworkElement fe)
                            {
                                GroupLegalEntry gle = fe.DataContext as GroupLegalEntry;
                                if (gle != null)
                                {
                                    if (gle.TooltipNotEmpty)
                                    {
                                        ViewModelIndexFields.ShowToolTip(gle.Tooltip);
                                        e.Handled = true;
                                    }
                                }
                            }
                            break;
                        // PageUp passes true and PageDown false to ImageControlZoomInOut; further
                        // down, Left passes true and Right false to ImageControlMoveLeftRight.
                        case Key.PageUp:
                            ViewModelIndexFields.ImageControlZoomInOut(true);
                            e.Handled = true;
                            break;
                        case Key.PageDown:
                            ViewModelIndexFields.ImageControlZoomInOut(false);
                            e.Handled = true;
                            break;
                        // Ctrl+Up and Ctrl+Down, like Alt+Up and Alt+Down, call the same methods
                        // as Shift+Up and Shift+Down.
                        case Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;
                        case Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;
                        case Key.Right:
                            ViewModelIndexFields.ImageControlMoveLeftRight(false);
                            e.Handled = true;
                            break;
                        case Key.Left:
                            ViewModelIndexFields.ImageControlMoveLeftRight(true);
                            e.Handled = true;
                            break;
                        case Key.T:
                            ViewModelIndexFields.ImageShowTransferFormImageType();
                            e.Handled = true;
                            break;
                        case Key.N:
                            ViewModelIndexFields.ImageShowNormalImageType();
                            e.Handled = true;
                            break;
                    }
                    break;
                // With Alt held, WPF reports Key.System in Key and the real key in SystemKey, so
                // this branch switches on SystemKey.
                case ModifierKeys.Alt:
                    switch (e.SystemKey)
                    {
                        case Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;
                        case Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;
                        case Key.Right:
                            ViewModelIndexFields.ImageControlMoveLeftRight(false);
                            e.Handled = true;
                            break;
                        case Key.Left:
                            ViewModelIndexFields.ImageControlMoveLeftRight(true);
                            e.Handled = true;
                            break;
                    }

                    break;
            }
        }
        #endregion Events
    }
}
