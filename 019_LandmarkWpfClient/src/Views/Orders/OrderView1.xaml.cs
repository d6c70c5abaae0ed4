/*
 * Code-behind for an order screen built from image, index-field, fee, ledger and document-carousel
 * views. The constructor sets a ViewModelOrder as DataContext before InitializeComponent, then
 * hands the named child views to the order and index-field view models so they can call back into
 * the UI. Subscribe and UnSubscribe run when the view becomes active or inactive: they attach or
 * detach view-model events and lock or release the order queue for electronic-queue processes. Two
 * hover drop-downs (Screens and Queues) are driven by WinForms timers built by one factory
 * delegate. Dispose undoes all of this in a set order, with the view model disposed last.
 */
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Services.Container;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows.Controls;
using System;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Data.Validation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using Landmark.Wpf.Client.Views;
using System.Windows.Interop;
using Telerik.Windows.Controls.Charting;
using System.Runtime.CompilerServices;
using Telerik.Windows.Data;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using System.Diagnostics;
using System.Windows.Threading;
using System.Collections.Generic;
using Landmark.Wpf.Client.ImageViewer;
using Telerik.Windows.Controls.DataControls.DataForm;
using Telerik.Windows.Documents.Spreadsheet.Expressions.Functions;
using Telerik.Windows.Controls.DataControls;
using System.Runtime.InteropServices.ComTypes;
using Telerik.Windows.Data.DataProcessing;
using System.ComponentModel;
using System.Windows.Input.StylusPointer;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;

namespace Landmark.Wpf.Client.Views.Orders
{
    using Main = Landmark.Wpf.Client.Main;
    /// <summary>
    /// Interaction logic for OrderView1.xaml
    /// </summary>
    public partial class OrderView1 : UserControl, IUnSubscribe, IDisposable
    {
        /// <summary>
        /// Imported from user32 to synthesize keyboard input; FocusHere uses it to send a Tab
        /// key-down after focusing a combo box field.
        /// </summary>
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
        /// <summary>
        /// Win32 virtual-key codes passed as the bVk argument of keybd_event.
        /// </summary>
        byte VK_RETURN = 0x0D;
        byte VK_TAB = 0x09;
        byte VK_F4 = 0x73;

        /// <summary>
        /// Takes a trigger element, the panel it reveals and a predicate that reports whether an
        /// attached menu is under the mouse. It creates a timer and returns the handler that shows
        /// the panel. It is assigned in LoadDropDownTimers.
        /// </summary>
        Func<FrameworkElement, FrameworkElement, Func<bool>, Action<object, EventArgs>> dropDownFactory;

        /// <summary>
        /// Returns null whenever DataContext is not a ViewModelOrder, including after Dispose has
        /// set DataContext to null.
        /// </summary>
        public ViewModelOrder GetViewModelInstance()
        {
            return DataContext as ViewModelOrder;
        }
        /// <summary>
        /// The disposed flag makes only the first call do any work. The disposing branch detaches
        /// handlers, releases the queue, unplugs and disposes the child views and timers, then
        /// disposes the view model.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                //Unsubscribe from events
                PreviewKeyDown -= ImageQuaility_PreviewKeyDown;
                // Current_Exit also removes itself, so this removal matters when the view is
                // disposed before the application exits.
                System.Windows.Application.Current.Exit -= Current_Exit;
                //Unsubscribe from things
                DocumentCarousel.Loaded -= RadCarouselPanel_Loaded;
                ReceiptButton.Click -= Receipt_Click;
                LabelButton.Click -= Label_Click;
                LabelButton2.Click -= Label_Click;
                LabelCopyButton.Click -= LabelCopy_Click;
                MailButton.Click -= Mail_Click;
                CopiesButton.Click -= Copies_Click;
                AllButton.Click -= All_Click;
                docToolsMenu.SubmenuClosed -= OnSubmenuClosed;
                // UnSubscribe reads CurrentItem through the DataContext to decide whether to
                // unlock the queue, so it must run before the view model is disposed and
                // DataContext is cleared below.
                UnSubscribe();
                if (lstImageQC != null)
                    lstImageQC.Dispose();

