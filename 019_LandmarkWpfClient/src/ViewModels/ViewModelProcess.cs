/*
 * Backs the process menu screen. Most commands first check the user's right, falling back to an
 * override prompt, and then open a queue, an order or a process view. Most of them save their
 * arguments in fields, set IsBusy and start one shared 500 ms WinForms timer. The timer's single
 * tick stops it and runs the stored _timerAction, which navigates and clears IsBusy in a finally
 * block. Electronic queues fetch their next order through the static GetNextProcessOrder with
 * retries, while the cashier and return queues ask for a transaction ID and check the previous
 * step before opening it. Static cashier and return bin menus are rebuilt on background tasks that
 * hand each change to the UI dispatcher, and the visibility properties are worked out from
 * settings and rights on every read.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Telerik.Windows.Controls;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
    using Landmark.Wpf.Client.ViewModels.Administration;
    using Landmark.Wpf.Client.ViewModels.Orders;
    using Landmark.Wpf.Client.ViewModels.Processes;
    using Landmark.Wpf.Client.Views.Administration;

    /// <summary>
    /// The false argument goes to the ViewModelBase constructor. Per-instance state covers one
    /// pending timer action and its saved arguments. The bin menus, BookNumber, the agent filter,
    /// the agent ID and the chosen index and verify locations are static, so every instance shares
    /// them.
    /// </summary>
    public class ViewModelProcess : ViewModelBase
    {
        /// <summary>
        /// Every message box in this class goes through this property. OnPromptClosed and the queue
        /// actions rely on the YesNo overload returning a result that can be compared with No.
        /// </summary>
        private IMessageBoxService GenericMessageBoxHandler => adr;
        /// <summary>
        /// Filled once, on the first read of Locations, and reused afterwards; a settings change
        /// made later does not rebuild it.
        /// </summary>
        private ObservableCollection<string> _locations;
        /// <summary>
        /// Bound to the service request queue picker. ServiceRequestProcessCommand_Execute treats
        /// only the exact text "Pending" as the pending queue, so any other value, including null,
        /// opens the posted queue.
        /// </summary>
        public string ServiceRequestQueue { get; set; } = "Pending";

        /// <summary>
        /// The choices offered for ServiceRequestQueue; the first entry equals its default value,
        /// so the picker starts on a valid item.
        /// </summary>
        private readonly List<string> _serviceRequestQueues = new List<string>
                                                {
                                                      "Pending",
                                                      "Posted"
                                                };


        /// <summary>
        /// Queue and agent flag saved by ElectronicQueueCommand and read by
        /// ElectronicQueueCommandAction when the timer ticks, because the tick handler takes no
        /// arguments.
        /// </summary>
        private ProcessQueue _timerProcessQueueParam;
        private bool _timerBoolParam;
        /// <summary>
        /// The queue an opened transaction is shown in. The cashier and return commands set it
        /// before prompting; OnPromptClosed uses it for the previous-step check and
        /// OpenOrderCommandExecAction passes it to the order view.
        /// </summary>
        private ProcessQueue _openProcess;
        /// <summary>
        /// Holds the last trimmed prompt input, even when it failed to parse, so that
        /// OpenOrderIDAgain can show it again as the default.
        /// </summary>
        private string _orderID = "";
        /// <summary>
        /// Order ID shared by OpenOrderCommandExecAction and NavigateToScanOrderAction. The command
        /// that starts the timer last decides which value the tick uses.
        /// </summary>
        private long _timerLongParam = 0L;

        /// <summary>
        /// Runs the location and bin setup as soon as the view model is built, so the menus can
        /// start filling before the view shows.
        /// </summary>
        public ViewModelProcess() : base(false)
        {
            // Raising these makes bindings read the getters, which load the saved location
            // preference, or pick and save a default, when more than one location exists.
            RaisePropertyChanged(() => SelectedLocationIndex);
            RaisePropertyChanged(() => SelectedLocationVerify);
            ShowSelectedLocationCombo = false;
            // Locations has more than one entry only when settings list two or more locations,
            // because "ALL" is added only then. With one configured location the count is 1 and
            // the drop-down stays hidden.
            if (Locations.Count > 1)
            {
                ShowSelectedLocationCombo = true;
            }
            // Starts background rebuilds of the static bin menus; the constructor returns before
            // they finish, so the menus fill in afterwards.
            RefreshBins();
        }
        /// <summary>
        /// Read from Main each time; no change notification is raised for it here.
        /// </summary>
        public bool ChronicleMode => Main.InChronicleMode;

        public bool NotChronicleMode => !ChronicleMode;

        /// <summary>
        /// Outside chronicle mode exactly one of this and IndexNonDropDownVisiblity is true; in
        /// chronicle mode both are false. The ShowSelectedLocationCombo setter raises both so
        /// bindings follow it.
        /// </summary>
        public bool IndexDropDownVisiblity => NotChronicleMode && ShowSelectedLocationCombo;

        public bool IndexNonDropDownVisiblity => NotChronicleMode && !ShowSelectedLocationCombo;


        /// <summary>
        /// Navigation parameters sent to this view model are ignored.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
        }

        #region Commands
        /// <summary>
        /// Each command property builds a new SimpleDelegateCommand on every read, bound to the
        /// matching handler below. GoHome logs and navigates with no right check.
        /// </summary>
        public ICommand GoHomeCommand => new SimpleDelegateCommand(GoHome);

        public void GoHome()
        {
            Main.LogInfo("GoHome");
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        /// <summary>
        /// These open DocumentProcessView with a back post QueueType. The ByBookNumber and
        /// ByBookType variants first store a filter in the static BookNumber, and the plain ones
        /// clear it.
        /// </summary>
        public ICommand BackPostVerifyProcessCommand => new SimpleDelegateCommand(BackPostVerifyProcessCommand_Execute);
        public ICommand BackPostVerifyProcessByBookNumberCommand => new SimpleDelegateCommand(BackPostVerifyProcessByBookNumberCommand_Execute);
        public ICommand BackPostVerifyProcessByBookTypeCommand => new SimpleDelegateCommand(BackPostVerifyProcessByBookTypeCommand_Execute);
        public ICommand BackPostIndexProcessCommand => new SimpleDelegateCommand(BackPostIndexProcessCommand_Execute);
        public ICommand BackPostIndexProcessByBookNumberCommand => new SimpleDelegateCommand(BackPostIndexProcessByBookNumberCommand_Execute);
        public ICommand BackPostIndexProcessByBookTypeCommand => new SimpleDelegateCommand(BackPostIndexProcessByBookTypeCommand_Execute);
        public ICommand IndexProcessCommand => new SimpleDelegateCommand(IndexProcessCommand_Execute);
        public ICommand VerifyProcessCommand => new SimpleDelegateCommand(VerifyProcessCommand_Execute);
        public ICommand OldVerifyProcessCommand => new SimpleDelegateCommand(OldVerifyProcessCommand_Execute);
        /// <summary>
        /// All four BelmeTro commands use the same electronic queue. They differ only in whether an
        /// agent is chosen first or a government or non-government filter is applied.
        /// </summary>
        public ICommand BelmeTroProcessCommand => new SimpleDelegateCommand(BelmeTroProcessCommand_Execute);
        public ICommand BelmeTroProcessByAgentCommand => new SimpleDelegateCommand(BelmeTroProcessByAgentCommand_Execute);
        public ICommand BelmeTroProcessGovernmentCommand => new SimpleDelegateCommand(BelmeTroProcessGovernmentCommand_Execute);
        public ICommand BelmeTroProcessNonGovernmentCommand => new SimpleDelegateCommand(BelmeTroProcessNonGovernmentCommand_Execute);
        public ICommand QueueManagementCommand => new SimpleDelegateCommand(QueueManagementCommand_Execute);
        public ICommand BackPostImportCommand => new SimpleDelegateCommand(BackPostImportCommand_Execute);
        public ICommand ScanCommand => new SimpleDelegateCommand(ScanCommand_Execute);
        public ICommand DocPrepCommand => new SimpleDelegateCommand(DocPrepCommand_Execute);
        public ICommand ImageQCCommand => new SimpleDelegateCommand(ImageQCCommand_Execute);
        public ICommand BulkScanCommand => new SimpleDelegateCommand(BulkScanCommand_Execute);
        public ICommand ScanTransactionCommand => new SimpleDelegateCommand(ScanTransactionCommand_Execute);
        public ICommand RefundsCommand => new SimpleDelegateCommand(RefundsCommand_Execute);
        public ICommand CashierCommand => new SimpleDelegateCommand(CashierCommand_Execute);
        public ICommand ReturnCommand => new SimpleDelegateCommand(ReturnCommand_Execute);

        /// <summary>
        /// These three receive the clicked menu item as their parameter and decide from its text or
        /// type what to open.
        /// </summary>
        public ICommand LastScanOrderCommand => new SimpleDelegateCommand(LastScanOrderCommand_Execute);
        public ICommand CashierBinItemOpenCommand => new SimpleDelegateCommand(CashierBinItemOpenCommand_Execute);
        public ICommand ReturnBinItemOpenCommand => new SimpleDelegateCommand(ReturnBinItemOpenCommand_Execute);

        public ICommand RedactionRequestProcessCommand => new SimpleDelegateCommand(RedactionRequestProcessCommand_Execute);

        public ICommand FTPSubscriptionProcessCommand => new SimpleDelegateCommand(FTPSubscriptionProcessCommand_Execute);

        public ICommand ServiceRequestProcessCommand => new SimpleDelegateCommand(ServiceRequestProcessCommand_Execute);

        public ICommand ElectronicRequestCommand => new SimpleDelegateCommand(ElectronicRequestCommand_Execute);
        public ICommand PaperCopiesRequestCommand => new SimpleDelegateCommand(PaperCopiesRequestCommand_Execute);



        /// <summary>
        /// Read through settings on each access, so the image QC visibilities and the previous-step
        /// check always see the current values.
        /// </summary>
        private QCProcessPositionType QCPosition => Main.Instance().GetSettingValue.QCPosition;
        private QCFullServiceType QCFullService => Main.Instance().GetSettingValue.QCFullServiceType;

        #endregion
        /// <summary>
        /// The visibility properties are recomputed on every read, but bindings re-read them only
        /// when PropertyChanged is raised, as Refresh does for several of them.
        /// </summary>
        public Visibility BelmeTroVisibility => Main.Instance().GetSettingValue.ShowBelmeTroQueue ? Visibility.Visible : Visibility.Collapsed;
        public Visibility RedactionRequestVisiblity => Main.Instance().GetSettingValue.ShowRedactionRequest() ? Visibility.Visible : Visibility.Collapsed;
        public Visibility FTPSubscriptionVisiblity => Main.Instance().GetSettingValue.ShowFTPSubscription() ? Visibility.Visible : Visibility.Collapsed;
        public Visibility ServiceRequestVisiblity => Main.Instance().GetSettingValue.ShowServiceRequest() ? Visibility.Visible : Visibility.Collapsed;
        /// <summary>
        /// Depends only on the user's right, with no setting involved; a user without it never sees
        /// the entry, so no override prompt is reached from here.
        /// </summary>
        public Visibility ElectronicRequestVisibility => Main.DoesHavePermission(RightConstants.Process_ElectronicRequest) ? Visibility.Visible : Visibility.Collapsed;

        public List<string> ServiceRequestQueues => _serviceRequestQueues;

        public ObservableCollection<string> Locations
        {
            get
            {
                if (_locations == null)
                {
                    // Copies the configured list. With two or more entries, "ALL" is put first:
                    // for example, A and B become ALL, A, B, and ALL then serves as the default
                    // location choice.
                    _locations = new ObservableCollection<string>(Main.Instance().GetSettingValue.Locations());

                    if (_locations != null && _locations.Count > 1) _locations.Insert(0, "ALL");
                }

                return _locations;
            }
        }
        public Visibility PaperRequestVisibility => Main.DoesHavePermission(RightConstants.Process_PaperRequest) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility BackPostVisibility => Main.Instance().GetSettingValue.ShowBackPostQueues ? Visibility.Visible : Visibility.Collapsed;

        public Visibility BulkScanVisibility => Main.Instance().GetSettingValue.BulkScanning ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Falls back to "refunds" when the configured text is null, empty or whitespace.
        /// </summary>
        public string RefundsText => string.IsNullOrWhiteSpace(Main.Instance().GetSettingValue.RefundModuleText) ? "refunds" : Main.Instance().GetSettingValue.RefundModuleText;

        /// <summary>
        /// Visible only when the refund module is enabled and the logged-in user holds the refund
        /// right. RefundsCommand_Execute itself checks no right.
        /// </summary>
        public Visibility RefundsVisibility => Main.Instance().GetSettingValue.RefundModuleEnabled && Main.DoesHavePermission(RightConstants.Process_Refund.ToString(), Main.Instance().CurrentLoggedInUserID()) ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Shown for the centralized workflow, or when ShowImageQC is Both or Return. That is the
        /// same set of cases in which RefreshBins fills the return bins.
        /// </summary>
        public Visibility ReturnVisibility => IsCentralizedWorkflow || ShowImageQC == ShowReturnQC.Both || ShowImageQC == ShowReturnQC.Return ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// The cashier, doc prep and scan entries all follow the centralized workflow setting.
        /// </summary>
        public Visibility CashierVisibility => ShowCentralizedWorkflow;

        public Visibility DocPrepVisibility => ShowCentralizedWorkflow;

        public Visibility ScanVisibility => ShowCentralizedWorkflow;

        /// <summary>
        /// Visible only when the QC position is Scan and either ShowImageQC is Both or the
        /// centralized workflow is on. For example, ReturnScanning (mapped to Return) with the
        /// centralized workflow off collapses this whatever the position is.
        /// </summary>
        public Visibility ImageQCVisibilityScan => ((ShowImageQC != ShowReturnQC.Both) && IsCentralizedWorkflow == false) || QCPosition != QCProcessPositionType.Scan ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Same rule as ImageQCVisibilityScan, but for the DocPrep position.
        /// </summary>
        public Visibility ImageQCVisibilityDocPrep => ((ShowImageQC != ShowReturnQC.Both) && IsCentralizedWorkflow == false) || QCPosition != QCProcessPositionType.DocPrep ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Sorts the full service type into three groups: three return-related types become Return,
        /// Both becomes Both, and every other value becomes None.
        /// </summary>
        private ShowReturnQC ShowImageQC
        {
            get
            {
                switch (QCFullService)
                {
                    case QCFullServiceType.ReturnScanning:
                    case QCFullServiceType.BothReturnImageLocal:
                    case QCFullServiceType.BothReturnImageLoadOnly:
                        return ShowReturnQC.Return;
                    case QCFullServiceType.Both:
                        return ShowReturnQC.Both;
                    default:
                        return ShowReturnQC.None;
                }
            }
        }
        /// <summary>
        /// Same rule as the scan and doc prep variants, for the Cashiering position.
        /// </summary>
        public Visibility ImageQCVisibilityCashier => (ShowImageQC != ShowReturnQC.Both && IsCentralizedWorkflow == false) || QCPosition != QCProcessPositionType.Cashiering ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Reads Main's list at call time. ScanCommand_Execute raises this before deciding whether
        /// to go straight to a new scan.
        /// </summary>
        public Visibility LastScanOrdersVisibility => LastScanOrders.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

        public List<long> LastScanOrders => Main.Instance().LastScanOrders;

        /// <summary>
        /// Static, so every instance shares one cashier menu and one return menu. The first two
        /// entries, an Open Transaction item and a separator, are fixed; RefreshBins removes only
        /// the entries after them.
        /// </summary>
        private static ObservableCollection<BinItem> _cashierBinItems = new ObservableCollection<BinItem>(new List<BinItem> { new BinItem { Bin = "Open Transaction", IsNew = true, Queue = ProcessQueue.PaperCashiering_Cashiers }, new BinItem { IsSeparator = true, Queue = ProcessQueue.PaperCashiering_Cashiers } });
        private static ObservableCollection<BinItem> _returnBinItems = new ObservableCollection<BinItem>(new List<BinItem> { new BinItem { Bin = "Open Transaction", IsNew = true, Queue = ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers }, new BinItem { IsSeparator = true, Queue = ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers } });
        public static ObservableCollection<BinItem> CashierBinItems => _cashierBinItems;
        public static ObservableCollection<BinItem> ReturnBinItems => _returnBinItems;
        /// <summary>
        /// Builds a new list on each read: a New Transaction entry, a separator, then one
        /// "Transaction # id" entry per remembered ID. For example, IDs 12 and 40 give four items.
        /// </summary>
        public List<LastScanOrder> LastScanOrdersItems
        {
            get
            {
                return new List<LastScanOrder> { new LastScanOrder { Description = "New Transaction", IsNew = true }, new LastScanOrder { IsSeparator = true } }.Union(LastScanOrders.Select(x => new LastScanOrder { Description = "Transaction # " + x })).ToList();
            }
        }

        /// <summary>
        /// Both this and IsCentralizedWorkflow read the setting at call time and do not cache it.
        /// </summary>
        public Visibility ShowCentralizedWorkflow => Main.Instance().GetSettingValue.GetCentralizedWorkflow() ? Visibility.Visible : Visibility.Collapsed;

        public bool IsCentralizedWorkflow => Main.Instance().GetSettingValue.GetCentralizedWorkflow();

        /// <summary>
        /// Goes through ElectronicQueueCommand, so the right mapped to the FTP queue is checked
        /// before anything opens.
        /// </summary>
        private void FTPSubscriptionProcessCommand_Execute()
        {
            ElectronicQueueCommand(ProcessQueue.FTP_Queue);
        }
        private void ServiceRequestProcessCommand_Execute()
        {
            // Compares the bound picker text with the literal "Pending"; every other value selects
            // the posted queue.
            if (ServiceRequestQueue == "Pending")
                ElectronicQueueCommand(ProcessQueue.PaperRequests_Pending);
            else ElectronicQueueCommand(ProcessQueue.PaperRequests_Posted);
        }
        /// <summary>
        /// Unlike most commands, this one navigates at once instead of going through the timer. It
        /// sets IsBusy only for the length of the call.
        /// </summary>
        private void RedactionRequestProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_RedactionRequest.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                // Users without the right get an override prompt; when the override is refused,
                // the method returns before IsBusy is set.
                if (!ViewModelOverride.GetOverride("Redaction Request", RightConstants.Process_RedactionRequest.ToString(), 0)) return;
            }
            IsBusy = true;
            try
            {
                string location = Main.GetUserLocationPreference();
                // Without a location preference the user is told so and sent to Preferences. The
                // finally block still clears IsBusy after this return.
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }

                TraceLogging.LogInfo("Bring Up Redaction Request Queue");
                // Passes QueueType.RedactionRequest as the "QueueType" navigation parameter, so
                // DocumentProcessView opens on that queue.
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.RedactionRequest);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private void ElectronicRequestCommand_Execute(object parameter)
        {
            // The parameter is not used; only the fixed electronic request queue is opened.
            ElectronicQueueCommand(ProcessQueue.ElectronicRequest);
        }
        private void PaperCopiesRequestCommand_Execute(object parameter)
        {
            ElectronicQueueCommand(ProcessQueue.PaperCopiesRequest);
        }
        /// <summary>
        /// A BinItem parameter, such as the fixed Open Transaction entry, opens the ID prompt. Any
        /// other parameter is treated as a BinOrderItem and its OrderId opens directly, which skips
        /// the previous-step check done in OnPromptClosed.
        /// </summary>
        private void CashierBinItemOpenCommand_Execute(object parameter)
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Cashier.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Cashier.ToString(), RightConstants.Process_Cashier.ToString(), 0)) return;
            }
            // Set before either path, because both the prompt's Closed handler and the timer
            // action read it later.
            _openProcess = ProcessQueue.PaperCashiering_Cashiers;
            if (parameter is BinItem) OpenOrderID();
            else
            {
                var binOrder = (BinOrderItem)parameter;
                OpenOrderCommand(binOrder.OrderId);
            }
        }

        /// <summary>
        /// Same flow as CashierBinItemOpenCommand_Execute, but checks the return right and targets
        /// the return-to-customer queue.
        /// </summary>
        private void ReturnBinItemOpenCommand_Execute(object parameter)
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Return.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Return.ToString(), RightConstants.Process_Return.ToString(), 0)) return;
            }
            _openProcess = ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers;
            if (parameter is BinItem) OpenOrderID();
            else
            {
                var binOrder = (BinOrderItem)parameter;
                OpenOrderCommand(binOrder.OrderId);
            }
        }
        /// <summary>
        /// Expects the parameter's text to be either "New Transaction" or "Transaction # " followed
        /// by an ID, which matches the descriptions built by LastScanOrdersItems.
        /// </summary>
        private void LastScanOrderCommand_Execute(object parameter)
        {
            if (parameter.ToString() == "New Transaction")
            {
                NavigateToScanOrder();
            }
            else
            {
                long i = 0;
                // Removes the prefix and parses what remains, so "Transaction # 1234" gives 1234.
                // Text that is not a number, or an ID of zero or less, does nothing.
                if (long.TryParse(parameter.ToString().Replace("Transaction # ", ""), out i) && i > 0)
                    NavigateToScanOrder(i);
            }
        }
        /// <summary>
        /// After this return right check, PaperQueueCommand also checks the right that ProcessSteps
        /// maps to the queue.
        /// </summary>
        private void ReturnCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Return.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Return.ToString(), RightConstants.Process_Return.ToString(), 0)) return;
            }
            PaperQueueCommand(ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers);
        }
        private void CashierCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Cashier.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Cashier.ToString(), RightConstants.Process_Cashier.ToString(), 0)) return;
            }
            PaperQueueCommand(ProcessQueue.PaperCashiering_Cashiers);
        }

        /// <summary>
        /// Checks the right mapped to the queue, offering an override when it is missing. It then
        /// records the queue and asks for a transaction ID; the work continues in OnPromptClosed.
        /// </summary>
        private void PaperQueueCommand(ProcessQueue queue)
        {
            if (!Main.DoesHavePermission(ProcessSteps.GetRightForProcess(queue).ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(ProcessSteps.GetRightForProcess(queue).ToString(), ProcessSteps.GetRightForProcess(queue).ToString(), 0)) return;
            }
            _openProcess = queue;
            OpenOrderID();
        }

        /// <summary>
        /// Static so it can be called without an instance; it rebuilds the shared bin menus that
        /// every view model instance binds to.
        /// </summary>
        public static void RefreshBins()
        {
            bool hasCashiers = false;
            bool hasReturns = false;
            // When this setting is on, the method returns early and the menus keep whatever they
            // already hold.
            if (Main.Instance().GetSettingValue.SkipRefreshBinMenus) return;
            // The centralized workflow fills both menus. Otherwise only the return menu is filled,
            // and only for the four QC full service types listed below; the cashier menu is left
            // alone.
            if (Main.Instance().GetSettingValue.GetCentralizedWorkflow())
            {
                hasReturns = true;
                hasCashiers = true;
            }
            else
            {
                switch (Main.Instance().GetSettingValue.QCFullServiceType)
                {
                    case QCFullServiceType.ReturnScanning:
                    case QCFullServiceType.Both:
                    case QCFullServiceType.BothReturnImageLocal:
                    case QCFullServiceType.BothReturnImageLoadOnly:
                        hasReturns = true;
                        break;
                }
            }

            if (hasCashiers)
            {
                // Runs off the UI thread. Each collection change goes through Dispatcher.Invoke,
                // because an ObservableCollection bound to WPF controls has to be changed on the
                // dispatcher thread.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // Removes entries from the end down to index 2, keeping the two fixed entries:
                    // with 5 items, indices 4, 3 and 2 are removed and 2 remain. Invoke waits for
                    // the UI thread, so each lambda reads i before the loop changes it.
                    for (int i = _cashierBinItems.Count - 1; i > 1; i--)
                        Application.Current.Dispatcher.Invoke(new Action(() => _cashierBinItems.RemoveAt(i)));

                    TraceLogging.LogInfo("################# RUNNING CASHIER BIN REFRESH ####################");

                    // The service call blocks only this task, not the UI, while the cashier bins
                    // load.
                    foreach (var item in Main.Instance().OrderService.GetOrdersInBins(PaperQueueType.Cashier))
                    {
                        // Tags each bin and each order in it with the cashier queue, matching the
                        // queue set on the fixed entries in the static initializer.
                        item.Queue = ProcessQueue.PaperCashiering_Cashiers;
                        foreach (var order in item.Orders)
                        {
                            order.Queue = ProcessQueue.PaperCashiering_Cashiers;
                        }

                        // Each bin is added as it is processed, so the menu fills one bin at a
                        // time rather than all at once.
                        Application.Current.Dispatcher.Invoke(new Action(() => _cashierBinItems.Add(item)));
                    }
                });
            }

            if (hasReturns)
            {
                // Same rebuild as the cashier menu, using the return bins and tagging them with
                // the return-to-customer queue.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    for (int i = _returnBinItems.Count - 1; i > 1; i--)
                        Application.Current.Dispatcher.Invoke(new Action(() => _returnBinItems.RemoveAt(i)));

                    TraceLogging.LogInfo("################# RUNNING RETURN BIN REFRESH ####################");

                    foreach (var item in Main.Instance().OrderService.GetOrdersInBins(PaperQueueType.Return))
                    {
                        item.Queue = ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers;
                        foreach (var order in item.Orders)
                        {
                            order.Queue = ProcessQueue.PaperCashiering_ReturnDocumentsToCustomers;
                        }

                        Application.Current.Dispatcher.Invoke(new Action(() => _returnBinItems.Add(item)));
                    }
                });
            }
        }

        public void Refresh()
        {
            // The bin rebuild runs in the background, so the notifications below fire before the
            // bins are refilled.
            RefreshBins();

            // Makes bindings re-read the settings-based visibilities after settings may have
            // changed.
            RaisePropertyChanged(() => ImageQCVisibilityCashier);
            RaisePropertyChanged(() => ImageQCVisibilityDocPrep);
            RaisePropertyChanged(() => ImageQCVisibilityScan);
            RaisePropertyChanged(() => ScanVisibility);
            RaisePropertyChanged(() => DocPrepVisibility);
            RaisePropertyChanged(() => CashierVisibility);
            RaisePropertyChanged(() => ReturnVisibility);
            RaisePropertyChanged(() => BelmeTroVisibility);
            RaisePropertyChanged(() => BackPostVisibility);
        }
        /// <summary>
        /// Uses UIHelper.SetTimeout instead of the shared Timer, so it does not replace a pending
        /// _timerAction. IsBusy is cleared inside the callback, after the navigation.
        /// </summary>
        private void ScanTransactionCommand_Execute()
        {
            IsBusy = true;
            UIHelper.SetTimeout(500, () =>
            {
                // Passes a "scanningtransaction" parameter with a null value to the order view.
                NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "scanningtransaction", null);
                IsBusy = false;
            });
        }
        private void BulkScanCommand_Execute()
        {
            // Opens at once, with no right check and no busy state.
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.BulkScanningView");
        }
        private void RefundsCommand_Execute()
        {
            // The only gate is RefundsVisibility, which hides the entry from users without the
            // refund right.
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.RefundsView");
        }
        private void ImageQCCommand_Execute()
        {
            // The image QC and doc prep queues share the electronic queue path, including its
            // right check and its empty-queue message.
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_ImageQC);
        }
        private void DocPrepCommand_Execute()
        {
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_DocPrep);
        }

        /// <summary>
        /// Checks the right ProcessSteps maps to the queue and offers an override when it is
        /// missing, then saves the arguments for the timer tick. The filter goes into the static
        /// QueueAgentFilter, so each electronic command overwrites the previous value.
        /// </summary>
        private void ElectronicQueueCommand(ProcessQueue queue, bool getAgent = false, QueueAgentFilter agentFilter = QueueAgentFilter.None)
        {
            if (!Main.DoesHavePermission(ProcessSteps.GetRightForProcess(queue).ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(ProcessSteps.GetRightForProcess(queue).ToString(), ProcessSteps.GetRightForProcess(queue).ToString(), 0)) return;
            }

            _timerProcessQueueParam = queue;
            _timerBoolParam = getAgent;
            QueueAgentFilter = agentFilter;

            IsBusy = true;
            // Only one action can be pending. A second command started within the 500 ms interval
            // replaces this action and its saved arguments before the tick runs.
            _timerAction = ElectronicQueueCommandAction;
            Timer.Start();
        }
        private void ElectronicQueueCommandAction()
        {
            try
            {
                var queueType = _timerProcessQueueParam;
                bool getAgent = _timerBoolParam;
                // Reads the static filter set by ElectronicQueueCommand instead of taking it as an
                // argument.
                var agentFilter = QueueAgentFilter;

                TraceLogging.LogInfo("Bring Up " + queueType + " Queue");

                ProcessQueueParameter queueResult = null;
                // With getAgent set, an agent lookup dialog comes first. Otherwise a filter of
                // None fetches the plain next order, and any other filter passes agent ID 0
                // together with the filter.
                if (getAgent)
                {
                    queueResult = GetNextProcessOrderByAgent(queueType);
                }
                else
                {
                    if (agentFilter == QueueAgentFilter.None)
                    {
                        queueResult = GetNextProcessOrder(queueType);
                    }
                    else
                    {
                        queueResult = GetNextProcessOrder(queueType, 0, agentFilter);
                    }
                }
                // The order is null when nothing was fetched, for example when the agent dialog
                // was dismissed.
                var order = queueResult != null ? queueResult.Queue.Order : null;

                TraceLogging.LogInfo("GetNextOrderInQueue", order);
                // An order with Id 0 is treated like no order at all: the user is told the queue
                // is empty and nothing opens.
                if (order == null || order.Id == 0)
                {
                    GenericMessageBoxHandler.Show("No more items left in the " + queueType + " queue.",
                                                  "No Queue Items", GenericMessageBoxButton.Ok);
                    return;
                }

                // Passes the full queue result, holding the queue, order ID and process, as the
                // "ProcessQueue" parameter of the order view.
                NavigationController.NavigateToView(NavigationController.Workspace.Orders,
                                                    "Landmark.Wpf.Client.Views.Orders.OrderView1", "ProcessQueue", queueResult);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Shows a RadWindow prompt owned by the main window in the dark theme. The entered text is
        /// handled in OnPromptClosed.
        /// </summary>
        public void OpenOrderID()
        {
            DialogParameters parms = new DialogParameters();
            parms.Content = "Open Transaction by ID";
            parms.Closed += OnPromptClosed;
            parms.Owner = Application.Current.MainWindow;
            parms.Theme = new Expression_DarkTheme();

            RadWindow.Prompt(parms);
        }
        public void OpenOrderIDAgain()
        {
            DialogParameters parms = new DialogParameters();
            parms.Content = "Open Transaction by ID";
            // Fills the prompt with the previous input, so after an error the user can correct it
            // instead of typing it again.
            parms.DefaultPromptResultValue = _orderID;
            parms.Closed += OnPromptClosed;
            parms.Owner = Application.Current.MainWindow;
            parms.Theme = new Expression_DarkTheme();

            RadWindow.Prompt(parms);
        }

        private void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            // A cancelled prompt or blank input does nothing further, and the user is not asked
            // again.
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                long orderId = 0;
                // Saved before parsing, so even input that is not a number is shown again by
                // OpenOrderIDAgain.
                _orderID = e.PromptResult.NullSafeTrim();

                if (long.TryParse((e.PromptResult.NullSafeTrim()), out orderId))
                {
                    // A negative ID is refused. Zero passes this check and goes on to the order
                    // lookup.
                    if (orderId < 0)
                    {
                        orderId = 0;
                        GenericMessageBoxHandler.Show("Transaction # must be greater than zero.", "Invalid Transaction #");
                        // Delayed by 5 ms through UIHelper.SetTimeout, so the new prompt opens
                        // after this Closed handler has returned rather than from inside it.
                        UIHelper.SetTimeout(5, () => OpenOrderIDAgain());
                        return;
                    }

                    var order = Main.Instance().OrderService.GetOrder(orderId, false);

                    if (order != null)
                    {
                        string messageError = "";
                        // Asks ViewModelOrder whether the step before _openProcess is done, using
                        // the QC settings. A non-empty message is shown as a Yes/No question, and
                        // No stops the open.
                        messageError = ViewModelOrder.PreviousProcessCompleted(order, _openProcess, QCPosition, QCFullService);

                        if (!messageError.IsEmpty())
                        {
                            if (
                                GenericMessageBoxHandler.Show(
                                    messageError, "Confirm Open", GenericMessageBoxButton.YesNo) ==
                                GenericMessageBoxResult.No) return;
                        }
                    }

                    // A missing order, or one whose Id differs from the number typed, gives the
                    // not-found message and a new prompt holding the same text.
                    if (order == null || order.Id != orderId)
                    {
                        orderId = 0;
                        GenericMessageBoxHandler.Show("Cannot open Transaction, the Transaction # was not found.", "Invalid Transaction #");
                        UIHelper.SetTimeout(5, () => OpenOrderIDAgain());
                        return;
                    }
                    // Reached only with a found order, and after the user confirmed any
                    // previous-step warning.
                    OpenOrderCommand(orderId);
                }
                else
                {
                    // Input that does not parse as a number, such as "12a", gets the same
                    // not-found message as an unknown ID.
                    GenericMessageBoxHandler.Show("Cannot open Transaction, the Transaction # was not found.", "Invalid Transaction #");
                    UIHelper.SetTimeout(5, () => OpenOrderIDAgain());

                }
            }
        }

        public void OpenOrderCommand(long parameter)
        {
            // Only forwards the ID; bin menu items also call this directly, without the prompt.
            OpenOrderCommandExec(parameter);
        }

        /// <summary>
        /// Uses the timer pattern: the ID is saved for the tick, which runs
        /// OpenOrderCommandExecAction on the UI thread.
        /// </summary>
        public void OpenOrderCommandExec(long paramter)
        {
            IsBusy = true;
            _timerLongParam = paramter;
            _timerAction = OpenOrderCommandExecAction;
            Timer.Start();
        }
        /// <summary>
        /// Opens the order view with _openProcess, so it depends on a cashier or return command
        /// having set that field first.
        /// </summary>
        public void OpenOrderCommandExecAction()
        {
            var orderid = _timerLongParam;
            try
                {
                    Main.LogInfo("OpenOrder - Start");
                    // The elapsed time covers only the NavigateToView call and is written to the
                    // log.
                    var tStart = DateTime.Now;
                    NavigationController.NavigateToView(NavigationController.Workspace.Orders,
                                                        "Landmark.Wpf.Client.Views.Orders.OrderView1",
                                                        "ProcessQueue",
                                                        new ProcessQueueParameter { Process = _openProcess, OrderId = orderid });

                    Main.LogInfo("OpenOrder - End");
                    var tend = DateTime.Now;
                    var temp = tend.Subtract(tStart);

                    // {0} takes the seconds and {1} the milliseconds, so a 1.5 s open logs
                    // "OpenOrder Time: 1500 Miliseconds  (1.5 Seconds)".
                    var info = string.Format("  OpenOrder Time: {1} Miliseconds  ({0} Seconds)",
                        temp.TotalSeconds, temp.TotalMilliseconds);
                    Main.LogInfo(info);
                }
                finally
                {
                    IsBusy = false;
                }
        }
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value does not change. Each timer
        /// action clears it in a finally block, so an exception still ends the busy state.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);

            }
        }

        private bool _isBusy = false;

        /// <summary>
        /// A WinForms timer whose Tick runs on the thread that created it, here a command handler's
        /// thread. It is created lazily with a 500 ms interval, and the Tick handler is attached
        /// only once.
        /// </summary>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer
                    {
                        Interval = 500
                    };
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        /// <summary>
        /// Stops the timer first so each Start runs the action once, then runs whichever action was
        /// stored last. If that action throws, the timer stays stopped.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }

        /// <summary>
        /// Checks the scan entry right and offers an override when it is missing.
        /// </summary>
        private void ScanCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.ProcessScanEntry.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.ProcessScanEntry.ToString(), RightConstants.ProcessScanEntry.ToString(), 0)) return;
            }

            // Refreshes the recent-scan menu from Main's current list before deciding what to do.
            RaisePropertyChanged(() => LastScanOrdersVisibility);
            RaisePropertyChanged(() => LastScanOrdersItems);
            // With no recent scans, a new scan opens at once. Otherwise nothing opens here, and
            // the choice is made through LastScanOrderCommand.
            if (LastScanOrders.Count == 0) NavigateToScanOrder();
        }
        /// <summary>
        /// Navigated to the Order View on the Scan Process Step to Import the Order(Transaction) if need or get a queued item
        /// </summary>
        private void NavigateToScanOrder(long orderId = 0)
        {
            // Saves the ID for NavigateToScanOrderAction; 0 is used for New Transaction and when
            // there are no recent scans.
            _timerLongParam = orderId;
            _timerAction = NavigateToScanOrderAction;
            IsBusy = true;
            Timer.Start();
        }
        private void NavigateToScanOrderAction()
        {
            try
            {
                var orderId = _timerLongParam;
                // Always opens under the ImportOrder process, with whatever ID was saved.
                NavigationController.NavigateToView(NavigationController.Workspace.Orders,
                    "Landmark.Wpf.Client.Views.Orders.OrderView1", "ProcessQueue",
                    new ProcessQueueParameter { Process = ProcessQueue.ImportOrder, OrderId = orderId });
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The back post verify right is checked the same way by all three verify variants before
        /// the timer is started.
        /// </summary>
        private void BackPostVerifyProcessByBookNumberCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostVerify.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostVerify.ToString(), RightConstants.Process_BackPostVerify.ToString(), 0)) return;
            }
            IsBusy = true;
            _timerAction = BackPostVerifyProcessByBookNumberCommand_ExecuteAction;
            Timer.Start();
        }
        private void BackPostVerifyProcessByBookTypeCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostVerify.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostVerify.ToString(), RightConstants.Process_BackPostVerify.ToString(), 0)) return;
            }
            IsBusy = true;
            _timerAction = BackPostVerifyProcessByBookTypeCommand_ExecuteAction;
            Timer.Start();
        }
        private void BackPostVerifyProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostVerify.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostVerify.ToString(), RightConstants.Process_BackPostVerify.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = BackPostVerifyProcessCommand_ExecuteAction;
            Timer.Start();
        }
        /// <summary>
        /// Every document-queue action first requires a location preference; without one the user
        /// is sent to Preferences and no queue opens.
        /// </summary>
        private void BackPostVerifyProcessCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // Cleared so that a book filter from an earlier by-book run does not carry into
                // the full queue.
                BookNumber = "";
                TraceLogging.LogInfo("Bring Up BackPost Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostVerify);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// The back post filter: empty for the whole queue, the raw text typed at the book number
        /// prompt, or "booktype:" plus a book code from the picker. Being static, it is shared by
        /// every instance and outlives this view model.
        /// </summary>
        public static string BookNumber { get; set; }
        private void BackPostVerifyProcessByBookNumberCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // An empty result, as when the user enters nothing, stops here without navigating;
                // the finally block still clears IsBusy.
                var input = Main.InputBox("Select Book", "Enter BookNumber:", "");
                if (input.IsEmpty()) return;
                BookNumber = input;
                TraceLogging.LogInfo("Bring Up BackPost Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostVerify);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private void BackPostVerifyProcessByBookTypeCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                var selectBook = new SelectItemsView();
                var parms = new SelectItemParmas();
                // Spaces are removed and the code is trimmed and lowercased before the comparison,
                // so a code such as "All Books" is left out, together with every inactive book.
                var books = (from t in Main.Books where t.Active && t.Code.Replace(" ", "").NullSafeTrimToLower() != "allbooks" select t).ToList();
                parms.view = selectBook;
                // The picker takes a Publisher list, so the books are passed as Publisher and cast
                // back to Book once one is chosen.
                parms.Items = books.ToList<Publisher>();
                parms.DisplayMember = "Books";
                parms.SelectOne = true;

                ((ViewModelSelectItems)selectBook.DataContext).Parms = parms;

                selectBook.ShowDialog();
                // Goes on only when the picker reports a selection. A chosen code of " ABC " gives
                // the filter "booktype:ABC".
                if (parms.Selected && parms.Items.Count > 0)
                {
                    var book = parms.SelectedItem as Book;
                    BookNumber = "booktype:" + book.Code.NullSafeTrim();
                }
                else return;

                TraceLogging.LogInfo("Bring Up BackPost Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostVerify);
            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// Mirrors the verify by-book-number command, using the back post index right and action.
        /// </summary>
        private void BackPostIndexProcessByBookNumberCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostIndex.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostIndex.ToString(), RightConstants.Process_BackPostIndex.ToString(), 0)) return;
            }
            IsBusy = true;
            _timerAction = BackPostIndexProcessByBookNumberCommand_ExecuteAction;
            Timer.Start();
        }

        /// <summary>
        /// Mirrors the verify by-book-type command, using the back post index right and action.
        /// </summary>
        private void BackPostIndexProcessByBookTypeCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostIndex.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostIndex.ToString(), RightConstants.Process_BackPostIndex.ToString(), 0)) return;
            }
            IsBusy = true;
            _timerAction = BackPostIndexProcessByBookTypeCommand_ExecuteAction;
            Timer.Start();
        }

        private void BackPostIndexProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostIndex.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_BackPostIndex.ToString(), RightConstants.Process_BackPostIndex.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = BackPostIndexProcessCommand_ExecuteAction;
            Timer.Start();
        }
        /// <summary>
        /// Same steps as the verify by-book-number action, but opens the BackPostIndex queue.
        /// </summary>
        private void BackPostIndexProcessByBookNumberCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                var input = Main.InputBox("Select Book", "Enter BookNumber:", "");
                if (input.IsEmpty()) return;
                BookNumber = input;
                TraceLogging.LogInfo("Bring Up BackPost Index Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostIndex);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Same book picker and filter rule as the verify by-book-type action, ending on the
        /// BackPostIndex queue.
        /// </summary>
        private void BackPostIndexProcessByBookTypeCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                var selectBook = new SelectItemsView();
                var parms = new SelectItemParmas();
                var books = (from t in Main.Books where t.Active && t.Code.Replace(" ", "").NullSafeTrimToLower() != "allbooks" select t).ToList();
                parms.view = selectBook;
                parms.Items = books.ToList<Publisher>();
                parms.DisplayMember = "Books";
                parms.SelectOne = true;

                ((ViewModelSelectItems)selectBook.DataContext).Parms = parms;

                selectBook.ShowDialog();
                if (parms.Selected && parms.Items.Count > 0)
                {
                    var book = parms.SelectedItem as Book;
                    BookNumber = "booktype:" + book.Code.NullSafeTrim();
                }
                else return;

                TraceLogging.LogInfo("Bring Up BackPost Index Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostIndex);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Clears BookNumber and opens the full BackPostIndex queue.
        /// </summary>
        private void BackPostIndexProcessCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                BookNumber = "";
                TraceLogging.LogInfo("Bring Up BackPost Index Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.BackPostIndex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The override prompt is titled "Back Post Import", while the right checked is the import
        /// right.
        /// </summary>
        private void BackPostImportCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostImport.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("Back Post Import", RightConstants.Process_BackPostImport.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = BackPostImportCommand_ExecuteAction;
            Timer.Start();
        }
        /// <summary>
        /// No location preference is needed for the import view.
        /// </summary>
        private void BackPostImportCommand_ExecuteAction()
        {
            try
            {
                TraceLogging.LogInfo("Bring Up Back Post Import");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.BackPostImportView");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The right is checked by its literal name rather than through RightConstants.
        /// </summary>
        private void QueueManagementCommand_Execute()
        {
            if (!Main.DoesHavePermission("Process_QueueManagement", Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("Queue Management", "Process_QueueManagement", 0)) return;
            }

            IsBusy = true;
            _timerAction = QueueManagementCommand_ExecuteAction;
            Timer.Start();
        }
        private void QueueManagementCommand_ExecuteAction()
        {
            try
            {
                TraceLogging.LogInfo("Bring Up Queue Management");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.QueueManagementView");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks the "Process_Index" right by name and offers an override titled "Index Process"
        /// when it is missing.
        /// </summary>
        private void IndexProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission("Process_Index", Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("Index Process", "Process_Index", 0)) return;
            }

            IsBusy = true;
            _timerAction = IndexProcessCommand_ExecuteAction;
            Timer.Start();
        }
        private void IndexProcessCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // Cleared so that a back post book filter does not apply to the index queue.
                BookNumber = "";
                TraceLogging.LogInfo("Bring Up Index Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.Index);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks the "Process_Verify" right by name, as OldVerifyProcessCommand_Execute does.
        /// </summary>
        private void VerifyProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission("Process_Verify", Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("Verify Process", "Process_Verify", 0)) return;
            }

            IsBusy = true;
            _timerAction = VerifyProcessCommand_ExecuteAction;
            Timer.Start();
        }
        private void VerifyProcessCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // Cleared here for the same reason as in the index action.
                BookNumber = "";
                TraceLogging.LogInfo("Bring Up Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.Verify);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Uses the same right and override title as the current verify command; only the queue
        /// type it opens differs.
        /// </summary>
        private void OldVerifyProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission("Process_Verify", Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride("Verify Process", "Process_Verify", 0)) return;
            }

            IsBusy = true;
            _timerAction = OldVerifyProcessCommand_ExecuteAction;
            Timer.Start();
        }
        private void OldVerifyProcessCommand_ExecuteAction()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // Opens QueueType.OldVerify after the same location check and BookNumber reset as
                // the verify action.
                BookNumber = "";
                TraceLogging.LogInfo("Bring Up Old Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.OldVerify);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Shows the agent lookup dialog and fetches the next order for the chosen agent.
        /// queueResult stays null unless the callback sees a true DialogResult and a non-null
        /// agent.
        /// </summary>
        private ProcessQueueParameter GetNextProcessOrderByAgent(ProcessQueue type)
        {
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupAgentDialog);
            var vm = new ViewModelLookupAgent();
            // Closing through the view model marks the dialog as accepted; closing it any other
            // way leaves DialogResult without that true value.
            vm.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            ProcessQueueParameter queueResult = null;

            _modalDialogService.ShowDialog<ViewModelLookupAgent>(
                view, vm,
                (p) =>
                {
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        Agent agent = p.Result;

                        if (agent != null)
                        {
                            // Passes the agent's Id, so GetNextProcessOrder takes its by-agent
                            // branch and records the ID in BelmeTro_AgentID.
                            queueResult = GetNextProcessOrder(type, agent.Id);
                        }
                    }
                    else
                    {
                    }
                });

            return queueResult;
        }
        private void BelmeTroProcessByAgentCommand_Execute()
        {
            // true makes ElectronicQueueCommandAction ask for an agent before fetching an order.
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_BelmeTro, true);
        }

        private void BelmeTroProcessCommand_Execute()
        {
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_BelmeTro);
        }

        private void BelmeTroProcessGovernmentCommand_Execute()
        {
            // No agent is chosen; the government filter is passed on to the next-order fetch.
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_BelmeTro, false, QueueAgentFilter.Government);
        }
        private void BelmeTroProcessNonGovernmentCommand_Execute()
        {
            ElectronicQueueCommand(ProcessQueue.EfilingProcess_BelmeTro, false, QueueAgentFilter.NonGovernment);
        }

        /// <summary>
        /// Static state shared by every instance: the filter used by the last electronic command,
        /// and the agent ID given to the last GetNextProcessOrder call.
        /// </summary>
        public static QueueAgentFilter QueueAgentFilter = QueueAgentFilter.None;
        public static long BelmeTro_AgentID = 0L;

        /// <summary>
        /// Picks the service call from the arguments: a positive agentId fetches by agent,
        /// otherwise a filter of None fetches the plain next order, and any other filter uses the
        /// government filter call with the filter's integer value.
        /// </summary>
        public static ProcessQueueParameter GetNextProcessOrder(ProcessQueue type, long agentId = 0, QueueAgentFilter agentFilterType = QueueAgentFilter.None)
        {
            var numRetrysPerformed = 0;
            // Recorded before the fetch, so it holds the agent ID even when no order comes back; a
            // call without an agent resets it to 0.
            BelmeTro_AgentID = agentId;
            while (true)
            {
                try
                {
                    Queue queue = null;
                    if (agentId > 0)
                    {
                        queue = Main.Instance().OrderService.GetNextProcessOrderByAgent((int)type, agentId);
                    }
                    else
                    {
                        if (agentFilterType == QueueAgentFilter.None)
                        {
                            queue = Main.Instance().OrderService.GetNextProcessOrder((int)type);
                        }
                        else
                        {
                            queue = Main.Instance().OrderService.GetNextProcessOrderByGovtFilter((int)type, (int)agentFilterType);
                        }
                    }

                    if (queue != null)
                    {
                        // A missing OrderId on the queue becomes 0 through GetValueOrDefault.
                        return new ProcessQueueParameter { Queue = queue, OrderId = queue.OrderId.GetValueOrDefault(), Process = type };
                    }
                    else
                    {
                        // An empty queue returns null at once without retrying; only exceptions
                        // are retried.
                        return null;
                    }
                }
                catch (Exception e)
                {
                    // With N default retries, the service is called up to N + 1 times, and
                    // TimeDelay waits between tries with the retry count passed in.
                    if (numRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetNextProcessOrder - Retry iNumRetrysPerformed=" + numRetrysPerformed + " Exception=" + e);
                        numRetrysPerformed++;
                        TimeDelay.ProcessTimeDelay(numRetrysPerformed);
                    }
                    else
                    {
                        // After the last retry the exception is wrapped with the method name,
                        // keeping the original as the inner exception.
                        throw new Exception("GetNextProcessOrder Failed Due To: " + e.Message, e);
                    }
                }
            }
        }


        /// <summary>
        /// Setting it also raises both index visibilities, because they are derived from it.
        /// </summary>
        private bool _showSelectedLocationCombo = false;
        public bool ShowSelectedLocationCombo
        {
            get { return _showSelectedLocationCombo; }
            set
            {
                _showSelectedLocationCombo = value;
                RaisePropertyChanged(() => ShowSelectedLocationCombo);
                RaisePropertyChanged(() => IndexDropDownVisiblity);
                RaisePropertyChanged(() => IndexNonDropDownVisiblity);
            }
        }

        /// <summary>
        /// Static, so the index location choice is shared by all instances and is loaded from the
        /// preference only once while it holds a value.
        /// </summary>
        public static string _selectedLocationIndex = string.Empty;
        public string SelectedLocationIndex
        {
            get
            {
                // With a single location nothing is loaded or defaulted, and the stored value is
                // returned as it is.
                if (Locations.Count > 1)
                {
                    if (_selectedLocationIndex == string.Empty)
                    {
                        _selectedLocationIndex = Main.Instance().GetUserPreferenceValue.GetPreference("IndexLocation");
                    }

                    if (_selectedLocationIndex == string.Empty)
                    {
                        // Locations[0] is "ALL" here, because this branch needs more than one
                        // entry. The default is saved so later reads find it.
                        _selectedLocationIndex = Locations[0];
                        Main.SaveUserPreference("IndexLocation", _selectedLocationIndex);
                    }
                }

                return _selectedLocationIndex;
            }
            set
            {
                // Each set saves the preference immediately, before the change notification is
                // raised.
                _selectedLocationIndex = value;
                Main.SaveUserPreference("IndexLocation", _selectedLocationIndex);
                RaisePropertyChanged(() => SelectedLocationIndex);
            }
        }

        /// <summary>
        /// Works like SelectedLocationIndex, using the "VerifyLocation" preference.
        /// </summary>
        public static string _selectedLocationVerify = string.Empty;
        public string SelectedLocationVerify
        {
            get
            {
                if (Locations.Count > 1)
                {
                    if (_selectedLocationVerify == string.Empty)
                    {
                        _selectedLocationVerify = Main.Instance().GetUserPreferenceValue.GetPreference("VerifyLocation");
                    }
                    if (_selectedLocationVerify == string.Empty)
                    {
                        _selectedLocationVerify = Locations[0];
                        Main.SaveUserPreference("VerifyLocation", _selectedLocationVerify);
                    }
                }
                return _selectedLocationVerify;
            }
            set
            {
                _selectedLocationVerify = value;
                Main.SaveUserPreference("VerifyLocation", _selectedLocationVerify);
                RaisePropertyChanged(() => SelectedLocationVerify);
            }
        }

        /// <summary>
        /// Settings read on each access, with no change notification raised for them here.
        /// </summary>
        public bool ShowOldVerifyQueue => Main.Instance().GetSettingValue.ShowOldVerifyQueue;
        public bool ShowIndexing123Queues => Main.Instance().GetSettingValue.ShowIndexing123Queues;

        public ICommand Indexing1Command => new SimpleDelegateCommand(Indexing1);

        /// <summary>
        /// Each of the three indexing commands checks its own right, offering an override, and
        /// opens its own indexing queue type through the timer.
        /// </summary>
        private void Indexing1()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing1.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Indexing1.ToString(), RightConstants.Process_Indexing1.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = Indexing1_Action;
            Timer.Start();
        }
        private void Indexing1_Action()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                // Unlike the index and verify actions, this leaves BookNumber as it is.
                TraceLogging.LogInfo("Bring Up Indexing 1 Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.IndexingMode1);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand Indexing2Command => new SimpleDelegateCommand(Indexing2);

        /// <summary>
        /// Same flow as Indexing1, with the second indexing right and queue type.
        /// </summary>
        private void Indexing2()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing2.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Indexing2.ToString(), RightConstants.Process_Indexing2.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = Indexing2_Action;
            Timer.Start();
        }
        private void Indexing2_Action()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                TraceLogging.LogInfo("Bring Up Indexing 2 Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.IndexingMode2);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand Indexing3Command => new SimpleDelegateCommand(Indexing3);

        /// <summary>
        /// Same flow as Indexing1, with the third indexing right and queue type.
        /// </summary>
        private void Indexing3()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing3.ToString(), Main.Instance().CurrentLoggedInUserID()))
            {
                if (!ViewModelOverride.GetOverride(RightConstants.Process_Indexing3.ToString(), RightConstants.Process_Indexing3.ToString(), 0)) return;
            }

            IsBusy = true;
            _timerAction = Indexing3_Action;
            Timer.Start();
        }
        private void Indexing3_Action()
        {
            try
            {
                string location = Main.GetUserLocationPreference();
                if (location.IsEmpty())
                {
                    GenericMessageBoxHandler.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                    NavigationController.NavigateToView(NavigationController.Workspace.Preferences,
                                                        "Landmark.Wpf.Client.Views.PreferencesView");
                    return;
                }
                TraceLogging.LogInfo("Bring Up Indexing 3 Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process,
                                                    "Landmark.Wpf.Client.Views.Processes.DocumentProcessView",
                                                    "QueueType", QueueType.IndexingMode3);
            }
            finally
            {
                IsBusy = false;
            }
        }



    }
}
