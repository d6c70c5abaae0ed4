using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Wpf.Client.Views.Reports;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// View model of the order screen (OrderView1): the current order, its current document, receipt
    /// and wizard step. Written from its callers (the order view, index fields, processes, search
    /// detail, ledger, check requests, suspense and refund screens).
    /// </summary>
    public partial class ViewModelOrder : ViewModelBase, IDisposable
    {
        public ViewModelOrder(OrderView1 view, bool existingOrder) : base(false)
        {
            MyOrderView1 = view;
            CheckRequestsViewModel = new CheckRequestsViewModel { ViewModelOrder = this };
            LedgerViewModel = new LedgerViewModel { ViewModelOrder = this };
            AddValidationRules();
            // A new order screen starts with a new order; an existing one waits for SetParameter.
            if (!existingOrder)
                CurrentItem = Order.CreateNew();
        }

        #region Views
        public OrderView1 MyOrderView1 { get; set; }
        public ImageViewerView MyImageViewerView { get; set; }
        private CheckRequestsView _myCheckRequestsView;
        /// <summary>
        /// The order screen's check requests view; it shows this screen's CheckRequestsViewModel.
        /// </summary>
        public CheckRequestsView MyCheckRequestsView
        {
            get => _myCheckRequestsView;
            set
            {
                _myCheckRequestsView = value;
                if (value != null) value.DataContext = CheckRequestsViewModel;
            }
        }

        private LedgerView _myLedgerView;
        /// <summary>
        /// The order screen's ledger view; it shows this screen's LedgerViewModel.
        /// </summary>
        public LedgerView MyLedgerView
        {
            get => _myLedgerView;
            set
            {
                _myLedgerView = value;
                if (value != null) value.DataContext = LedgerViewModel;
            }
        }

        public CheckRequestsViewModel CheckRequestsViewModel { get; }
        public LedgerViewModel LedgerViewModel { get; }
        public Window ReportViewerWindow { get; set; }
        #endregion

        #region Order state
        private Order _currentItem;
        public Order CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                CurrentDocument = _currentItem?.Documents.FirstOrDefault();
                CurrentReceipt = null;
                if (CheckRequestsViewModel != null) CheckRequestsViewModel.ViewModelOrder = this;
                if (LedgerViewModel != null) LedgerViewModel.ViewModelOrder = this;
                RaisePropertyChanged(() => CurrentItem);
                RaisePaymentsChanged();
                RaisePropertyChanged(() => SelectedOrderType);
                RaisePropertyChanged(() => IsPostedOrSuspended);
            }
        }

        private Document _currentDocument;
        public Document CurrentDocument
        {
            get => _currentDocument;
            set
            {
                _currentDocument = value;
                RaisePropertyChanged(() => CurrentDocument);
                RaisePropertyChanged(() => ConvertToImageVisibility);
            }
        }

        private Receipt _currentReceipt;
        /// <summary>
        /// The order's receipt, read from the order service on first use after the order changes.
        /// </summary>
        public Receipt CurrentReceipt
        {
            get
            {
                if (_currentReceipt == null && CurrentItem != null && CurrentItem.Id > 0)
                    _currentReceipt = Main.Instance().OrderService.GetReceiptForOrder(CurrentItem.Id);
                return _currentReceipt;
            }
            set
            {
                _currentReceipt = value;
                RaisePropertyChanged(() => CurrentReceipt);
            }
        }

        /// <summary>
        /// The order's open queue entry, locked while the screen shows an electronic-queue order.
        /// </summary>
        public Queue CurrentQueue { get; set; }

        private int _wizStep;
        /// <summary>
        /// Wizard step 0 agent details, 1 documents, 2 image quality, 3 balance, 4 done, 5 check
        /// request, 6 ledger (see WizValidationSummary).
        /// </summary>
        public int WizStep
        {
            get => _wizStep;
            set
            {
                _wizStep = value;
                Validation.CurrentWizardStep = value;
                RaisePropertyChanged(() => WizStep);
                RaisePropertyChanged(() => CurrentWizardStep);
            }
        }

        public int CurrentWizardStep => WizStep;

        public WizValidationSummary Validation { get; } = new WizValidationSummary();

        private readonly System.Collections.Generic.List<OrderTransType> _orderTypes = OrderTransType.GetItems();
        public System.Collections.Generic.List<OrderTransType> OrderTypes => _orderTypes;

        /// <summary>
        /// The order's transaction type (the ids of OrderTransType are those of OrderTransactionType).
        /// </summary>
        public OrderTransType SelectedOrderType
        {
            get => _orderTypes.FirstOrDefault(x => x.Id == (CurrentItem?.TransactionType ?? 0)) ?? _orderTypes.First();
            set
            {
                if (CurrentItem != null && value != null)
                    CurrentItem.TransactionType = value.Id;
                RaisePropertyChanged(() => SelectedOrderType);
            }
        }

        public bool IsPostedOrSuspended => CurrentItem != null && CurrentItem.IsPostedOrSuspended();

        public bool CanEditPayments() => CurrentItem != null && !IsPostedOrSuspended;

        private bool _isImageWindowOpen;
        public bool IsImageWindowOpen
        {
            get => _isImageWindowOpen;
            set
            {
                _isImageWindowOpen = value;
                RaisePropertyChanged(() => IsImageWindowOpen);
            }
        }

        public static ObservableCollection<string> States => CheckRequestsViewModel.States;

        /// <summary>
        /// The agents the order can be taken for (filtered by the user's location when set so).
        /// </summary>
        public System.Collections.Generic.List<Agent> Agents => Main.LocationFilteredAgents;
        #endregion

        #region Message
        private string _message;
        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        private Visibility _showMessage = Visibility.Collapsed;
        public Visibility ShowMessage
        {
            get => _showMessage;
            set
            {
                _showMessage = value;
                RaisePropertyChanged(() => ShowMessage);
            }
        }

        public void HideMessage()
        {
            ShowMessage = Visibility.Collapsed;
            Message = "";
        }

        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }
        #endregion

        #region Parameters, saving, validation
        /// <summary>
        /// The order kinds of the start screen open a new order of that transaction type (ids of
        /// OrderTransType); a process queue parameter or a transaction id opens that order.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            int typeId;
            switch (name.NullSafeTrim().ToLower())
            {
                case "neworder":
                case "scanningtransaction": typeId = 0; break;
                case "searchorder": typeId = 1; break;
                case "passportorder": typeId = 2; break;
                case "marriageorder": typeId = 4; break;
                case "deferredorder": typeId = 5; break;
                case "transferbondorder": typeId = 7; break;
                case "condodepositorder": typeId = 8; break;
                case "searchreport":
                    AddSearchReport(value as SearchReport);
                    return;
                default:
                    long id;
                    var queueParameter = value as ProcessQueueParameter;
                    if (queueParameter != null)
                    {
                        // an order opened from a process queue keeps its queue entry for the lock
                        var order = Main.Instance().OrderService.GetOrder(queueParameter.OrderId > 0 ? queueParameter.OrderId : queueParameter.Queue?.OrderId ?? 0, false);
                        if (order != null) SetParameter(name, value, order);
                        CurrentQueue = queueParameter.Queue;
                    }
                    else if (value != null && long.TryParse(value.ToString().Trim(), out id) && id > 0)
                    {
                        var order = Main.Instance().OrderService.GetOrder(id, false);
                        if (order != null) SetParameter(name, value, order);
                    }
                    return;
            }
            CurrentItem = Order.CreateNew();
            SelectedOrderType = _orderTypes.First(x => x.Id == typeId);
            WizStep = 0;
            DoValidate();
        }

        /// <summary>
        /// Shows the order; "copyorder" starts a new order for the same agent and contact.
        /// </summary>
        public void SetParameter(string name, object value, Order order)
        {
            if (name.NullSafeTrim().ToLower() == "copyorder")
            {
                var copy = Order.CreateNew();
                copy.AgentId = order.AgentId;
                copy.AgentContactId = order.AgentContactId;
                order = copy;
            }
            CurrentItem = order;
            WizStep = 0;
            DoValidate();
        }

        /// <summary>
        /// A search report from the search reports window becomes a document of a new search order
        /// (or, when Existing, of the order on the screen), with the fee of the report's
        /// ProgramControl and the report's PDF as its pages.
        /// </summary>
        private void AddSearchReport(SearchReport report)
        {
            if (report == null) return;
            if (!report.Existing || CurrentItem == null)
            {
                CurrentItem = Order.CreateNew();
                SelectedOrderType = _orderTypes.First(x => x.Id == 1);
            }
            CurrentDocument = CurrentItem.AddDocument();
            Main.DomainServiceCalls.InitFeeCalculationClass(false);
            var fee = Main.Fees.FirstOrDefault(f => f.ProgramControl.NullSafeTrimToLower() == report.ProgramControl.NullSafeTrimToLower());
            if (fee != null)
                FeeCalculation.AddAndCalculateFeeToDocument(fee, CurrentDocument);
            if (report.Report != null)
                MyImageViewerView?.ViewModel?.LoadDocument(report.Report, SaveFormat.PDF);
            RaisePaymentsChanged();
            WizStep = 0;
            DoValidate();
        }

        public override void SaveCurrentItem(bool save = true)
        {
            if (CurrentItem == null || !save) return;
            var current = CurrentDocument?.Id ?? 0;
            CurrentItem = Main.Instance().OrderService.SaveOrder(CurrentItem);
            CurrentDocument = CurrentItem?.Documents.FirstOrDefault(x => x.Id == current) ?? CurrentDocument;
        }

        /// <summary>
        /// The wizard's rules, from the fields each step requires: the agent details need an agent
        /// or a contact name, the documents a document type each, and the balance payments that
        /// cover the fees; while a rule fails, the steps after its own stay closed.
        /// </summary>
        private void AddValidationRules()
        {
            AddValidationRule(0, "Enter an agent or a contact name", new[] { 1, 2, 3, 4 },
                () => CurrentItem == null || CurrentItem.AgentId.GetValueOrDefault() > 0 || !CurrentItem.ContactName.IsEmpty(), () => CurrentItem);
            AddValidationRule(1, "Every document needs a document type", new[] { 2, 3, 4 },
                () => CurrentItem == null || CurrentItem.Documents.All(d => d.DocumentTypeId > 0),
                () => CurrentItem?.Documents.FirstOrDefault(d => d.DocumentTypeId <= 0));
            AddValidationRule(3, "The payments do not cover the fees", new[] { 4 },
                () => IsPostedOrSuspended || BalanceDue <= 0, () => CurrentReceipt);
        }

        private void AddValidationRule(int step, string description, int[] disabledSteps, Func<bool> isValid, Func<object> item)
        {
            var entry = new WizValidationEntry(MyOrderView1)
            {
                Name = description,
                Description = description,
                WizardStep = step,
                DisabledWizardSteps = disabledSteps.ToList(),
                IsValidFunc = () => new WizFocusItem { Valid = isValid(), Item = item(), Description = description }
            };
            Validation.AddValidation(entry);
        }

        /// <summary>
        /// Refreshes the wizard's validation for the current step.
        /// </summary>
        public void DoValidate()
        {
            Validation.CurrentWizardStep = WizStep;
            RaisePropertyChanged(() => Validation);
            RaisePropertyChanged(() => IsPostedOrSuspended);
        }

        public static bool HasPermission(string rightName)
        {
            return Main.DoesHavePermission(rightName, Main.Instance().CurrentLoggedInUserID());
        }
        #endregion

        #region Queue lock and events
        public void LockOrderQueue()
        {
            if (CurrentItem?.Process == null || !CurrentItem.Process.IsElectronicQueue) return;
            if (CurrentQueue == null)
                CurrentQueue = CurrentItem.Queues.FirstOrDefault(x => !x.CompleteDate.HasValue);
            if (CurrentQueue != null)
                Main.Instance().OrderService.LockQueue(CurrentQueue);
        }

        public void UnLockOrderQueue()
        {
            if (CurrentQueue != null)
                Main.Instance().OrderService.UnLockQueue(CurrentQueue);
        }

        public void SubscribeToEvents()
        {
            GetEvent<PageSecurity>().Subscribe(OnPageSecurity);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<PageSecurity>().Unsubscribe(OnPageSecurity);
        }

        private void OnPageSecurity(PageSecurityEventArgs e)
        {
            if (MyImageViewerView == null || CurrentDocument == null) return;
            var index = MyImageViewerView.PageNumber() - 1;
            var image = index >= 0 && index < CurrentDocument.DocumentImages.Count ? CurrentDocument.DocumentImages[index] : null;
            SetPageSecurity(e, MyImageViewerView.GUID, image, CurrentItem?.Id ?? 0, () => SaveCurrentItem(true), CurrentDocument, MyImageViewerView, true);
        }

        /// <summary>
        /// Sets the security of the page shown in the viewer the event came from. The order screen
        /// (fromOrder) saves the page with its order; the other screens save through their callback.
        /// </summary>
        public static void SetPageSecurity(PageSecurityEventArgs e, string viewerGuid, DocumentImage image, long orderId,
            Action save, Document doc, ImageViewerView view, bool fromOrder)
        {
            if (e == null || e.ViewerGUID != viewerGuid || image == null) return;
            image.Security = (int)e.Security;
            Main.LogInfo("Page security set to " + e.Security + " on order " + orderId + ", document " + (doc?.Id ?? 0));
            if (!fromOrder)
                save?.Invoke();
        }

        public void Dispose()
        {
            UnSubscribeToEvents();
            MyOrderView1 = null;
            MyImageViewerView = null;
            MyCheckRequestsView = null;
            MyLedgerView = null;
            ReportViewerWindow = null;
        }
        #endregion
    }
}