                //Unplug ImageViewer
                UnSetImageViewerInModels();
                // The view models' references to the image viewer are cleared first, so they no
                // longer point at a disposed control.
                this.ImageViewer.Dispose();

                //Dispose of timers
                DisposeOfDropDownTimers();

                //Dispose of view model
                ViewModelOrder viewModel = this.DataContext as ViewModelOrder;
                // Done after UnSubscribe and UnSetImageViewerInModels, because both reach the view
                // model through GetViewModelInstance, which returns null once DataContext is
                // cleared.
                viewModel.Dispose();
                this.DataContext = null;
                
                //Cleanup IndexFieldsView
                if(IndexFieldsView != null)
                {
                    // All three back-references from the index-field view model to the views are
                    // cleared before IndexFieldsView itself is disposed.
                    ViewModelIndexFields indexVM = IndexFieldsView.DataContext as ViewModelIndexFields;
                    if (indexVM != null)
                    {
                        indexVM.MyView = null;
                        indexVM.ImageView = null;
                        indexVM.IndexView = null;
                    }
                    IndexFieldsView.Dispose();
                }
            }

            // Mark as disposed.
            disposed = true;
        }

        /// <summary>
        /// Set at the end of Dispose(bool); guards against a second dispose.
        /// </summary>
        bool disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Parallel lists: the timer at index i pairs with the tick handler at index i.
        /// dropDownFactory adds one pair per drop-down, so LoadDropDownTimers fills two.
        /// </summary>
        List<System.Windows.Forms.Timer> dropDownTimers = null;
        List<EventHandler> dropDownTimerTickEventHandlers = null;
        /// <summary>
        /// These delegate instances are kept so the same instances can later be removed from
        /// MouseEnter with -=.
        /// </summary>
        event MouseEventHandler screensDropDownMouseHandler = null;
        event MouseEventHandler queuesDropDownMouseHandler = null;

        /// <summary>
        /// Disposes each timer and nulls both lists. A second call finds dropDownTimers null and
        /// does nothing.
        /// </summary>
        private void DisposeOfDropDownTimers()
        {
            if(dropDownTimers != null && dropDownTimers.Count > 0)
            {
                for (int i = 0; i < dropDownTimers.Count; i++)
                {
                    System.Windows.Forms.Timer timer = dropDownTimers[i];
                    timer.Dispose();
                }

                dropDownTimers.Clear();
                dropDownTimers = null;

                dropDownTimerTickEventHandlers.Clear();
                dropDownTimerTickEventHandlers = null;
            }
        }

        /// <summary>
        /// Chains to the bool overload with false.
        /// </summary>
        public OrderView1() : this(false)
        {
        }

        /// <summary>
        /// DataContext is set before InitializeComponent, so the XAML bindings resolve against the
        /// new ViewModelOrder from the start. The calls after InitializeComponent need the named
        /// elements it creates.
        /// </summary>
        public OrderView1(bool existingOrder = false)
        {
            Main.LogInfo("OrderView1 Constructor");

            this.DataContext = new ViewModelOrder(this, existingOrder);

             InitializeComponent();

            SetImageViewerInModels();
            System.Windows.Application.Current.Exit += Current_Exit; //This method kills the lock,
                                                      //This wont fire if they come from an imvns queue and don't exit out
            this.FeesGrid.KeyboardCommandProvider = new CustomKeyboardCommandProvider(this.FeesGrid);
            // Attaches to ScreensButton, QueuesButton and their panels, so it must follow
            // InitializeComponent.
            LoadDropDownTimers();
        }

        /// <summary>
        /// On application shutdown it releases the order queue lock only when the current item
        /// belongs to an electronic queue, then detaches itself so it runs once.
        /// </summary>
        private void Current_Exit(object sender, ExitEventArgs e)
        {
            if(GetViewModelInstance() != null && GetViewModelInstance().CurrentItem != null)
            {
                if (GetViewModelInstance().CurrentItem.Process.IsElectronicQueue)
                {
                    GetViewModelInstance().UnLockOrderQueue();
                }
            }
            System.Windows.Application.Current.Exit -= Current_Exit;
        }

        #region controls

        /// <summary>
        /// One flag per print button. The first click of each button always prints; see Mail_Click
        /// for the rule applied to later clicks. Nothing in this class sets a flag back to true.
        /// </summary>
        private bool _mailFirst = true;
        private bool _labelFirst = true;
        private bool _labelCopyFirst = true;
        private bool _copiesFirst = true;
        private bool _receiptFirst = true;
        private bool _allFirst = true;

        /// <summary>
        /// Gives the order view model this view and its child views, and gives the index-field view
        /// model this view and the image viewer, so both can drive the UI directly.
        /// </summary>
        public void SetImageViewerInModels()
        {
            ViewModelOrder vmOrder = GetViewModelInstance();
            if (vmOrder != null)
            {
                vmOrder.MyOrderView1 = this;
                vmOrder.MyImageViewerView = this.ImageViewer;
                vmOrder.MyCheckRequestsView = CheckRequests;
                vmOrder.MyLedgerView = Ledgers;
            }

            ViewModelIndexFields vmIndex = IndexFieldsView.DataContext as ViewModelIndexFields;
            if (vmIndex != null)
            {
                vmIndex.MyView = this;
                vmIndex.ImageView = this.ImageViewer;
            }
        }
        private void UnSetImageViewerInModels()
        {
            ViewModelOrder vmOrder = GetViewModelInstance();
            if (vmOrder != null)
            {
                vmOrder.MyOrderView1 = null;
                vmOrder.MyImageViewerView = null;
            }

            ViewModelIndexFields vmIndex = IndexFieldsView.DataContext as ViewModelIndexFields;
            if (vmIndex != null)
            {
                vmIndex.MyView = null;
                vmIndex.ImageView = null;
            }
        }


        /// <summary>
        /// Window.GetWindow returns the window that hosts ReportPresenter, or null if it is not yet
        /// in one; Subscribe refreshes it each time the view is activated.
        /// </summary>
        private void UpdateReportViewerWindow()
        {
            ((ViewModelOrder)this.DataContext).ReportViewerWindow = Window.GetWindow(ReportPresenter); 
        }


        /// <summary>
        /// Any exception from rebinding at load is swallowed, so a carousel failure does not stop
        /// the view from loading.
        /// </summary>
        private void RadCarouselPanel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RebindCarousel();
            }
            catch { }
        }

        /// <summary>
        /// Rebinds, then finds the selected item's index by a reference-equality scan and brings
        /// that index into view. Example: items A, B, C with C selected gives i = 2. With no
        /// selection, the first item is brought into view.
        /// </summary>
        public void RebindCarousel()
        {
            DocumentCarousel.Rebind();

            // FindCarouselPanel yields null until the panel exists, in which case there is nothing
            // to scroll.
            if (DocumentCarousel.FindCarouselPanel() == null)
                return;

            //Carousel didn't appear to be bringing items into view past index 7
            if (DocumentCarousel.SelectedItem != null)
            {
                int i = 0;
                foreach (object x in DocumentCarousel.Items)
                {
                    if (x == DocumentCarousel.SelectedItem)
                        break;
                    i++;
                }
                DocumentCarousel.FindCarouselPanel().BringIndexIntoViewPublic(i);
            }
            else if (DocumentCarousel.Items.Count > 0)
                DocumentCarousel.FindCarouselPanel().BringDataItemIntoView(DocumentCarousel.Items[0]);
        }

        /// <summary>
        /// Example: the first click prints because _mailFirst is true. After that, a stack trace is
        /// built and the label prints only if no frame's method is named OnKeyDown. A mouse click
        /// still prints, but a click raised from inside a key handler is ignored.
        /// </summary>
        protected void Mail_Click(object sender, EventArgs e)
        {
            if (_mailFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintMailBackLabel();
            }
            _mailFirst = false;
        }

        /// <summary>
        /// Same first-click and OnKeyDown stack rule as Mail_Click, for the manual label print;
        /// both label buttons share this handler and its one flag.
        /// </summary>
        protected void Label_Click(object sender, EventArgs e)
        {
            if (_labelFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintLabelManual();
            }
            _labelFirst = false;
        }

        /// <summary>
        /// Same rule, for the label copy print.
        /// </summary>
        protected void LabelCopy_Click(object sender, EventArgs e)
        {
            if (_labelCopyFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintLabelCopyManual();
            }
            _labelCopyFirst = false;
        }

        /// <summary>
        /// Same rule, for printing copy-fee documents.
        /// </summary>
        protected void Copies_Click(object sender, EventArgs e)
        {
            if (_copiesFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintCopyFeeDocuments();
            }
            _copiesFirst = false;
        }

        /// <summary>
        /// Same rule, for the manual receipt print.
        /// </summary>
        protected void Receipt_Click(object sender, EventArgs e)
        {
            if (_receiptFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintReceiptManual();
            }
            _receiptFirst = false;
        }

        /// <summary>
        /// Same rule, for printing everything through PrintAll.
        /// </summary>
        protected void All_Click(object sender, EventArgs e)
        {
            if (_allFirst || !(new StackTrace().GetFrames()).Any(x => x.GetMethod().Name == "OnKeyDown"))
            {
                GetViewModelInstance().PrintAll();
            }
            _allFirst = false;
        }


        #endregion

        /// <summary>
        /// Runs when the view becomes active and mirrors UnSubscribe. If UnSubscribe had left the
        /// queue registered with MainWindow because a document link was open, the flag is cleared
        /// and that registration is removed. Then events are reattached, the queue is locked, the
        /// image viewer is reset, the report window is refreshed and focus goes to wizBox.
        /// </summary>
        public void Subscribe()
        {
            var vm = GetViewModelInstance();
            if (IndexFieldsView?.ViewModel != null)
            {
                IndexFieldsView.ViewModel.DocLinkOpen = false;
                if (vm?.CurrentItem?.Process?.IsElectronicQueue == true && vm?.CurrentQueue != null)
                    MainWindow.GetInstance().ViewModel.RemoveQueueLock(vm.CurrentQueue);
            }
                
            vm?.SubscribeToEvents();
            GetViewModelInstance()?.LockOrderQueue();
            this.ImageViewer.ScrollToTop();
            this.ImageViewer.InitPopupIfNeeded();
            UpdateReportViewerWindow();
            wizBox.Focus();
        }

        /// <summary>
        /// For an electronic queue, the order queue is unlocked directly, unless a document link is
        /// open in the index fields. In that case the queue is registered with MainWindow through
        /// AddQueueLock instead, and Subscribe removes it again.
        /// </summary>
        public void UnSubscribe()
        {
            var vm = GetViewModelInstance();
            vm?.UnSubscribeToEvents();
            if (vm?.CurrentItem != null && vm.CurrentItem.Process.IsElectronicQueue)
            {
                if (IndexFieldsView?.ViewModel?.DocLinkOpen != true)
                    vm.UnLockOrderQueue();
                else
                    if (vm.CurrentQueue != null)
                    MainWindow.GetInstance().ViewModel.AddQueueLock(vm.CurrentQueue);
            }
        }

        /// <summary>
        /// Keeps keyboard focus on wizBox when the carousel takes focus.
        /// </summary>
        private void DocumentCarousel_GotFocus(object sender, RoutedEventArgs e)
        {
            wizBox.Focus();
        }

        private void DocumentCarousel_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            wizBox.Focus();
        }

        /// <summary>
        /// After a 150 ms delay the sender takes focus. If it is an enabled DataFormComboBoxField
        /// that really got focus, a synthesized Tab moves focus on to the next field.
        /// </summary>
        private void FocusHere(object sender, RoutedEventArgs e)
        {
            UIHelper.SetTimeout(150, () =>
            {
                (sender as FrameworkElement).Focus();
                if (sender is DataFormComboBoxField)
                {
                    FrameworkElement element = (FrameworkElement)sender;
                    if (element.IsEnabled && element.IsFocused)
                        keybd_event(VK_TAB, 0, 0, UIntPtr.Zero);
                }
            });
        }

        /// <summary>
        /// SelectedIndex is -1 when the selection is cleared, so scrolling and focus changes only
        /// happen for a real selection.
        /// </summary>
        private void DocumentList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DocumentList.SelectedIndex >= 0)
            {
                DocumentList.ScrollIntoView(DocumentList.SelectedItem);

                wizBox.Focus();

                if (this.DataContext != null)
                    if (this.DataContext is ViewModelOrder)
                        (this.DataContext as ViewModelOrder).SetFocusToindexGrid();
            }
        }

        /// <summary>
        /// A drag starts only with the left button held and a selected item. Moves that begin on a
        /// Thumb, such as a scroll bar thumb, are ignored so scrolling does not start a drag. The
        /// item travels under the "Object" format key.
        /// </summary>
        private void DocumentList_MouseMove(object sender, MouseEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (list != null)
            {
                if (e.LeftButton == MouseButtonState.Pressed
                    && e.OriginalSource.GetType() != typeof(System.Windows.Controls.Primitives.Thumb))
                {
                    if (list.SelectedItem != null)
                    {
                        DataObject dataObject = new DataObject();
                        dataObject.SetData("Object", list.SelectedItem);
                        DragDrop.DoDragDrop(list, dataObject, DragDropEffects.Move);
                    }
                }
            }
        }

        private void StackPanel_Drop(object sender, DragEventArgs e)
        {
            var droppedData = e.Data.GetData("Object");
            var targetData = ((StackPanel)sender).DataContext;
            var viewModel = GetViewModelInstance();
        }

        /// <summary>
        /// True when the mouse is over the context menu of any queue toggle item that has bin items
        /// and a generated container. Any exception yields false, which lets the drop-down close.
        /// It serves as the getMenus predicate, so hovering a submenu keeps the Queues and Screens
        /// panels open.
        /// </summary>
        private bool MenuMouseOver()
        {
            try
            {
                var mouseOver = false;
                foreach (var item in QueuesToggleItems.Items)
                {
                    var menuItem = (ProcessQueueToggleItem)item;
                    if (menuItem.BinItems != null)
                    {
                        if (menuItem.BinItems.Count() > 0)
                        {
                            if (QueuesToggleItems.ItemContainerGenerator.ContainerFromItem(item) != null)
                            {
                                var context = QueuesToggleItems.ItemContainerGenerator.ContainerFromItem(item)
                                    .FindChildByType<System.Windows.Controls.Primitives.ToggleButton>().GetValue(RadContextMenu.ContextMenuProperty);
                                var menu = (RadContextMenu)context;

                                // OR-accumulates across every qualifying item rather than stopping
                                // at the first match.
                                mouseOver = mouseOver || menu.IsMouseOver;
                            }
                        }
                    }
                }

                return mouseOver;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the Screens and Queues drop-downs. Each one shows its panel on MouseEnter over
        /// either the button or the panel, and hides it once nothing relevant is hovered.
        /// </summary>
        private void LoadDropDownTimers()
        {
            dropDownTimers = new List<System.Windows.Forms.Timer>();
            dropDownTimerTickEventHandlers = new List<EventHandler>();

            dropDownFactory = (button, panel, getMenus) =>
            {
                var dropDownTimer = new System.Windows.Forms.Timer();
                // This id tags both the hide request and the later restore on WinFormsHostOnTop,
                // so subscribers can pair them per drop-down.
                var unique = Guid.NewGuid().ToString();
                // Example: the mouse leaves the panel at t = 0. The next tick, at most 300 ms
                // later, finds nothing hovered, collapses the panel and publishes the restore
                // request with Hide unset.
                dropDownTimer.Interval = 300;
                EventHandler handler = new EventHandler((x, y) =>
                {
                    dropDownTimer.Stop();
                    // Stopping and restarting while something is hovered turns the timer into a
                    // 300 ms poll that lasts as long as the hover does.
                    if (panel.IsMouseOver || button.IsMouseOver || getMenus()) { dropDownTimer.Start(); }
                    else
                    {
                        panel.Visibility = Visibility.Collapsed;
                        ServiceContainer.Instance.GetService<IEventAggregator>().GetEvent<WinFormsHostOnTop>()
                            .Publish(new WinFormsHostOnTopRequest { Unique = unique });
                    }
                });
                dropDownTimer.Tick += handler;
                dropDownTimers.Add(dropDownTimer);
                dropDownTimerTickEventHandlers.Add(handler);

                // The returned handler publishes Hide = true with this drop-down's id, shows the
                // panel, and restarts the countdown from zero on every MouseEnter.
                return new Action<object, EventArgs>((sender, e) =>
                {
                    ServiceContainer.Instance.GetService<IEventAggregator>().GetEvent<WinFormsHostOnTop>()
                        .Publish(new WinFormsHostOnTopRequest { Unique = unique, Hide = true });
                    panel.Visibility = Visibility.Visible;
                    dropDownTimer.Stop();
                    dropDownTimer.Start();
                });
            };

            var screensDropDown = dropDownFactory(ScreensButton, ScreensToggleMenuPanel, MenuMouseOver);
            // One delegate instance is shared by the button and its panel, so the same instance
            // can be removed from both.
            screensDropDownMouseHandler = new MouseEventHandler((sender, e) => screensDropDown(sender, e));
            ScreensButton.MouseEnter += screensDropDownMouseHandler;
            ScreensToggleMenuPanel.MouseEnter += screensDropDownMouseHandler;

            var queuesDropDown = dropDownFactory(QueuesButton, QueuesToggleMenuPanel, MenuMouseOver);
            queuesDropDownMouseHandler = new MouseEventHandler((sender, e) => queuesDropDown(sender, e));
            QueuesButton.MouseEnter += queuesDropDownMouseHandler;
            QueuesToggleMenuPanel.MouseEnter += queuesDropDownMouseHandler;
        }

        /// <summary>
        /// Detaches the hover handlers and timer ticks. Any exception is logged rather than
        /// rethrown.
        /// </summary>
        private void UnloadDropDownTimers()
        {
            try
            {
                //These use the same event for adding and removing, which makes a double hit on the event (AddHandler causes duplicates), so the handlers already attached are looked up and removed
                RemoveRoutedEventHandlers(ScreensButton, FrameworkElement.MouseEnterEvent);
                RemoveRoutedEventHandlers(ScreensToggleMenuPanel, FrameworkElement.MouseEnterEvent);
                RemoveRoutedEventHandlers(QueuesButton, FrameworkElement.MouseEnterEvent);
                RemoveRoutedEventHandlers(QueuesToggleMenuPanel, FrameworkElement.MouseEnterEvent);

                ScreensButton.MouseEnter -= screensDropDownMouseHandler;
                ScreensToggleMenuPanel.MouseEnter -= screensDropDownMouseHandler;
                QueuesButton.MouseEnter -= queuesDropDownMouseHandler;
                QueuesToggleMenuPanel.MouseEnter -= queuesDropDownMouseHandler;

                // Relies on the two lists being parallel by index, as dropDownFactory fills them.
                for (int i = 0; i < dropDownTimers.Count; i++)
                {
                    System.Windows.Forms.Timer timer = dropDownTimers[i];
                    EventHandler timerTickEventHandler = dropDownTimerTickEventHandlers[i];
                    timer.Tick -= timerTickEventHandler;
                }
            }
            catch(System.Exception ex)
            {
                Main.LogInfo("EXCEPTION: " + ex.ToString());
            }
        }
        /// <summary>
        /// Reflection over UIElement's non-public handler store removes every handler registered
        /// for routedEvent on the element. This includes handlers attached elsewhere, such as in
        /// XAML, not only the ones held by this class.
        /// </summary>
        public static void RemoveRoutedEventHandlers(UIElement element, RoutedEvent routedEvent)
        {
            // Get the EventHandlersStore instance which holds event handlers for the specified element.
            // The EventHandlersStore class is declared as internal.
            PropertyInfo eventHandlersStoreProperty = typeof(UIElement).GetProperty(
                "EventHandlersStore", BindingFlags.Instance | BindingFlags.NonPublic);
            object eventHandlersStore = eventHandlersStoreProperty.GetValue(element, null);

            // If there are no event handlers currently attached to any routed events on the specified element, return.
            if (eventHandlersStore == null) return;

            // Retrieve the event handlers for the specified routed event.
            MethodInfo getRoutedEventHandlers = eventHandlersStore.GetType().GetMethod("GetRoutedEventHandlers",
                BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            // The handler array is read before any removal, so the loop walks a fixed list while
            // handlers are taken off the element.
            RoutedEventHandlerInfo[] routedEventHandlers = (RoutedEventHandlerInfo[])getRoutedEventHandlers.Invoke(
                eventHandlersStore, new object[] { routedEvent });

            // Iteratively remove all routed event handlers from the element.
            foreach (var routedEventHandler in routedEventHandlers)
                element.RemoveHandler(routedEvent, routedEventHandler.Handler);
        }

        #region Grooms and Brides
        /// <summary>
        /// Any date selection change runs both the groom and bride DOB commands, each only when
        /// CanExecute allows. The sender is not checked.
        /// </summary>
        private void UpdateDOB(object sender, SelectionChangeEventArgs e)
        {
            if (IndexFieldsView.ViewModel.GroomDOBUpdatedCommand.CanExecute(null))
                IndexFieldsView.ViewModel.GroomDOBUpdatedCommand.Execute(null);
            if (IndexFieldsView.ViewModel.BrideDOBUpdatedCommand.CanExecute(null))
                IndexFieldsView.ViewModel.BrideDOBUpdatedCommand.Execute(null);
        }
        #endregion Grooms and Brides

        /// <summary>
        /// The view model is accessed with ?., so a missing view model passes a null command to
        /// RunCommand.
        /// </summary>
        private void IndexFieldScroller_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            IndexFieldsView.RunCommand(IndexFieldsView.ViewModel?.IndexFieldScrollerSizeChangedCommand);
        }

        /// <summary>
        /// Focus that lands on this button is moved into the fees grid.
        /// </summary>
        private void btnFromGridGotFocus(object sender, RoutedEventArgs e)
        {
            this.FeesGrid.Focus();
        }

        /// <summary>
        /// A mouse-up on the payment field toggles the payment type combo's visibility, but only
        /// when the DataContext is a ViewModelOrder.
        /// </summary>
        private void PaymentField_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.DataContext != null)
                if (this.DataContext is ViewModelOrder)
                    (this.DataContext as ViewModelOrder).TogglePaymentTypeComboVisibility();
        }

        /// <summary>
        /// Preview key events tunnel through this view before reaching its children, so
        /// IndexFieldsView's key handler sees every key pressed anywhere in the order screen first.
        /// </summary>
        void ImageQuaility_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            this.IndexFieldsView.Control_KeyDown(sender, e);
        }

        /// <summary>
        /// The index-field view that last asked for options or focus handling; PushFocusBack and
        /// OnSubmenuClosed return focus to it.
        /// </summary>
        private IndexFieldsView _indexFieldView;

        public void ToggleShowOptions()
        {
            docToolsMenu.IsSubmenuOpen = !docToolsMenu.IsSubmenuOpen;
        }

        public bool OptionsMenuOpen
        {
            get { return docToolsMenu.IsSubmenuOpen; }
        }
        public bool PoppedOutSticky { get; set; }

        /// <summary>
        /// Records the requesting view so focus can be returned to it when the options submenu
        /// closes.
        /// </summary>
        public void FocusOptions(IndexFieldsView source)
        {
            _indexFieldView = source;
            docToolsMenu.Focus();
        }
        public void SetIndexFieldView(IndexFieldsView source)
        {
            _indexFieldView = source;
        }
        public void SetProperFocus(IndexFieldsView source)
        {
            _indexFieldView = source;
            _indexFieldView.SetProperFocus();
        }
        /// <summary>
        /// After a 200 ms delay, focus is restored in the stored index view. When Main has a
        /// recorded focused element, that element is also set as the logical focus inside
        /// maincontainer's focus scope.
        /// </summary>
        public void PushFocusBack()
        {
            if (_indexFieldView == null)
                return;

            UIHelper.SetTimeout(200, () =>
            {
                if (Main.Instance().FocusedElement != null)
                {
                    _indexFieldView.SetProperFocus();
                    FocusManager.SetFocusedElement(_indexFieldView.maincontainer, Main.Instance().FocusedElement);
                }
                else
                    _indexFieldView.SetProperFocus();
            });
        }
        /// <summary>
        /// When the options submenu has closed and was not popped out sticky, focus returns to the
        /// index view. The finally block clears PoppedOutSticky, so it affects only this close.
        /// </summary>
        private void OnSubmenuClosed(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                if (_indexFieldView != null && !docToolsMenu.IsSubmenuOpen && !PoppedOutSticky)
                {
                    PushFocusBack();
                }
            }
            finally
            {
                if (PoppedOutSticky)
                    PoppedOutSticky = false;
            }
        }
    }
}
