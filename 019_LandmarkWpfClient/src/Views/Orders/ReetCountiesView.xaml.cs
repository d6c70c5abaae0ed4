/*
 * Window over a ViewModelReetCounties that maps keyboard shortcuts to the image and field commands
 * of its ViewModelIndexFields. Construction builds the XAML, subscribes FocusControl to the shared
 * FocusControl event through the Prism event aggregator fetched from the service container, and
 * then calls SetDefaultFocus. Key presses go through Control_KeyDown, which tries Shift
 * combinations first and Ctrl or Alt combinations only when the key is still unhandled. However
 * the window closes, its Closing handler calls the view model's Save.
 */
using Landmark.Wpf.Client.ViewModels;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Orders {
    /// <summary>
    /// Interaction logic for ReetCountiesView.xaml
    /// </summary>
    public partial class ReetCountiesView : Window {
        #region Constructor.
        //--------------------------------------------------------------------
        public ReetCountiesView() {

            // InitializeComponent runs first so that named controls and the DataContext exist
            // before the event subscription can call into the window.
            InitializeComponent();
            SubscribeToEvents();
            SetDefaultFocus();

        }
        #endregion

        #region Methods.
        //--------------------------------------------------------------------
        public void SetDefaultFocus() {
        }

        //--------------------------------------------------------------------
        public void SubscribeToEvents() {
            // GetEvent returns the aggregator's single shared instance of FocusControl, so every
            // publisher of that event reaches this handler.
            GetEvent<Landmark.Wpf.Client.Events.FocusControl>().Subscribe(FocusControl);
        }

        public void UnSubscribe() {
            // Unsubscribe finds the subscription by the same FocusControl method passed to
            // Subscribe.
            GetEvent<Landmark.Wpf.Client.Events.FocusControl>().Unsubscribe(FocusControl);
        }

        //--------------------------------------------------------------------
        public static IEventAggregator EventAggregator {
            // Resolved from the service container on every access rather than cached.
            get { return GetService<IEventAggregator>(); }
        }

        //--------------------------------------------------------------------
        public static T GetEvent<T>() where T : EventBase, new() {
            return EventAggregator.GetEvent<T>();
        }

        //--------------------------------------------------------------------
        public static T GetService<T>() where T : class {
            // Static lookup in the application-wide service container. T is limited to reference
            // types.
            return Landmark.Wpf.Client.Services.Container.ServiceContainer.Instance.GetService<T>();
        }

        //--------------------------------------------------------------------
        public void FocusControl(string control) {
        }

        //--------------------------------------------------------------------
        private void Print_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Only closes the window. Saving happens in Window_Closing, which runs for this button
            // as well as for any other way of closing.
            this.Close();
        }

        /// <summary>
        /// Expects the DataContext to be a ViewModelReetCounties. The window close does not wait on
        /// anything other than Save returning, and the Closing event is never cancelled here.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            (this.DataContext as ViewModelReetCounties).Save();
        }

        //--------------------------------------------------------------------
        public Landmark.Wpf.Client.ViewModels.Index.ViewModelIndexFields ViewModelIndexFields {
            // Uses a hard cast, so a DataContext of another type throws InvalidCastException. A
            // null DataContext throws when the property is read.
            get { return ((ViewModelReetCounties)this.DataContext).ViewModelIndexFields; }
        }

        #region Keyboard Event Handling.
        //--------------------------------------------------------------------
        private void Control_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {

            // Shift is tried first. Ctrl and Alt are consulted only if Shift did not mark the key
            // handled.
            Shift_KeyDown(sender, e);

            if (e.Handled == false) {
                CTRL_KeyDown(sender, e);
            }
        }

        //--------------------------------------------------------------------
        private void Shift_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {

            // Modifiers are compared for exact equality, so combinations such as Ctrl+Shift+Left
            // match neither this switch nor the Ctrl switch, and they pass through unhandled.
            switch (e.KeyboardDevice.Modifiers) {
                case System.Windows.Input.ModifierKeys.Shift:

                    // Keys not listed are left unhandled, so ordinary Shift typing still reaches
                    // the focused control.
                    switch (e.Key) {
                        case System.Windows.Input.Key.Left:
                            ViewModelIndexFields.ImageControlGoToPreviousPage();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Right:
                            ViewModelIndexFields.ImageControlGoToNextPage();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.End:
                            ViewModelIndexFields.ImageControlGoToLastPage();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Home:
                            ViewModelIndexFields.ImageControlGoToFirstPage();
                            e.Handled = true;
                            break;

                        // Shift+Up and Shift+Down call the same MovePageUp and MovePageDown
                        // actions as their Ctrl and Alt forms.
                        case System.Windows.Input.Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;

                        // With Shift, PageUp and PageDown jump to the top or bottom. With Ctrl,
                        // the same keys zoom.
                        case System.Windows.Input.Key.PageUp:
                            ViewModelIndexFields.ImageControlMoveTop();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.PageDown:
                            ViewModelIndexFields.ImageControlMoveBottom();
                            e.Handled = true;
                            break;
                    }
                    break;
            }
        }

        //--------------------------------------------------------------------
        private void CTRL_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {

            // Handles both the Ctrl-only and Alt-only combinations. Each is an exact modifier
            // match, like the Shift switch.
            switch (e.KeyboardDevice.Modifiers) {
                case System.Windows.Input.ModifierKeys.Control:

                    switch (e.Key) {
                        case System.Windows.Input.Key.H:
                            {
                                // Key H - shows any tooltip on a field. 
                                System.Windows.FrameworkElement element = e.OriginalSource as System.Windows.FrameworkElement;
                                // OriginalSource is the innermost element that received the key.
                                // Its DataContext is expected to be the GroupLegalEntry for that
                                // field.
                                if (element != null) {
                                    Landmark.Wpf.Client.Models.Index.GroupLegalEntry gle = element.DataContext as Landmark.Wpf.Client.Models.Index.GroupLegalEntry;
                                    // Ctrl+H is marked handled only when a non-empty tooltip was
                                    // shown. Otherwise it passes on to other handlers.
                                    if (gle != null && gle.TooltipNotEmpty) {
                                        ViewModelIndexFields.ShowToolTip(gle.Tooltip);
                                        e.Handled = true;
                                    }
                                }
                            }
                            break;


                        // PageUp passes true and PageDown passes false to the zoom call.
                        case System.Windows.Input.Key.PageUp:
                            ViewModelIndexFields.ImageControlZoomInOut(true);
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.PageDown:
                            ViewModelIndexFields.ImageControlZoomInOut(false);
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;

                        // Right passes false and Left passes true, and the Alt branch uses the
                        // same mapping.
                        case System.Windows.Input.Key.Right:
                            ViewModelIndexFields.ImageControlMoveLeftRight(false);

                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Left:

                            ViewModelIndexFields.ImageControlMoveLeftRight(true);

                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.T:
                            ViewModelIndexFields.ImageShowTransferFormImageType();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.N:
                            ViewModelIndexFields.ImageShowNormalImageType();
                            e.Handled = true;
                            break;
                    }
                    break;

                case System.Windows.Input.ModifierKeys.Alt:

                    // With Alt held, WPF reports Key as Key.System and puts the real key in
                    // SystemKey, so this switch reads SystemKey.
                    switch (e.SystemKey) {
                        case System.Windows.Input.Key.Up:
                            ViewModelIndexFields.ImageControlMovePageUp();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Down:
                            ViewModelIndexFields.ImageControlMovePageDown();
                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Right:
                            {
                                ViewModelIndexFields.ImageControlMoveLeftRight(false);
                            }

                            e.Handled = true;
                            break;

                        case System.Windows.Input.Key.Left:
                            {
                                ViewModelIndexFields.ImageControlMoveLeftRight(true);
                            }

                            e.Handled = true;
                            break;
                    }
                    break;

            }
        }
        #endregion
        #endregion
    }
}
