/*
 * Backs the home screen by exposing navigation commands gated by cached permission checks, opening
 * the user metrics, bin and dashboard windows, and filling a list of dashboard items from a
 * single-row report query. UpdateDashboard marks every item as pending and hands
 * UpdateDashboardValues to a background worker. That method serializes runs with a lock and pushes
 * collection changes to the UI thread through the dispatcher. The item layout is rebuilt when the
 * query text or the returned column count changes; otherwise values are overwritten in place by
 * column position. A converter maps an enabled flag to one of two opacities, and DashboardItem
 * notifies bindings on every property set.
 */
using Landmark.ServiceAgents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using Unity;
using Landmark.Domain.MainModule.Entities;
using System.Linq;
using Telerik.Windows.Documents.Spreadsheet.Formatting;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Main;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;
using Telerik.Windows.Automation.Peers;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelHome : ViewModel.ViewModelBase
    {
        /// <summary>
        /// Each window field keeps the last window its Show method opened, so a window that is
        /// still visible is shown again instead of being duplicated.
        /// </summary>
        private UserMetricsView _userMetricsView = null;
        private BinView _binView = null;
        private DashBoardView _dash = null;
        private ICommand _updateDashboardCommand;
        private ObservableCollection<DashboardItem> _dashboardItems;
        /// <summary>
        /// Static, so every instance shares one dashboard query, looked up on the first refresh and
        /// then reused.
        /// </summary>
        public static Query _dashBoardQuery;
        /// <summary>
        /// Caches permission answers per right for the life of this view model, so each right is
        /// checked against Main at most once.
        /// </summary>
        private Dictionary<RightConstants, bool> _rights = new Dictionary<RightConstants, bool>();
        /// <summary>
        /// Column names from the last layout build. Its count is compared with the incoming column
        /// count, and an empty list makes the next refresh rebuild the items.
        /// </summary>
        private List<string> _backupCols = new List<string>();
        /// <summary>
        /// Query text used by the previous refresh; when it differs, the layout is rebuilt.
        /// </summary>
        private string _dashSQL = "";
        private readonly object _dashboardLock = new object();

        /// <summary>
        /// In design mode the constructor skips the dashboard refresh and the location prompt, both
        /// of which call Main.
        /// </summary>
        public ViewModelHome() : base(false)
        {
            if (!NavigationController.IsInDesignMode)
            {
                UpdateDashboard();
                SetLocation();
            }
           
        }

        /// <summary>
        /// Only prompts when the user's location preference reports empty and at least one location
        /// is configured, then sends the user to the preferences view.
        /// </summary>
        private void SetLocation()
        {
            if (Main.GetUserLocationPreference().IsEmpty() && Main.Instance().GetSettingValue.Locations().Count > 0)
            {
                adr.Show("Please select a Location", "Location Not Set");
                NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView");
            }
        }

        public bool ChronicleMode { get { return Main.InChronicleMode; } }
        public bool NotChronicleMode { get { return !ChronicleMode; } }

        #region Nav Commands

        /// <summary>
        /// Each getter builds a new command object, and its can-execute predicate is answered from
        /// HasRightsFor.
        /// </summary>
        public ICommand GoOrdersCommand { get { return new ViewModel.DelegateCommand(GoOrders, () => HasRightsFor(RightConstants.GoOrders)); } }
        public ICommand GoSearchCommand { get { return new ViewModel.DelegateCommand(GoSearch, () => HasRightsFor(RightConstants.GoSearch)); } }
        public ICommand GoReportsCommand { get { return new ViewModel.DelegateCommand(GoReports, () => HasRightsFor(RightConstants.GoReports)); } }
        public ICommand GoAdministrationCommand { get { return new ViewModel.DelegateCommand(GoAdministration, () => HasRightsFor(RightConstants.GoAdministration)); } }
        public ICommand GoExportCommand { get { return new ViewModel.DelegateCommand(GoExport, () => HasRightsFor(RightConstants.GoExport)); } }
        public ICommand GoFinanceCommand { get { return new ViewModel.DelegateCommand(GoFinance, () => HasRightsFor(RightConstants.GoFinance)); } }
        /// <summary>
        /// The load test and exit commands carry no rights check and can always execute.
        /// </summary>
        public ICommand GoLoadTestCommand { get { return new ViewModel.SimpleDelegateCommand(GoLoadTest); } }
        public ICommand GoExitCommand { get { return new ViewModel.SimpleDelegateCommand(GoExit); } }
        public ICommand GoProcessCommand { get { return new ViewModel.DelegateCommand(GoProcess, () => HasRightsFor(RightConstants.GoProcess)); } }
        public ICommand GoPreferencesCommand { get { return new ViewModel.DelegateCommand(GoPreferences, () => HasRightsFor(RightConstants.GoPreferences)); } }

        /// <summary>
        /// Returns true in design mode so every command looks enabled in the designer.
        /// </summary>
        private bool HasRightsFor(RightConstants right)
        {
            if (NavigationController.IsInDesignMode)
            {
                return true;
            }
            else
            {
                // For example, the first GoOrders check stores Main's answer under
                // RightConstants.GoOrders, and later checks read that stored value even if the
                // user's rights change.
                if (!_rights.ContainsKey(right))
                    _rights[right] = Main.DoesHavePermission(right);
                return _rights[right];
            }
        }

        public void GoOrders() { NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.OrdersStartView"); }
        public void GoSearch()
        {
            // With an external (ShowCase) document search set up, the user picks which documents to search.
            if (!string.IsNullOrWhiteSpace(Main.Instance().GetSettingValue.ExternalDocumentSearchSettings))
            {
                var selection = new Views.Search.SearchDocumentSelectionWindow { Owner = MainWindow.GetInstance() };
                // ShowDialog returns a nullable bool, so a cancelled or closed selection dialog
                // ends here without navigating.
                if (selection.ShowDialog() != true) return;
                // Any other selection falls through to the normal search view.
                if (selection.DocumentType == Views.Search.SearchDocumentType.ShowCase)
                {
                    new Views.Search.ShowCaseSearchWindow { Owner = MainWindow.GetInstance() }.Show();
                    return;
                }
            }
            NavigationController.NavigateToView(NavigationController.Workspace.Search, "Landmark.Wpf.Client.Views.SearchView");

        }
        public void GoReports() { NavigationController.NavigateToView(NavigationController.Workspace.Reports, "Landmark.Wpf.Client.Views.ReportsView"); }
        public void GoAdministration() { NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.AdministrationView"); }
        public void GoExport() { NavigationController.NavigateToView(NavigationController.Workspace.ExportData, "Landmark.Wpf.Client.Views.ExportView"); }
        public void GoFinance() { NavigationController.NavigateToView(NavigationController.Workspace.Finance, "Landmark.Wpf.Client.Views.FinanceView"); }
        public void GoLoadTest() { NavigationController.NavigateToView(NavigationController.Workspace.LoadTests, "Landmark.Wpf.Client.Views.LoadTests.LoadTestsView"); }
        public void GoExit() { NavigationController.NavigateToView(NavigationController.Workspace.Exit, "Landmark.Wpf.Client.Views.ExitView"); }
        public void GoProcess() { NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView"); }
        public void GoPreferences() { NavigationController.NavigateToView(NavigationController.Workspace.Preferences, "Landmark.Wpf.Client.Views.PreferencesView"); }

        #endregion Nav Commands

        #region View User Metrics Commands
        public ICommand ShowUserMetricsViewCommand { get { return new ViewModel.DelegateCommand(ShowUserMetricsView); } }

        public void ShowUserMetricsView()
        {
			// Checks the permission for the logged-in user first, and only asks for an override
			// when that check fails.
			if (!Main.DoesHavePermission(RightConstants.ViewUserMetrics.ToString(), Main.Instance().CurrentLoggedInUserID()))
			{
				// If the override is refused, no window opens.
				if (!ViewModelOverride.GetOverride("View User Metrics", RightConstants.ViewUserMetrics.ToString(), 0L, 0L)) return;
			}

			// A closed or hidden window is replaced with a new one, centred on the main window.
			if (_userMetricsView == null || !_userMetricsView.IsVisible)
            {
                _userMetricsView = new UserMetricsView();
                _userMetricsView.Owner = MainWindow.GetInstance();
                _userMetricsView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            _userMetricsView.Show();
        }
        #endregion
        #region View Bin Commands
        public ICommand ShowBinViewCommand { get { return new ViewModel.DelegateCommand(ShowBinView); } }

        public void ShowBinView()
        {
            if (_binView == null || !_binView.IsVisible)
            {
                _binView = new BinView();
                _binView.Owner = MainWindow.GetInstance();

                _binView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            _binView.Show();
        }
        #endregion

        #region View Dashboard Commands
        public ICommand ShowDashboardCommand { get { return new ViewModel.DelegateCommand(ShowDashboard); } }

        /// <summary>
        /// Refreshes the values before showing, so reopening the dashboard starts a new background
        /// query.
        /// </summary>
        public void ShowDashboard()
        {
            UpdateDashboard();

            if (_dash == null || !_dash.IsVisible)
            {
                _dash = new DashBoardView();
                _dash.Owner = MainWindow.GetInstance();

                _dash.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            _dash.Show();
        }
        #endregion

        /// <summary>
        /// Created once and cached, unlike the navigation commands, which are rebuilt on each
        /// access.
        /// </summary>
        public ICommand UpdateDashboardCommand { get { if (_updateDashboardCommand == null) { _updateDashboardCommand = new ViewModel.SimpleDelegateCommand(UpdateDashboard); } return _updateDashboardCommand; } }

        /// <summary>
        /// Sets every existing item to "..." first, so the UI shows a pending state while the query
        /// runs off the UI thread.
        /// </summary>
        public void UpdateDashboard() {

            //attempting to clear old values so that we can run dashboard refresh on a background thread
            if (DashboardItems.Count > 0)
            {
                for (int c = 0; c < DashboardItems.Count; c++)
                {
                    DashboardItems[c].Value = "...";
                }
            }

            // Returns at once; the values arrive later from the worker thread.
            DispatchAction(() => UpdateDashboardValues());
            
        }

        public ObservableCollection<DashboardItem> DashboardItems
        {
            get
            {
                // Created on first read, so callers never see null before the first refresh.
                if (_dashboardItems == null) { _dashboardItems = new ObservableCollection<DashboardItem>(); }
                return _dashboardItems;
            }
            set
            {
                _dashboardItems = value;
                RaisePropertyChanged(() => DashboardItems);
            }
        }
        /// <summary>
        /// This and the next property are complementary, so exactly one of the two bin links is
        /// visible for the centralized workflow setting.
        /// </summary>
        public Visibility ShowBinDashboardLink
        {
            get { return Main.Instance().GetSettingValue.GetCentralizedWorkflow() ? Visibility.Visible : Visibility.Collapsed; }
        }
        public Visibility DoNotShowBinDashboardLink
        {
            get { return !Main.Instance().GetSettingValue.GetCentralizedWorkflow() ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Runs on the background worker, queries the dashboard report and either rebuilds or
        /// updates the item list.
        /// </summary>
        public void UpdateDashboardValues()
        {
            // The lock wraps the whole try/catch, so overlapping refreshes run one after another
            // instead of editing the list together.
            lock (_dashboardLock)
            try
            {
                Main.LogInfo("Client UpdateDashboard - Begin");
                if (_dashBoardQuery == null)
                {
                    // Picks the first query whose ProgramControl equals "dashboard" after trimming
                    // and lowercasing; a null ProgramControl is compared as an empty string.
                    _dashBoardQuery = Main.Instance().QueryService.GetAllQueries().Where(x => (x.ProgramControl ?? "").ToLower().Trim() == "dashboard").FirstOrDefault();
                }

                var dt = Main.Instance().GetReportDataTableAsDT(_dashBoardQuery, null, true);
                Main.LogInfo("Client UpdateDashboard - End");

                //this indicates a new dashboard configuration, clear out the dashboard, this will require setting the initial dashboard items on a dispatch thread...
                if (dt != null && dt.Columns.Count != _backupCols.Count) _backupCols.Clear();

                // A changed query text also clears the saved columns, along with a changed column
                // count above.
                if (_dashSQL != _dashBoardQuery.QueryText) _backupCols.Clear();
                _dashSQL = _dashBoardQuery.QueryText;

                // For example, a first run with three columns adds three items; a later run with
                // the same text and three columns only rewrites their values, while a fourth
                // column forces a full rebuild.
                var firstTime = _backupCols.Count <= 0;

                // Dispatcher.Invoke is synchronous, so the clear completes before any item is
                // added.
                if (firstTime) App.Current.Dispatcher.Invoke(() => { DashboardItems.Clear(); });

                // Only a result with exactly one row fills the items. On a first run with no rows,
                // the list stays empty and so does _backupCols, so the next refresh rebuilds
                // again.
                if (dt != null && dt.Rows != null && dt.Rows.Count == 1)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (firstTime)
                        {
                            _backupCols.Add(dt.Columns[i].ToString());
                            // Because Invoke blocks until the UI thread finishes, the lambda reads
                            // the current value of i before the loop moves on.
                            App.Current.Dispatcher.Invoke(() =>
                                {
                                    DashboardItems.Add(new DashboardItem()
                                    {
                                        Description = dt.Columns[i].ToString(),
                                        Value = dt.Rows[0][i].ToString()
                                    });
                                });
                        }
                        else
                        {
                            // Relies on the item order matching the column order recorded when the
                            // layout was built.
                            DashboardItems[i].Value = dt.Rows[0][i].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, each item recorded by the last build shows "X" instead of a
                // value, and errors while marking them are ignored.
                Main.LogInfo($"Dashboard Exception: {ex.ToString()}");
                try
                {
                    if (_backupCols.Count > 0)
                    {
                        for (int i = 0; i < _backupCols.Count; i++)
                        {
                            App.Current.Dispatcher.Invoke(() =>
                            {
                                DashboardItems[i].Value = "X";
                            });
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the action on a BackgroundWorker thread. The rethrow lets the worker record the
        /// exception as its completion error, but UpdateDashboardValues catches its own exceptions
        /// before that.
        /// </summary>
        private void DispatchAction(Action action)
            {
                var worker = new BackgroundWorker();
               worker.DoWork += (sender, e) => 
                    {
                        try
                        {
                            action();
                        
                        }
                        catch { throw; }
                        finally
                        {
                        }
                   };
                    worker.RunWorkerAsync();
            }

        /// <summary>
        /// Blocks the caller until the action has run on the application's UI thread.
        /// </summary>
        private void DispatcherInvoke(Action action)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() => { action(); });
            }
        
       
    }

    /// <summary>
    /// The converter parameter holds two opacities as "disabled|enabled". For example, "0.4|1"
    /// gives 1.0 for true and 0.4 for false.
    /// </summary>
    public class IsEnabledToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isEnabled = System.Convert.ToBoolean(value);
            var opacityTrueFalse = System.Convert.ToString(parameter).Split('|');
            return System.Convert.ToDouble(isEnabled ? opacityTrueFalse[1] : opacityTrueFalse[0]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; converting back is not supported.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Raises PropertyChanged on every set, even when the value is unchanged, so each dashboard
    /// refresh re-notifies its bindings.
    /// </summary>
    public class DashboardItem : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private string _description;
        private string _value;

        public string Description { get { return _description; } set { _description = value; if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Description")); } }
        public string Value { get { return _value; } set { _value = value; if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Value")); } }
       
    }
}
