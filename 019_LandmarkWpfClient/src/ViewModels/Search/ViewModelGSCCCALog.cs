/*
 * Searches the GSCCCA API call log and acts on its entries. Search copies the bound filter
 * properties into a GSCCCASearchFilter, asks BelmeTroService for matching GSCCCALog rows, and
 * exposes them as SearchResults plus a lazily built QueryableCollectionView for the grid. With a
 * row selected, ShowGSCCCALog opens that row's XML from a temp file, and SetPackageGuid copies its
 * GUID into the filter. PrintGrid describes the same filters, plus the view's grid filters and
 * sort, in words, loads the view's rows into a report query and shows the report window. The
 * accept and reject commands act on the entered PackageGUID after an override check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Reports;
using Landmark.Wpf.Client.Views.Search;
using Microsoft.Practices.ObjectBuilder2;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    public class ViewModelGSCCCALog : ViewModelBase
    {
        #region -- constructor

        public ViewModelGSCCCALog() : base(false)
        {
        }

        #endregion -- constructor

        #region -- properties

        private bool _isBusy = false;
        /// <summary>
        /// Search, AcceptGSCCCAPackage and RejectGSCCCAPackage set this before their service calls
        /// and reset it in finally blocks, so it clears even when a call throws.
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

        /// <summary>
        /// Invokes an empty delegate synchronously at Background priority, so the call returns only
        /// after the dispatcher has run its queued higher-priority work such as layout, rendering
        /// and binding updates. It is called after busy-state changes so they draw before a
        /// blocking service call on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Accept and reject swap this text while they run and restore "Searching..." in their
        /// finally blocks, so the busy indicator reads correctly for the next Search.
        /// </summary>
        private string _processingMessage = "Searching...";
        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        private DateTime? _dateFrom;
        public DateTime? DateFrom
        {
            get { return _dateFrom; }
            set
            {
                _dateFrom = value;

                RaisePropertyChanged(() => DateFrom);
            }
        }

        /// <summary>
        /// Requests the log with GetMinDate set and uses the first row's APICallDate as the minimum
        /// date. Only its date part is kept, so a call at 14:30 yields that day at midnight. The
        /// result is stored in _minDate for Clear and applied to DateFrom. With no rows, or a null
        /// or MinValue date, neither field changes.
        /// </summary>
        public void SetMinDate()
        {
            GSCCCASearchFilter filter = new GSCCCASearchFilter();
            filter.GetMinDate = true;
            List<GSCCCALog> results = Main.Instance().BelmeTroService.GetGSCCCAResults(filter);
            if (results != null && results.Count > 0)
            {
                if (results[0].APICallDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    _minDate = results[0].APICallDate.GetValueOrDefault().Date;
                    this.DateFrom = _minDate;
                }
            }
        }


        /// <summary>
        /// Set only by SetMinDate. Clear restores DateFrom to this value instead of leaving it
        /// null.
        /// </summary>
        private DateTime? _minDate;
        private DateTime? _dateTo;
        public DateTime? DateTo
        {
            get { return _dateTo; }
            set
            {
                _dateTo = value;

                RaisePropertyChanged(() => DateTo);
            }
        }

        private String _filingID;
        public String FilingID
        {
            get{ return _filingID; }
            set
            {
                _filingID = value;

                RaisePropertyChanged(() => FilingID);
            }
        }

        private bool _showPackageErrors = false;
        /// <summary>
        /// This property and EndPoint exclude each other. Turning this on clears EndPoint, and a
        /// non-empty EndPoint turns this off. The setters call each other but stop after one step,
        /// because setting EndPoint to "" never touches this flag and setting this to false never
        /// touches EndPoint.
        /// </summary>
        public bool ShowPackageErrors
        {
            get { return _showPackageErrors; }
            set
            {
                _showPackageErrors = value;
                if (value)
                    EndPoint = "";
                RaisePropertyChanged(() => ShowPackageErrors);
            }
        }

        private String _packageGUID;
        public String PackageGUID
        {
            get{ return _packageGUID; }
            set
            {
                _packageGUID = value;

                RaisePropertyChanged(() => PackageGUID);
            }
        }

        private string _endpoint = "";
        public string EndPoint
        {
            get { return _endpoint; }
            set
            {
                _endpoint = value;
                // Only a non-empty endpoint clears the flag. Setting "" leaves it alone, which
                // lets ShowPackageErrors clear EndPoint without being switched back off.
                if (!_endpoint.IsEmpty())
                    ShowPackageErrors = false;
                RaisePropertyChanged(() => EndPoint);
            }
        }

        private List<string> _endpoints;
        /// <summary>
        /// The list is built once, on first read. Its leading "" entry lets the user choose no
        /// endpoint, matching EndPoint's default and the value Clear sets. Assignments through the
        /// setter are ignored.
        /// </summary>
        public List<string> Endpoints
        {
            get 
            {
                if (_endpoints == null)
                {
                    _endpoints = new List<string>();
                    _endpoints.Add("");
                    _endpoints.Add("REService.asmx.GetPendingPackages");
                    _endpoints.Add("REService.asmx.GetPendingPackage");
                    _endpoints.Add("REService.asmx.AcceptPackage");
                    _endpoints.Add("REService.asmx.RejectPackage");
                    _endpoints.Add("REService.asmx.ValidatePT61Status");
                    _endpoints.Add("QueryService.asmx.QueryParticipantID");
                }

                return _endpoints; 
            }
            set
            {
            }
        }

        private Int64? _belmetroID;
        public Int64? BelmeTroID
        {
            get{ return _belmetroID; }
            set
            {
                _belmetroID = value;

                RaisePropertyChanged(() => BelmeTroID);
            }
        }

        private Int64? _orderID;
        public Int64? OrderID
        {
            get{ return _orderID; }
            set
            {
                _orderID = value;

                RaisePropertyChanged(() => OrderID);
            }
        }

        private SearchFilter _filter = new SearchFilter();
        #endregion -- properties

        #region -- view models

        #endregion -- view models

        #region -- commands

        /// <summary>
        /// Each read returns a new DelegateCommand wrapping Search.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(Search);
            }
        }

        /// <summary>
        /// Builds a fresh filter from every search property and replaces SearchResults with the
        /// service's rows. A null or empty result sets SearchResults to null, which also drops the
        /// collection view, and shows a message. There is no catch, so a service exception still
        /// propagates, but IsBusy is reset first.
        /// </summary>
        public void Search()
        {
            try
            {
                IsBusy = true;
                // Lets the busy indicator render before the service call below blocks the UI
                // thread.
                DoEvents();

                GSCCCASearchFilter filter = new GSCCCASearchFilter();
                filter.StartDate = this.DateFrom;
                filter.EndDate = this.DateTo;
                filter.FilingID = this.FilingID;
                filter.PackageGUID = this.PackageGUID;
                filter.EndPoint = this.EndPoint;
                // Empty BelmeTroID and OrderID are sent as 0, which the filter receives in place of
                // no value.
                filter.BelmeTroID = this.BelmeTroID.GetValueOrDefault();
                filter.OrderId = this.OrderID.GetValueOrDefault();
                // Checking ShowPackageErrors asks the service for failed package calls. PrintGrid
                // describes these as failed GetPendingPackage or GetPendingPackages responses.
                filter.GetFailedPackageCalls = this.ShowPackageErrors;

                List<GSCCCALog> results = Main.Instance().BelmeTroService.GetGSCCCAResults(filter);
                if (results != null && results.Count > 0)
                {
                    SearchResults = new ObservableCollection<GSCCCALog>(results);
                }
                else
                {
                    SearchResults = null;
                    MessageBox.Show("No Results Found.", "Nothing Found");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Created once with this view model and reused by every PrintGrid call. Its owner, size
        /// and selected report are set again on each call.
        /// </summary>
        private readonly SearchReportsWindow _searchReportsWindow = new SearchReportsWindow();

        /// <summary>
        /// Runs Clear and then Search, so the search uses the reset filters: DateFrom at _minDate
        /// when one was loaded, and every other filter empty.
        /// </summary>
        public void PerformLegalSearch(String legal)
        {
            Clear();
            Search();
        }

        public ICommand ClearCommand
        {
            get
            {
                return new DelegateCommand(Clear);
            }
        }

        /// <summary>
        /// Resets each filter, the results and the view's grid.
        /// </summary>
        public void Clear()
        {
            // DateFrom goes back to _minDate only when SetMinDate found one. Otherwise it stays
            // null and Search sends no start date.
            this.DateFrom = null;
            if (_minDate.GetValueOrDefault() > DateTime.MinValue)
                this.DateFrom = this._minDate;
            this.DateTo = null;
            this.FilingID = "";
            this.PackageGUID = "";
            // Clearing ShowPackageErrors first and then EndPoint leaves both cleared, whichever
            // was set before.
            this.ShowPackageErrors = false;
            this.EndPoint = "";
            this.BelmeTroID = null;
            this.OrderID = null;
            // Setting SearchResults to null also discards the cached collection view, so PrintGrid
            // refuses to print until the next successful search.
            SearchResults = null;

            // The singleton search view's grid is cleared separately from the bound collections.
            GSCCCALogSearchView.GetInstance().ClearGrid();
        }

        public ICommand ShowGSCCCALogCommand
        {
            get
            {
                return new DelegateCommand(ShowGSCCCALog);
            }
        }

        public void ShowGSCCCALog()
        {
            ShowGSCCCALog(false);
        }

        /// <summary>
        /// Get2ndXML is reset to false on the selected entity for every call, so only AcceptPackage
        /// rows ever ask the service for the second XML. The flag travels to GetGSCCCAXML on that
        /// same entity.
        /// </summary>
        public void ShowGSCCCALog(bool get2nd)
        {
            if (this.SelectedSearchResult == null)
                return;

            SelectedSearchResult.Get2ndXML = false;
            if (SelectedSearchResult.EndPoint == "REService.asmx.AcceptPackage")
                SelectedSearchResult.Get2ndXML = get2nd; //show the second XML that is filled typically when the second step of a process changes the same row

            // The service's XML is preferred. When it is empty, the row's own XMLRequest
            // (AcceptPackage) or XMLResponse (any other endpoint) is used instead.
            String xml = Main.Instance().BelmeTroService.GetGSCCCAXML(SelectedSearchResult);
            if (xml.IsEmpty())
            {
                if (SelectedSearchResult.EndPoint == "REService.asmx.AcceptPackage")
                    xml = SelectedSearchResult.XMLRequest;  //backwards comptaiblity since right now the request and response are within the same xml column of the response
                else
                    xml = SelectedSearchResult.XMLResponse;
            }

            // When both sources are empty, nothing is written or opened.
            if (xml.IsEmpty())
                return;

            // GetRandomFileName returns a name with its own random extension, so ".xml" is
            // appended after it. Process.Start then opens the file with whatever program is
            // associated with .xml files.
            String path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".xml";

            File.WriteAllText(path, xml);
            Process.Start(path);
        }

        private void PrintGSCCCALog(Int64 id)
        {
        }

        private ObservableCollection<GSCCCALog> _searchResults;
        /// <summary>
        /// Each replacement of the results invalidates the cached view. Raising
        /// SearchResultsCollection as well makes bindings re-read that getter, which wraps the new
        /// collection.
        /// </summary>
        public ObservableCollection<GSCCCALog> SearchResults
        {
            get { return _searchResults; }
            set
            {
                _searchResultsCollection = null; //ensure we rebuild it on the next access
                _searchResults = value;

                RaisePropertyChanged(() => SearchResults);
                RaisePropertyChanged(() => SearchResultsCollection);
            }
        }

        private QueryableCollectionView _searchResultsCollection;
        /// <summary>
        /// Built on first read after each results change. It stays null while SearchResults is
        /// null, which PrintGrid uses to tell that no search with results has run.
        /// </summary>
        public QueryableCollectionView SearchResultsCollection
        {
            get
            {
                if (_searchResultsCollection == null && SearchResults != null)
                    _searchResultsCollection = new QueryableCollectionView(SearchResults);

                return _searchResultsCollection;
            }
        }

        private GSCCCALog _selectedSearchResult;
        public GSCCCALog SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                _selectedSearchResult = value;

                RaisePropertyChanged(() => SelectedSearchResult);
            }
        }

        /// <summary>
        /// Reads the embedded report definition as text. If no resource has this name, the stream
        /// is null and the StreamReader constructor throws ArgumentNullException.
        /// </summary>
        public String GetResourceTextFile()
        {
            string result = string.Empty;
            using (Stream stream = this.GetType().Assembly.
                       GetManifestResourceStream("Landmark.Wpf.Client.Resources.gscccalog.xml"))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// Imports the embedded report definition through QueryService. It then re-reads all
        /// queries to find the one whose trimmed, lower-cased ProgramControl is "gscccalog", and
        /// adds it to the Main.Queries cache so that later PrintGrid calls find it without
        /// importing again.
        /// </summary>
        public Query ImportReport()
        {
            String reportXML = GetResourceTextFile();
            ReportDTO report = ReportDTO.LoadXML(reportXML.Trim());
            Main.Instance().QueryService.ImportReport(report);

            Query query = Main.Instance().QueryService.GetAllQueries().FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() == "gscccalog");
            Main.Queries.Add(query);

            return query;
        }

        public ICommand PrintGridCommand
        {
            get
            {
                return new SimpleDelegateCommand(PrintGrid);
            }
        }

        /// <summary>
        /// Finds the cached gscccalog report query, importing it on first use. If a search has
        /// produced results, it fills the query's FILTERS and PRINTDATE parameters and its data
        /// from the current view, then shows the reports window modally.
        /// </summary>
        private void PrintGrid()
        {
            Query query = Main.Queries.FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() == "gscccalog");
            if (query == null)
            {
                query = ImportReport();
            }

            if (SearchResultsCollection == null)
            {
                MessageBox.Show("You must first run a search that returns results before a report can be added.", "Search Not Run");
            }
            else
            {
                try
                {
                    // Owner is first set to the main window and reassigned to the search view
                    // below, just before the window is shown.
                    _searchReportsWindow.Owner = MainWindow.GetInstance(); //default to the MainWindow
                    RadWindowInteropHelper.SetAllowTransparency(_searchReportsWindow, false);  //important to set false for reporting!

                    query.QueryParameters.ForEach(t => t.Required = false);

                    String prefix = "Includes all API calls ";
                    String filters = "";
                    String whereClause = "";

                    // Null or MinValue dates count as absent. Both dates give "between A and B",
                    // only From gives "starting from A", and only To gives "through B", each in
                    // M/d/yyyy form.
                    if (DateFrom.GetValueOrDefault() > DateTime.MinValue && DateTo.GetValueOrDefault() > DateTime.MinValue)
                    {
                        filters += "between " + DateFrom.GetValueOrDefault().ToString("M/d/yyyy") + " and " + DateTo.GetValueOrDefault().ToString("M/d/yyyy");
                    }
                    else if (DateFrom.GetValueOrDefault() > DateTime.MinValue)
                    {
                        filters += "starting from " + DateFrom.GetValueOrDefault().ToString("M/d/yyyy");
                    }
                    else if (DateTo.GetValueOrDefault() > DateTime.MinValue)
                    {
                        filters += "through " + DateTo.GetValueOrDefault().ToString("M/d/yyyy");
                    }

                    // "where " is only kept when there are no date words. For example, with no
                    // dates and an BelmeTro ID of 5 the text is "Includes all API calls where
                    // BelmeTro ID = 5 sorted by ..."; with a From date of 1/2/2020 alone it is
                    // "Includes all API calls starting from 1/2/2020 sorted by ...".
                    if(filters.IsEmpty())
                        whereClause = "where ";

                    // IDs are described only when above zero, so null and 0 are both left out,
                    // matching Search's sending of 0 for an empty ID. Each later item adds ", "
                    // only when text is already present.
                    if (BelmeTroID.GetValueOrDefault() > 0)
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "BelmeTro ID = "+ BelmeTroID.GetValueOrDefault().ToString();
                    }

                    if (OrderID.GetValueOrDefault() > 0)
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "Transaction ID = " + OrderID.GetValueOrDefault().ToString();
                    }

                    if (!EndPoint.IsEmpty())
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "EndPoint = " + EndPoint.NullSafeTrim();
                    }

                    // Because the EndPoint and ShowPackageErrors setters clear each other, this
                    // phrase and the EndPoint phrase above are not both produced through those
                    // properties.
                    if (ShowPackageErrors)
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "EndPoint = (REService.asmx.GetPendingPackage OR REService.asmx.GetPendingPackages) AND had a failed response";
                    }

                    if (!FilingID.IsEmpty())
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "FilingID = "+FilingID.NullSafeTrim();
                    }

                    if (!PackageGUID.IsEmpty())
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += "PackageGUID = " + PackageGUID.NullSafeTrim();
                    }

                    // Filters typed into the grid itself come from the view and are appended after
                    // the search-field filters.
                    String gridFilters = GSCCCALogSearchView.GetInstance().GetFilters();
                    if (!gridFilters.IsEmpty())
                    {
                        if (!filters.IsEmpty())
                            filters += ", ";

                        filters += gridFilters;
                    }

                    // Worked example with no dates, OrderID 7, EndPoint
                    // "REService.asmx.RejectPackage", no grid filters and the grid sorted by
                    // EndPoint: the text is "Includes all API calls where Transaction ID = 7,
                    // EndPoint = REService.asmx.RejectPackage sorted by EndPoint". With nothing
                    // set at all, "where " is dropped and no extra space is added, giving
                    // "Includes all API calls sorted by EndPoint".
                    if (filters.IsEmpty())
                        whereClause = "";
                    else
                        filters += " ";  //because this needs to be here

                    filters += "sorted by " + GSCCCALogSearchView.GetInstance().GetSortedColumn();

                    filters = prefix + whereClause + filters;

                    // Format "MMMM d, yyyy h:mm tt" gives the full month name, the day without a
                    // leading zero, and 12-hour time with AM/PM, followed by the configured county
                    // name.
                    string printdate = "Generated: " + DateTime.Now.ToString("MMMM d, yyyy h:mm tt") + "  " + Main.Instance().GetSettingValue.GetCountyName() + " County, Talnofen";
                    // Parameters are matched by name, ignoring case, and receive the texts built
                    // above.
                    query.QueryParameters.FirstOrDefault(x => x.Parameter.Equals("FILTERS", StringComparison.CurrentCultureIgnoreCase)).ParamValue = filters;
                    query.QueryParameters.FirstOrDefault(x => x.Parameter.Equals("PRINTDATE", StringComparison.CurrentCultureIgnoreCase)).ParamValue = printdate;

                    // The report reads its rows from the query's serialized ReportData, filled
                    // from the current view rather than from a fresh database query.
                    SetDataTableForQuery(query);

                    _searchReportsWindow.Owner = Main.Instance()._gSCCCALogSearchView; //so it only minimizes with GSCCCALog Search

                    _searchReportsWindow.buttonrow.Visibility = Visibility.Collapsed;

                    // The report window copies the search view's maximized state, or else its
                    // position and size.
                    if (GSCCCALogSearchView.GetInstance().WindowState == WindowState.Maximized)
                    {
                        _searchReportsWindow.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        _searchReportsWindow.WindowState = WindowState.Normal;
                        _searchReportsWindow.Top = GSCCCALogSearchView.GetInstance().Top;
                        _searchReportsWindow.Left = GSCCCALogSearchView.GetInstance().Left;
                        _searchReportsWindow.Width = GSCCCALogSearchView.GetInstance().Width;
                        _searchReportsWindow.Height = GSCCCALogSearchView.GetInstance().Height;
                    }

                    _searchReportsWindow.Header = "GSCCCA Log Report";

                    _searchReportsWindow.ViewModel.SelectedReport = query;

                    // Blocks until the report window closes.
                    _searchReportsWindow.ShowDialog();

                }
                finally { }
            }
        }

        /// <summary>
        /// The QueryText returns no rows, so GetReportDataTableAsDT yields a DataTable with the
        /// gscccalog columns and no data. Each log entry from the collection view is then added as
        /// a row, in the order and with any filtering that view currently applies. Each column name
        /// used below must exist in that table, or the DataRow indexer throws ArgumentException.
        /// The filled table is serialized into ReportData.
        /// </summary>
        private void SetDataTableForQuery(Query query) //for GSCCCA logs
        {
            //Dump the list of this object to a DataTable.
            query.ReportData = null;
            query.QueryText = "select * from gscccalog wiht(nolock) where 1=0";  //have to initialize the data table's columns without any rows

            DataTable loadedDataTable = Main.Instance().GetReportDataTableAsDT(query, null, false);

            foreach (GSCCCALog data in SearchResultsCollection)
            {
                DataRow r = loadedDataTable.NewRow();
                r["belmetroid"] = data.BelmeTroId;
                r["orderid"] = data.OrderId;
                r["APICallDate"] = data.APICallDate;
                r["FilingID"] = data.FilingID;
                r["PackageGUID"] = data.PackageGUID;
                r["EndPoint"] = data.EndPoint;
                r["Parameters"] = data.Parameters;
                r["XMLRequest"] = data.XMLRequest;
                r["XMLResponse"] = data.XMLResponse;

                loadedDataTable.Rows.Add(r);
            }

            query.ReportData = Serializer.DataTableConverter.ConvertDataTableToByteArray(loadedDataTable);
        }

        public ICommand AcceptGSCCCAPackageCommand
        {
            get
            {
                return new DelegateCommand(AcceptGSCCCAPackage);
            }
        }

        public ICommand RejectGSCCCAPackageCommand
        {
            get
            {
                return new DelegateCommand(RejectGSCCCAPackage);
            }
        }

        /// <summary>
        /// Needs a PackageGUID and a granted GSCCCA_ADMIN override. A refused override returns
        /// without any message. The service result picks the message: Status false shows the error
        /// text, Warning shows the warning text, and anything else shows success. GetMessage
        /// combines each result with the configured setting text.
        /// </summary>
        private void AcceptGSCCCAPackage()
        {
            if (this.PackageGUID.IsEmpty())
            {
                MessageBox.Show("Enter a Package GUID to call accept package.", "Cannot AcceptPackage");
                return;
            }

            if (!ViewModelOverride.GetOverride("Accept GSCCCA Package", RightConstants.GSCCCA_ADMIN.ToString(), 0L, 0L))
            {
                return;
            }

            try
            {
                ProcessingMessage = "Accept Package...";
                // DoEvents after each change lets both the new message and the busy indicator
                // render before AcceptPackage blocks the UI thread.
                DoEvents();
                IsBusy = true;
                DoEvents();

                GSCCCAReturn results = Main.Instance().BelmeTroService.AcceptPackage(this.PackageGUID);

                if (!results.Status)
                {
                    string message = results.GetMessage(Main.Instance().GetSettingValue.GSCCCAAcceptPackageErrorMessage);
                    MessageBox.Show(message, "GSCCCA AcceptPackage call failed");
                }
                else if (results.Warning)
                {
                    var message = results.GetMessage(Main.Instance().GetSettingValue.GSCCCAAcceptPackageWarningMessage);
                    MessageBox.Show(message, "GSCCCA AcceptPackage call succeeded with Warning");
                }
                else
                {
                    MessageBox.Show("GSCCCA AcceptPackage call succeeded.", "GSCCCCA AcceptPackage call succeeded");
                }
            }
            finally
            {
                ProcessingMessage = "Searching...";
                IsBusy = false;
            }
        }

        private void RejectGSCCCAPackage()
        {
            if (this.PackageGUID.IsEmpty())
            {
                MessageBox.Show("Enter a Package GUID to call reject package.", "Cannot Reject Package");
                return;
            }

            // Same GUID and GSCCCA_ADMIN override checks as accept. A refused override returns
            // without any message.
            if (!ViewModelOverride.GetOverride("Reject GSCCCA Package", RightConstants.GSCCCA_ADMIN.ToString(), 0L, 0L))
            {
                return;
            }

            bool callRejectGSCCCA = true;

            // The PackageGUID is looked up as a BelmeTro cross-reference number to find the linked
            // order, if any, and its suspension state.
            BelmeTro belmetro = Main.Instance().BelmeTroService.GetBelmeTroFromCrossRefNum(PackageGUID);
            Order order = null;
            String reason = "";
            if (belmetro != null && belmetro.Id > 0 && belmetro.OrderId.GetValueOrDefault() > 0)
            {
                order = Main.Instance().OrderService.GetOrder(belmetro.OrderId.GetValueOrDefault(), false);
                if (order != null && order.Id > 0
                    && order.IsSuspended)
                {
                    callRejectGSCCCA = false; //order is suspended so we want to make sure Suspended orders cannot be GSCCCA rejected
                }
            }

            if (callRejectGSCCCA)
            {
                // The reason must be non-empty and at most 255 characters after trimming. A
                // 256-character reason stops here, and nothing is suspended or sent.
                reason = Main.InputBox("Reject Reason", "Rejection Reason:", "", null);

                if (reason.IsEmpty())
                {
                    MessageBox.Show("A Reason is required to reject the package.", "Cannot Reject Package");
                    return;
                }
                else if (reason.NullSafeTrim().Length > 255)
                {
                    MessageBox.Show("A Reason cannot be greater than 255 characters.", "Cannot Reject Package");
                    return;
                }

                if (order != null
                    && order.Id > 0
                    && !order.IsSuspended)  //have to suspend order even if it would reject because then order gets unsigned correctly and its state is pushed to GSCCCA
                {
                    // The suspension, with the current user and the reason, is saved before
                    // RejectPackage runs. The order therefore stays suspended even if the reject
                    // call below fails or throws.
                    Suspense suspense = order.AddSuspense(Main.Instance().CurrentLoggedInUserID());
                    suspense.Reason = reason;
                    Main.Instance().OrderService.SaveOrder(order);
                    reason = ""; //clear since we just recorded the same reason in the order
                }
            }

            try
            {
                ProcessingMessage = "Reject Package...";
                DoEvents();
                IsBusy = true;
                DoEvents();

                // The reason sent is empty when it was already recorded on the order's suspension.
                GSCCCAReturn results = Main.Instance().BelmeTroService.RejectPackage(this.PackageGUID, reason);

                if (!results.Status)
                {
                    string message = results.GetMessage(Main.Instance().GetSettingValue.GSCCCARejectPackageErrorMessage);
                    MessageBox.Show(message, "GSCCCCA RejectPackage call failed");
                }
                else if (results.Warning)
                {
                    var message = results.GetMessage(Main.Instance().GetSettingValue.GSCCCARejectPackageWarningMessage);
                    MessageBox.Show(message, "GSCCCA RejectPackage call succeeded with Warning");
                }
                else
                {
                    MessageBox.Show("GSCCCCA RejectPackage call succeeded.", "GSCCCCA RejectPackage call succeeded");
                }
            }
            finally
            {
                ProcessingMessage = "Searching...";
                IsBusy = false;
            }
        }

        public ICommand SetPackageGuidCommand
        {
            get
            {
                return new DelegateCommand(SetPackageGuid);
            }
        }

        /// <summary>
        /// Copies the selected row's GUID into the PackageGUID field, which the accept and reject
        /// commands act on and Search filters by.
        /// </summary>
        private void SetPackageGuid()
        {
            if(this.SelectedSearchResult == null)
            {
                MessageBox.Show("Select a row to set the Package GUID value in the search field.", "Nothing Selected");
                return;
            }

            PackageGUID = this.SelectedSearchResult.PackageGUID;
        }

        #endregion -- commands

        #region -- methods


        #endregion -- methods
    }
}
