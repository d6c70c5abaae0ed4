/*
 * Backs the finance closeout screen, where cashiers and chief cashiers review, reconcile and
 * export a day's closeouts. RefreshCloseouts is the central path: changing the date, the location,
 * or supervisor mode reloads the day's closeouts from the order service, filters them by cashier
 * and location, wraps each in a CloseoutModel, and then reloads the export log. The _loading flag
 * lets the constructor set the supervisor state without an early reload, so the first reload
 * happens when the constructor sets CloseoutDate. Reconcile, unreconcile and payment-type filter
 * commands change the loaded rows in place. Report, audit, order and home commands fill query
 * parameters or build filters before handing off to NavigationController.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Closeouts;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Main;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using DelegateCommand = Telerik.Windows.Controls.DelegateCommand;

namespace Landmark.Wpf.Client.ViewModels
{
    /// <summary>
    /// Exposes closeout rows, the selected date and location, and the supervisor state as bindable
    /// properties. Most setters reload the closeouts as well as raising change notifications.
    /// </summary>
    public class ViewModelFinance : ViewModel.ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Rebuilt on every refresh. Rows with TotalRow set are skipped by selection, reconcile and
        /// export checks.
        /// </summary>
        private CloseoutModels _closeouts;
        private DateTime _closeoutDate;
        /// <summary>
        /// _isSupervisor is set from the user's SupervisorClosing right. _supervisorMode is the
        /// view toggle that controls which cashiers' closeouts are loaded.
        /// </summary>
        private bool _isSupervisor;
        private bool _supervisorMode;
        private CloseoutModel _selectedCloseout;
        /// <summary>
        /// Telerik command instances, each created on first access of its property and reused
        /// afterwards.
        /// </summary>
        private DelegateCommand _unreconcileAllCloseoutsCommand = null;
        private DelegateCommand _reconcileAllCloseoutsCommand = null;
        private DelegateCommand _showCashPaymentsOnlyCommand = null;
        private DelegateCommand _showCheckPaymentsOnlyCommand = null;
        private DelegateCommand _showCreditPaymentsOnlyCommand = null;
        private DelegateCommand _showBondPaymentsOnlyCommand = null;
        private DelegateCommand _showOtherPaymentsOnlyCommand = null;
        private DelegateCommand _supervisorModeCommand = null;
        /// <summary>
        /// Toggle states for the cash and check filters. The execute handlers clear the other
        /// toggle, so at most one filter is selected at a time.
        /// </summary>
        private bool _checkToggleButtonChecked;
        private bool _cashToggleButtonChecked;
        private ObservableCollection<FinanceLocation> _locations;
        private ReceiptPaymentModel _selectedReceiptPaymentModel;
        private string processingMessage;
        private FinanceLocation _selectedLocation;
        private string _exportLogInfoUserName;
        private bool hasExportLogInfo;
        private LogInfo exportLogInfo;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Built once on first access. Index 0 is always the all-locations entry, followed by one
        /// entry per configured location string, so SelectedLocation can fall back to Locations[0].
        /// </summary>
        public ObservableCollection<FinanceLocation> Locations
        {
            get
            {
                if (_locations == null)
                {
                    _locations = new ObservableCollection<FinanceLocation>();
                    _locations.Add(FinanceLocation.GetTheAllLocation());
                    foreach (string location in Main.Instance().GetSettingValue.Locations())
                    {
                        _locations.Add(new FinanceLocation()
                        {
                            Location = location
                        });
                    }
                }
                return _locations;
            }
        }

        /// <summary>
        /// Returns a new command object on every get, unlike the cached Telerik commands further
        /// down.
        /// </summary>
        public ICommand ShowAuditCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ShowAudit);
            }
        }

        /// <summary>
        /// Only runs for a real, saved closeout: the total row is filtered out by SelectedCloseout
        /// and Id must be positive. The audit window receives one "Closeout" filter holding that
        /// single id.
        /// </summary>
        private void ShowAudit()
        {
            if (SelectedCloseout != null && SelectedCloseout.Closeout.Id > 0)
            {
                var whereWeWillBeFilters = new Dictionary<string, List<long>>();
                whereWeWillBeFilters.Add("Closeout", new List<long> { SelectedCloseout.Closeout.Id });
                NavigationController.ShowAuditWindow(whereWeWillBeFilters, "Audits");
            }
        }

        /// <summary>
        /// The button is collapsed for users without the ChangeCloseoutDate right.
        /// ChangeCloseoutDate still checks the right again before running.
        /// </summary>
        public Visibility ChangeCloseoutDateVisibility
        {
            get
            {
                return (Main.DoesHavePermission(RightConstants.ChangeCloseoutDate) ? Visibility.Visible : Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Set by the view and cleared by ShowCashPaymentsOnlyCommand_Executed. Notifies only on an
        /// actual change.
        /// </summary>
        public bool CheckToggleButtonChecked
        {
            get { return _checkToggleButtonChecked; }
            set
            {
                if (_checkToggleButtonChecked != value)
                {
                    _checkToggleButtonChecked = value;
                    RaisePropertyChanged(() => CheckToggleButtonChecked);
                }
            }
        }

        public bool CashToggleButtonChecked
        {
            get { return _cashToggleButtonChecked; }
            set
            {
                if (_cashToggleButtonChecked != value)
                {
                    _cashToggleButtonChecked = value;
                    RaisePropertyChanged(() => CashToggleButtonChecked);
                }
            }
        }

        /// <summary>
        /// Follows the user's right (_isSupervisor), not the current view mode.
        /// </summary>
        public Visibility SupervisorVisiblity
        {
            get
            {
                return _isSupervisor ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Cached after the first load. Null means it has not been fetched yet.
        /// </summary>
        private IEnumerable<Query> _financeExportQueries = null;

        public IEnumerable<Query> FinanceExportQueries
        {
            get
            {
                if (_financeExportQueries == null)
                {
                    // Matching trims and lowercases ProgramControl, so " DailyFinanceExport " also
                    // counts. Count() is called on this sequence in several places, and each call
                    // enumerates it again.
                    _financeExportQueries = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "dailyfinanceexport");
                }
                return _financeExportQueries;
            }
        }

        /// <summary>
        /// Exact negation of ShowSupervisorExport. Export is visible only in supervisor mode, with
        /// the FinanceExport right, at least one export query, and every non-total row
        /// supervisor-reconciled. Null SupervisorReconciled counts as not reconciled.
        /// </summary>
        public Visibility SupervisorExportVisiblity
        {
            get
            {
                if (!SupervisorMode ||
                    Main.DoesHavePermission(RightConstants.FinanceExport) == false ||
                    FinanceExportQueries == null
                    || FinanceExportQueries.Count() <= 0
                    || this.Closeouts == null
                    || this.Closeouts.Count <= 0
                    || this.Closeouts.Where(x => x.TotalRow == false).All(x => x.SupervisorReconciled.GetValueOrDefault()) == false)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Lets code outside this class, such as closeout models reacting to row edits, refresh the
        /// export button's state.
        /// </summary>
        public void RaiseShowSupervisorExportPropertyChanged()
        {
            RaisePropertyChanged(() => ShowSupervisorExport);
        }

        public bool ShowSupervisorExport
        {
            get
            {
                return (SupervisorMode &&
                    Main.DoesHavePermission(RightConstants.FinanceExport) &&
                    FinanceExportQueries != null
                    && FinanceExportQueries.Count() > 0
                    && this.Closeouts != null
                    && this.Closeouts.Count > 0
                    && this.Closeouts.Where(x => x.TotalRow == false).All(x => x.SupervisorReconciled.GetValueOrDefault()));
            }
        }

        public Visibility SupervisorModeVisiblity
        {
            get
            {
                return _supervisorMode ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public string ModeText
        {
            get
            {
                return _supervisorMode ? "CHIEF CASHIER" : "CASHIER";
            }
        }

        /// <summary>
        /// Toggling the mode reloads the closeouts first, so the rows are rebuilt with the new mode
        /// before the mode-dependent texts are notified.
        /// </summary>
        public bool SupervisorMode
        {
            get { return _supervisorMode; }
            set
            {
                if (_supervisorMode != value)
                {
                    _supervisorMode = value;
                    RefreshCloseouts();
                    RaisePropertyChanged(() => ModeText);
                    RaisePropertyChanged(() => SupervisorMode);
                    RaisePropertyChanged(() => SupervisorModeVisiblity);
                }
            }
        }

        /// <summary>
        /// Assigning _isSupervisor and SupervisorMode together makes supervisors start in
        /// chief-cashier mode. The SupervisorMode setter triggers RefreshCloseouts, which the
        /// constructor suppresses through _loading.
        /// </summary>
        public bool Supervisor
        {
            get { return _isSupervisor; }
            set
            {
                if (_isSupervisor != value)
                {
                    SupervisorMode = _isSupervisor = value;

                    RaisePropertyChanged(() => Supervisor);
                    RaisePropertyChanged(() => SupervisorVisiblity);
                }
            }
        }

        public ICommand ShowDetailCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowDetail);
            }
        }

        /// <summary>
        /// Returns without action when no payment row is selected or the row has no order (OrderId
        /// 0).
        /// </summary>
        private void ShowDetail()
        {
            if (SelectedReceiptPaymentModel == null || SelectedReceiptPaymentModel.OrderId == 0) return;

            OpenOrderCommandExec(SelectedReceiptPaymentModel.OrderId, "orderid");
        }

        /// <summary>
        /// Shows the busy overlay, waits for DisplayMessage's 500 ms delay so the message can
        /// render, then schedules navigation to the order view 500 ms later through
        /// UIHelper.SetTimeout. The overlay is hidden inside that callback. The parameter is passed
        /// through to the view under the name in paramname.
        /// </summary>
        public async void OpenOrderCommandExec(object parameter, string paramname = "orderid")
        {
            Main.LogInfo("OpenOrder - Start");
            var beginTime = System.DateTime.Now;

            await DisplayMessage("Opening Order...");

            UIHelper.SetTimeout(500, () =>
            {
                NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", paramname, parameter);
                HideMessage();
            });

            Main.LogInfo("OpenOrder - End");
            var endTime = System.DateTime.Now;
            var span = endTime.Subtract(beginTime);
            var spanSec = span.TotalSeconds;
            var spanMilli = span.TotalMilliseconds;
            var strTime = string.Format("  OpenOrder Time: {1} Miliseconds  ({0} Seconds)", spanSec, spanMilli);
            Main.LogInfo(strTime);
        }

        private bool _isBusy = false;
        /// <summary>
        /// Always raises a change, even when the value is unchanged.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                base.RaisePropertyChanged(() => IsBusy);
            }
        }

        public ReceiptPaymentModel SelectedReceiptPaymentModel
        {
            get { return _selectedReceiptPaymentModel; }
            set
            {
                _selectedReceiptPaymentModel = value;
                RaisePropertyChanged(() => SelectedReceiptPaymentModel);
            }
        }

        public string ProcessingMessage
        {
            get => processingMessage;
            private set
            {
                processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }
        /// <summary>
        /// Shows the busy overlay with the message. The 500 ms delay gives the UI time to render it
        /// before the caller continues with blocking work.
        /// </summary>
        private async System.Threading.Tasks.Task DisplayMessage(string message)
        {
            IsBusy = true;
            ProcessingMessage = message;
            await System.Threading.Tasks.Task.Delay(500);
        }
        /// <summary>
        /// Async void, so callers do not wait for it. Busy state and message are cleared
        /// synchronously, before the delay starts.
        /// </summary>
        private async void HideMessage()
        {
            IsBusy = false;
            ProcessingMessage = string.Empty;
            await System.Threading.Tasks.Task.Delay(100);
        }

        /// <summary>
        /// The getter hides total rows by returning null for them, so every consumer of
        /// SelectedCloseout sees only real closeouts. The stored field still holds the total row.
        /// </summary>
        public CloseoutModel SelectedCloseout
        {
            get
            {
                if (_selectedCloseout == null || _selectedCloseout.TotalRow) return null;
                return _selectedCloseout;
            }
            set
            {
                _selectedCloseout = value;
                RaisePropertyChanged(() => SelectedCloseout);
            }
        }

        /// <summary>
        /// The value must not be null, because ParentModel is set on it. The selection and both
        /// export properties are re-notified because they are computed from the collection.
        /// </summary>
        public CloseoutModels Closeouts
        {
            get { return _closeouts; }
            set
            {
                _closeouts = value;

                _closeouts.ParentModel = this;
                RaisePropertyChanged(() => Closeouts);

                RaisePropertyChanged(() => SelectedCloseout);
                RaisePropertyChanged(() => SupervisorExportVisiblity);
                RaisePropertyChanged(() => ShowSupervisorExport);
            }
        }

        /// <summary>
        /// The comparison includes the time of day, but RefreshCloseouts uses only
        /// _closeoutDate.Date. Two values on the same day with different times therefore both
        /// trigger a reload.
        /// </summary>
        public DateTime CloseoutDate
        {
            get { return _closeoutDate; }
            set
            {
                if (value != _closeoutDate)
                {
                    _closeoutDate = value;
                    RefreshCloseouts();
                    RaisePropertyChanged(() => CloseoutDate);
                }
            }
        }

        public int TopNavigationTabIndex { get; set; }

        /// <summary>
        /// Returns a new command object on every get.
        /// </summary>
        public ICommand FilterLocationCommand { get { return new ViewModel.DelegateCommand(FilterLocation); } }

        /// <summary>
        /// Clears the previous Selected flags, then opens a modal single-select dialog that lists
        /// Locations by their Location member. Only a confirmed pick changes SelectedLocation,
        /// which in turn reloads the closeouts.
        /// </summary>
        public void FilterLocation()
        {
            SelectItemsView ActiveForm = new SelectItemsView();
            SelectItemParmas selectItemParmas = new SelectItemParmas();

            foreach (var location in Locations)
            {
                location.Selected = false;
            }

            selectItemParmas.view = ActiveForm;
            selectItemParmas.Items = Locations.ToList<Publisher>();
            selectItemParmas.DisplayMember = "Location";
            selectItemParmas.SelectOne = true;
            ((ViewModelSelectItems)ActiveForm.DataContext).Parms = selectItemParmas;
            ActiveForm.ShowDialog();
            if (selectItemParmas.Selected)
            {
                SelectedLocation = selectItemParmas.SelectedItem as FinanceLocation;
            }
        }

        /// <summary>
        /// Falls back to Locations[0], the all-locations entry, the first time it is read. Initial
        /// loads therefore cover every location.
        /// </summary>
        public FinanceLocation SelectedLocation
        {
            get
            {
                if (_selectedLocation == null && Locations.Count > 0) _selectedLocation = Locations[0];
                return _selectedLocation;
            }
            // Always reloads the closeouts, even when the same location is assigned again.
            set
            {
                _selectedLocation = value;
                RaisePropertyChanged(() => SelectedLocation);
                RefreshCloseouts();
            }
        }

        public ICommand ProcessFinanceExportsCommand
        {
            get
            {
                return new SimpleDelegateCommand(ProcessFinanceExports);
            }
        }

        public ICommand ChangeCloseoutDateCommand
        {
            get
            {
                return new SimpleDelegateCommand(ChangeCloseoutDate);
            }
        }

        public ICommand GoHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(GoHome);
            }
        }

        public ICommand GoReportsCommand
        {
            get
            {
                return new SimpleDelegateCommand(GoBasicReports);
            }
        }

        /// <summary>
        /// True only while the constructor sets Supervisor. RefreshCloseouts does nothing while it
        /// is set.
        /// </summary>
        private bool _loading = false;

        #endregion Public Properties

        #region Commands

        /// <summary>
        /// Each of these properties creates its command on first access and returns the same
        /// instance afterwards.
        /// </summary>
        public DelegateCommand ShowCashPaymentsOnlyCommand
        {
            get { return _showCashPaymentsOnlyCommand ?? (_showCashPaymentsOnlyCommand = new DelegateCommand(ShowCashPaymentsOnlyCommand_Executed)); }
        }

        public DelegateCommand ShowCheckPaymentsOnlyCommand
        {
            get { return _showCheckPaymentsOnlyCommand ?? (_showCheckPaymentsOnlyCommand = new DelegateCommand(ShowCheckPaymentsOnlyCommand_Executed)); }
        }

        public DelegateCommand ShowCreditPaymentsOnlyCommand
        {
            get { return _showCreditPaymentsOnlyCommand ?? (_showCreditPaymentsOnlyCommand = new DelegateCommand(ShowCreditPaymentsOnlyCommand_Executed)); }
        }

        public DelegateCommand ShowBondPaymentsOnlyCommand
        {
            get { return _showBondPaymentsOnlyCommand ?? (_showBondPaymentsOnlyCommand = new DelegateCommand(ShowBondPaymentsOnlyCommand_Executed)); }
        }

        public DelegateCommand ShowOtherPaymentsOnlyCommand
        {
            get { return _showOtherPaymentsOnlyCommand ?? (_showOtherPaymentsOnlyCommand = new DelegateCommand(ShowOtherPaymentsOnlyCommand_Executed)); }
        }

        public DelegateCommand UnreconcileAllCloseoutsCommand
        {
            get { return _unreconcileAllCloseoutsCommand ?? (_unreconcileAllCloseoutsCommand = new DelegateCommand(UnreconcileAllCloseoutsCommand_Executed)); }
        }

        public DelegateCommand ReconcileAllCloseoutsCommand
        {
            get { return _reconcileAllCloseoutsCommand ?? (_reconcileAllCloseoutsCommand = new DelegateCommand(ReconcileAllCloseoutsCommand_Executed)); }
        }

        public DelegateCommand SupervisorModeCommand
        {
            get { return _supervisorModeCommand ?? (_supervisorModeCommand = new DelegateCommand(SupervisorModeCommand_Executed)); }
        }

        private DelegateCommand _refreshCommand = null;

        public DelegateCommand RefreshCommand
        {
            get { return _refreshCommand ?? (_refreshCommand = new DelegateCommand(Refresh_Executed)); }
        }

        #endregion Commands

        #region Constructors

        /// <summary>
        /// Order matters here. Supervisor is set with _loading true, so its cascade into
        /// SupervisorMode does not reload. CloseoutDate is then set to the service's current date,
        /// which triggers the first reload. If the service returns no date, GetValueOrDefault
        /// yields DateTime.MinValue, the field's initial value, so the setter does not reload.
        /// </summary>
        public ViewModelFinance()
            : base(false)
        {
            Main.RefreshReceipts();
            _loading = true;
            Supervisor = Main.DoesHavePermission(RightConstants.SupervisorClosing.ToString(), Main.Instance().CurrentLoggedInUserID());
            _loading = false;

            CloseoutDate = Main.Instance().GlobalService.GetCurrentDateTime().GetValueOrDefault();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Filters the day's closeouts in two ways. In supervisor mode every cashier's closeouts
        /// are kept; otherwise only those whose CashierUserId matches the logged-in user. The
        /// all-locations entry keeps every location; otherwise locations must match after trimming
        /// and lowercasing.
        /// </summary>
        private void RefreshCloseouts()
        {
            if (!_loading)
            {
                Main.RefreshReceipts();
                var userid = Main.Instance().CurrentLoggedInUserID();
                // Assigning Closeouts runs its setter, which links the collection to this view
                // model and notifies the UI before the rows are linked below.
                Closeouts = new CloseoutModels(Main.Instance().OrderService.GetCloseoutsForDay(_closeoutDate.Date).Where(x => (SupervisorMode || x.CashierUserId == userid) && (SelectedLocation.IsAllLocation || x.Location.NullSafeTrimToLower() == SelectedLocation.Location.NullSafeTrimToLower())).Select(x => new CloseoutModel(x, SupervisorMode)));

                // Each row is given a reference back to its collection.
                foreach (var c in Closeouts)
                {
                    c.SetParent(Closeouts);
                }

                // Runs after Closeouts is assigned, because it checks AllSupervisorReconciled and
                // ShowSupervisorExport on the new rows.
                GetDailyFinanceExportLog();
            }
        }

        public string ExportLogInfoUserName
        {
            get { return _exportLogInfoUserName; }
            private set
            {
                _exportLogInfoUserName = value;
                RaisePropertyChanged(() => ExportLogInfoUserName);
            }
        }
        /// <summary>
        /// Clears the log first, so a stale log from the previous date or location never stays
        /// visible. There are three outcomes: no lookup for the all-locations entry; no lookup
        /// unless every row is supervisor-reconciled and export is shown; otherwise a service
        /// fetch, where an exception leaves no log. ExportLogInfoUserName is set only on the fetch
        /// path.
        /// </summary>
        private async void GetDailyFinanceExportLog()
        {
            ExportLogInfo = null;

            if (SelectedLocation.IsAllLocation)
            {
                HasExportLogInfo = ExportLogInfo != null;
                return;
            }

            if (Closeouts.AllSupervisorReconciled == false
                || ShowSupervisorExport == false)
            {
                HasExportLogInfo = ExportLogInfo != null;
                return;
            }

            await DisplayMessage("Getting Export Log...");

            try
            {
                // The log is keyed by the full CloseoutDate value and the selected location's
                // name.
                ExportLogInfo = Main.Instance().ExportService.GetLogInfoForFinanceExport(CloseoutDate, SelectedLocation.Location);

            }
            catch (Exception)
            {
                ExportLogInfo = null;
            }

            if (ExportLogInfo != null)
            {
                // The creator's full name is shown when the user id resolves; otherwise an empty
                // string.
                var logUser = Main.GetUserByID(ExportLogInfo.CreateByUserId);
                if (logUser != null)
                {
                    ExportLogInfoUserName = logUser.FullName;
                }
                else
                {
                    ExportLogInfoUserName = string.Empty;
                }
            }
            else
            {
                ExportLogInfoUserName = string.Empty;
            }

            HasExportLogInfo = ExportLogInfo != null;
            HideMessage();
        }

        public bool HasExportLogInfo
        {
            get => hasExportLogInfo;
            private set { hasExportLogInfo = value; RaisePropertyChanged(() => HasExportLogInfo); }
        }
        public LogInfo ExportLogInfo
        {
            get => exportLogInfo;
            private set
            {
                // treats rows with id=0
                // the same as null
                if (value != null && value.Id == 0)
                {
                    value = null;
                }

                exportLogInfo = value;
                RaisePropertyChanged(() => ExportLogInfo);
            }
        }

        /// <summary>
        /// Loads the "chief closeout" queries in supervisor mode or the "basic closeout" queries
        /// otherwise. Their parameters are filled in place, and the queries are then opened in the
        /// Reports workspace. Parameter names are matched after trimming and lowercasing, so "
        /// EndDate " matches "enddate". Parameters with other names keep their current values.
        /// </summary>
        public void GoBasicReports()
        {
            List<Query> ReportQueriesWithParametersPopulated = null;

            if (SupervisorMode)
                ReportQueriesWithParametersPopulated = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "chief closeout").ToList();
            else
                ReportQueriesWithParametersPopulated = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "basic closeout").ToList();

            var loc = Main.GetUserLocationPreference();
            Main.LogInfo("Location Value:" + loc);

            string pName;
            foreach (Query q in ReportQueriesWithParametersPopulated)
            {
                foreach (QueryParameter qp in q.QueryParameters)
                {
                    pName = (qp.Parameter ?? "").Trim().ToLower();
                    Main.LogInfo("Report Param Name:" + pName);
                    switch (pName)
                    {
                        case "enddate":
                        case "begindate":
                            // Both date parameters get the selected closeout's accounting date, so
                            // the report covers that single day. A selected closeout must be
                            // dated; with none selected the dates are left as they are.
                            if (SelectedCloseout != null)
                                qp.ParamValue = SelectedCloseout.AccountingDateDate.Value.ToShortDateString();
                            break;

                        case "cashierby":
                            // The value depends on the declared parameter type. In supervisor
                            // mode, int, integer and long get the literal text "u.Id" and string
                            // gets "ALL USERS". In cashier mode they get the current user's id or
                            // name instead. Any other type is left unchanged.
                            if (SupervisorMode)
                            {
                                if (qp.ParameterType.NullSafeTrim().ToLower() == "int" || qp.ParameterType.NullSafeTrim().ToLower() == "integer" || qp.ParameterType.NullSafeTrim().ToLower() == "long")
                                    qp.ParamValue = "u.Id";
                                else if (qp.ParameterType.NullSafeTrim().ToLower() == "string")
                                    qp.ParamValue = "ALL USERS";
                            }
                            else
                            {
                                if (qp.ParameterType.NullSafeTrim().ToLower() == "int" || qp.ParameterType.NullSafeTrim().ToLower() == "integer" || qp.ParameterType.NullSafeTrim().ToLower() == "long")
                                    qp.ParamValue = Main.Instance().CurrentLoggedInUserID().ToString();
                                else if (qp.ParameterType.NullSafeTrim().ToLower() == "string")
                                    qp.ParamValue = Main.Instance().CurrentLoggedInUser;
                            }
                            break;

                        case "location":
                            // Set from the user's location preference, not from the location
                            // selected on this screen.
                            qp.ParamValue = Main.GetUserLocationPreference();
                            Main.LogInfo("Report Location Set To:" + qp.ParamValue);
                            break;
                    }
                }
            }

            SelectReportsTab(ReportQueriesWithParametersPopulated);
        }

        /// <summary>
        /// Fills the "cashdropid" parameter of every "cashdrop" query with the chosen drop's id,
        /// then opens those queries in the Reports workspace.
        /// </summary>
        private void ShowSlipReport(CashDrop cashDrop)
        {
            List<Query> ReportQueriesWithParametersPopulated = null;
            ReportQueriesWithParametersPopulated = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == "cashdrop").ToList();

            var loc = Main.GetUserLocationPreference();
            Main.LogInfo("Location Value:" + loc);

            string pName;
            foreach (Query q in ReportQueriesWithParametersPopulated)
            {
                foreach (QueryParameter qp in q.QueryParameters)
                {
                    pName = (qp.Parameter ?? "").Trim().ToLower();
                    Main.LogInfo("Report Param Name:" + pName);
                    switch (pName)
                    {
                        case "cashdropid":
                            qp.ParamValue = cashDrop.Id.ToString();
                            break;
                    }
                }
            }

            SelectReportsTab(ReportQueriesWithParametersPopulated);
        }

        /// <summary>
        /// The Reports view receives the prepared queries under the key
        /// "SelectTheseReportsAndPresentInPreviewTab".
        /// </summary>
        public void SelectReportsTab(List<Query> reportQueriesWithParametersPopulated)
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Reports, "Landmark.Wpf.Client.Views.ReportsView", "SelectTheseReportsAndPresentInPreviewTab", reportQueriesWithParametersPopulated);
        }

        /// <summary>
        /// Returns without any message when there is at most one row, no export query, or no
        /// FinanceExport right. It requires a specific location, not the all-locations entry. On a
        /// Yes answer it runs the export for that date and location, reloads the export log, and
        /// shows the service's response text. Any exception is shown with its full text.
        /// </summary>
        public async void ProcessFinanceExports()
        {
            if (Closeouts.Count <= 1) return;
            if (FinanceExportQueries == null || FinanceExportQueries.Count() < 1) return;
            if (!Main.DoesHavePermission(RightConstants.FinanceExport)) return;

            if (SelectedLocation != null && !SelectedLocation.IsAllLocation)
            {
                try
                {
                    var dialogResult = new MessageBoxService()
                                .Show("Do you want to generate and submit the " +
                                      SelectedLocation.Location +
                                      " location's closeout export for " +
                                      CloseoutDate.ToShortDateString() +
                                      "?",
                                      "Finance Export",
                                      GenericMessageBoxButton.YesNo);

                    if (dialogResult == GenericMessageBoxResult.Yes)
                    {
                        await DisplayMessage("Processing...");
                        var serviceResponse = Main.Instance()
                            .ExportService
                            .ProcessDailyFinanceExport(FinanceExportQueries, CloseoutDate, SelectedLocation.Location);

                        // Called without await, because GetDailyFinanceExportLog is async void.
                        // Its own busy message and lookup continue after this method moves on.
                        GetDailyFinanceExportLog();
                        HideMessage();

                        new MessageBoxService()
                            .Show(serviceResponse,
                                  "Finance Export Complete",
                                  GenericMessageBoxButton.Ok);
                    }
                }
                catch (Exception ex)
                {
                    HideMessage();
                    new MessageBoxService()
                        .Show("Error encountered: " + ex.ToString(),
                              "Finance Export");
                }
            }
            else
            {
                new MessageBoxService()
                        .Show("Please select a specific location to export.",
                              "Finance Export");
            }
        }

        /// <summary>
        /// Returns when there is at most one row. It needs both the ChangeCloseoutDate right and a
        /// true result from ViewModelOverride.GetOverride. The rows are moved only if the dialog
        /// returns true with a date on a different day from the current CloseoutDate.
        /// </summary>
        public void ChangeCloseoutDate()
        {
            if (Closeouts.Count <= 1) return;

            if (!Main.DoesHavePermission(RightConstants.ChangeCloseoutDate))
            {
                return;
            }
            else if (!ViewModelOverride.GetOverride("Change Closeout Date", RightConstants.ChangeCloseoutDate.ToString(), 0, 0))
            {
                return;
            };

            var CloseoutDateWindow = new ChangeCloseoutDate(CloseoutDate);
            CloseoutDateWindow.Owner = MainWindow.GetInstance();
            CloseoutDateWindow.ShowDialog();
            if (CloseoutDateWindow.DialogResult.HasValue && CloseoutDateWindow.DialogResult.Value && CloseoutDateWindow.SelectedDate.HasValue && CloseoutDateWindow.SelectedDate.Value.Date != CloseoutDate.Date)
            {
                var newCloseoutDate = CloseoutDateWindow.SelectedDate.Value;
                // Every row except the last is moved and saved with Main<Closeout>.Change. The
                // returned entity replaces the model's Closeout, so later edits work on the saved
                // copy.
                foreach (var closeout in Closeouts.Take(Closeouts.Count - 1))
                {
                    closeout.Closeout.CloseoutDate = newCloseoutDate.Date;
                    closeout.Closeout = Main<Closeout>.Change(closeout.Closeout);
                }
                // Switching to the new date reloads the rows under that date.
                CloseoutDate = newCloseoutDate.Date;
                RefreshCloseouts();
            }
        }

        public void GoHome()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        #endregion Private Methods

        #region Commands Execution

        private void Refresh_Executed(object button)
        {
            RefreshCloseouts();
        }

        /// <summary>
        /// Needs the UnReconcileCloseout right, or an override, before doing anything. Rows are
        /// checked against the user's Supervisor right, not the current view mode. A supervisor
        /// cannot unreconcile rows that were never cashier-reconciled. A non-supervisor cannot
        /// unreconcile rows already supervisor-reconciled. All other non-total rows are
        /// unreconciled.
        /// </summary>
        private void UnreconcileAllCloseoutsCommand_Executed(object button)
        {
            if (!Main.DoesHavePermission(RightConstants.UnReconcileCloseout))
            {
                if (!ViewModelOverride.GetOverride("Un-reconcile right", RightConstants.UnReconcileCloseout.ToString(), 0, 0))
                {
                    new MessageBoxService().Show("The Un-reconcile right is needed to perform this action.", "Cannot Un-reconcile");
                    return;
                }
            }
            var cashierreconciledfailure = false;
            var superiorreconciledfailure = false;
            foreach (var closeoutItem in Closeouts.Where(t => t.TotalRow == false))
            {
                if (Supervisor && !closeoutItem.CashierReconciled.GetValueOrDefault())
                {
                    cashierreconciledfailure = true;
                }
                else if (!Supervisor && closeoutItem.SupervisorReconciled.GetValueOrDefault())
                {
                    superiorreconciledfailure = true;
                }
                else
                {
                    // SkipReconcileCheck is set around the assignment and cleared right after, so
                    // only this bulk change bypasses the row's own reconcile check.
                    closeoutItem.SkipReconcileCheck = true;
                    closeoutItem.Reconciled = false;
                    closeoutItem.SkipReconcileCheck = false;
                }
            }

            // Notified explicitly because changing a row's Reconciled value does not refresh these
            // collection-level properties here.
            RaisePropertyChanged(() => Closeouts.AllSupervisorReconciled);
            RaisePropertyChanged(() => ShowSupervisorExport);

            // Both messages can appear, one after the other, when both kinds of rows were skipped.
            if (cashierreconciledfailure)
            {
                new MessageBoxService().Show("Closeouts that were not Cashier Reconciled could not be unreconciled.", "Could Not Unreconcile All Closeouts", GenericMessageBoxButton.Ok);
            }
            if (superiorreconciledfailure)
            {
                new MessageBoxService().Show("Closeouts that were Finance Reconciled could not be unreconciled.", "Could Not Unreconcile All Closeouts", GenericMessageBoxButton.Ok);
            }
        }

        /// <summary>
        /// When cash denominations are shown, every non-total row must pass its denomination check,
        /// or nothing is reconciled. In supervisor mode, if any row lacks cashier reconciliation,
        /// the user must answer Yes to continue. Every non-total row is then marked reconciled,
        /// with the row-level check skipped.
        /// </summary>
        private void ReconcileAllCloseoutsCommand_Executed(object button)
        {
            if (CashDenominationsVisible && Closeouts.Where(t => t.TotalRow == false).Any(t => !t.PassesDenominationCheck()))
            {
                new MessageBoxService().Show("Validation failed for one or more closeouts:\n\nThe cash denominations entered does not match\ntotal cash entered (Ending Cash - Starting Cash).\n\nYou cannot reconile until they match.", "Cannot reconcile");
            }
            else
            {
                if ((SupervisorMode && (_closeouts.Any(x => !x.CashierReconciled.GetValueOrDefault()))) &&
                     (new MessageBoxService().Show("Not all closeouts are user reconciled." + System.Environment.NewLine +
                                                  "Closeouts cannot be finance reconciled until they are user reconciled." + System.Environment.NewLine +
                                                  "Do you want to reconcile all user closeouts now?", "Reconcile User Closeouts?", GenericMessageBoxButton.YesNo) != GenericMessageBoxResult.Yes))
                {
                    return;
                }
                
                foreach (var closeoutItem in Closeouts.Where(t => t.TotalRow == false))
                {
                    closeoutItem.SkipReconcileCheck = true;
                    closeoutItem.Reconciled = true;
                    closeoutItem.SkipReconcileCheck = false;
                }

                RaisePropertyChanged(() => Closeouts.AllSupervisorReconciled);
                RaisePropertyChanged(() => ShowSupervisorExport);
            }
        }

        /// <summary>
        /// The command parameter is the toggle's checked state, and anything that is not a bool
        /// counts as unchecked. Checking cash clears the check toggle and sets the filter "cash" on
        /// every row. Unchecking cash leaves the check toggle as it was and clears every row's
        /// filter to null.
        /// </summary>
        private void ShowCashPaymentsOnlyCommand_Executed(object button)
        {
            bool? checkedOrNot = (button as bool?);
            CheckToggleButtonChecked = (!checkedOrNot.GetValueOrDefault() && CheckToggleButtonChecked);
            string paymentFilterResult = (checkedOrNot.GetValueOrDefault()) ? "cash" : null;

            foreach (var closeoutItem in Closeouts)
            {
                closeoutItem.PaymentTypeFilter = paymentFilterResult;
            }
        }

        /// <summary>
        /// Mirrors the cash handler. Checking clears the cash toggle and applies "check" to every
        /// row. Unchecking sets every row's filter back to null.
        /// </summary>
        private void ShowCheckPaymentsOnlyCommand_Executed(object button)
        {
            bool? checkedOrNot = (button as bool?);
            CashToggleButtonChecked = (!checkedOrNot.GetValueOrDefault() && CashToggleButtonChecked);
            string paymentFilterResult = (checkedOrNot.HasValue && checkedOrNot.Value) ? "check" : null;

            foreach (var closeoutItem in Closeouts)
            {
                closeoutItem.PaymentTypeFilter = paymentFilterResult;
            }
        }

        /// <summary>
        /// The SupervisorMode setter has already rebuilt the rows with the new mode. SetSupervisor
        /// then passes the mode to that new collection as well.
        /// </summary>
        private void SupervisorModeCommand_Executed(object button)
        {
            SupervisorMode = !SupervisorMode;
            Closeouts.SetSupervisor(SupervisorMode);
        }

        private void ShowCreditPaymentsOnlyCommand_Executed(object button)
        {
        }

        private void ShowBondPaymentsOnlyCommand_Executed(object button)
        {
        }

        private void ShowOtherPaymentsOnlyCommand_Executed(object button)
        {
        }

        #endregion Commands Execution

        public ICommand ShowCashDenominationsCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ShowCashDenominations);
            }
        }

        public ICommand ShowReportLogCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ShowReportLog);
            }
        }

        /// <summary>
        /// Shows the log's message only when a log with a non-zero id was loaded for the current
        /// date and location.
        /// </summary>
        private void ShowReportLog()
        {
            if (this.HasExportLogInfo)
            {
                new MessageBoxService()
                    .Show(ExportLogInfo.LogMessage,
                          "Report Log",
                          GenericMessageBoxButton.Ok);
            }
        }

        /// <summary>
        /// Opens the denomination dialog modally, bound directly to the selected closeout model.
        /// Any edits it makes are to that model itself.
        /// </summary>
        private void ShowCashDenominations()
        {
            if (SelectedCloseout == null) return;
            var ActiveForm = new CashTenderedView();
            CashTenderedParmas cashTenderedParmas = new CashTenderedParmas();
            cashTenderedParmas.DeNoms = SelectedCloseout;
            ((ViewModelCashTendered)ActiveForm.DataContext).Parms = cashTenderedParmas;
            ActiveForm.ShowDialog();
            if (cashTenderedParmas.Save)
            {
            }
        }

        public ICommand ShowCashDropsCommand
        {
            get
            {
                return new ViewModel.DelegateCommand(ShowCashDrops);
            }
        }

        /// <summary>
        /// Loads the full closeout from the order service by id instead of using the row's copy. If
        /// the user picks a cash drop in the dialog, that drop's slip report is opened.
        /// </summary>
        private void ShowCashDrops()
        {
            if (SelectedCloseout == null || SelectedCloseout.Closeout == null) return;
            var ActiveForm = new CashDropsView();
            var cashDropsParmas = new CashDropsParmas();
            var closeout = Main.Instance().OrderService.GetFullCloseout(SelectedCloseout.Closeout.Id);
            cashDropsParmas.Closeout = closeout;
            ((ViewModelCashDrops)ActiveForm.DataContext).Parms = cashDropsParmas;
            ActiveForm.ShowDialog();
            if (cashDropsParmas.Selected != null)
            {
                ShowSlipReport(cashDropsParmas.Selected);
            }
        }

        /// <summary>
        /// Cash drops are available only when the CloseoutCashCheck setting is positive.
        /// </summary>
        public bool CashDropsVisible
        {
            get
            {
                return Main.Instance().GetSettingValue.CloseoutCashCheck > 0;
            }
        }

        /// <summary>
        /// This setting also turns on the denomination check in
        /// ReconcileAllCloseoutsCommand_Executed.
        /// </summary>
        public bool CashDenominationsVisible
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowCashDenominationsInCloseout;
            }
        }

        public bool ShowDepositID
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowDepositID;
            }
        }
    }
}
