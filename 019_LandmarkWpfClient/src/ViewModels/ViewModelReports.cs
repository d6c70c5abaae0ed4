/*
 * Drives the reports screen. It loads every query from the query service and groups them by their
 * normalized group name, with a Favorites group first that is filled from stored preferences.
 * Ticking or clearing a report flows through each UserReport's PropertyChanged into
 * SelectedReports, which in turn rebuilds the shared CommonParameters and the ParametersAreSet
 * flag. Presenting, exporting, emailing and printing all build a viewer through
 * ReportViewerGenerator and place it in ReportViewerContent. Status and error text go through
 * ShowMessagePanel, which swaps that same content slot to a panel of text blocks, so messages and
 * reports replace each other in one place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Xps.Serialization;

using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Services.Container;

using CrystalDecisions.CrystalReports.Engine;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data.SqlClient;

using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelReports : ViewModelBase , IReportViewModel
    {
        /// <summary>
        /// Holds the favorite query ids. The QueryGroups getter loads it once while building the
        /// groups, and each add or remove of a favorite is followed at once by Save.
        /// </summary>
        private readonly ReportFavoritesStorageManager reportFavoritesStorageManager = new ReportFavoritesStorageManager();

        /// <summary>
        /// Sets up the commands, the initial status text and the default tab flags. The command
        /// fields are filled only outside design mode.
        /// </summary>
        public ViewModelReports()
            : base(false)
        {
            // In the designer the five command fields stay null, so the command properties bound
            // to them return null there.
            if (!NavigationController.IsInDesignMode)
            {
                _parameterRowEditComplete = new Telerik.Windows.Controls.DelegateCommand(ParameterRowEditCompleteCommand);
                _printReports = new DelegateCommand(() => PrintReports());
                _previewReports = new DelegateCommand(() => PreviewReports());
                _promoteParameters = new DelegateCommand(() => PromoteCommonParametersToAllParameters());
                _refreshReport = new DelegateCommand(() => RefreshReport());
            }

            // The initial status text only reaches the screen once ShowMessagePanel copies it into
            // ReportStatusBlock.
            ReportStatusText = "Preparing Report...";
            ProblemText = string.Empty;

            ReportsTabSelected = true;
            SubReportsTabSelected = true;

            // Force the 2 left menu report navigation tabs (Generate Reports and My Favorites) to be automatically selected.
            // This fixes a bug where, despite those tabs being set to be selected by default,
            // the view was not displaying them until the user manually clicked each of them individually.
            RaisePropertyChanged(() => ReportsTabSelected);
            RaisePropertyChanged(() => SubReportsTabSelected);
            try
            {
                // Moves focus to the Clear button after a 600 ms delay. Any exception thrown while
                // this call runs is swallowed, so the constructor still completes if the view
                // lookup fails.
                UIHelper.SetTimeout(600, () => ReportsView.Getinstance().btnClear.Focus());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pairs with UnSubscribeToEvents. Both register the same RefreshReports method, so the
        /// second call removes the subscription that the first one added.
        /// </summary>
        public void SubscribeToEvents()
        {
            GetEvent<Events.RefreshReports>().Subscribe(RefreshReports);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<Events.RefreshReports>().Unsubscribe(RefreshReports);
        }

        /// <summary>
        /// Resolves a Prism event through the base class's EventAggregator. The new() constraint
        /// matches the aggregator's own requirement.
        /// </summary>
        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        /// <summary>
        /// Resolves a service from the shared ServiceContainer instance.
        /// </summary>
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// The bool payload is ignored. The _Querys field is cleared first, so that when the
        /// QueryGroups setter raises its change and a binding reads QueryGroups again, the rebuild
        /// goes through Querys and fetches a fresh list from the query service.
        /// </summary>
        private void RefreshReports(bool value)
        {
            _Querys = null;
            QueryGroups = null;
        }

        #region Utility Commands

        public ICommand GoHomeCommand
        {
            // A new command object is created on every read of this property.
            get { return new SimpleDelegateCommand(GoHome); }
        }

        public void GoHome()
        {
            Main.LogInfo("GoHome");
            // Logs the action and navigates the Home workspace to the home view by its type name.
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        #endregion

        #region TopNavigationTabs

        public bool ReportsTabSelected { get; set; }
        public bool QListTabSelected { get; set; }
        public bool DashboardTabSelected { get; set; }

        int _selIndex = 0;
        /// <summary>
        /// Stores the index and sets exactly one of the three tab flags for 0, 1 or 2. Any other
        /// value leaves the flags as they were, but all three notifications are still raised. The
        /// setter does not raise its own change, so the Select* methods below raise it afterwards.
        /// </summary>
        public int TopNavigationTabIndex
        {
            get { return _selIndex; }
            set
            {
                _selIndex = value;
                switch (_selIndex)
                {
                    case 0:
                        {
                            ReportsTabSelected = true;
                            QListTabSelected = false;
                            DashboardTabSelected = false;
                            break;
                        }
                    case 1:
                        {
                            ReportsTabSelected = false;
                            QListTabSelected = true;
                            DashboardTabSelected = false;
                            break;
                        }
                    case 2:
                        {
                            ReportsTabSelected = false;
                            QListTabSelected = false;
                            DashboardTabSelected = true;
                            break;
                        }
                }
                RaisePropertyChanged(() => ReportsTabSelected);
                RaisePropertyChanged(() => QListTabSelected);
                RaisePropertyChanged(() => DashboardTabSelected);
            }
        }

        public ICommand SelectReportsTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectReportsTab);
            }
        }

        public void SelectReportsTab()
        {
            // Sets the index through the setter, which updates the flags, and then notifies
            // bindings of the index itself.
            TopNavigationTabIndex = 0;
            RaisePropertyChanged(() => TopNavigationTabIndex);
        }

        public ICommand SelectQListTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectQListTab);
            }
        }

        public void SelectQListTab()
        {
            TopNavigationTabIndex = 1;
            RaisePropertyChanged(() => TopNavigationTabIndex);
        }

        public ICommand SelectDashboardTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectDashboardTab);
            }
        }

        public void SelectDashboardTab()
        {
            TopNavigationTabIndex = 2;
            RaisePropertyChanged(() => TopNavigationTabIndex);
        }

        #endregion

        /// <summary>
        /// Backing field for the lazily created OpenOrderCommand. It is declared here, apart from
        /// its property.
        /// </summary>
        ICommand _openOrderCommand = null;
        public ICommand ResetParametersCommand
        {
            get { return new SimpleDelegateCommand(ResetParameters); }
        }

        public ICommand SelectAllCommand
        {
            // Both commands call SetAll, which only reaches groups whose HasAccessVisibility is
            // Visible.
            get { return new SimpleDelegateCommand(() => SetAll(true)); }
        }

        public ICommand ClearAllCommand
        {
            get { return new SimpleDelegateCommand(() => SetAll(false)); }
        }

        /// <summary>
        /// Clears only the values held in CommonParameters. Parameters that belong to the
        /// individual selected queries are not touched here.
        /// </summary>
        private void ResetParameters()
        {
            foreach (var item in CommonParameters)
            {
                item.ParamValue = null;
            }
        }

        #region ReportingSubTabs

        public bool SubReportsTabSelected { get; set; }
        public bool SubParamsTabSelected { get; set; }
        public bool SubPreviewTabSelected { get; set; }

        int _selReportTabIndex = 0;
        /// <summary>
        /// Works like TopNavigationTabIndex for the three report sub-tabs. 0 is the report list, 1
        /// is parameters and 2 is preview, and values outside 0 to 2 leave the flags unchanged.
        /// </summary>
        public int ReportTabNavigationTabIndex
        {
            get { return _selReportTabIndex; }
            set
            {
                _selReportTabIndex = value;
                switch (_selReportTabIndex)
                {
                    case 0:
                        {
                            SubReportsTabSelected = true;
                            SubParamsTabSelected = false;
                            SubPreviewTabSelected = false;
                            break;
                        }
                    case 1:
                        {
                            SubReportsTabSelected = false;
                            SubParamsTabSelected = true;
                            SubPreviewTabSelected = false;
                            break;
                        }
                    case 2:
                        {
                            SubReportsTabSelected = false;
                            SubParamsTabSelected = false;
                            SubPreviewTabSelected = true;
                            break;
                        }
                }
                RaisePropertyChanged(() => SubReportsTabSelected);
                RaisePropertyChanged(() => SubParamsTabSelected);
                RaisePropertyChanged(() => SubPreviewTabSelected);
            }
        }

        public ICommand SelectSubReportsTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectSubReportsTab);
            }
        }

        public void SelectSubReportsTab()
        {
            ReportTabNavigationTabIndex = 0;
            RaisePropertyChanged(() => ReportTabNavigationTabIndex);
        }

        public ICommand SelectSubParamsTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectSubParamsTab);
            }
        }

        /// <summary>
        /// LoadLocationParams runs between setting the index and raising its change, so empty
        /// Location parameters are filled before the parameters tab is announced to bindings.
        /// </summary>
        public void SelectSubParamsTab()
        {
            ReportTabNavigationTabIndex = 1;
            LoadLocationParams();
            RaisePropertyChanged(() => ReportTabNavigationTabIndex);
        }

        public ICommand SelectSubPreviewTabCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectSubPreviewTab);
            }
        }

        public void SelectSubPreviewTab()
        {
            // Callers that present a report choose this tab before setting SelectedReport, so the
            // preview tab is active while the report is being generated.
            ReportTabNavigationTabIndex = 2;
            RaisePropertyChanged(() => ReportTabNavigationTabIndex);
        }

        #endregion
        #region OpenOrder
        public ICommand OpenOrderCommand
        {
            get
            {
                // Unlike the other command properties, this one is created once and then cached in
                // _openOrderCommand.
                if (_openOrderCommand == null)
                    _openOrderCommand = new DelegateCommand(OpenOrder);
                    return _openOrderCommand;
            }
        }

        public void OpenOrder()
        {
            // Passes "openorder" and "open" to adr.Show with no third argument.
            adr.Show("openorder", "open", null);
        }
        #endregion

        #region commands

        /// <summary>
        /// Uses the Telerik DelegateCommand because the row-edit handler receives the edited row as
        /// its command parameter.
        /// </summary>
        private readonly Telerik.Windows.Controls.DelegateCommand _parameterRowEditComplete;
        public ICommand ParameterRowEditComplete
        {
            get { return _parameterRowEditComplete; }
        }

        private ICommand _printReports;
        public ICommand PrintReportsCommand 
        {
            get { return _printReports; }
        }

        private ICommand _previewReports;
        public ICommand PreviewReportsdCommand
        {
            get { return _previewReports; }
        }

        private ICommand _promoteParameters;
        public ICommand PromoteCommonParameters
        {
            get { return _promoteParameters; }
        }

        private ICommand _refreshReport;
        public ICommand RefreshReportCommand 
        {
            get { return _refreshReport; }
        }
        #endregion

        ObservableCollection<Query> _Querys;
        /// <summary>
        /// Loads all queries from QueryService once and keeps them. Setting _Querys to null, as
        /// RefreshReports does, makes the next read fetch them again.
        /// </summary>
        public ObservableCollection<Query> Querys
        {
            get
            {
                if (_Querys == null)
                {
                    _Querys = new ObservableCollection<Query>(Main.Instance().QueryService.GetAllQueries());
                }
                return _Querys;
            }
            set
            {
                _Querys = value;
                RaisePropertyChanged(() => Querys);
            }
        }

        private object _reportViewerContent;
        bool _refreshing = false;
        /// <summary>
        /// The _refreshing flag makes a call that arrives while a refresh is already running return
        /// at once. The selected query's ReportData is cleared before it is presented again.
        /// </summary>
        public void RefreshReport() 
        {
            if (_refreshing) return;
            try
            {
                _refreshing = true;
                if (SelectedReport != null)
                {
                    SelectedReport.ReportData = null;
                    PresentReport();
                }
            }
            finally
            {
                // Clearing the flag in finally keeps refresh usable after PresentReport throws.
                _refreshing = false;
            }
        }

        #region Main Properties

        QueryGroup _currentQueryGroup = null;
        public QueryGroup CurrentQueryGroup
        {
            get { return _currentQueryGroup; }
            set
            {
                _currentQueryGroup = value;
                RaisePropertyChanged("CurrentQueryGroup");
            }
        }

        UserReport _currentUserReport = null;
        public UserReport CurrentUserReport
        {
            get { return _currentUserReport; }
            set
            {
                _currentUserReport = value;
                RaisePropertyChanged("CurrentUserReport");
            }
        }

        ObservableCollection<QueryGroup> _queryGroups = null;
        public ObservableCollection<QueryGroup> QueryGroups
        {
            // Built only when the field is null. Setting QueryGroups to null makes the next read
            // rebuild every group, including Favorites.
            get
            {
                if (_queryGroups == null)
                {
                    // Load user's favorites stored in user prefs
                    reportFavoritesStorageManager.Load();

                    // The field is assigned before any UserReport is created, because
                    // AddToFavorites looks up the Favorites group through _queryGroups during this
                    // same build.
                    _queryGroups = new ObservableCollection<QueryGroup>();
                    // The Favorites group is always index 0. It starts empty and is filled by the
                    // second pass.
                    _queryGroups.Add(new FavoriteQueryGroup());

                    UserReport inner = null;
                    String lastGroup = String.Empty;
                    QueryGroup qg = null;
                    bool first = true;
                    // Queries are sorted by raw group name and then by Code. A new group starts
                    // only when the normalized name differs from the previous report's, so
                    // consecutive names that differ only in case or surrounding spaces merge. For
                    // example, " sales" followed by "Sales" both become "SALES" and land in one
                    // group.
                    foreach (Query query in Querys.OrderBy(x => x.QueryGroup).ThenBy(x => x.Code))
                    {
                        // Add any query group we come across
                        inner = new UserReport(query, AddToFavorites);
                        // This handler ties each report's Selected property to SelectedReports
                        // through HandleReportChanged.
                        inner.PropertyChanged += new PropertyChangedEventHandler(HandleReportChanged);

                        // The first flag makes sure the first query opens a group even when its
                        // normalized name is empty and so equals the initial lastGroup.
                        if (first ||  lastGroup != inner.QueryGroup.NullSafeTrim().ToUpper())
                        {
                            first = false;
                            lastGroup = inner.QueryGroup.NullSafeTrim().ToUpper();
                            qg = new QueryGroup(lastGroup);
                            _queryGroups.Add(qg);
                        }

                        // Put the report into the current query group
                        qg.Reports.Add(inner);
                    }


                    // Iterate through the list of selected report
                    // and add them to the Favorites and Query Group
                    foreach (QueryGroup outer in _queryGroups)
                    {
                        foreach (UserReport internalReport in outer.Reports)
                        {
                            // Each report whose QueryID is stored as a favorite is also placed in
                            // Favorites. The same UserReport object then appears in both its own
                            // group and the Favorites group.
                            if (reportFavoritesStorageManager.QueryIds.Contains(internalReport.QueryID))
                            {
                                AddToFavorites(internalReport);
                            }
                        }
                    }

                    inner = null;
                    qg = null;
                }
                return _queryGroups;
            }
            set
            {
                _queryGroups = value;
                RaisePropertyChanged(() => QueryGroups);
            }
        }

        /// <summary>
        /// Adds a report to the Favorites group and stores its id. Nothing happens if there is no
        /// Favorites group or if a report with the same Query reference is already there. The
        /// handler registered here lets the report remove itself from Favorites and from storage
        /// later.
        /// </summary>
        private void AddToFavorites(UserReport userReport)
        {
            QueryGroup favoritesGroup = _queryGroups.FirstOrDefault(x => x is FavoriteQueryGroup);

            if (favoritesGroup == null) return;

            bool exists = favoritesGroup.Reports.Any(x => x.Query == userReport.Query);

            if (!exists)
            {
                bool existsWithCode = favoritesGroup.Reports.Any(x => x.Query == userReport.Query);

                if (!existsWithCode)
                {
                    // The handler is declared as null first so that the lambda can refer to itself
                    // and unsubscribe when it runs, which makes each registration fire at most
                    // once.
                    Action<UserReport> removeHandler = null;
                    removeHandler = (favoritesUserReport) =>
                    {
                        // de-register from the handler

                        favoritesUserReport.RemoveRequested -= removeHandler;
                        favoritesGroup.Reports.Remove(favoritesUserReport);
                        // Uses the captured userReport's id, which is the report this handler was
                        // registered for.
                        reportFavoritesStorageManager.RemoveReport(userReport.QueryID);
                        reportFavoritesStorageManager.Save();
                    };
                    userReport.RemoveRequested += removeHandler;
                    favoritesGroup.Reports.Add(userReport);

                    // save favorite
                    reportFavoritesStorageManager.AddReport(userReport.QueryID);
                    reportFavoritesStorageManager.Save();
                }
            }
        }
        #endregion

        public ICommand ExportCommand 
        {
            get
            {
                // A new command wrapping ExportReportAsText is created on each read.
                // EmailReportCommand below works the same way.
                return new DelegateCommand(ExportReportAsText);
            }
        }

        public ICommand EmailReportCommand
        {
            get
            {
                return new DelegateCommand(EmailReport);
            }
        }

        #region Report Selection

        /// <summary>
        /// Selects or clears every report in the visible groups. Groups whose HasAccessVisibility
        /// is not Visible keep their current selection.
        /// </summary>
        public void SetAll(bool value)
        {
            foreach (var group in QueryGroups.Where(t => t.HasAccessVisibility == Visibility.Visible))
            {
                group.SetAll(value);
            }
        }

        /// <summary>
        /// Only changes to the Selected property are acted on. Every other property change on a
        /// UserReport is ignored.
        /// </summary>
        private void HandleReportChanged(object sender, PropertyChangedEventArgs e)
        {
            UserReport report = sender as UserReport;
            if (sender != null && e.PropertyName == "Selected")
            {
                AddOrRemoveSelectedReport(report);
            }
        }

        #endregion

        /// <summary>
        /// Only the "SelectTheseReportsAndPresentInPreviewTab" name with a List&lt;Query&gt; value
        /// does anything. FocusRightControl runs for every call, whatever the name.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            if (name == "SelectTheseReportsAndPresentInPreviewTab" && value is List<Query>)
            {
                SelectTheseReportsAndPresentInPreviewTab(value as List<Query>);
            }

            FocusRightControl();
        }

        /// <summary>
        /// Chooses a button to focus from the view's current tab: Clear for 0, Pass To All for 1
        /// and Refresh for 2. Each focus call is delayed 600 ms, other indices do nothing, and
        /// exceptions are swallowed.
        /// </summary>
        public void FocusRightControl()
        {
            try
            {
                switch (ReportsView.Getinstance().ReportsTabControl.SelectedIndex)
                {
                    case 0:
                        {
                            UIHelper.SetTimeout(600, () => ReportsView.Getinstance().btnClear.Focus());
                            break;
                        }
                    case 1:
                        {
                            UIHelper.SetTimeout(600, () => ReportsView.Getinstance().btnPassToAll.Focus());
                            break;
                        }
                    case 2:
                        {
                            UIHelper.SetTimeout(600, () => ReportsView.Getinstance().btnRefresh.Focus());
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        List<Query> SelectTheseReportsAndPresentInPreviewTabList { get; set; }

        bool _RunSelectTheseReportsAndPresentInPreviewTab;
        /// <summary>
        /// A plain flag. Setting it raises no property change.
        /// </summary>
        public bool RunSelectTheseReportsAndPresentInPreviewTab
        {
            get
            {
                return _RunSelectTheseReportsAndPresentInPreviewTab;
            }

            set
            {
                _RunSelectTheseReportsAndPresentInPreviewTab = value;
            }
        }

        /// <summary>
        /// Replaces the current selection with the given queries, copies their parameter values
        /// onto the matching selected queries and opens the preview on the first one. It uses three
        /// passes: clear, select by id, then copy values.
        /// </summary>
        public void SelectTheseReportsAndPresentInPreviewTab(List<Query> QuerysWithParametersPopulated)
        {
            // unselect everything first
            foreach (QueryGroup qg in QueryGroups)
            {
                foreach (UserReport ur in qg.Reports)
                {
                    // When a UserReport raises PropertyChanged for Selected, HandleReportChanged
                    // removes its query from SelectedReports, so this pass empties the selection
                    // before the new one is built.
                    ur.Selected = false;
                }
            }
            //mark the ones that are selected
            foreach (QueryGroup qg in QueryGroups)
            {
                foreach (UserReport ur in qg.Reports)
                {
                    foreach (Query q in QuerysWithParametersPopulated)
                    {
                        // QueryID is a string and is parsed as an int, so a non-numeric id makes
                        // int.Parse throw FormatException.
                        if (q.Id == int.Parse(ur.QueryID))
                        {
                            ur.Selected = true;
                            break;
                        }
                    }
                }
            }

            // SelectedReports holds the Query instances from Querys, not the instances passed in,
            // so values are copied across by parameter Id. For example, if incoming query 12 has
            // parameter Id 3 set to "East", then selected query 12's parameter 3 becomes "East".
            // Parameters that have no matching Id keep their current value.
            foreach (Query q in SelectedReports)
            {
                foreach (Query reportq in QuerysWithParametersPopulated)
                    {
                    if (q.Id == reportq.Id)
                    {
                        // copy in the parameters
                        QueryParameter queryParam = null;
                        foreach (QueryParameter reportqp in q.QueryParameters)
                        {
                            queryParam = reportq.QueryParameters.Where(x => x.Id == reportqp.Id).FirstOrDefault();
                            if (queryParam != null) reportqp.ParamValue = queryParam.ParamValue;
                        }
                        break;
                    }
                }
            }
            // The tab is switched before SelectedReport is set, because that setter presents the
            // report at once.
            SelectSubPreviewTab();
            if (SelectedReports != null && SelectedReports.Count > 0)
            {
                SelectedReport = SelectedReports[0];
            }
        }

        /// <summary>
        /// Keeps SelectedReports, SelectedReportsWithParameters and CommonParameters in step with
        /// one report's Selected flag. Adding is skipped when the id is already selected, and
        /// removing is skipped when it is not, so duplicates are avoided. ParametersAreSet is
        /// recomputed at the end in both cases.
        /// </summary>
        private void AddOrRemoveSelectedReport(UserReport report)
        {
            int reportID = int.Parse(report.QueryID);
            if (report.Selected)
            {
                if (SelectedReports.Where(x => x.Id == reportID).Count() == 0)
                {
                    // The query is looked up in Querys by id, so the instance held in
                    // SelectedReports is the same object that Querys holds.
                    Query q = Querys.Where(x => x.Id == reportID).FirstOrDefault();
                    SelectedReports.Add(q);
                    // Recomputed from the whole selection after each add. The CommonParameters
                    // setter also loads combo data for every common parameter.
                    CommonParameters = Query.CommonParameters(SelectedReports);
                    foreach (QueryParameter qp in q.QueryParameters)
                    {
                        // A parameter with a ComboListValue has that text run as a query through
                        // GetReportDataTable. The resulting bytes are stored in ComboListData.
                        if (qp.ComboListValue != null && qp.ComboListValue.Length > 0)
                        {
                            List<byte> data;
                            Query sp = new Query();
                            sp.QueryText = qp.ComboListValue;
                            data = Main.Instance().QueryService.GetReportDataTable(sp).ToList<byte>();
                            qp.ComboListData = data;
                        }
                    }
                    if (q.QueryParameters.Count > 0)
                    {
                        SelectedReportsWithParameters.Add(q);
                    }
                }
            }
            else
            {
                if (SelectedReports.Where(x => x.Id == reportID).Count() > 0)
                {
                    Query q = Querys.Where(x => x.Id == reportID).FirstOrDefault();
                    // Remove finds the query by reference, which works because the same Querys
                    // instance was added on selection.
                    SelectedReports.Remove(q);
                    CommonParameters = Query.CommonParameters(SelectedReports);
                    if (q.QueryParameters.Count > 0)
                    {
                        SelectedReportsWithParameters.Remove(q);
                    }
                }
            }
            // String notifications are raised for both collections as well, for bindings that read
            // these properties again.
            RaisePropertyChanged("SelectedReports");
            RaisePropertyChanged("SelectedReportsWithParameters");
            // With nothing selected, this sets ParametersAreSet to true.
            DetermineIfParametersAreSet();
        }

        ObservableCollection<Query> _selectedReports = null;
        /// <summary>
        /// Created empty on first read, so callers can count or enumerate it without a null check.
        /// </summary>
        public ObservableCollection<Query> SelectedReports
        {
            get
            {
                if (_selectedReports == null)
                {
                    _selectedReports = new ObservableCollection<Query>();
                }

                return _selectedReports;
            }

            set
            {
                _selectedReports = value;
                RaisePropertyChanged("SelectedReports");
            }
        }

        ObservableCollection<Query> _selectedReportsWithParameters = null;
        public ObservableCollection<Query> SelectedReportsWithParameters
        {
            get
            {
                if (_selectedReportsWithParameters == null)
                {
                    _selectedReportsWithParameters = new ObservableCollection<Query>();
                }

                return _selectedReportsWithParameters;
            }

            set
            {
                _selectedReportsWithParameters = value;
                RaisePropertyChanged("SelectedReportsWithParameters");
            }
        }

        // common params :  the common parameters based on the intersection of parameter names of the currently selected reports.
        ObservableCollection<QueryParameter> _commonParameters = null;
        /// <summary>
        /// The setter keeps the same collection instance. It clears it and refills it from value,
        /// so bound views stay attached. A null value leaves the contents unchanged but still
        /// raises the change. Each item with a ComboListValue triggers a data query while it is
        /// added.
        /// </summary>
        public ObservableCollection<QueryParameter> CommonParameters
        {
            get
            {
                if (_commonParameters == null)
                {
                    _commonParameters = new ObservableCollection<QueryParameter>();
                }
                return _commonParameters;
            }
            set
            {
                if (_commonParameters == null)
                {
                    _commonParameters = new ObservableCollection<QueryParameter>();
                }
                if (value != null)
                {
                    _commonParameters.Clear();
                    foreach (QueryParameter q in value)
                    {
                        _commonParameters.Add(q);
                        if (q.ComboListValue != null && q.ComboListValue.Length > 0)
                        {
                            List<byte> data;
                            Query sp = new Query();
                            sp.QueryText = q.ComboListValue;
                            data = Main.Instance().QueryService.GetReportDataTable(sp).ToList<byte>();
                            q.ComboListData = data;
                        }
                    }
                }
                RaisePropertyChanged("CommonParameters");
            }
        }

        QueryParameter _currentParameter = null;
        /// <summary>
        /// The parameter row currently selected in the grid. Setting it raises its change.
        /// </summary>
        public QueryParameter CurrentParameter
        {
            get { return _currentParameter; }
            set
            {
                _currentParameter = value;
                RaisePropertyChanged(() => CurrentParameter);
            }
        }

        /// <summary>
        /// Runs when a grid row edit ends. It marks the edited parameter and recomputes whether
        /// every selected report has its parameters set.
        /// </summary>
        private void ParameterRowEditCompleteCommand(object parameter)
        {
            QueryParameter qp = parameter as QueryParameter;
            qp.IsEdited = true;
            
            DetermineIfParametersAreSet();
        }

        /// <summary>
        /// True only when every selected query reports ParametersAreSet. For example, with three
        /// reports selected and one unset, the result is false. The loop does not stop early.
        /// </summary>
        public void DetermineIfParametersAreSet()
        {
            bool allset = true;
            foreach(Query q in SelectedReports)
            {
                if (!q.ParametersAreSet)
                {
                    allset = false;
                }
            }
            ParametersAreSet = allset;
        }

        bool _parametersAreSet = false;
        /// <summary>
        /// Read by PreviewReports as a gate. Setting it raises a change so that bindings can react.
        /// </summary>
        public bool ParametersAreSet
        {
            get { return _parametersAreSet; }
            set
            {
                _parametersAreSet = value;
                RaisePropertyChanged("ParametersAreSet");
            }
        }

        /// <summary>
        /// Returns without any message when nothing is selected or when some parameters are unset.
        /// Otherwise it opens the preview on the first selected report.
        /// </summary>
        public void PreviewReports()
        {
            if (SelectedReports.Count == 0)
            {
                return;
            }
            else
            {
                if (!ParametersAreSet)
                {
                    return;
                }
                ShowReports();
            }
        }

        /// <summary>
        /// Opens the preview tab on the first selected report, which the SelectedReport setter presents.
        /// </summary>
        private void ShowReports()
        {
            SelectSubPreviewTab();
            SelectedReport = SelectedReports[0];
        }

        private Visibility _vis = Visibility.Visible;
        /// <summary>
        /// Hidden while printing runs and made visible again afterwards, and also by every
        /// ShowMessagePanel call.
        /// </summary>
        public Visibility ReportPresenterVisibility
        {
            get { return _vis; }
            set
            {
                _vis = value;
                RaisePropertyChanged(() => ReportPresenterVisibility);
            }
        }

        public ICommand PrintSelectedReportCommand
        {
            // A new command wrapping PrintReport is created on each read.
            get { return new DelegateCommand(PrintReport);}
        }

        /// <summary>
        /// Prints only SelectedReport. If no report has been presented yet it presents this one
        /// first. An empty printer name cancels without a message. The actual print runs in a
        /// BackgroundWorker, and the viewer work is sent back to the UI thread.
        /// </summary>
        public void PrintReport()
        {
            if (SelectedReport == null)
            {
                adr.Show("Select a Report to Print", "No Report Selected");
                return;
            }            
            
            // _atLeastOneReportWasLoaded becomes true only after a successful PresentReport, so a
            // failed presentation here leaves it false.
            if (!_atLeastOneReportWasLoaded) PresentReport();
            var printername = ViewModelSelectPrinter.GetPrinterName(PrinterTypes.report);
            if (printername.IsEmpty()) return;

            ReportStatusText = "Printing Report...";
            int retries = 0;
            ShowMessagePanel();
            // The single report is wrapped in a collection so that the worker uses the same loop
            // shape as PrintReports.
            ObservableCollection<Query> ReportsToPrint = new ObservableCollection<Query>();
            ReportsToPrint.Add(SelectedReport);

            BackgroundWorker bw = new BackgroundWorker();
            // DoWork runs on a pool thread. Dispatcher.Invoke blocks that thread until the
            // UI-thread action ends and rethrows any exception from it in DoWork.
            bw.DoWork += (sender,e) =>
                {
                    Services.Presentation_Services.Report_Viewer_Service.IReportViewer reportViewer = null;
                    Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator generator = null;

                    ReportPresenterVisibility = Visibility.Hidden;   // This is so the presenter does not show report that may not be printed if it is already visible.
                    foreach (Query q in ReportsToPrint)
                    {
                        if (q.ParametersAreSet)
                        {
                            // A query whose parameters are not all set is skipped without any
                            // message.
                            System.Windows.Application.Current.Dispatcher.Invoke(
                                new Action(
                                    () =>
                                        {
                                            // The retry count starts again for each report. Once
                                            // it passes 3, the wrapped exception leaves the
                                            // dispatcher call and ends the worker.
                                            retries = 0;
                                            while (true) // retry loop if the print fails it may be because the view is not loaded and initialized yet.  Just try again.
                                            {
                                                try
                                                {
                                                    generator = new Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator();
                                                    reportViewer = generator.GetReportView(q);
                                                    // Setting ReportViewerContent first runs
                                                    // TryDisposeContent on the content that was there
                                                    // before.
                                                    ReportViewerContent = reportViewer.ReportViewer;
                                                    reportViewer.Window = ReportViewerWindow;
                                                    reportViewer.PrintReport(printername, 1);
                                                }
                                                catch (Exception ex)
                                                {
                                                    retries++;
                                                    if (retries > 3) throw new Exception("Print Report Retry Failed: " + ex.Message, ex);
                                                    continue;
                                                }
                                                break;
                                            }
                                        }
                            ));
                        }
                    }
                    reportViewer = null;
                    generator = null;
                    // After printing, ShowMessagePanel swaps ReportViewerContent back to the
                    // message panel with an empty status line.
                    System.Windows.Application.Current.Dispatcher.Invoke(
                            new Action(() =>
                                    {
                                        ReportPresenterVisibility = Visibility.Visible;
                                        ReportStatusText = "";
                                        ShowMessagePanel();
                                    }
                                    )
                            ); // this is so the presenter will show if ReportPresenterVisibility was true before Print
                };
            // Raised once DoWork finishes. e.Error is null on success, so only a failure, such as
            // the retry exception, reaches the message panel.
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null) return;
                ReportStatusText = "There was a problem printing your report:";
                ProblemText = e.Error.Message;
                ShowMessagePanel();
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Invoking an empty delegate at Background priority makes the dispatcher first process
        /// pending work of higher priority, such as layout and rendering.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Set only by PresentReport's success path. No code in this class resets it.
        /// </summary>
        bool _atLeastOneReportWasLoaded = false;

        /// <summary>
        /// Prints every selected query whose parameters are set, using the same worker, retry and
        /// error flow as PrintReport.
        /// </summary>
        public void PrintReports()
        {
            if (!_atLeastOneReportWasLoaded) // reports may not be loaded, load from the database and give time to load criteria
            {
                // The wait only happens when reports are selected and SelectedReport is null or
                // not among them. For example, with ids {4, 7} selected, a SelectedReport with id
                // 9 triggers it, while one with id 7 does not.
                if (SelectedReports != null && SelectedReports.Count > 0 && (SelectedReport == null || !SelectedReports.Any(t => t.Id == SelectedReport.Id)))
                {
                    Stopwatch sw = new Stopwatch();

                    sw.Start();
                    // Keeps the dispatcher busy for one second before presenting.
                    while (sw.Elapsed < TimeSpan.FromSeconds(1))
                    {
                        DoEvents();
                    }
                    sw.Stop();

                    // Setting SelectedReport presents the first selected report right away.
                    SelectedReport = SelectedReports[0];

                    // Stopwatch.Start resumes without resetting, so the next loop runs until the
                    // total reaches 3 seconds, which is about 2 seconds after the first loop.
                    sw.Start();
                    while (sw.Elapsed < TimeSpan.FromSeconds(3))
                    {
                        DoEvents();
                    }           // wait 3 seconds for reports to load
                    sw.Stop();
                }
            }

            // An empty printer name returns before any status is shown or any worker starts.
            var printername = ViewModelSelectPrinter.GetPrinterName(PrinterTypes.report);
            if (printername.IsEmpty()) return;

            ReportStatusText = "Printing Reports...";
            int retries = 0;
            ShowMessagePanel();
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                Services.Presentation_Services.Report_Viewer_Service.IReportViewer reportViewer = null;
                Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator generator = null;

                ReportPresenterVisibility = Visibility.Hidden;   // This is so the presenter does not show report that may not be printed if it is already visible.
                // The worker reads SelectedReports while it runs, so changes to the selection made
                // during printing are seen by this loop.
                foreach (Query q in SelectedReports)
                {
                    if (q.ParametersAreSet)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(
                            new Action(
                                () =>
                                {
                                    // Each report may be tried up to four times: the first attempt
                                    // plus three retries. The fourth failure throws inside the
                                    // dispatcher call, which ends the worker, and the completion
                                    // handler then shows the error.
                                    retries = 0;
                                    while (true) // retry loop if the print fails it may be because the view is not loaded and initialized yet.  Just try again.
                                    {
                                        try
                                        {
                                            generator = new Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator();
                                            reportViewer = generator.GetReportView(q);
                                            ReportViewerContent = reportViewer.ReportViewer;
                                            reportViewer.Window = ReportViewerWindow;
                                            reportViewer.PrintReport(printername, 1);
                                        }
                                        catch (Exception ex)
                                        {
                                            retries++;
                                            if (retries > 3) throw new Exception("Print Report Retry Failed: " + ex.Message, ex);
                                            continue;
                                        }
                                        break;
                                    }

                                }
                    ));
                    }
                }
                reportViewer = null;
                generator = null;
                System.Windows.Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            ReportPresenterVisibility = Visibility.Visible;
                            ReportStatusText = "";
                            ShowMessagePanel();
                        }
                                )
                        ); // this is so the presenter will show if ReportPresenterVisibility was true before Print
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null) return;
                ReportStatusText = "There was a problem printing your reports:";
                ProblemText = e.Error.Message;
                ShowMessagePanel();
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Assigned to each viewer's Window after the viewer is generated, in the present, export,
        /// email and print paths.
        /// </summary>
        public Window ReportViewerWindow { get; set; }

        /// <summary>
        /// Pushes each common parameter's value into every selected query through
        /// SetParametersFromMatchingQueryParameter. That call decides which parameters match. The
        /// two string locals are not read.
        /// </summary>
        public void PromoteCommonParametersToAllParameters()
        {
            string allParameterValue = string.Empty;
            string allParameterText = string.Empty;
            foreach (QueryParameter cp in CommonParameters)
            {
                foreach (Query q in SelectedReports)
                {
                    q.SetParametersFromMatchingQueryParameter(cp);
                }
            }
        }

        Query _selectedReport = null;
        /// <summary>
        /// Every assignment presents the report at once, including null, which shows "Please select
        /// a report.". This setter raises no PropertyChanged.
        /// </summary>
        public Query SelectedReport
        {
            get { return _selectedReport; }
            set 
            { 
                _selectedReport = value;
                PresentReport();
            }
        }

        /// <summary>
        /// Fills Location parameters from the user's "Location" preference. Only a value equal to
        /// the empty string is filled, and the name is compared after trimming and lowercasing. For
        /// example, " LOCATION " with "" is filled, while a null value is left unchanged.
        /// </summary>
        private void LoadLocationParams()
        {
            foreach (Query q in SelectedReports)
            {
                foreach (QueryParameter qp in q.QueryParameters)
                {
                    if (qp.ParamValue == string.Empty && qp.Parameter.NullSafeTrimToLower() == "Location".NullSafeTrimToLower())
                    {
                        qp.ParamValue = Main.Instance().GetUserPreferenceValue.GetPreference("Location");
                    }
                }
            }
        }

        /// <summary>
        /// Presents the selected report and then offers to save it as text or CSV. Validation and
        /// errors follow the same path as PresentReport, with messages shown in the message panel.
        /// </summary>
        private void ExportReportAsText()
        {
            ReportStatusText = "Preparing Report...";
            ProblemText = "";
            ShowMessagePanel();

            // ParametersAreValid returns an empty string when everything is valid, and otherwise
            // returns the text shown as the problem.
            if (SelectedReport != null)
            {
                string parametersAreValid = SelectedReport.ParametersAreValid();
                if (parametersAreValid.Length == 0)
                {
                    try
                    {
                        var generator = new Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator();
                        var reportViewerControl = generator.GetReportView(SelectedReport);
                        // The generator reports some failures through its Error string rather than
                        // by throwing, so that string is checked before the viewer is used.
                        if (generator.Error.Length > 0)
                        {
                            ReportStatusText = "There was a problem preparing your report:";
                            ProblemText = generator.Error;
                            ShowMessagePanel();
                            return;
                        }
                        reportViewerControl.Window = null;
                        reportViewerControl.Window = ReportViewerWindow;
                        ReportViewerContent = reportViewerControl.ReportViewer;

                        System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                        dialog.Title = "Export Current Report As Text";
                        // A WinForms dialog is used, with two filter pairs: Text (*.txt) and CSV
                        // (*.csv).
                        dialog.Filter = "Text|*.txt|CSV|*.csv";

                        // If the dialog is cancelled, nothing is exported, but the viewer stays
                        // shown in ReportViewerContent.
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string path = dialog.FileName;
                           
                            reportViewerControl.ExportReport(path, SelectedReport.NoQuotesInExport);
                        }
                    }
                    catch (SqlException data)
                    {
                        ReportStatusText = "There was a sql exception while preparing your report:";
                        ProblemText = data.Message;
                        ShowMessagePanel();
                    }
                    catch (Exception data)
                    {
                        ReportStatusText = "There was a problem preparing your report:";
                        ProblemText = data.Message;
                        ShowMessagePanel();
                    }
                }
                else
                {
                    ReportStatusText = "Some parameter(s) are not valid:";
                    ProblemText = parametersAreValid;
                    ShowMessagePanel();
                }
            }
            else
            {
                ReportStatusText = "Please select a report.";
                ProblemText = string.Empty;
                ShowMessagePanel();
            }
        }

        /// <summary>
        /// Presents the selected report and hands it to the viewer's EMailReport, with the query
        /// Description and an empty second argument. Validation and errors follow the same path as
        /// export.
        /// </summary>
        private void EmailReport()
        {
            ReportStatusText = "Preparing Report...";
            ProblemText = "";
            ShowMessagePanel();
            if (SelectedReport != null)
            {
                string parametersAreValid = SelectedReport.ParametersAreValid();
                if (parametersAreValid.Length == 0)
                {
                    try
                    {
                        var generator = new Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator();
                        var reportViewerControl = generator.GetReportView(SelectedReport);
                        if (generator.Error.Length > 0)
                        {
                            ReportStatusText = "There was a problem preparing your report:";
                            ProblemText = generator.Error;
                            ShowMessagePanel();
                            return;
                        }
                        reportViewerControl.Window = null;
                        reportViewerControl.Window = ReportViewerWindow;
                        ReportViewerContent = reportViewerControl.ReportViewer;

                        reportViewerControl.EMailReport(SelectedReport.Description,"" );
                    }
                    catch (SqlException data)
                    {
                        ReportStatusText = "There was a sql exception while preparing your report:";
                        ProblemText = data.Message;
                        ShowMessagePanel();
                    }
                    catch (Exception data)
                    {
                        ReportStatusText = "There was a problem preparing your report:";
                        ProblemText = data.Message;
                        ShowMessagePanel();
                    }
                }
                else
                {
                    ReportStatusText = "Some parameter(s) are not valid:";
                    ProblemText = parametersAreValid;
                    ShowMessagePanel();
                }
            }
            else
            {
                ReportStatusText = "Please select a report.";
                ProblemText = string.Empty;
                ShowMessagePanel();
            }
        }

        /// <summary>
        /// Guards PresentReport against running again while a presentation is in progress.
        /// </summary>
        bool _presentingReport = false;
        /// <summary>
        /// Shows "Preparing Report..." first, validates the parameters, generates a viewer and puts
        /// it in ReportViewerContent. Each failure leaves its text in the message panel instead. A
        /// call made while one is already running returns at once, so a SelectedReport set during
        /// presentation is stored but not presented.
        /// </summary>
        private void PresentReport()
        {
            if (_presentingReport) return;
            try
            {
                _presentingReport = true;
                ReportStatusText = "Preparing Report...";
                ProblemText = "";
                // The message panel is shown before the slow generation starts, so the status
                // stays visible while the report is built.
                ShowMessagePanel();
                if (SelectedReport != null)
                {
                    string parametersAreValid = SelectedReport.ParametersAreValid();
                    if (parametersAreValid.Length == 0)
                    {
                        try
                        {
                            TraceLogging.LogInfo("--------------------------------------");
                            TraceLogging.LogInfo("ViewModelReports.PresentReport - Start");
                            var generator = new Services.Presentation_Services.Report_Viewer_Service.ReportViewerGenerator();
                            var reportViewerControl = generator.GetReportView(SelectedReport);
                            // A non-empty generator Error ends the method with that text shown.
                            // _atLeastOneReportWasLoaded is not set in that case.
                            if (generator.Error.Length > 0)
                            {
                                ReportStatusText = "There was a problem preparing your report:";
                                ProblemText = generator.Error;
                                ShowMessagePanel();
                                TraceLogging.LogInfo("ViewModelReports.PresentReport - Error: " + generator.Error);
                                TraceLogging.LogInfo("ViewModelReports.PresentReport - End");
                                return;
                            }
                            reportViewerControl.Window = null;
                            reportViewerControl.Window = ReportViewerWindow;
                            ReportViewerContent = reportViewerControl.ReportViewer;
                            TraceLogging.LogInfo("ViewModelReports.PresentReport - End");
                            TraceLogging.LogInfo("");
                            // Only this success path marks a report as loaded, which lets
                            // PrintReport and PrintReports skip their preloading.
                            _atLeastOneReportWasLoaded = true;
                        }
                        catch (SqlException data)
                        {
                            ReportStatusText = "There was a sql exception while preparing your report:";
                            ProblemText = data.Message;
                            ShowMessagePanel();
                        }
                        catch (Exception data)
                        {
                            ReportStatusText = "There was a problem preparing your report:";
                            ProblemText = data.Message;
                            ShowMessagePanel();
                        }
                    }
                    else
                    {
                        ReportStatusText = "Some parameter(s) are not valid:";
                        ProblemText = parametersAreValid;
                        ShowMessagePanel();
                    }
                }
                else
                {
                    ReportStatusText = "Please select a report.";
                    ProblemText = string.Empty;
                    ShowMessagePanel();
                }
            }
            finally
            {
                // The flag is cleared in finally, so an exception thrown from ShowMessagePanel
                // does not block later presentations.
                _presentingReport = false;
            }
        }

        StackPanel _messagePanel = null;
        /// <summary>
        /// Built once, holding the spacer, the status block and the problem block in that order.
        /// Assigning a new panel replaces the field, and the blocks are only added when the panel
        /// is built lazily.
        /// </summary>
        public StackPanel MessagePanel
        {
            get
            {
                if (_messagePanel == null)
                {
                    _messagePanel = new StackPanel();
                    _messagePanel.Children.Add(ReportSpacerBlock);
                    _messagePanel.Children.Add(ReportStatusBlock);
                    _messagePanel.Children.Add(ProblemBlock);
                }
                return _messagePanel;
            }
            set
            {
                _messagePanel = value;
            }
        }

        TextBlock _statusbox = null;
        /// <summary>
        /// A fixed 50-unit, white, centered block for ReportStatusText. Its setter ignores the
        /// assigned value.
        /// </summary>
        public TextBlock ReportStatusBlock 
        {
            get
            {
                if (_statusbox == null)
                {
                    _statusbox = new TextBlock();
                    _statusbox.TextAlignment = TextAlignment.Center;
                    _statusbox.HorizontalAlignment = HorizontalAlignment.Center;
                    _statusbox.VerticalAlignment = VerticalAlignment.Top;
                    _statusbox.FlowDirection = FlowDirection.LeftToRight;
                    _statusbox.TextWrapping = TextWrapping.Wrap;    
                    _statusbox.Foreground = (Brush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                    _statusbox.Height = 50;
                    _statusbox.FontSize = 14;
                    _statusbox.TextTrimming = TextTrimming.None;
                    _statusbox.LineHeight = 20;
                }
                return _statusbox;
            }
            set
            {
            }
        }

        TextBlock _spacerbox = null;
        /// <summary>
        /// A 200-unit empty block that pushes the message text down the panel. Its setter ignores
        /// the assigned value.
        /// </summary>
        public TextBlock ReportSpacerBlock 
        {
            get
            {
                if (_spacerbox == null)
                {
                    _spacerbox = new TextBlock();
                    _spacerbox.Height = 200;
                }
                return _spacerbox;
            }
            set
            {
            }
        }

        TextBlock _problembox = null;
        /// <summary>
        /// Styled like ReportStatusBlock, but its Height is changed by HandleTextChanged whenever
        /// ProblemText is set. Its setter ignores the assigned value.
        /// </summary>
        public TextBlock ProblemBlock 
        {
            get
            {
                if (_problembox == null)
                {
                    _problembox = new TextBlock();
                    _problembox.TextAlignment = TextAlignment.Center;
                    _problembox.HorizontalAlignment = HorizontalAlignment.Center;
                    _problembox.VerticalAlignment = VerticalAlignment.Top;
                    _problembox.FlowDirection = FlowDirection.LeftToRight;
                    _problembox.TextWrapping = TextWrapping.Wrap;
                    _problembox.Foreground = (Brush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                    _problembox.Height = 50;
                    _problembox.FontSize = 14;
                    _problembox.TextTrimming = TextTrimming.None;
                    _problembox.LineHeight = 20;
                }
                return _problembox;
            }
            set
            {
            }
        }

        /// <summary>
        /// Resizes a block to fit the number of lines in the text. Null text counts as one empty
        /// entry, which gives 50 + (20*1 - 1) = 69.
        /// </summary>
        private void HandleTextChanged( TextBlock box, string text)
        {
            int len = (text ?? string.Empty).Split("\r\n".ToCharArray()).Length;
            // Height grows by 20 per line on a base of 50, matching LineHeight 20 and Height 50
            // set on ProblemBlock. Splitting on both '\r' and '\n' counts a "\r\n" break as two
            // separators with an empty entry between, so one break gives len 3. Two lines joined
            // by "\r\n" give 50 + (20*3 - 1) = 109. Note the "- 1" binds to the product, not to
            // len. This reads the new text passed in, because ProblemText calls this before the
            // new value is stored and before ShowMessagePanel copies it into the block.
            box.Height = 50 + (20*len - 1);
        }


        /// <summary>
        /// Callers must set ReportStatusText and ProblemText before calling this, because the text
        /// only reaches the blocks here. Replacing ReportViewerContent with the panel also takes
        /// any presented report off the screen.
        /// </summary>
        private void ShowMessagePanel()
        {
            ReportStatusBlock.Text = ReportStatusText;
            ProblemBlock.Text = ProblemText;
            ReportViewerContent = MessagePanel;
            ReportPresenterVisibility = Visibility.Visible;
        }
        /// <summary>
        /// An auto-property that raises no notification. Its value appears only through
        /// ShowMessagePanel.
        /// </summary>
        public string ReportStatusText { get; set; }

        private string _problemText = string.Empty;
        public string ProblemText 
        {
            get
            {
                return _problemText;
            }
            set
            {
                // Runs before _problemText is assigned and before the block's Text is updated, so
                // the height is computed from value.
                HandleTextChanged(ProblemBlock, value);
                _problemText = value;
            }
        
        }

        /*
         * We need to dispose crystalreports
         * If we don't we end up getting this message when disposing the report :  An instance of CrystalReportViewer cannot be created.  The controller is in an invalid state. Failed to open the connection.  Logon Failed. Details: ADO Connection; P...
         */
        public object ReportViewerContent
        {
            get { return _reportViewerContent; }
            // Any exception from disposing the old content or from raising the change is shown
            // through adr.Show. If the disposal throws, the new value is not stored.
            set 
            {
                try
                {
                    TryDisposeContent();
                    _reportViewerContent = value;
                    RaisePropertyChanged("ReportViewerContent");
                }
                catch (Exception ex)
                {
                    adr.Show(ex.Message, "ERROR!");
                }
            }
        }

        /// <summary>
        /// Disposes the current content only when it implements IReportViewer. Other content, such
        /// as the message panel, is simply replaced.
        /// </summary>
        private void TryDisposeContent()
        {
            if (ReportViewerContent != null && ReportViewerContent is Services.Presentation_Services.Report_Viewer_Service.IReportViewer)
            {
                Services.Presentation_Services.Report_Viewer_Service.IReportViewer crystal = ReportViewerContent as Services.Presentation_Services.Report_Viewer_Service.IReportViewer;
                crystal.Dispose();
            }
        }
    }   

}
