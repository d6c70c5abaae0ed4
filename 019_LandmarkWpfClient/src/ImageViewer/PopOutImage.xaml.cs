/*
 * Hosts an ImageViewerView in its own window and remembers its position and size for each context
 * (record, search or process), chosen by flags on the hosted viewer. The constructor subscribes
 * CloseWindow to ClosePopupImageViewer so that other code can close the popup. CloseWindow and
 * CloseStickyWindow set _ignore before closing, which lets window_closed tell a close by code from
 * a close by the user. On every close, window_closed stores the bounds through SavePosition and
 * passes the viewer's state to ClosedCommand. InitSize reads the context flags, so it restores
 * stored bounds only once those flags are set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Services.Container;
using Microsoft.Practices.Prism.Events;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for PopOutImage.xaml
    /// </summary>
    public partial class PopOutImage : Window
    {
        /// <summary>
        /// Run from window_closed with the viewer state; when null, closing passes nothing back.
        /// </summary>
        public ICommand ClosedCommand;

        public Boolean IsSticky
        {
            get; set;
        }

        /// <summary>
        /// Closes the window whether or not IsSticky is set; the argument is not read.
        /// </summary>
        public void CloseStickyWindow(Boolean value)
        {
            // Setting _ignore first makes window_closed keep the ShowPopupIn settings, and
            // unsubscribing first stops CloseWindow being called on a closed window.
            _ignore = true;
            GetEvent<ClosePopupImageViewer>().Unsubscribe(CloseWindow);       
            Close();
        }

        public void CloseWindow(OpenClosePopOutWindowEventArgs e) 
        {            
            // Acts only on a non-null message aimed at this viewer's GUID or at the literal
            // "navigationcontroller"; a message carrying another viewer's GUID leaves this window
            // open.
            if ((e != null) && ((e.ViewerGUID == ImageViewer.GUID) || (e.ViewerGUID == "navigationcontroller")))
            {                
                // A sticky window ignores the message and closes only through CloseStickyWindow or
                // by the user.
                if (!IsSticky)
                {
                    _ignore = true;
                    GetEvent<ClosePopupImageViewer>().Unsubscribe(CloseWindow);
                    Close();
                }
            }
        }

        /// <summary>
        /// True when the close was started by code rather than by the user; window_closed reads it
        /// to decide whether to switch the popup off for this context in the settings.
        /// </summary>
        Boolean _ignore = false;

        public PopOutImage() {
            // PublisherThread runs CloseWindow synchronously on the publishing thread, so the
            // event must be published from the UI thread for Close to work.
            GetEvent<ClosePopupImageViewer>().Subscribe(CloseWindow, ThreadOption.PublisherThread);            
            InitializeComponent();
            // ImageControl refers to the element that InitializeComponent creates, so this call
            // must come after it.
            ImageControl.ScrollToTop();
        }

        public void InitSize() {
            if (this.ImageControl.RecordWindow) {
                // A value of -1 in any of the four stored bounds means no position was saved, and
                // the window keeps its default placement.
                if ((Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordTop != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordLeft != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordWidth != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordHeight != -1)) {
                    // Saved bounds are used only if they overlap some screen's working area, even
                    // slightly; the int casts truncate the stored doubles for this test only, and
                    // the doubles themselves are applied.
                    if (IsVisibleOnAnyScreen(new Rectangle(
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordLeft,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordTop,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordWidth,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordHeight))) {
                            this.Top = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordTop;
                            this.Left = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordLeft;
                            this.Width = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordWidth;
                            this.Height = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordHeight;
                            // Maximizing after the bounds are set keeps those bounds as the size
                            // the window returns to when restored.
                            if (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordMaximised)
                                this.WindowState = WindowState.Maximized;
                    }
                }
            }

            // The three context checks are independent, so if more than one flag is true the later
            // block overwrites the earlier placement and the process placement wins.
            if (this.ImageControl.SearchWindow) {
                if ((Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchTop != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchLeft != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchWidth != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchHeight != -1)) {
                    if (IsVisibleOnAnyScreen(new Rectangle(
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchLeft,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchTop,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchWidth,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchHeight))) {

                        this.Top = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchTop;
                        this.Left = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchLeft;
                        this.Width = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchWidth;
                        this.Height = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchHeight;

                        if (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchMaximised)
                            this.WindowState = WindowState.Maximized;
                    }
                }
            }

            if (this.ImageControl.ProcessWindow) {
                if ((Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessTop != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessLeft != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessWidth != -1) && (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessHeight != -1)) {
                    if (IsVisibleOnAnyScreen(new Rectangle(
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessLeft,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessTop,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessWidth,
                        (int)Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessHeight))) {

                        this.Top = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessTop;
                        this.Left = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessLeft;
                        this.Width = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessWidth;
                        this.Height = Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessHeight;

                        if (Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessMaximised)
                            this.WindowState = WindowState.Maximized;
                    }
                }
            }
        }

        /// <summary>
        /// Partial overlap counts: a rectangle at left -500 with width 600 reaches 100 pixels onto
        /// a screen starting at 0, so if it also overlaps vertically the result is true.
        /// </summary>
        private Boolean IsVisibleOnAnyScreen(Rectangle rect) {
            foreach (var screen in System.Windows.Forms.Screen.AllScreens) {
                if (screen.WorkingArea.IntersectsWith(rect)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shrinks the bounds to the working area of the screen that Screen.FromRectangle picks,
        /// then clamps the corner; for a 1920 by 1040 working area at 0,0 and bounds at left 1800
        /// with width 400, the width stays 400 and left becomes min(1520, 1800) = 1520.
        /// </summary>
        private Rectangle ConstrainToScreen(Rectangle bounds) {

            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromRectangle(bounds);

            Rectangle workingArea = screen.WorkingArea;
            int width = Math.Min(bounds.Width, workingArea.Width);
            int height = Math.Min(bounds.Height, workingArea.Height);
            // forces the location to be on the screen
            int left = Math.Min(workingArea.Right - width, Math.Max(bounds.Left, workingArea.Left));
            int top = Math.Min(workingArea.Bottom - height, Math.Max(bounds.Top, workingArea.Top));
            return new Rectangle(left, top, width, height);
        }

        /// <summary>
        /// Resolved from ServiceContainer.Instance on every access and not cached, so each GetEvent
        /// call looks up the aggregator again.
        /// </summary>
        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator {
            get { return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// Exposes the viewer element named ImageViewer; the setter only reassigns that field.
        /// </summary>
        public ImageViewerView ImageControl {
            get {
                return ImageViewer;
            }
            set {
                ImageViewer = value;
            }
        }

        private void window_closed(object sender, EventArgs e)
        {
            // A close by the user turns off the ShowPopupIn setting for each context flag that is
            // set; closes through CloseWindow or CloseStickyWindow keep that setting.
            if (!_ignore)
            {
                if (this.ImageControl.RecordWindow)
                {
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInRecord = false;
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
                }

                if (this.ImageControl.SearchWindow)
                {
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInSearch = false;
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
                }

                if (this.ImageControl.ProcessWindow)
                {
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.ShowPopupInProcess = false;
                    Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
                }
            }

            // Bounds are saved on every close, whether started by code or by the user.
            SavePosition();

            // After the bounds are saved, hands the viewer's pages, current page number, annotate
            // mode and read-only flag to the command.
            if (ClosedCommand != null)
                ClosedCommand.Execute(ImagePopUpTransfer.Create(this.ImageControl.GetDocumentPages(), this.ImageControl.PageNumber(), this.ImageControl.IsInAnnotateMode, this.ImageControl.ReadOnly));

            // Detaches CloseStickyWindow from ClosingSave so a later publish of that event does
            // not reach this closed window.
            GetEvent<ClosingSave>().Unsubscribe(CloseStickyWindow);            
        }

        /// <summary>
        /// Copies Top, Left, Width, Height and the maximized state into the settings slots of each
        /// context flag that is set, saving after each block; InitSize reads the same slots back.
        /// </summary>
        public void SavePosition()
        {            
            if (this.ImageControl.RecordWindow)
            {
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordTop = this.Top;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordLeft = this.Left;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordWidth = this.Width;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordHeight = this.Height;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupRecordMaximised = this.WindowState == WindowState.Maximized;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
            }

            if (this.ImageControl.SearchWindow)
            {
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchTop = this.Top;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchLeft = this.Left;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchWidth = this.Width;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchHeight = this.Height;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupSearchMaximised = this.WindowState == WindowState.Maximized;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
            }

            if (this.ImageControl.ProcessWindow)
            {
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessTop = this.Top;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessLeft = this.Left;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessWidth = this.Width;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessHeight = this.Height;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.PopupProcessMaximised = this.WindowState == WindowState.Maximized;
                Landmark.Wpf.Client.Properties.ImageViewerSettings.Default.Save();
            }
        }
    }
}
