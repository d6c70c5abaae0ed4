/*
 * Drives the kiosk order list dialog. It builds a KioskOrderFilter from the create date and the
 * posted and suspended flags, loads matching orders from the order service on a background task,
 * and exposes them as KioskOrders and as a QueryableCollectionView for the grid. Changing any of
 * those three inputs, or running the search command, clears the list and starts a user search
 * through Refresh(true). An optional DispatcherTimer calls Refresh(false) at a fixed interval.
 * Picking a row checks the order's lock, may ask for an override, and then raises RequestClose so
 * the dialog can read Result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Orders;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Controls.RibbonView;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using System.Threading.Tasks;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ViewModelKioskOrders : ViewModelBase
    {
        /// <summary>
        /// Holds the last load that Refresh started; a timer refresh checks IsCompleted on it so
        /// that it does not start while a load is still running.
        /// </summary>
        private Task _refreshTask;
        private ICommand _rowSelected;
        public ICommand RowSelectedCommand => _rowSelected;

        // When this event fires, the Dialog will close
        public event Action RequestClose;

        #region AutoRefresh
        #region Declarations
        private bool _autoRefresh = false;
        private DispatcherTimer dispatcherTimer = null;
        #endregion Declarations

        #region Properties
        /// <summary>
        /// Turning this on builds and starts a timer whose interval in seconds comes from the
        /// KioskListWindowRefreshTime setting. Turning it off stores the flag and stops any
        /// existing timer.
        /// </summary>
        public bool AutoRefresh
        {
            get => _autoRefresh;
            set
            {
                _autoRefresh = value;
                // Stopping first means that setting true twice does not leave an earlier timer
                // ticking alongside the new one.
                dispatcherTimer?.Stop();

                if (_autoRefresh)
                {
                    dispatcherTimer = new DispatcherTimer();
                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    // The setting is read only here, so a changed value takes effect the next time
                    // AutoRefresh is set to true.
                    dispatcherTimer.Interval = TimeSpan.FromSeconds(Main.Instance().GetSettingValue.KioskListWindowRefreshTime);
                    dispatcherTimer.Start();
                }
            }
        }

        #region Tick()
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            RefreshData();
        }
        #endregion Tick()

        #region RefreshData()
        /// <summary>
        /// Refresh Data
        /// This procedure loads up the KioskOrder.
        /// </summary>
        private void RefreshData()
        {
            // false marks a background refresh: it is skipped while a load runs, keeps the current
            // list on screen until the new one arrives, and does not show the busy indicator.
            Refresh(false);
        }
        #endregion
        #endregion Properties
        #endregion AutoRefresh

        #region AutoRefresh Methods

        /// <summary>
        /// Runs the same order query as Refresh on a thread-pool thread and hands its list to the
        /// awaiting caller, without touching KioskOrders, Title or the busy state.
        /// </summary>
        public async Task<List<KioskOrderResult>> GetKioskListAsync()
        {
            List<KioskOrderResult> results = null;
            await Task.Run(() => results = Main.Instance().OrderService.GetKioskOrders(Filter));
            return results;
        }
        #endregion

        /// <summary>
        /// Constructor for data driven ViewModel
        /// </summary>
        public ViewModelKioskOrders() : base (false)
        {
            // Assigning through the property runs SearchKioskOrders, so a new instance starts its
            // first search at once, with the current moment as FromCreateDate.
            DateRangeFrom = DateTime.Now;
            _rowSelected = new DelegateCommand(() => RowSelected());
        }

        private string _title = "Kiosk List";

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// A null CurrentItem does nothing. An order counts as locked elsewhere when it has a lock
        /// workstation and either that workstation differs from this computer's name (both passed
        /// through NullSafeTrimToLower) or the lock user differs from the connected user. In that
        /// case the lock holder is shown, and the dialog closes only if the
        /// OrderEditLockOverride_79 override is granted, which also stores the order id in
        /// NavigationController.ByPassLockedOrderID.
        /// </summary>
        public void RowSelected()
        {
            if (CurrentItem == null)
                return;

            if( !CurrentItem.LockWorkstation.IsEmpty() &&
                (( CurrentItem.LockWorkstation.NullSafeTrimToLower() != Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo.OSVersionInfo.ComputerName().NullSafeTrimToLower()) || 
                (CurrentItem.LockByUserId != Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID)))
            {
                string message = "User: " + Main.GetUserByID(CurrentItem.LockByUserId)?.UserName + "\n";
                // A missing LockDate prints as DateTime.MinValue in this format.
                message += "Date: " + CurrentItem.LockDate.GetValueOrDefault().ToString("MM/dd/yyyy hh:mm tt") + "\n";
                message += "Workstation: " + CurrentItem.LockWorkstation;

                adr.Show("This Transaction is already opened by:\n" + message, "Transaction Locked", GenericMessageBoxButton.Ok, KioskOrdersDialog.GetInstance());

                // Declining the override returns before RequestClose, so the dialog stays open on
                // the same row.
                if (!ViewModelOverride.GetOverride("Open Locked Transaction", RightConstants.OrderEditLockOverride_79.ToString(), CurrentItem.OrderId, 0)) return;

                NavigationController.ByPassLockedOrderID = CurrentItem.OrderId;
            }

            RequestClose();
        }

        public KioskOrderResult Result
        {
            get { return this.CurrentItem; }
        }

        private KioskOrderResult _currentItem = null;
        public KioskOrderResult CurrentItem
        {
            get => _currentItem;
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        #region Command
        public ICommand SearchKioskOrdersCommand => new SimpleDelegateCommand(SearchKioskOrders);

        private void SearchKioskOrders()
        {
            //c.	No search can be performed if “Date” field is blank and this should be a mandatory field.
            if (this.DateRangeFrom == DateTime.MinValue)
            {
                adr.Show("Create Date cannot be empty", "Create Date Missing", null);
                return;
            }

            // The list and its view are cleared and announced before loading, so the grid is empty
            // during the search instead of showing results for the previous filter.
            KioskOrders = null;
            _filteredKioskOrders = null;
            RaisePropertyChanged(() => KioskOrders);
            RaisePropertyChanged(() => FilterKioskOrders);

            // true makes Refresh start even while an earlier load is still running, and turns on
            // the busy indicator.
            Refresh(true);
        }

        #endregion

        private bool _isBusy = false;
        /// <summary>
        /// Hides the base IsBusy with its own backing field; in this class only a user search sets
        /// and clears it.
        /// </summary>
        public new bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string BusyContent = "Searching...";

        private DateTime _dateRangeFrom;
        public DateTime DateRangeFrom
        {
            get => _dateRangeFrom;
            set
            {
                _dateRangeFrom = value;
                RaisePropertyChanged(() => DateRangeFrom);
                SearchKioskOrders();
            }
        }

        private bool _showPosted = false;
        public bool ShowPosted
        {
            get => _showPosted;
            set
            {
                _showPosted = value;
                RaisePropertyChanged(() => ShowPosted);
                SearchKioskOrders();
            }
        }

        private bool _showSuspended = false;
        public bool ShowSuspended
        {
            get => _showSuspended;
            set
            {
                _showSuspended = value;
                RaisePropertyChanged(() => ShowSuspended);
                SearchKioskOrders();
            }
        }

        private int _fontSize = 30;
        public int FontSize
        {
            get => _fontSize;
            set
            {
                _fontSize = value;
                RaisePropertyChanged(() => FontSize);
            }
        }

        /// <summary>
        /// Builds a new filter on every read, and Refresh reads it inside its task, so a load uses
        /// the property values at the moment the query runs.
        /// </summary>
        public KioskOrderFilter Filter
        {
            get
            {
                KioskOrderFilter filter = new KioskOrderFilter();
                filter.FromCreateDate = this.DateRangeFrom;
                filter.ShowSuspendedOrders = this.ShowSuspended;
                filter.ShowPostedOrders = this.ShowPosted;

                return filter;

            }
        }

        public void Refresh(bool first)
        {
            // we already have a task running -- a timer refresh returns if it's running; a user search goes ahead and refreshes
            if (!first && _refreshTask != null && !_refreshTask.IsCompleted)
                return;

            // A user search shows the busy indicator. A timer refresh pauses the timer so that no
            // tick arrives while the load runs.
            if (first)
                IsBusy = true;
            else
                dispatcherTimer.Stop();

            // we'll create a new task for async ops from the mainViewModel; then set it to the _refreshTask, so we can tell if it's finished yet
            _refreshTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Runs on a worker thread; the KioskOrders setter resets the cached view and
                    // raises change notifications for both the list and FilterKioskOrders.
                    KioskOrders = new ObservableCollection<KioskOrderResult>(Main.Instance().OrderService.GetKioskOrders(Filter));
                    this.Title = "Kiosk List - Last Updated: " + DateTime.Now.ToString("M/d/yyy h:mm:ss tt");

                    // Only a user search selects the first row and, after a 300 delay, focuses the
                    // grid; a timer refresh does not set CurrentItem.
                    if (first)
                    {
                        if (this.KioskOrders.Count > 0)
                        {
                            SetFocusToFirstItem();
                            UIHelper.SetTimeout(300, () =>
                            {
                                KioskOrdersDialog.GetInstance()?.KioskOrdersGrid.Focus();
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors go to App.HandleException on the UI dispatcher, so a failed load is
                    // reported rather than lost inside the task.
                    System.Windows.Application.Current?.Dispatcher.BeginInvoke(new Action(() => App.HandleException(ex)));
                }
                finally
                {
                    // Runs after success and failure alike. The timer resumes only if AutoRefresh
                    // is still on, so turning it off during a load is respected.
                    if (first) IsBusy = false;
                    else if (_autoRefresh)
                        dispatcherTimer.Start();
                }
            });
        }

        private ObservableCollection<KioskOrderResult> _KioskOrders;
        public ObservableCollection<KioskOrderResult> KioskOrders
        {
            get
            {
                return _KioskOrders;
            }
            set
            {
                _KioskOrders = value;
                // Clearing the cached view makes FilterKioskOrders wrap the new collection on its
                // next read.
                _filteredKioskOrders = null;
                RaisePropertyChanged(() => KioskOrders);
                RaisePropertyChanged(() => FilterKioskOrders);
            }
        }

        QueryableCollectionView _filteredKioskOrders;
        public QueryableCollectionView FilterKioskOrders
        {
            get
            {
                // Stays null until there is a collection. It is created once per collection and
                // reset whenever KioskOrders is replaced.
                if (_filteredKioskOrders == null && KioskOrders != null)
                    _filteredKioskOrders = new QueryableCollectionView(KioskOrders);

                return _filteredKioskOrders;
            }
        }

        /// <summary>
        /// Selects the first row in the view's current order, which can differ from the KioskOrders
        /// order once the grid sorts or filters; does nothing when the view is missing or empty.
        /// </summary>
        public void SetFocusToFirstItem()
        {
            if (FilterKioskOrders != null)
                if (FilterKioskOrders.Count > 0)
                    this.CurrentItem = FilterKioskOrders.Cast<KioskOrderResult>().ToList()[0];
        }
    }
}
