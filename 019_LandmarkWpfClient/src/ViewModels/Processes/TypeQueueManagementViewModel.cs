/*
 * Builds the queue management screen for one queue type and lets the user hold, unhold, comment
 * on, unlock and open queue items. Refresh loads items for QueryType on a background task and
 * stores them in AllQueueItems. Filter picks the held, opened or full subset into QueueItems.
 * QueueItems is turned into a grid DataProvider by the caller-supplied Mapping delegate, and the
 * grid selects CurrentItem through SelectedIndex. Each queue action saves CurrentItem through
 * Main<Queue>.Change and then reapplies the stored filter. For the BelmeTro queue with Talnofen
 * export on, Refresh also reports recent failed package calls from the GSCCCA API log.
 */
namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModel;
    using Landmark.Wpf.Client.ViewModel.Process;
    using Landmark.Wpf.Client.ViewModels.Orders;
    using Landmark.Wpf.Client.Views;
    using Landmark.Wpf.Client.Views.Orders;
    using Landmark.Wpf.Client.Views.Processes;
    using Microsoft.Practices.Prism.ViewModel;
    using FENRIZA.Domain.Core.Entities;
    using Telerik.Windows.Controls.VirtualGrid;
    using Landmark.ServiceAgents;

    /// <summary>
    /// Screen state lives in three layers: AllQueueItems is the last full load, QueueItems is what
    /// the grid shows, and _provider is the mapped grid data. Refresh (the IRefreshModel entry
    /// point) fills the first layer, and the other two are rebuilt from it.
    /// </summary>
    public class TypeQueueManagementViewModel : ViewModelBase, IRefreshModel
    {
        private IMessageBoxService UniversalMessageBox => adr;
        /// <summary>
        /// Each getter of HoldQueueItems overwrites this with a fresh subset, so it only holds the
        /// last computed list.
        /// </summary>
        private List<Queue> _holditems = null;
        /// <summary>
        /// Overwritten on every read of OpenQueueItems in the same way as _holditems.
        /// </summary>
        private List<Queue> _openitems = null;
        /// <summary>
        /// Either AllQueueItems itself or a filtered subset of it, depending on the last Filter
        /// call.
        /// </summary>
        private List<Queue> _queueItems;
        /// <summary>
        /// Cache of Mapping(QueueItems). The QueueItems setter resets it to null so the next
        /// QueueItemsData read rebuilds it.
        /// </summary>
        private ProcessDataProvider _provider;

        /// <summary>
        /// Index into _provider rows, not into QueueItems. The two differ once the provider sorts
        /// or pages.
        /// </summary>
        private int _selectedIndex;

        private Queue _currentItem;

        public TypeQueueManagementViewModel() : base(false)
        {
        }

        /// <summary>
        /// The value for the type of items to get
        /// </summary>
        public int QueryType { get; set; }

        /// <summary>
        /// Gets or sets all queue items.
        /// </summary>
        /// <value>
        /// All queue items.
        /// </value>       
        public List<Queue> AllQueueItems { get; set; }

        /// <summary>
        /// Gets the queue items.
        /// </summary>        
        private Task<List<Queue>> GetQueueItems()
        {
            // The service call and filtering run on a thread-pool thread so Refresh can await them
            // without blocking the UI.
            return Task.Run(() =>
             {
                 // Fills the shared static lookup of document types keyed by Id once, then reuses
                 // it on later loads. ToDictionary throws if two document types share an Id.
                 if (Document.DocumentTypesUsedForCheckingIndexAndRedactStatusInManageQueues == null)
                     Document.DocumentTypesUsedForCheckingIndexAndRedactStatusInManageQueues = Main.DocumentTypes.ToDictionary(x => x.Id);

                 // QueryType is cast straight to QueueItemType, so its integer must match a
                 // QueueItemType value.
                 var items = Main.Instance().OrderService.GetAllQueueItems(((QueueItemType)QueryType));

                 // An item survives two tests. First, if its document is a Document-type item it
                 // must not be awaiting auto index; items with any other type, or with no
                 // document, pass this test. Second, with
                 // SuppressIncompleteRedactionsFromVerifyQueue on and QueryType Verify,
                 // AwaitingReturnFromRedaction must be false. Example: a Verify item whose
                 // document waits on redaction is dropped. An item with no document is also
                 // dropped there, because null == false is false. In every other queue, or with
                 // the setting off, the second test always passes.
                 var itemstoreturn = items.Where(queue =>
                     // Don't show items that are auto indexed or
                     ((queue.Document?.QueueItemType == QueueItemType.Document && queue.Document?.AwaitingReturnFromAutoIndex == false) ||
                     queue.Document?.QueueItemType != QueueItemType.Document) &&
                     ((Main.Instance().GetSettingValue.SuppressIncompleteRedactionsFromVerifyQueue && QueryType == (int)QueueItemType.Verify &&
                       queue.Document?.AwaitingReturnFromRedaction == false) ||
                     !(Main.Instance().GetSettingValue.SuppressIncompleteRedactionsFromVerifyQueue && QueryType == (int)QueueItemType.Verify)));

                 // The list is materialized inside the task so the LINQ filter runs on the
                 // background thread, not later on the caller's thread.
                 return itemstoreturn.ToList();
             });
        }

        /// <summary>
        /// Get the Items on Hold type of QueueType
        /// </summary>
        public List<Queue> HoldQueueItems
        {
            get
            {
                // Recomputed from AllQueueItems on every read. Hold is nullable, so null and false
                // both leave the item out. Reading this before the first Refresh throws, because
                // AllQueueItems is still null.
                _holditems = AllQueueItems.Where(queue => queue.Hold == true).ToList();
                return _holditems;
            }
        }

        /// <summary>
        /// Get the Items That are Open for Editing.
        /// </summary>
        public List<Queue> OpenQueueItems
        {
            get
            {
                // An item counts as opened when OwnerId is above zero. UnLockQueue sets OwnerId to
                // null, which moves the item out of this subset.
                _openitems = AllQueueItems.Where(queue => queue.OwnerId > 0).ToList();

                return _openitems;
            }
        }

        public List<User> Users
        {
            get
            {
                return Main.Users;
            }
        }

        public List<Agent> Agents
        {
            get
            {
                return Main.Agents;
            }
        }

        /// <summary>
        /// The HideClerkFileNumber setting is read once, on first access, and cached for the life
        /// of this view model. A later change to the setting is not picked up.
        /// </summary>
        private Lazy<System.Windows.Visibility> _instrumentNumberVisibility =
            new Lazy<System.Windows.Visibility>(() => Main.Instance().GetSettingValue.HideClerkFileNumber ?
                System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible);

        public System.Windows.Visibility InstrumentNumberVisibility
        {
            get
            {
                return _instrumentNumberVisibility.Value;
            }
        }

        /// <summary>
        /// Bool form of the same cached value, true only when the column is Visible.
        /// </summary>
        public bool IntrumentNumberVisible
        {
            get
            {
                return (_instrumentNumberVisibility.Value == System.Windows.Visibility.Visible);
            }
        }

        /// <summary>
        /// Gets or sets the Queue Items.
        /// </summary>
        /// <value>
        /// The Queueitems.
        /// </value>
        public List<Queue> QueueItems
        {
            get
            {
                return _queueItems;
            }

            set
            {
                // Clearing _provider first makes the QueueItemsData read triggered below rebuild
                // the grid data from the new list. Clearing CurrentItem means any list change,
                // including RefreshGridData reassigning the same list, drops the selection.
                _provider = null;
                _queueItems = value;
                CurrentItem = null;
                RaisePropertyChanged("QueueItemsData");
            }
        }

        /// <summary>
        /// Must be assigned before QueueItemsData is read with a non-null QueueItems, since that
        /// getter calls it without a null check.
        /// </summary>
        public Func<List<Queue>, ProcessDataProvider> Mapping { get; set; }

        /// <summary>
        /// Gets the Queueitems data.
        /// </summary>
        public DataProvider QueueItemsData
        {
            get
            {
                // Before the first load the grid gets no provider at all.
                if (QueueItems == null)
                    return null;

                // Mapping runs only once per QueueItems assignment, so repeated binding reads
                // share one provider.
                if (_provider == null)
                    _provider = Mapping(QueueItems);

                return _provider;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected.
        /// </summary>
        /// <value>
        /// The index of the selected.
        /// </value>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }

            set
            {
                _selectedIndex = value;

                // A negative index such as -1 (no row selected) stores the value but keeps the
                // current item.
                if (_selectedIndex >= 0)
                {
                    // Relies on _provider having been built by a QueueItemsData read. Selecting a
                    // row that is already CurrentItem does nothing, so the setter side effects are
                    // not rerun.
                    var selected = _provider.GetItemByIndex(value);
                    if (selected != null && selected != CurrentItem)
                        CurrentItem = QueueItems.Find(x => x == _provider.GetItemByIndex(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the current item.
        /// </summary>
        /// <value>
        /// The CurrentItem.
        /// </value>
        public Queue CurrentItem
        {
            get
            {
                return _currentItem;
            }

            set
            {
                _currentItem = value;
                if (_currentItem != null)
                {
                    // Every non-null selection is flagged as opened from this screen and starts
                    // change tracking before any command edits it.
                    _currentItem.OpenFromManageQueues = true;
                    // This has to happen here rather than from the process command because Selecteditem can only be edited after the page loads on the server.
                    // and changes live doesn't work with line entities.
                    _currentItem.StartTracking();
                }

                // The button texts and visibilities all derive from CurrentItem, so each is
                // re-raised whenever the selection changes, including when it is cleared to null.
                RaisePropertyChanged(() => CurrentItem);
                RaisePropertyChanged(() => HoldText);
                RaisePropertyChanged(() => HoldVisibility);
                RaisePropertyChanged(() => HoldCommentVisibility);
                RaisePropertyChanged(() => UnlockVisibility);
                RaisePropertyChanged(() => OpenTransactionVisibility);
                RaisePropertyChanged(() => ShowGSCCCAInfoVisibility);
            }
        }

        public bool FilingDateVisible
        {
            get
            {
                return Main.Instance().GetSettingValue.UseFilingDateForSearch;
            }
        }

        /// <summary>
        /// Gets the unlock visibility.
        /// </summary>
        public System.Windows.Visibility UnlockVisibility
        {
            get
            {
                // Unlock is offered only when the selected item has an owner, matching the
                // OpenQueueItems test.
                return CurrentItem != null && CurrentItem.OwnerId > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the hold text.
        /// </summary>
        public string HoldText
        {
            get
            {
                // Toggles the button caption. Null Hold and false both read as "Hold".
                return CurrentItem == null || CurrentItem.Hold != true ? "Hold" : "Unhold";
            }
        }

        /// <summary>
        /// Gets the hold visibility.
        /// </summary>
        public System.Windows.Visibility HoldVisibility
        {
            get
            {
                // The hold button needs a selected item, because PutItemOnHold reads CurrentItem
                // without a null check.
                return CurrentItem == null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the hold comment visibility.
        /// </summary>
        public System.Windows.Visibility HoldCommentVisibility
        {
            get
            {
                // The comment button shows only for items already on hold.
                return CurrentItem?.Hold == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the command for putting an item on hold.
        /// </summary>
        public ICommand PutItemOnHoldCommand
        {
            get
            {
                // A new command is created on every read of the property.
                return new DelegateCommand(PutItemOnHold);
            }
        }

        /// <summary>
        /// Gets the command for showing the hold comment.
        /// </summary>
        public ICommand ShowHoldCommentCommand
        {
            get
            {
                return new DelegateCommand(ShowHoldComment);
            }
        }

        /// <summary>
        /// Put the item on hold and set the comment.
        /// </summary>
        private void PutItemOnHold()
        {
            // Hold is a toggle. A non-held item goes through the comment dialog, and a held item
            // is released straight away with its hold fields cleared to null.
            if (CurrentItem.Hold != true)
            {
                var holdWindow = new HoldWindow
                {
                    Owner = MainWindow.GetInstance() // Make sure the dialog is centered.
                };

                // ShowDialog blocks until the window closes. Cancelling leaves the item unchanged,
                // but it is still saved below.
                holdWindow.ShowDialog();
                if (holdWindow.DialogResult == true)
                {
                    CurrentItem.Comment = holdWindow.CommentText.Text;
                    CurrentItem.Hold = true;
                    // The hold time comes from the global service rather than the local clock, and
                    // the current user is stored as the holder.
                    CurrentItem.HoldDate = Main.Instance().GlobalService.GetCurrentDateTime();
                    CurrentItem.HoldId = Main.Instance().CurrentLoggedInUserID();
                }
            }
            else
            {
                CurrentItem.Hold = null;
                CurrentItem.HoldDate = null;
                CurrentItem.HoldId = null;
            }

            // The item returned by Change replaces the selection so later edits work on the saved
            // copy.
            CurrentItem = Main<Queue>.Change(CurrentItem);
            RaisePropertyChanged(() => HoldText);
            RaisePropertyChanged(() => HoldCommentVisibility);
            // Reassigns QueueItems, which clears CurrentItem, and reapplies the filter so a newly
            // held item moves in or out of the Hold view.
            RefreshGridData();
        }

        public ICommand UnLockQueueCommand
        {
            get
            {
                return new DelegateCommand(UnLockQueue);
            }
        }

        private void UnLockQueue()
        {
            // With no selection the unlock does nothing, and there is no message.
            if (CurrentItem == null)
                return;

            CurrentItem.OwnerId = null;
            CurrentItem.OwnerName = null;
            // Clearing OwnerId and OwnerName and saving releases the item, so it leaves the Opened
            // subset on the refresh below.
            CurrentItem = Main<Queue>.Change(CurrentItem);

            RaisePropertyChanged(() => UnlockVisibility);
            RaisePropertyChanged(() => QueueItems);
            RefreshGridData();
        }

        /// <summary>
        /// Called after any action that may have changed the queue, and sets the properties something changes.
        /// </summary>
        private void RefreshGridData()
        {
            // Setting the property to itself runs the setter side effects: the provider is
            // dropped, the selection is cleared and QueueItemsData is re-raised.
            QueueItems = QueueItems;

            // The initial "ALL" marker means no filter has been chosen yet. Any other stored value
            // is reapplied so the grid keeps showing the same subset after the change.
            if (_filter != "ALL")
                Filter(_filter);
        }

        /// <summary>
        /// Show the current hold comment.
        /// </summary>
        private void ShowHoldComment()
        {
            // The dialog opens prefilled with the current comment. Only OK writes the edited text
            // back.
            var holdWindow = new HoldWindow
            {
                CommentText =
                {
                    Text = CurrentItem.Comment
                },
                Owner = MainWindow.GetInstance() // Make sure the dialog is centered.
            };

            holdWindow.ShowDialog();
            if (holdWindow.DialogResult == true)
            {
                CurrentItem.Comment = holdWindow.CommentText.Text;
            }

            // Saved even when the dialog was cancelled, then the grid is rebuilt.
            CurrentItem = Main<Queue>.Change(CurrentItem);
            RefreshGridData();
        }

        /// <summary>
        /// Gets the command for Filtering
        /// </summary>
        public ICommand FilterCommand
        {
            get
            {
                return new DelegateCommand<string>(Filter);
            }
        }

        /// <summary>
        /// Gets the  Refreshcommand
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new DelegateCommand(Refresh);
            }
        }

        /// <summary>
        /// Gets or Sets the IsBusy status
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// Gets or Sets the Loaded status
        /// </summary>
        public bool Loaded { get; set; }

        /// <summary>
        /// gets invoked by Refresh Command.
        /// </summary>
        public async void Refresh()
        {
            // Loaded records that at least one load has been attempted.
            Loaded = true;
            IsBusy = true;

            //Busy Indicator does not seem live the IsBusy Anymore it seems unresponsive so reset to get it to work.
            RaisePropertyChanged(() => IsBusy);

            try
            {
                // ConfigureAwait(false) lets the rest of the method continue off the UI thread.
                // That is why the message-box work below goes through the Dispatcher.
                var loaditems = await GetQueueItems().ConfigureAwait(false);
                var items = loaditems;

                // The full load replaces AllQueueItems first, because the Hold and Opened subsets
                // are computed from it.
                AllQueueItems = items;                                        // Populates All Items
                QueueItems = items;                                           // Assigns Object for Retrieveal
                // Reapplies the user's last chosen filter to the freshly loaded items.
                if (_filter != "ALL") Filter(_filter);

                // Dispatcher.Invoke runs the log check on the UI thread, since it may show a
                // message box and open a log window.
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    RaisePropertyChanged(() => ShowGSCCCALogsVisibility);
                    CheckForPackageErrors();
                });
            }
            finally
            {
                // The busy flag is reset even when loading or the log check throws.
                IsBusy = false;
                RaisePropertyChanged(() => IsBusy);
            }

            // Don't want to refresh the mapping and reset the paging back to 0 when performing actions against the queue.
            RaisePropertyChanged(() => QueueItems);
        }

        /// <summary>
        /// Filters the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        private void Filter(string type)
        {
            // The filter is stored before switching so RefreshGridData and Refresh can reapply it
            // later.
            _filter = type;

            switch (type)
            {
                case "Hold":
                    QueueItems = HoldQueueItems;
                    break;

                case "Opened":
                    QueueItems = OpenQueueItems;
                    break;

                // Any value other than "Hold" or "Opened", including the initial "ALL", shows the
                // full list.
                case "All":
                default:
                    QueueItems = AllQueueItems;
                    break;
            }
            RaisePropertyChanged(() => QueueItems);
        }

        /// <summary>
        /// Starts as "ALL" so nothing is reapplied until Filter is first called.
        /// </summary>
        private string _filter = "ALL";

        /// <summary>
        /// The highest GSCCCA log Id seen so far, passed back on the next search as a cached
        /// starting point. Zero means no results have been seen.
        /// </summary>
        private long _gscccaLogId = 0;

        private void CheckForPackageErrors()
        {
            // Only runs for Talnofen export setups and queue type 7; every other screen returns at
            // once with no service call.
            if (!Main.Instance().GetSettingValue.TalnofenExport)
                return;

            // GSCCCA Queue Type
            if (QueryType != (int)QueueType.BelmeTro)
                return;

            // Asks only for failed package calls, starting from the current local time.
            var filter = new GSCCCASearchFilter()
            {
                GetFailedPackageCalls = true,
                StartDate = DateTime.Now
            };

            // Don't need this to be exact, just to cache this response
            filter.Id = _gscccaLogId;

            // The check and search run synchronously on the UI thread, inside the Dispatcher call
            // from Refresh.
            List<GSCCCALog> results = Main.Instance().BelmeTroService.GetGSCCCAResults(filter);

            if (results != null && results.Count > 0)
            {
                // Results are ordered newest Id first so FirstOrDefault picks the latest failure
                // for each endpoint.
                var mostRecentGetPackageCall = results.OrderByDescending(t => t.Id)
                    .Where(t => t.EndPoint == "REService.asmx.GetPendingPackage").FirstOrDefault();
                var mostRecentGetPackagesCall = results.OrderByDescending(t => t.Id)
                    .Where(t => t.EndPoint == "REService.asmx.GetPendingPackages").FirstOrDefault();

                // Each endpoint adds its own block only when it has a failure with a positive Id.
                // If neither does, the prompt below is shown with just the closing question.
                var message = "";
                if (mostRecentGetPackageCall != null && mostRecentGetPackageCall.Id > 0)
                {
                    // A missing APICallDate is formatted as the default DateTime.
                    message += "GetPackage Failed on:\r\n     " + mostRecentGetPackageCall.APICallDate.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt") +
                        "\r\nPackage GUID:\r\n     " + mostRecentGetPackageCall.PackageGUID + "\r\nError:\r\n     " + mostRecentGetPackageCall.ResponseStatus;
                }

                if (mostRecentGetPackagesCall != null && mostRecentGetPackagesCall.Id > 0)
                {
                    // The three line breaks separate the two failure blocks only when both are
                    // present.
                    if (!message.IsEmpty())
                        message += "\r\n\r\n\r\n";

                    message += "GetPackages Failed on:\r\n     " + mostRecentGetPackagesCall.APICallDate.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt") +
                        "\r\nError:\r\n     " + mostRecentGetPackagesCall.ResponseStatus;
                }

                message += "\r\n\r\n\r\n Do you want to view the GSCCCA API Log?";

                // Shown whenever the search returned any rows, whether or not either endpoint
                // matched.
                var result = UniversalMessageBox.Show(message, "GSCCCA API Failed Response", GenericMessageBoxButton.YesNo);

                // Don't need this to be exact, just to cache this response
                _gscccaLogId = results != null ? results.Max(t => t.Id) : _gscccaLogId;

                // The cached Id has already been raised to the largest returned Id before the
                // answer is checked, so it advances even when the user answers No.
                if (result == GenericMessageBoxResult.Yes)
                {
                    // A user without the GSCCCA log right can still continue if an override is
                    // granted. Otherwise nothing opens.
                    if (!Main.DoesHavePermission(RightConstants.Admin_GSCCCALog))
                    {
                        if (!ViewModelOverride.GetOverride("View GSCCCA Logs", RightConstants.Admin_GSCCCALog.ToString(), 0, 0))
                        {
                            return;
                        }
                    }
                    // Opens the log search with true here, while the toolbar command passes false.
                    Main.Instance().ShowGSCCCALogSearch("", true);
                }
            }
        }

        public ICommand ViewGSCCCALogsCommand
        {
            get
            {
                return new DelegateCommand(ViewGSCCCALogs);
            }
        }

        void ViewGSCCCALogs()
        {
            // Same permission and override gate as the prompt path in CheckForPackageErrors.
            if (!Main.DoesHavePermission(RightConstants.Admin_GSCCCALog))
            {
                if (!ViewModelOverride.GetOverride("View GSCCCA Logs", RightConstants.Admin_GSCCCALog.ToString(), 0, 0))
                {
                    return;
                }
            }
            Main.Instance().ShowGSCCCALogSearch("", false);
        }

        public ICommand ShowGSCCCAInfoCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowGSCCCAInfo);
            }
        }

        void ShowGSCCCAInfo()
        {
            // An order counts as a GSCCCA order when its contact name, trimmed and lower-cased,
            // contains "gsccca". The same test drives ShowGSCCCAInfoVisibility.
            if (CurrentItem == null || !CurrentItem.Order.ContactName.NullSafeTrimToLower().Contains("gsccca"))
            {
                UniversalMessageBox.Show("Select an belmetro from GSCCCA to show GSCCCA Info", "Nothing Selected");
            }
            else
            {
                // Need to reload the order because the queue page does not send down the instructions with the queue item
                var order = Main.Instance().OrderService.GetOrder(CurrentItem.OrderId.GetValueOrDefault());

                var message = "";
                var i = 0;
                // Documents are numbered from 1 in DocumentSequence order, with a null sequence
                // sorting as 0. The number is a position, not a stored value.
                foreach (var document in order.Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                {
                    i++;
                    message += "Doc # " + i.ToString() + ":\r\n";
                    // The numbered notes list is shown in a single message box after the loop.
                    message += document.Notes + "\r\n\r\r";
                }

                UniversalMessageBox.Show(message, "GSCCCA Info");
            }
        }

        public ICommand OpenTransactionCommand
        {
            get
            {
                return new SimpleDelegateCommand(OpenTransaction);
            }
        }

        void OpenTransaction()
        {
            if (CurrentItem == null)
            {
                UniversalMessageBox.Show("Selected an item to open", "Nothing Selected");
            }
            else
            {
                // Opens the order view using the order Id taken from the selected item's Document.
                NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "orderid", CurrentItem.Document.OrderId);
            }
        }



        public ICommand IndexProcessCommand
        {
            get
            {
                // This command and the verify command skip OpenItem's queue-type switch and go
                // straight to their process, with the same permission and location checks.
                return new SimpleDelegateCommand(IndexProcessCommand_Execute);
            }
        }

        public ICommand VerifyProcessCommand
        {
            get
            {
                return new SimpleDelegateCommand(VerifyProcessCommand_Execute);
            }
        }

        public ICommand OpenItemCommand
        {
            get
            {
                return new SimpleDelegateCommand(OpenItem);
            }
        }

        public System.Windows.Visibility OpenTransactionVisibility
        {
            get
            {
                // The open-transaction button shows only for the two service request queue types.
                switch ((QueueType)QueryType)
                {
                    case QueueType.ServiceRequest:
                    case QueueType.ServiceRequestPosted:
                        return System.Windows.Visibility.Visible;

                    default:
                        return System.Windows.Visibility.Collapsed;
                }
            }
        }

        public System.Windows.Visibility ShowGSCCCAInfoVisibility
        {
            get
            {
                // Queue type 7 is the GSCCCA queue, per the comment in CheckForPackageErrors; the
                // button shows there only with Talnofen export on and a GSCCCA-contact order
                // selected.
                if (QueryType != (int)QueueType.BelmeTro)
                    return System.Windows.Visibility.Collapsed;

                if (!Main.Instance().GetSettingValue.TalnofenExport)
                    return System.Windows.Visibility.Collapsed;

                // Both the item and its order must be present, because the contact name check
                // below reads Order.
                if (CurrentItem == null || CurrentItem.Order == null)
                    return System.Windows.Visibility.Collapsed;

                if (CurrentItem.Order.ContactName.NullSafeTrimToLower().Contains("gsccca"))
                    return System.Windows.Visibility.Visible;

                return System.Windows.Visibility.Collapsed;
            }
        }

        public System.Windows.Visibility ShowGSCCCALogsVisibility
        {
            get
            {
                // Depends only on the queue type and the setting, not on the selection, so Refresh
                // is its only re-raise.
                if (QueryType != (int)QueueType.BelmeTro)
                    return System.Windows.Visibility.Collapsed;

                if (!Main.Instance().GetSettingValue.TalnofenExport)
                    return System.Windows.Visibility.Collapsed;

                return System.Windows.Visibility.Visible;
            }
        }

        private void OpenItem()
        {
            if (CurrentItem == null)
            {
                UniversalMessageBox.Show("Selected an item to open", "Nothing Selected");
            }
            else
            {
                // Queue types with a dedicated document process open the DocumentProcessView for
                // the queue item. Every other type is opened as an order process.
                switch ((QueueType)QueryType)
                {
                    case QueueType.Index:
                        IndexProcessCommand_Execute();
                        break;

                    case QueueType.Verify:
                        VerifyProcessCommand_Execute();
                        break;

                    case QueueType.BackPostIndex:
                        BackPostIndexProcessCommand_Execute();
                        break;

                    case QueueType.BackPostVerify:
                        BackPostVerifyProcessCommand_Execute();
                        break;

                    case QueueType.IndexingMode1:
                        Indexing1ProcessCommand_Execute();
                        break;

                    case QueueType.IndexingMode2:
                        Indexing2ProcessCommand_Execute();
                        break;

                    case QueueType.IndexingMode3:
                        Indexing3ProcessCommand_Execute();
                        break;

                    case QueueType.RedactionRequest:
                        RedactionRequestProcessCommand_Execute();
                        break;
                    // The labelled cases and any unlisted type all fall through to the
                    // order-process path. The suspension prompt applies only to the BelmeTro
                    // queue.
                    case QueueType.FTPSubscription:
                    case QueueType.ServiceRequest:
                    case QueueType.ServiceRequestPosted:
                    default:

                        // Suspended GSCCCA belmeTros need an explicit Yes before opening; any other
                        // answer but No goes ahead.
                        if (QueryType == (int)QueueType.BelmeTro && CurrentItem != null && CurrentItem.Order != null && !CurrentItem.Order.SuspenseInfo.IsEmpty())
                        {
                            if (UniversalMessageBox.Show("This belmeTro is currently suspended, are you sure you want to open this item in the queue?",
                                "Transaction Suspended", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                            {
                                return;
                            }
                        }

                        // Passes the current queue type as is, so opening fails inside
                        // OrderProcessCommand_Execute if that type has no process right.
                        OrderProcessCommand_Execute((QueueType)QueryType);

                        break;
                }
            }
        }

        /// <summary>
        /// Get right for process type.
        /// </summary>
        /// <param name="queue">Process</param>
        public static RightConstants GetRightForProcess(QueueType queue)
        {
            // Maps each queue type to the right needed to work it. Both service request types
            // share one right.
            switch (queue)
            {
                case QueueType.DocPrep:

                    return RightConstants.Process_DocPrep;

                case QueueType.ImageQC:
                    return RightConstants.Process_ImageQC;

                case QueueType.BackPostIndex:

                    return RightConstants.Process_BackPostIndex;

                case QueueType.BackPostVerify:

                    return RightConstants.Process_BackPostVerify;

                case QueueType.Index:

                    return RightConstants.Process_Index;

                case QueueType.Verify:

                    return RightConstants.Process_Verify;

                case QueueType.BelmeTro:

                    return RightConstants.Process_belmeTro;

                case QueueType.electronicRequest:

                    return RightConstants.Process_ElectronicRequest;

                case QueueType.paperRequest:

                    return RightConstants.Process_PaperRequest;

                case QueueType.RedactionRequest:

                    return RightConstants.Process_RedactionRequest;
                case QueueType.FTPSubscription:

                    return RightConstants.Process_MERSFTPSUBMISSION;

                case QueueType.ServiceRequest:
                case QueueType.ServiceRequestPosted:
                    return RightConstants.Process_ServiceRequest;

                case QueueType.IndexingMode1:

                    return RightConstants.Process_Indexing1;

                case QueueType.IndexingMode2:

                    return RightConstants.Process_Indexing2;

                case QueueType.IndexingMode3:

                    return RightConstants.Process_Indexing3;

                default:
                    // Any type without a right mapping throws, so callers must only pass mapped
                    // queue types.
                    throw new Exception("Unknown queue type");
            }
        }

        /// <summary>
        /// Opens the current item in the order process queue of the given type.
        /// </summary>
        private void OrderProcessCommand_Execute(QueueType type)
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(GetRightForProcess(type).ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride(GetRightForProcess(type).ToString(), GetRightForProcess(type).ToString(), 0, 0))
            { return; }

            TraceLogging.LogInfo($"Bring Up {type.ToString()} Queue");

            // The process is found by parsing the QueueType name as a ProcessQueue name, ignoring
            // case. Enum.Parse throws if no ProcessQueue has that name. A null OrderId is sent as
            // 0, and the queue item itself goes along.
            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "ProcessQueue", new ProcessQueueParameter() { Process = (ProcessQueue)Enum.Parse(typeof(ProcessQueue), type.ToString(), true), OrderId = CurrentItem.OrderId.GetValueOrDefault(), Queue = CurrentItem });
        }

        private void RedactionRequestProcessCommand_Execute()
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(RightConstants.Process_RedactionRequest.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride("Redaction Request Process", RightConstants.Process_RedactionRequest.ToString(), 0, 0))
            { return; }

            // A working location must be set before any document process opens. If it is empty,
            // the user is sent to Preferences instead.
            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Redaction Request Queue");
                // The document process view takes the queue item Id as a string plus the queue
                // type that selects the process.
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.RedactionRequest);
            }
        }

        private void IndexProcessCommand_Execute()
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(RightConstants.Process_Index.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride("Index Process", RightConstants.Process_Index.ToString(), 0, 0))
            { return; }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Index Queue");
                // Same gate-then-navigate pattern as the redaction request, for the Index process.
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.Index);
            }
        }

        private void VerifyProcessCommand_Execute()
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(RightConstants.Process_Verify.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride("Verify Process", RightConstants.Process_Verify.ToString(), 0, 0))
            { return; }

            string location = Main.GetUserLocationPreference();

            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.Verify);
            }
        }

        private void BackPostIndexProcessCommand_Execute()
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostIndex.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride("Back Post Index Process", RightConstants.Process_BackPostIndex.ToString(), 0, 0))
            { return; }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Back Post Index Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.BackPostIndex);
            }
        }

        private void BackPostVerifyProcessCommand_Execute()
        {
            //Check For Right if Overrides.
            if (!Main.DoesHavePermission(RightConstants.Process_BackPostVerify.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                !ViewModelOverride.GetOverride("Back Post Verify Process", RightConstants.Process_BackPostVerify.ToString(), 0, 0))
            { return; }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Back Post Verify Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.BackPostVerify);
            }
        }

        private void Indexing1ProcessCommand_Execute()
        {
            // Unlike the other document processes, the three Indexing modes use the right name
            // itself as the override prompt title.
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing1.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                              !ViewModelOverride.GetOverride(RightConstants.Process_Indexing1.ToString(), RightConstants.Process_Indexing1.ToString(), 0, 0))
            {
                return;
            }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Indexing 1 Queue");
                // Opens Indexing mode 1 with the selected queue item. Modes 2 and 3 below differ
                // only in right and queue type.
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.IndexingMode1);
            }
        }

        private void Indexing2ProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing2.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                              !ViewModelOverride.GetOverride(RightConstants.Process_Indexing2.ToString(), RightConstants.Process_Indexing2.ToString(), 0, 0))
            {
                return;
            }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Indexing 2 Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.IndexingMode2);
            }
        }

        private void Indexing3ProcessCommand_Execute()
        {
            if (!Main.DoesHavePermission(RightConstants.Process_Indexing3.ToString(), Main.Instance().CurrentLoggedInUserID()) &&
                              !ViewModelOverride.GetOverride(RightConstants.Process_Indexing3.ToString(), RightConstants.Process_Indexing3.ToString(), 0, 0))
            {
                return;
            }

            string location = Main.GetUserLocationPreference();
            if (location.IsEmpty())
            {
                UniversalMessageBox.Show("Please select a Location in Preferences before continuing", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
            else
            {
                TraceLogging.LogInfo("Bring Up Indexing 3 Queue");
                NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.Processes.DocumentProcessView", CurrentItem.Id.ToString(), QueueType.IndexingMode3);
            }
        }
    }
}
