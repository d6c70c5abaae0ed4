/*
 * Backs the starting screen of the Orders workspace. Its commands open new transactions of each
 * kind, open existing ones by transaction number, receipt number, CFN or the recent list, copy a
 * transaction, and launch calculators, lookups, ACH posting and kiosk dialogs. Most actions first
 * check the user's right through Main.DoesHavePermission and, if that fails, ask for an override
 * through ViewModelOverride.GetOverride with the same right. Every path that opens an existing
 * transaction ends in OpenOrderCommandExec, which shares the _opening flag, IsBusy and
 * ProcessingMessage with the busy indicator. Publishing RefreshCaseListEvent clears the cached
 * recent list so the next read reloads it from the order service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.Views;
using Telerik.Windows.Controls;
using DelegateCommand = Telerik.Windows.Controls.DelegateCommand;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelOrdersStart : ViewModelBase
    {
        #region Commands
        /// <summary>
        /// Built in the constructor around OrderCommand and exposed as ManageOrder; starts a new
        /// general transaction.
        /// </summary>
        private readonly DelegateCommand _order;
        public ICommand ManageOrder
        {
            get { return _order; }
        }

        /// <summary>
        /// Built in the constructor around OpenOrderCommand, so its command parameter is taken as a
        /// recent-list order id.
        /// </summary>
        private readonly DelegateCommand _openorder;

        /// <summary>
        /// Built in the constructor around OpenActiveOrderCommand.
        /// </summary>
        private readonly DelegateCommand _openactiveorder;

        /// <summary>
        /// Built in the constructor around OpenOrderID, which shows the open-by-id prompt.
        /// </summary>
        private readonly DelegateCommand _openorderid;

        DelegateCommand _searchOrder = null;
        public ICommand SearchOrderCommand
        {
            get
            {
                // Created on first read and reused after that, unlike the command properties
                // further down, which build a new command object on every read.
                if (_searchOrder == null) _searchOrder = new DelegateCommand(SearchOrder);
                return _searchOrder;
            }
        }

        DelegateCommand _copyOrder = null;
        public ICommand CopyOrderCommand
        {
            get
            {
                // Created on first read and reused, the same way as SearchOrderCommand.
                if (_copyOrder == null) _copyOrder = new DelegateCommand(CopyOrder);
                return _copyOrder;
            }
        }
        #endregion End Commands

        #region Properties

        /// <summary>
        /// Lets navigation start one of the open prompts as soon as the view appears. Only the name
        /// "action" is handled, and its value must not be null because ToString is called on it.
        /// Values other than the three listed are ignored.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            if (name == "action")
            {
                switch (value.ToString())
                {
                    case "TransactionNumber":
                        // Each prompt is delayed by 500 ms instead of being shown inside
                        // SetParameter. The null argument fills OpenOrderID's unused command
                        // parameter.
                        UIHelper.SetTimeout(500, () => OpenOrderID(null));
                        break;
                    case "CFN":
                        UIHelper.SetTimeout(500, () => OpenByCFN());
                        break;
                    case "Receipt":
                        UIHelper.SetTimeout(500, () => OpenByReceiptId());
                        break;
                }
            }
        }

        /// <summary>
        /// Read straight from Main on each access, so it raises no change notification of its own.
        /// </summary>
        public bool ChronicleMode
        {
            get { return Main.InChronicleMode; }
        }
        public bool NotChronicleMode
        {
            get { return !ChronicleMode; }
        }
        /// <summary>
        /// Worked example: if the instrument-number label setting is blank, AliasCFN falls back and
        /// the text reads "Open by CFN".
        /// </summary>
        public String OpenByCFNLabelText
        {
            get { return "Open by " + AliasCFN; }
        }
        /// <summary>
        /// Reads the setting on every access, so a changed label shows up the next time the text is
        /// bound or a prompt is built.
        /// </summary>
        string AliasCFN
        {
            get
            {
                string alias = Main.Instance().GetSettingValue.GetInstrumentNumberLabel();
                // IsNullOrWhiteSpace covers null, empty and spaces-only settings alike.
                if (String.IsNullOrWhiteSpace(alias)) alias = "CFN";
                return alias;
            }
        }

        /// <summary>
        /// The setting is read once, on first access, for the life of this view model; later
        /// changes to HideClerkFileNumber are not picked up.
        /// </summary>
        Lazy<Visibility> _instrumentNumberVisibility = new Lazy<Visibility>(() =>
            Main.Instance().GetSettingValue.HideClerkFileNumber
                ? Visibility.Collapsed
                : Visibility.Visible
        );
        public Visibility InstrumentNumberVisibility
        {
            get { return _instrumentNumberVisibility.Value; }
        }

        public bool ShowExciseCalculator
        {
            get { return Main.Instance().GetSettingValue.ShowExciseCalculator; }
        }
        public ICommand ShowExciseCommand
        {
            // Builds a new command on each read, which is fine because it holds no state.
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowExcise); }
        }
        /// <summary>
        /// Opens the calculator window without an owner through Show, so it does not block this
        /// screen. The view's DataContext must be a ViewModelExciseCalculator, or the cast throws.
        /// </summary>
        void ShowExcise()
        {
            var view = new Views.Orders.ExciseCalculatorView();
            var parm = new Orders.ExciseCalculatorParams();
            ((Orders.ViewModelExciseCalculator)view.DataContext).Parms = parm;
            view.Show();
        }

        public ICommand ShowTransferBondCalculatorCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowTransferBondCalculator); }
        }
        /// <summary>
        /// Works the same way as ShowExcise, with a fresh parameter object for each window.
        /// </summary>
        void ShowTransferBondCalculator()
        {
            var view = new Views.Orders.TransferBondCalculatorView();
            var parm = new Orders.TransferBondCalculatorParams();
            ((Orders.ViewModelTransferBondCalculator)view.DataContext).Parms = parm;
            view.Show();
        }
        bool? _transferBondCalcVisible = null;
        public bool BondCalculatorVisible
        {
            get
            {
                // Returns true no matter what, without reading any setting.
                return true;
            }
        }
        public ICommand LookupLegalCommand
        {
            get { return new SimpleDelegateCommand(LookupLegal); }
        }

        /// <summary>
        /// Checks ShowLegalLookup again so that invoking the command while the lookup is hidden
        /// does nothing.
        /// </summary>
        void LookupLegal()
        {
            if (!ShowLegalLookup) return;

            var searchParm = new LegalSearchParms();
            searchParm.HideSelect = true;
            searchParm.AllowMultiSelect = true;
            searchParm.AdminMode = true;
            searchParm.AllowFreeFloatingWindow = true;
            // The search runs as a free-floating, multi-select admin search with Select hidden, so
            // it browses rather than returning a pick to this screen.
            searchParm = NavigationController.ShowLegalSearch(searchParm);
        }
        public bool ShowLegalLookup
        {
            // Legal lookup and abstract lookup never show together: when ShowAbstract is on, this
            // is false whatever ShowLegalLookupSearch says.
            get { return (ShowAbstract) ? false : Main.Instance().GetSettingValue.ShowLegalLookupSearch; }
        }
        public ICommand LookupAbstractCommand
        {
            get { return new SimpleDelegateCommand(LookupAbstract); }
        }
        /// <summary>
        /// Guarded by ShowAbstract in the same way that LookupLegal is guarded by ShowLegalLookup.
        /// </summary>
        void LookupAbstract()
        {
            if (!ShowAbstract) return;

            var searchParm = new AbstractSearchParms();
            searchParm.HideSelect = true;
            searchParm.AllowMultiSelect = true;
            searchParm.AdminMode = true;
            searchParm.AllowFreeFloatingWindow = true;
            searchParm = NavigationController.ShowAbstractSearch(searchParm);
        }
        public bool ShowAbstract
        {
            get { return Main.Instance().GetSettingValue.ShowAbstract; }
        }
        /// <summary>
        /// True as soon as any payment type has ACHHold set. A null ACHHold counts as false, and an
        /// empty payment-type list gives false.
        /// </summary>
        public bool ACHVisible
        {
            get
            {
                foreach (PaymentType pt in Main.PaymentTypes)
                {
                    if (pt.ACHHold.GetValueOrDefault()) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Bound to the busy indicator. OrderCommand and OpenOrderCommandExec set it before work
        /// starts and clear it inside their delayed callbacks.
        /// </summary>
        bool _isBusy = false;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                base.RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Invoke waits until the dispatcher has run everything queued at a higher priority than
        /// Background, rendering included. That lets IsBusy and ProcessingMessage changes paint
        /// before the blocking service call that follows.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
            new System.Threading.ThreadStart(delegate { }));
        }
        /// <summary>
        /// Default text for the busy indicator; OpenOrderCommandExec switches it between the fetch
        /// and open stages.
        /// </summary>
        string _processingMessage = "Opening Transaction...";
        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                base.RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        /// <summary>
        /// Set through RefreshCaseListEvent, which the constructor subscribes to.
        /// </summary>
        bool _refreshList = false;
        public bool RefreshList
        {
            // Always reports false in the designer, so designer bindings never see a refresh
            // request.
            get { return !NavigationController.IsInDesignMode && _refreshList; }
            set
            {
                _refreshList = value;
                base.RaisePropertyChanged(() => RefreshList);
                // Clearing the cache forces the RecentOrders getter to reload from the order
                // service on the next read. The two notifications that follow make bound views
                // read both values again.
                _recentOrders = null; // flush the current list
                base.RaisePropertyChanged(() => RecentOrders);
                base.RaisePropertyChanged(() => ActiveOrder);
            }
        }

        /// <summary>
        /// Holds the last receipt number entered, so the retry prompt opens filled in with it.
        /// </summary>
        string _receiptid = "";
        /// <summary>
        /// Holds the last CFN entered, used in the same way as _receiptid by OpenByCFNAgain.
        /// </summary>
        string _cfn = "";
        /// <summary>
        /// Passes useCache: false to the base class. The subscription lets any publisher of
        /// RefreshCaseListEvent flush the recent list through the RefreshList setter.
        /// </summary>
        public ViewModelOrdersStart()
            : base(useCache: false)
        {
            IsBusy = false;
            this.GetEvent<RefreshCaseListEvent>().Subscribe(e => RefreshList = e);
            _order = new DelegateCommand(OrderCommand);
            _openorder = new DelegateCommand(OpenOrderCommand);
            _openactiveorder = new DelegateCommand(OpenActiveOrderCommand);
            _openorderid = new DelegateCommand(OpenOrderID);

        }

        /// <summary>
        /// Holds the last trimmed transaction number entered in the open-by-id or copy prompt;
        /// OpenOrderIDAgain uses it to pre-fill its prompt.
        /// </summary>
        string _orderID = "";
        #endregion End Properties

        #region Navigation Commands
        /// <summary>
        /// The command parameter is ignored. If the user has neither the right nor an approved
        /// override, the method returns without any visible effect.
        /// </summary>
        public void OrderCommand(object parameter)
        {
            if (!Main.DoesHavePermission(RightConstants._0501_TRANSACTIONS_NEW_TRANSACTION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0501_TRANSACTIONS_NEW_TRANSACTION.ToString(),
                    RightConstants._0501_TRANSACTIONS_NEW_TRANSACTION.ToString()))
                {
                    return;
                }
            }
            // The busy indicator is raised first, and navigation is deferred 500 ms so the
            // indicator can show before the new order view is built.
            IsBusy = true;
            base.RaisePropertyChanged(() => IsBusy);
            UIHelper.SetTimeout(500, () =>
            {
                NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "neworder");
                IsBusy = false;
                base.RaisePropertyChanged(() => IsBusy);
            });
        }

        /// <summary>
        /// Unlike OrderCommand, this navigates right away without the busy indicator, passing
        /// "searchorder" and true to NavigateToView.
        /// </summary>
        public void SearchOrder(object parameter)
        {
            if (!Main.DoesHavePermission(RightConstants._0502_SEARCH_TRANSACTIONS.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0502_SEARCH_TRANSACTIONS.ToString(),
                    RightConstants._0502_SEARCH_TRANSACTIONS.ToString()))
                {
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "searchorder", true);   
        }

        public ICommand TransferBondOrderCommand
        {
            get { return new SimpleDelegateCommand(TransferBondOrder); }
        }

        /// <summary>
        /// Follows the same permission-then-override gate as the other new-transaction commands,
        /// using the transfer bond right.
        /// </summary>
        void TransferBondOrder()
        {
            if (!Main.DoesHavePermission(RightConstants._0606_TRANSFER_BOND_TRANSACTION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0606_TRANSFER_BOND_TRANSACTION.ToString(),
                    RightConstants._0606_TRANSFER_BOND_TRANSACTION.ToString()))
                {
                    return;
                }
            }
            // Only the mode string differs between these navigation calls; OrderView1 takes it as
            // the parameter that selects the kind of transaction.
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "transferbondorder", true);
        }

        public ICommand CondoDepositOrderCommand
        {
            get { return new SimpleDelegateCommand(CondoDepositOrder); }
        }
        
        /// <summary>
        /// Same gate and navigation pattern, using the condo deposit right and mode.
        /// </summary>
        void CondoDepositOrder()
        {
            if (!Main.DoesHavePermission(RightConstants._0607_CONDO_DEPOSIT_TRANSACTION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0607_CONDO_DEPOSIT_TRANSACTION.ToString(),
                    RightConstants._0607_CONDO_DEPOSIT_TRANSACTION.ToString()))
                {
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "condodepositorder", true);
        }

        public ICommand PassportOrderCommand
        {
            get { return new SimpleDelegateCommand(PassportOrder); }
        }

        /// <summary>
        /// Same gate and navigation pattern, using the passport application right and mode.
        /// </summary>
        public void PassportOrder()
        {
            if (!Main.DoesHavePermission(RightConstants._0503_NEW_PASSPORT_APPLICATION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0503_NEW_PASSPORT_APPLICATION.ToString(),
                    RightConstants._0503_NEW_PASSPORT_APPLICATION.ToString()))
                {
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "passportorder",true);
        }

        public ICommand MarriageOrderCommand
        {
            get { return new SimpleDelegateCommand(MarriageOrder); }
        }

        /// <summary>
        /// Same gate and navigation pattern, using the marriage right and mode.
        /// </summary>
        public void MarriageOrder()
        {
            if (!Main.DoesHavePermission(RightConstants._0504_NEW_MARRIAGE_TRANSACTION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0504_NEW_MARRIAGE_TRANSACTION.ToString(),
                    RightConstants._0504_NEW_MARRIAGE_TRANSACTION.ToString()))
                {
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "marriageorder",true);
        }
        public ICommand DeferredOrderCommand
        {
            get { return new SimpleDelegateCommand(DeferredOrder); }
        }

        /// <summary>
        /// Same gate and navigation pattern, using the deferred-transaction right and mode.
        /// </summary>
        public void DeferredOrder()
        {
            if (!Main.DoesHavePermission(RightConstants._0506_DEFERRED_TRANSACTION.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0506_DEFERRED_TRANSACTION.ToString(),
                    RightConstants._0506_DEFERRED_TRANSACTION.ToString()))
                {
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "deferredorder", true);
        }

        /// <summary>
        /// Opens a Telerik prompt whose Closed handler, GetTransactionPrompt, does all the work.
        /// Every failed attempt calls this method again, so the user stays in the copy flow until
        /// they cancel or enter a valid number.
        /// </summary>
        public void CopyOrder(object paramter)
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Enter Transaction ID to Copy";

            // A fresh DialogParameters is built on each call, so handlers never pile up on an
            // earlier prompt.
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(GetTransactionPrompt);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }

        public ICommand OpenOrder
        {
            get { return _openorder; }
        }

        public ICommand OpenOrderIDCommand
        {
            get { return _openorderid; }
        }

        public ICommand OpenActiveOrder
        {
            get { return _openactiveorder; }
        }

        /// <summary>
        /// Closed handler for the open-by-id prompts. A cancelled or whitespace-only entry ends the
        /// flow quietly. Any other entry is saved in _orderID before parsing, so even text that is
        /// not a number, such as "abc", comes back pre-filled in the retry prompt.
        /// </summary>
        private void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                // Worked example: input " 42 " trims to "42", is stored, and then parses to 42.
                _orderID = e.PromptResult.NullSafeTrim();
                int lngOrderid = 0;
                if (Int32.TryParse(e.PromptResult.NullSafeTrim(), out lngOrderid))
                {
                    // Only negative numbers are rejected here. Zero passes on to the service
                    // lookup.
                    if (lngOrderid < 0)
                    {
                        GenericMessageBox.Show("Transaction # must be greater than zero.",
                                "Invalid Transaction #", null);
                        // The retry prompt is scheduled through UIHelper.SetTimeout instead of
                        // being opened directly from inside this Closed handler.
                        UIHelper.SetTimeout(5, () => OpenOrderIDAgain());
                    }
                    else
                    {
                        // The second argument is false, the same value every GetOrder call here
                        // passes.
                        Order order = Main.Instance().OrderService.GetOrder(lngOrderid, false);

                        // The id must match as well, so a service that returns some other order
                        // counts as not found.
                        if (order == null || order.Id != lngOrderid)
                        {
                            GenericMessageBox.Show("Cannot open Transaction, the Transaction # was not found.",
                                    "Invalid Transaction #", null);
                            UIHelper.SetTimeout(5, () => OpenOrderIDAgain());
                        }
                        else OpenOrderCommandNotRecent(order);
                    }
                }
                else
                {
                    GenericMessageBox.Show("Cannot open Transaction, the Transaction # was not found.",
                                    "Invalid Transaction #", null);
                    UIHelper.SetTimeout(5, () => OpenOrderIDAgain());
                }
            }
        }

        /// <summary>
        /// Closed handler for the copy prompt. It parses and checks the number the same way as
        /// OnPromptClosed, then picks the right that matches the source order's type before
        /// copying.
        /// </summary>
        private void GetTransactionPrompt(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                var orderId = 0;
                // Stored before parsing, so _orderID also holds copy attempts.
                _orderID = e.PromptResult.NullSafeTrim();
                if (Int32.TryParse(e.PromptResult.NullSafeTrim(), out orderId))
                {
                    if (orderId < 0)
                    {
                        orderId = 0;
                        GenericMessageBox.Show("Transaction # must be greater than zero.",
                                    "Invalid Transaction #", null);
                        // Re-prompts through the copy dialog so the retry still copies.
                        CopyOrder(null);
                        return;
                    }
                    // The order is loaded only to confirm it exists and to read its OrderType. The
                    // copy itself is started with the id alone.
                    Order order = Main.Instance().OrderService.GetOrder(orderId, false);

                    if (order == null || order.Id != orderId)
                    {
                        orderId = 0;
                        GenericMessageBox.Show("Cannot open Transaction, the Transaction # was not found.",
                                "Invalid Transaction #", null);
                        CopyOrder(null);
                        return;
                    }


                    // The right to copy depends on the kind of transaction being copied. Worked
                    // example: a PassportApply order needs the passport right, while Transaction
                    // or any type not listed falls back to the new-transaction right.
                    RightConstants right = RightConstants._0501_TRANSACTIONS_NEW_TRANSACTION;
                    switch (order.OrderType)
                    {
                        case OrderTransactionType.MarriageApply:
                            right = RightConstants._0504_NEW_MARRIAGE_TRANSACTION;
                            break;
                        case OrderTransactionType.PassportApply:
                            right = RightConstants._0503_NEW_PASSPORT_APPLICATION;
                            break;
                        case OrderTransactionType.SearchLookup:
                            right = RightConstants._0502_SEARCH_TRANSACTIONS;
                            break;
                        case OrderTransactionType.Switchboard:
                            right = RightConstants._0506_DEFERRED_TRANSACTION;
                            break;
                        case OrderTransactionType.Transaction:
                        default:
                            right = RightConstants._0501_TRANSACTIONS_NEW_TRANSACTION;
                            break;
                    }
                    // The override prompt uses the chosen right for both of its arguments, the
                    // same as the fixed-right commands above.
                    if (!Main.DoesHavePermission(right.ToString(), Main.Instance().CurrentLoggedInUserID()))
                    {
                        if (!ViewModelOverride.GetOverride(
                            right.ToString(),
                            right.ToString()))
                        {
                            return;
                        }
                    }

                    // The boxed int id is passed with the "copyorder" parameter name and
                    // fromrecentlist left false. The belmeTro check and the GetOrder reload are
                    // therefore skipped, and the view receives no preloaded order.
                    OpenOrderCommandExec(orderId,"copyorder");
                }
            }
        }
        #endregion End Navigation Commands

        #region Custom Commands
        public ICommand OpenByCFNCommand
        {
            get { return new SimpleDelegateCommand(OpenByCFN); }
        }
        public ICommand OpenByReceiptIdCommand
        {
            get { return new SimpleDelegateCommand(OpenByReceiptId); }
        }
        /// <summary>
        /// Starts the receipt-number flow; OnPromptClosedReceiptId handles the result and
        /// re-prompts on failure.
        /// </summary>
        void OpenByReceiptId()
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by Receipt Number";
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosedReceiptId);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }
        /// <summary>
        /// Same as OpenByReceiptId, except that the prompt is pre-filled with the previous entry.
        /// </summary>
        void OpenByReceiptIdAgain()
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by Receipt Number";
            // Pre-fills the prompt with the last value entered, so the user can correct it instead
            // of retyping.
            dialogParams.DefaultPromptResultValue = _receiptid;
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosedReceiptId);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }
        /// <summary>
        /// Uses the configured alias in the prompt text so it matches the screen's button label.
        /// </summary>
        public void OpenByCFN()
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by " + AliasCFN;
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosedCFN);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }
        /// <summary>
        /// Retry prompt for the CFN flow, pre-filled with the previous entry in _cfn.
        /// </summary>
        public void OpenByCFNAgain()
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by CFN";
            dialogParams.DefaultPromptResultValue = _cfn;
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosedCFN);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }
        /// <summary>
        /// Looks up a receipt number through ValidateDocLink and opens the order it points to.
        /// </summary>
        private void OnPromptClosedReceiptId(object sender, WindowClosedEventArgs e)
        {
            // Only null and empty input are screened out before trimming, so a spaces-only entry
            // trims to "" and is still sent to ValidateDocLink.
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                var receiptid = e.PromptResult.NullSafeTrim();
                _receiptid = receiptid;
                // The receipt number goes into the ReceiptIdKeyPunch field, and the service
                // returns the matched link or null.
                IndexDocLinkField idl = new IndexDocLinkField { ReceiptIdKeyPunch = receiptid};
                idl = Main.Instance().OrderService.ValidateDocLink(idl);
                if (idl != null)
                {
                    // A link found with no order (OrderId of zero or less) gets its own message,
                    // separate from the message shown when no link is found at all.
                    if (idl.OrderId <= 0)
                    {
                        GenericMessageBox.Show("Cannot open Transaction, the Transaction for a given Receipt Id was not found.",
                            "Invalid Receipt Id", GenericMessageBoxButton.Ok, null);
                        UIHelper.SetTimeout(5, () => OpenByReceiptIdAgain());
                        return;
                    }
                    // Goes through the not-recent path, so the order is handed over by id and the
                    // belmeTro check does not apply.
                    OpenOrderCommandNotRecent(idl.OrderId);
                }
                else
                {
                    GenericMessageBox.Show("Cannot open Transaction, the Receipt Id was not found.",
                            "Invalid Receipt Id", GenericMessageBoxButton.Ok, null);
                    UIHelper.SetTimeout(5, () => OpenByReceiptIdAgain());
                }
            }
        }
        /// <summary>
        /// Resolves a CFN in two steps, link and then document, and opens the transaction that owns
        /// the document.
        /// </summary>
        private void OnPromptClosedCFN(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                var cfn = e.PromptResult.NullSafeTrim();
                _cfn = cfn;
                IndexDocLinkField idl = new IndexDocLinkField { CFNKeyPunch = cfn };
                // The CFN goes into the CFNKeyPunch field. A null result means the CFN was not
                // recognized.
                idl = Main.Instance().OrderService.ValidateDocLink(idl);
                if (idl != null)
                {
                    // A link with no RefDocId becomes id 0 through GetValueOrDefault, and is then
                    // reported through the doc == null branch if the service returns no document
                    // for it.
                    Document doc = Main.Instance().OrderService.GetDocumentById(idl.RefDocId.GetValueOrDefault());
                    if (doc == null)
                    {
                        GenericMessageBox.Show("Cannot open Transaction, CFN # was not found.",
                            "Invalid CFN #", null);
                        UIHelper.SetTimeout(5, () => OpenByCFNAgain());
                        return;
                    }
                    long orderId = doc.OrderId;
                    // An OrderId of zero marks a document that exists but belongs to no
                    // transaction, and it gets a message of its own.
                    if (orderId == 0)
                    {
                        GenericMessageBox.Show("Cannot open Transaction, CFN # is not part of a Transaction.",
                            "Invalid Transaction #", null);
                        UIHelper.SetTimeout(5, () => OpenByCFNAgain());
                        return;
                    }
                    OpenOrderCommandNotRecent(orderId);
                }
                else
                {
                    GenericMessageBox.Show("Cannot open Transaction, the CFN # was not found.",
                                    "Invalid CFN #", null);
                    UIHelper.SetTimeout(5, () => OpenByCFNAgain());
                }
            }
        }
        /// <summary>
        /// Starts the open-by-id flow; OnPromptClosed validates the entry and opens the order. The
        /// parameter is unused, which is why SetParameter can pass null.
        /// </summary>
        public void OpenOrderID(object parameter)
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by ID";
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosed);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }

        /// <summary>
        /// Retry prompt for the open-by-id flow, pre-filled with the previous entry in _orderID.
        /// </summary>
        public void OpenOrderIDAgain()
        {
            DialogParameters dialogParams = new DialogParameters();
            dialogParams.Content = "Open Transaction by ID";
            dialogParams.DefaultPromptResultValue = _orderID;
            dialogParams.Closed += new EventHandler<WindowClosedEventArgs>(OnPromptClosed);
            dialogParams.Owner = System.Windows.Application.Current.MainWindow;
            dialogParams.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(dialogParams);
        }
        #endregion End Custom Commands

        /// <summary>
        /// Re-entry flag for OpenOrderCommandExec, shared by every open path in this class.
        /// </summary>
        bool _opening = false;
        /// <summary>
        /// Bound through OpenOrder to the recent list, so parameter must be a boxed long:
        /// OpenOrderCommandExec unboxes it with an (Int64) cast, and any other boxed type throws.
        /// </summary>
        public void OpenOrderCommand(object parameter)
        {
            OpenOrderCommandExec(parameter, fromrecentlist: true);
        }
        /// <summary>
        /// Used by the receipt, CFN and kiosk paths, which have an id but no loaded order.
        /// </summary>
        public void OpenOrderCommandNotRecent(long orderId)
        {
            OpenOrderCommandExec(orderId, fromrecentlist: false);
        }
        /// <summary>
        /// Used when the caller has already loaded the order; the order is passed along as item so
        /// it reaches the view together with its id.
        /// </summary>
        public void OpenOrderCommandNotRecent(Order order)
        {
            OpenOrderCommandExec(order.Id, fromrecentlist: false, item: order);
        }
        /// <summary>
        /// Every open of an existing transaction comes here. paramname defaults to "orderid" and is
        /// "copyorder" for copies. parameter and item go to NavigateToView unchanged.
        /// </summary>
        public void OpenOrderCommandExec(object parameter, string paramname="orderid", bool fromrecentlist = false, Order item = null)
        {
            // Re-entry guard: a second open request while one is pending is dropped silently. The
            // flag is cleared only in the early belmeTro return or inside the delayed callback, so
            // every new exit path added between here and the callback must also reset it, or no
            // transaction can be opened again until the view model is rebuilt.
            if (_opening) return;
            _opening = true;

            // The busy state and fetch message are set before DoEvents so they are on screen while
            // GetOrder blocks the UI thread.
            IsBusy = true;
            ProcessingMessage = "Getting Transaction...";
            DoEvents();

            // Only the recent list passes a bare id; the other paths either pass an Order they
            // already loaded or let the order view load it, so the belmeTro check runs only for
            // recent-list opens.
            if (fromrecentlist)
            {
                // This reload takes the place of any item passed in, so recent-list opens always
                // work with fresh data from the service.
                item = Main.Instance().OrderService.GetOrder((Int64)parameter, false);
                // An unposted belmeTro transaction must be worked from the belmeTro queue, so it is
                // refused here. Posted belmeTro transactions and any order not found (null) fall
                // through and open normally.
                if (item != null && !item.IsPosted() && item.BelmeTroOrder.GetValueOrDefault())
                {
                    GenericMessageBox.Show("This Transaction is from the belmeTro Queue.", "Cannot Open belmeTro Transaction Directly", GenericMessageBoxButton.Ok, null);
                    _opening = false;
                    IsBusy = false;
                    return;
                }
            }

            // Switches the busy text from the fetch stage to the open stage and lets it paint
            // before the navigation is scheduled.
            ProcessingMessage = "Opening Transaction...";
            DoEvents();
            Main.LogInfo(@"OpenOrder - Start");
            // The span timed here ends before the 100 ms callback runs, so the logged time covers
            // the fetch and scheduling, not building the order view.
            DateTime dtStart = DateTime.Now;

            UIHelper.SetTimeout(100, () =>
            {
                // Flags a preloaded order as existing before the view receives it. When item is
                // null, the view gets only the parameter.
                if (item != null) item.ExistingOrder = true;
                NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", paramname, parameter, item);
                // Both the busy state and the re-entry flag are released here, after navigation
                // returns. If NavigateToView throws, neither is reset.
                IsBusy = false;
                _opening = false;
            });

            Main.LogInfo(@"OpenOrder - End");
            DateTime dtEnd = DateTime.Now;
            TimeSpan dtDiff = dtEnd.Subtract(dtStart);
            String result =
                String.Format("  OpenOrder Time: {1} Miliseconds  ({0} Seconds)", dtDiff.TotalSeconds,
                                dtDiff.TotalMilliseconds);

            Main.LogInfo(result);
        }

        /// <summary>
        /// Lazy cache behind RecentOrders; null means load on next read. The RefreshList setter
        /// puts it back to null.
        /// </summary>
        private ObservableCollection<RecentOrder> _recentOrders;
        /// <summary>
        /// Loads the list once and returns the same collection until RefreshList flushes it. A null
        /// result from the service gives an empty list, so bindings never see null.
        /// </summary>
        public ObservableCollection<RecentOrder> RecentOrders
        {
            get
            {
                if (_recentOrders == null)
                {
                    // Copies the current mode into the static RecentOrder.ChronicleMode before the
                    // list is fetched.
                    RecentOrder.ChronicleMode = Main.InChronicleMode;
                    Main.LogInfo(@"Client Get Recent Orders - Begin");
                    List<RecentOrder> result = Main.Instance().OrderService.GetRecentOrders();
                    Main.LogInfo(@"Client Get Recent Orders - End");
                    if (result != null)
                        _recentOrders = new ObservableCollection<RecentOrder>(result);
                    else
                        _recentOrders = new ObservableCollection<RecentOrder>();
                }
                return _recentOrders;
            }
            // Assigning any value only raises the change notification; the value is discarded, and
            // the getter keeps returning the cached list.
            set
            {
                base.RaisePropertyChanged(() => RecentOrders);
            }
        }
        public ICommand PostACHCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(PostACH, () => true); }
        }
        /// <summary>
        /// Gated by the maintenance-post right, then shows the ACH window modally over the main
        /// window in ToPost mode; this call blocks until the window closes.
        /// </summary>
        void PostACH()
        {
            if (!Main.DoesHavePermission(RightConstants._0703_MAINTENANCE_POST.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0703_MAINTENANCE_POST.ToString(),
                    RightConstants._0703_MAINTENANCE_POST.ToString()))
                {
                    return;
                }
            }
            // The view's DataContext must be a ViewModelPostACH; Process is set before ShowDialog
            // so the window starts in the right mode.
            var dlg = new PostACHView();
            var vm = (ViewModelPostACH)dlg.DataContext;
            vm.Process = ACHProcess.ToPost;
            dlg.Owner = MainWindow.GetInstance();
            dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
            dlg = null;
        }

        public ICommand UnPostACHCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(UnPostACH, () => true); }
        }
        /// <summary>
        /// Same as PostACH, with the same right, but sets the process to ToUnPost.
        /// </summary>
        void UnPostACH()
        {
            if (!Main.DoesHavePermission(RightConstants._0703_MAINTENANCE_POST.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(
                    RightConstants._0703_MAINTENANCE_POST.ToString(),
                    RightConstants._0703_MAINTENANCE_POST.ToString()))
                {
                    return;
                }
            }
            var dlg = new PostACHView();
            var vm = (ViewModelPostACH)dlg.DataContext;
            vm.Process = ACHProcess.ToUnPost;
            dlg.Owner = MainWindow.GetInstance();
            dlg.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            dlg.ShowDialog();
            dlg = null;
        }
        /// <summary>
        /// Navigates to the order view with no mode or id, unlike every other NavigateToView call
        /// here.
        /// </summary>
        public void OpenActiveOrderCommand(object parameter)
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1");
        }
        /// <summary>
        /// Last order found in the cached order view; ActiveOrderVisibility reads it.
        /// </summary>
        private Order _activeOrder = null;
        /// <summary>
        /// Reads the current order from the cached OrderView1 on every access. When no such view is
        /// cached, it reports null. The setter ignores its value and only raises the change
        /// notification.
        /// </summary>
        public Order ActiveOrder
        {
            get
            {
                var foItem = NavigationController.Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
                // A missing key leaves Value null, and that counts as having no active order.
                if (foItem.Value != null)
                {
                    // The cached view's DataContext must be a ViewModelOrder, or the cast throws.
                    _activeOrder = ((Orders.ViewModelOrder)foItem.Value.DataContext).CurrentItem;
                }
                else
                {
                    _activeOrder = null;
                }
                // Raised after _activeOrder is updated, so the visibility binding reads the fresh
                // value.
                base.RaisePropertyChanged(() => ActiveOrderVisibility);
                return _activeOrder;
            }
            set
            {
                base.RaisePropertyChanged(() => ActiveOrder);
            }
        }

        public Visibility ActiveOrderVisibility
        {
            // Hidden rather than Collapsed, so the space stays reserved when no order is active.
            get { return (_activeOrder == null) ? Visibility.Hidden : Visibility.Visible; }
        }

        #region Race To Record Kiosk
        public string KioskToolTip
        {
            get
            {
                return "Show Recording Kiosk\n(Press Ctrl+F4 to Close Kisok Window)";
            }
        }

        /// <summary>
        /// Read from settings on every access.
        /// </summary>
        public bool RaceToRecordKioskVisible
        {
            get { return Main.Instance().GetSettingValue.RaceToRecordKiosk; }
        }
        public ICommand ShowRaceToRecordKioskCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowRaceToRecordKiosk); }
        }
        /// <summary>
        /// The main window is collapsed while the kiosk dialog runs. The finally block makes it
        /// visible again even if the dialog throws.
        /// </summary>
        void ShowRaceToRecordKiosk()
        {
            var dlgView = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.RaceToRecordKiosk);
            var vm = new ViewModelRaceToRecordKiosk();
            MainWindow.GetInstance().Visibility = System.Windows.Visibility.Collapsed;
            // The result callback is empty; this dialog returns nothing to this screen.
            try { _modalDialogService.ShowDialog<ViewModelRaceToRecordKiosk>(dlgView, vm, p => { }); }
            finally { MainWindow.GetInstance().Visibility = System.Windows.Visibility.Visible; }
        }
        #endregion

        #region Kiosk Queue Support
        public ICommand ShowKioskOrdersCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowKioskOrders); }
        }
        /// <summary>
        /// Shows the kiosk queue modally and opens the order the user picks, once the dialog
        /// closes.
        /// </summary>
        void ShowKioskOrders()
        {
            var dlgView = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.KioskOrdersDialog);
            var vm = new ViewModels.Orders.ViewModelKioskOrders();
            // The view model asks to close by raising RequestClose. Setting DialogResult to true
            // before Close marks the close as accepted, and the callback below checks exactly
            // that.
            vm.RequestClose += () => 
            {
                dlgView.DialogResult = true;
                dlgView.Close();
            };
            
            _modalDialogService.ShowDialog<ViewModels.Orders.ViewModelKioskOrders>(dlgView, vm, p =>
            {
                // Only an accepted close with a result whose OrderId is above zero opens an order;
                // a plain window close does nothing.
                if (dlgView.DialogResult.HasValue && dlgView.DialogResult.Value)
                {
                    if (p.Result != null && p.Result.OrderId > 0)
                    {
                        OpenOrderCommandNotRecent(p.Result.OrderId);
                    }
                }
            });
        }

        public ICommand ShowKioskOrdersListCommand
        {
            get { return new Landmark.Wpf.Client.ViewModel.DelegateCommand(ShowKioskOrdersList); }
        }
        /// <summary>
        /// Same dialog setup as ShowKioskOrders, but a different dialog key, with AutoRefresh
        /// switched on.
        /// </summary>
        void ShowKioskOrdersList()
        {
            var dlgView = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.KioskOrdersListDialog);
            var vm = new ViewModels.Orders.ViewModelKioskOrders();
            // The list variant refreshes itself and never opens an order, so its callback only
            // stops the refresh when the window closes.
            vm.AutoRefresh = true;
            // Closes the window the same way as in ShowKioskOrders, but the close result is not
            // read afterwards.
            vm.RequestClose += () =>
            {
                dlgView.DialogResult = true;
                dlgView.Close();
            };

            // Switching AutoRefresh off in the callback stops the refresh after the window is
            // gone.
            _modalDialogService.ShowDialog<ViewModels.Orders.ViewModelKioskOrders>(dlgView, vm, p => p.AutoRefresh = false);
        }
        #endregion
    }
}
