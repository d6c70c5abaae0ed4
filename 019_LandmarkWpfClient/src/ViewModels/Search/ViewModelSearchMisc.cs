/*
 * Lists stored queries, runs the chosen one, and shows the result either as rows in a grid or as a
 * generated report viewer. Querys is loaded lazily from the query service and keeps only
 * "search"-type queries unless ShowAll is set. Search fills _dt for search-type queries, which
 * SearchResultsCollection wraps; for other types, PresentReport builds _reportControl, which
 * print, email and export then act on. Opening a document or order from a grid row works by
 * finding an id column in _dt by name and reading the same position from SelectedRow. Status and
 * error text go to a lazily built message panel, which is placed as the content of the
 * ReportViewer host control.
 */
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service;
using Landmark.Wpf.Client.Views.Search;
using System.Linq;
using Landmark.Wpf.Client.Views;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Threading;
using System.Printing;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.ServiceAgents;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    using Application = System.Windows.Application;
    public class ViewModelSearchMisc : ViewModelBase
    {
        /// <summary>
        /// Backing field for SelectedReport; switching it to a report with a different Id discards
        /// _reportControl.
        /// </summary>
        Query _selectedReport = null;
        QueryParameter _currentParameter = null;
        /// <summary>
        /// Id of the report that Search2 last handled, so that a repeat Search2 on the same report
        /// can tell it has been invoked twice in a row.
        /// </summary>
        long _lastid = 0;
        bool _isBusy = false;
        /// <summary>
        /// Last search-type result table. ShowDocument and ShowOrder find an id column by name here
        /// and read the value at that column's position from SelectedRow.
        /// </summary>
        private DataTable _dt;
        public ViewModelSearchMisc() : base(false)
        { }

        /// <summary>
        /// When false, Querys keeps only queries whose QueryType normalizes to "search". Setting it
        /// alone does not refresh the list; Toggle does that.
        /// </summary>
        public bool ShowAll { get; set; } = false;

        public ICommand ToggleCommand
        {
            get
            {
                return new DelegateCommand(Toggle);
            }
        }
        /// <summary>
        /// Setting Querys to null raises the change notification, so bound views read the getter
        /// again, and it rebuilds the list with the new filter.
        /// </summary>
        public void Toggle()
        {
            ShowAll = !ShowAll;
            Querys = null;
        }
        private ObservableCollection<Query> _Querys;
        public ObservableCollection<Query> Querys
        {
            get
            {
                // Built once and then cached until Querys is set to null. The filter compares
                // QueryType after NullSafeTrimToLower, and the list is ordered by Code.
                if (_Querys == null)
                {
                    _Querys = new ObservableCollection<Query>(
                            Main.Instance().QueryService.GetAllQueries()
                            .Where(t => (t.QueryType.NullSafeTrimToLower() == "search" ||  ShowAll))
                            .OrderBy(t => (t.Code)));
                }

                return _Querys;
            }
            set
            {
                _Querys = value;
                RaisePropertyChanged(() => this.Querys);
            }
        }

        public Query SelectedReport
        {
            get
            {
                return _selectedReport;
            }
            set
            {
                // The report control is dropped when either side is null or the Id changes, so
                // print, email and export refuse until the report is run again. Reselecting the
                // same Id keeps it.
                if (_selectedReport == null || value == null || _selectedReport.Id != value.Id)
                    _reportControl = null;
                _selectedReport = value;
                if (_selectedReport != null )
                {
                    foreach(Query t  in  Querys.Where(t=>t.Id == _selectedReport.Id))
                    {
                        foreach (QueryParameter p in t.QueryParameters)
                        {
                            // ComboListValue holds query text. It is run through a throwaway
                            // Query, and the returned bytes are stored in ComboListData. This runs
                            // on every assignment, so reselecting a report reloads its combo data.
                            if (p.ComboListValue != null &&  p.ComboListValue.Length > 0)
                            {
                                Query q = new Query();
                                q.QueryText = p.ComboListValue;
                                List<byte> l = Main.Instance().QueryService.GetReportDataTable(q).ToList();
                                p.ComboListData = l;
                                l = null;
                                q = null;
                            }
                        }
                    }
                   
                }

                RaisePropertyChanged(() => this.SelectedReport);
            }
        }

        public ICommand ShowSQLCommand
        {
            get
            {
                return new DelegateCommand(ShowSQL);
            }
        }

        /// <summary>
        /// Writes the query text, three line breaks and the DTO's XML to a randomly named .txt file
        /// in the temp folder. It then opens that file with the program the shell associates with
        /// .txt.
        /// </summary>
        public void ShowSQL()
        {
            if (SelectedReport == null)
                return;

            string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";


            QueryDTO report = QueryDTO.GetDTOFromDomainEntity(SelectedReport);
           
            string output = SelectedReport.QueryText + "\r\n\r\n\r\n" + report.ToXML();
                        
            File.WriteAllText(fileName, output);
            Process.Start(fileName);
        }


        public ICommand ParameterRowEditComplete
        {
            get
            {
                return new Telerik.Windows.Controls.DelegateCommand(ParameterRowEditCompleteCommand);
            }
        }

        public QueryParameter CurrentParameter
        {
            get
            {
                return _currentParameter;
            }
            set
            {
                _currentParameter = value;
                RaisePropertyChanged(() => this.CurrentParameter);
            }
        }

        /// <summary>
        /// Called when a parameter grid row finishes editing; it flags the parameter as edited.
        /// Arguments that are not a QueryParameter are ignored.
        /// </summary>
        private void ParameterRowEditCompleteCommand(object parameter)
        {
            QueryParameter parm = (parameter as QueryParameter);
            if (parm == null)
                return;

            parm.IsEdited = true;
        }

        public ICommand ShowDocumentCommand
        {
            get
            {
                return new DelegateCommand(ShowDocument);
            }
        }
        private void ShowDocument()
        {
            // i counts columns as the loop walks _dt, because SelectedRow is read by position, not
            // by name.
            int i = 0;
            if (!(_dt != null && _dt.Rows != null && _dt.Rows.Count > 0) || SelectedRow == null)
                return;

            foreach (DataColumn column in _dt.Columns)
            {
                // The first column named documentid or docid ends the method, whatever the
                // outcome, so any later match is never looked at.
                if (column.ColumnName.NullSafeTrim().ToLower() == "documentid" || column.ColumnName.NullSafeTrim().ToLower() == "docid")
                {

                    object o = SelectedRow[i];
                    long l = 0;
                    // If the cell is not a number (a DBNull cell gives ""), the parse fails and l
                    // stays 0, so the lookup below is done with Id 0.
                    long.TryParse(o.ToString(), out l);
                    {
                        try
                        {
                            IsBusy = true;
                            // Processes pending dispatcher work so that the busy indicator can
                            // appear before the synchronous load blocks the UI thread.
                            DoEvents();

                            Document doc = Main<Document>.GetById(l);
                            if (doc != null && doc.Id == l)
                            {
                                SearchResult obj = new SearchResult() { DocumentId = l, Selected = true};
                                string userState = "";
                                try
                                {
                                    // Uses "addsearchresult" when the current StartView's first
                                    // content child is already a SearchDetailView. If the cast or
                                    // index fails, the catch leaves userState as "".
                                    userState = ((StartView)NavigationController.currentView).ContentHolder.Children[0].GetType() == typeof(SearchDetailView) ? "addsearchresult" : "";
                                }
                                catch
                                { }
                                NavigationController.NavigateToView(NavigationController.Workspace.Search, "Landmark.Wpf.Client.Views.Search.SearchDetailView", userState, obj);
                                SearchMiscView.GetInstance().Hide();
                            }
                            else
                            {
                                adr.Show("Could not open Document, the docuemnt may have been purged.", "Document Not Found");
                            }
                        }
                        finally
                        {
                            IsBusy = false;
                        }
                    }
                    return;
                }
                i++;
            }

            // Reached only when no column in _dt is named documentid or docid.
            adr.Show("This Report is not currently setup to Open a Document", "Can Not Open Document");
        }


        public ICommand ShowOrderCommand
        {
            get
            {
                return new DelegateCommand(ShowOrder);
            }
        }
        /// <summary>
        /// Follows the same column-position pattern as ShowDocument, matching a column named
        /// orderid or transactionid.
        /// </summary>
        private void ShowOrder()
        {
            int i = 0;
            if (!(_dt != null && _dt.Rows != null && _dt.Rows.Count > 0) || SelectedRow == null)
                return;

            foreach (DataColumn column in _dt.Columns)
            {
                if (column.ColumnName.NullSafeTrim().ToLower() == "orderid" || column.ColumnName.NullSafeTrim().ToLower() == "transactionid")
                {

                    object o = SelectedRow[i];
                    long l = 0;
                    long.TryParse(o.ToString(), out l);
                    {
                        Order doc = Main<Order>.GetById(l);
                        if (doc != null && doc.Id == l)
                        {
                            // An unposted transaction flagged as belmeTro (null counts as not
                            // belmeTro) is not opened from here.
                            if (doc != null && doc.IsPosted() == false && (doc.BelmeTroOrder ?? false))
                            {
                                MessageBoxService adr = new MessageBoxService();
                                adr.Show("This Transaction is from the belmeTro Queue.", "Cannot Open belmeTro Transaction Directly", GenericMessageBoxButton.Ok);
                                return;
                            }

                            // Passes the raw cell value o, not the parsed l, as the navigation
                            // argument.
                            NavigationController.NavigateToView(NavigationController.Workspace.Orders, "Landmark.Wpf.Client.Views.Orders.OrderView1", "orderid", o);
                            SearchMiscView.GetInstance().Hide();
                        }
                        else
                        {
                            adr.Show("Could not open Transaction, the transaction may have been purged.", "Transaction Not Found");
                        }
                    }
                    return;
                }
                i++;
            }

            adr.Show("This Report is not currently setup to Open a Transaction", "Can Not Open Transaction");
        }

        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(this.Search);
            }
        }
        public ICommand Search2Command
        {
            get
            {
                return new DelegateCommand(Search2);
            }
        }
        /// <summary>
        /// Runs Search straight away when the parameters are valid. When they are invalid, it runs
        /// Search only if the previous Search2 call was for the same report, and Search then shows
        /// the missing-parameter message. Example: Search2 on report 5 with a blank parameter first
        /// does nothing and records 5; a second call shows the message.
        /// </summary>
        private void Search2()
        {
            if (SelectedReport == null)
                return;

            string error = SelectedReport.ParametersAreValid();
            if (error.Length == 0)
            {
                    Search();
            }
            else
            {
                if (_lastid == SelectedReport.Id)
                {
                    this.Search();
                }
            }
            // Updated on every call, whichever branch ran.
            _lastid = SelectedReport.Id;
        }

     
        /// <summary>
        /// Validates the selection and its parameters, shows the busy state, then either loads a
        /// grid table or builds a report. Afterwards it copies parameter values to the other
        /// reports and refreshes the visibility bindings.
        /// </summary>
        private void Search()
        {
            if (SelectedReport == null)
            {
                adr.Show("Please select a report to search.", "Nothing Selected");
                return;
            }

            string error = SelectedReport.ParametersAreValid();
            if (error.Length > 0)
            {
                adr.Show(error, "Missing Report Parameters");
                return;
            }

            IsBusy = true;
            DoEvents();
            try
            {
          
                if (SelectedReport.QueryType.NullSafeTrimToLower() == "search")
                {
                    // Clearing the cached view makes the SearchResultsCollection getter wrap the
                    // new rows when the notification makes the grid read it again.
                    _dt = Main.Instance().GetReportDataTableAsDT(SelectedReport, null, true);
                    _searchResultsCollection = null;
                    RaisePropertyChanged(() => this.SearchResultsCollection);
                }
                else
                {
                    PresentReport();
                }

                // Runs after either branch, so parameter values typed here carry over to any other
                // report that has a parameter with the same name.
                UpdateOtherReportParams();
                RaisePropertyChanged(() => this.SearchGridVisible);
                RaisePropertyChanged(() => this.ReportControlVisible);

            }
            catch (Exception ex)
            {
                // Any failure in the load or the report build is logged and shown; the finally
                // block still clears IsBusy.
                TraceLogging.LogInfo(ex.ToString());
                adr.Show("The following problem occured running the report:\r\n\r\n" + ex.Message, "Problem Running Report");
            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// With nothing selected, the grid is visible and the report control is not (see
        /// ReportControlVisible), so the grid is the default view.
        /// </summary>
        public bool SearchGridVisible
        {
            get
            {
                if (SelectedReport != null)
                {
                    return SelectedReport?.QueryType?.NullSafeTrimToLower() == "search";
                }
                else
                {
                    return true;
                }
            }
        }
        public bool ReportControlVisible
        {
            get
            {
                if (SelectedReport == null)
                    return false;
                else
                    return SelectedReport?.QueryType?.NullSafeTrimToLower() != "search";
            }
        }
        /// <summary>
        /// For every other report, each parameter takes the value of the selected report's
        /// parameter with the same name, compared after NullSafeTrimToLower. The selected report's
        /// own parameters are left alone.
        /// </summary>
        private void UpdateOtherReportParams()
        {
            if (SelectedReport == null)
                return;

            foreach (Query report in Querys)
            {
                if (report.Id != SelectedReport.Id)
                {

                    foreach (QueryParameter parm1 in report.QueryParameters)
                    {
                        foreach (QueryParameter parm2 in SelectedReport.QueryParameters)
                        {
                            if (parm1.Parameter.NullSafeTrimToLower() == parm2.Parameter.NullSafeTrimToLower())
                            {
                                parm1.ParamValue = parm2.ParamValue;
                            }
                        }
                    }
                }
            }

        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => this.IsBusy);
            }
        }
        /// <summary>
        /// Synchronously queues an empty delegate at Background priority. Work already queued at
        /// higher priority, such as rendering, runs before the call returns, which lets a busy
        /// indicator draw before a long blocking call.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        private QueryableCollectionView _searchResultsCollection;
        public QueryableCollectionView SearchResultsCollection
        {
            get
            {
                // Returns null before any search. The view is built once per table, and Search
                // clears it to force a rebuild.
                if (_searchResultsCollection == null && _dt != null)
                    _searchResultsCollection = new QueryableCollectionView(_dt.Rows);
                return _searchResultsCollection;
            }
        }

        private DataRow _selectedRow;
        public DataRow SelectedRow
        {
            get
            {
                return _selectedRow;
            }
            set
            {
                _selectedRow = value;
                RaisePropertyChanged(() => this.SelectedRow);
            }
        }

        private void PresentReport()
        {
            // The message panel is shown first with a preparing message and replaced by the report
            // viewer only on success. _reportControl is set only at the end of the success path.
            ReportStatusText = "Preparing Report...";
            ProblemText = "";
            ShowMessagePanel();
            _reportControl = null;

            if (SelectedReport != null)
            {
                string error = SelectedReport.ParametersAreValid();
                if (error.Length == 0)
                {

                    try
                    {
                        ReportViewerGenerator generator = new ReportViewerGenerator();
                        IReportViewer reportControl = generator.GetReportView(SelectedReport);
                        // A non-empty generator error means the report is not shown and no
                        // report control is current.
                        if (generator.Error.Length > 0)
                        {
                            ReportStatusText = "There was a problem preparing your report:";
                            ProblemText = generator.Error;
                            ShowMessagePanel();

                            return;
                        }
                        reportControl.Window = null;
                        reportControl.Window = ReportViewerWindow;
                        // Assigning ReportViewerContent disposes any previous IReportViewer that
                        // is in the host before the new viewer goes in.
                        ReportViewerContent = reportControl.ReportViewer;

                        _reportControl = reportControl;
                    }
                    catch (System.Data.SqlClient.SqlException sql)
                    {
                        ReportStatusText = "There was a sql exception while preparing your report:";
                        ProblemText = sql.Message;
                        ShowMessagePanel();
                    }
                    catch (Exception ex)
                    {
                        ReportStatusText = "There was a problem preparing your report:";
                        ProblemText = ex.Message;
                        ShowMessagePanel();

                    }


                }
                else
                {
                    ReportStatusText = "Some parameter(s) are not valid:";
                    ProblemText = error;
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

        public ICommand PrintSelectedReportCommand
        {
            get
            {
                return new DelegateCommand(PrintReport);
            }
        }
        public void PrintReport()
        {
            if (SelectedReport == null)
            {
                adr.Show("Select a Report to Print", "No Report Selected");
                return;
            }

            // The printer check comes before the search branch, so printing grid results also
            // needs a configured document printer, even though the grid preview is not given the
            // name.
            string printerName = ViewModelSelectPrinter.GetPrinterName(PrinterTypes.Document);
            if (printerName.IsEmpty())
            {
                adr.Show("Printer not found, please check preferences", "Printer Not Found");
                return;
            }

            if (SelectedReport.QueryType.NullSafeTrimToLower() == "search")
            {
                // Search-type results are printed from the view's grid as a landscape preview, two
                // pages wide, rather than through a report control.
                SearchMiscView.GetInstance().gridResults.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide, null);
                return;
            }

            if (_reportControl == null)
            {
                adr.Show("Run the report before printing", "Report Not Run");
                return;
            }

            try
            {
                ProcessingMessage = "Printing...";
                IsBusy = true;
                DoEvents();
                // The 1 is passed as the second argument to the report control's PrintReport.
                _reportControl.PrintReport(printerName,1);
            }
            finally
            {
                IsBusy = false;
                // Restores the default busy text so the next search shows "Searching...", even if
                // printing threw.
                ProcessingMessage = "Searching...";
            }
        }

        public ICommand EMailReportCommand
        {
            get
            {
                return new DelegateCommand(EMailReport);
            }
        }
        /// <summary>
        /// Uses the same guards as printing, except that search-type results are rejected outright.
        /// The report Code and an empty string are handed to the control's EMailReport.
        /// </summary>
        public void EMailReport()
        {
            if (SelectedReport == null)
            {
                adr.Show("Select a Report to Print", "No Report Selected");
                return;
            }

            if (SelectedReport.QueryType.NullSafeTrimToLower() == "search")
            {
                adr.Show("Cannot email search report", "Cannot Email");
                return;
            }

            if (_reportControl == null)
            {
                adr.Show("Run the report before emailing", "Report Not Run");
                return;
            }

            try
            {
                ProcessingMessage = "Emailing...";
                IsBusy = true;
                DoEvents();
                _reportControl.EMailReport(SelectedReport.Code,"");
            }
            finally
            {
                IsBusy = false;
                ProcessingMessage = "Searching...";

            }
        }
        public ICommand ExportReportCommand
        {
            get
            {
                return new DelegateCommand(ExportReport);
            }
        }

        /// <summary>
        /// Asks for a .txt target through a Windows Forms save dialog. The busy state is set only
        /// after OK, but the finally block resets it and the message on cancel too. The report's
        /// NoQuotesInExport flag is passed through to the control.
        /// </summary>
        public void ExportReport()
        {
            if (SelectedReport == null)
            {
                adr.Show("Select a Report to Print", "No Report Selected");
                return;
            }

            if (SelectedReport.QueryType.NullSafeTrimToLower() == "search")
            {
                adr.Show("Cannot export search report", "Cannot Export");
                return;
            }

            if (_reportControl == null)
            {
                adr.Show("Run the report before exporting", "Report Not Run");
                return;
            }

            try
            {
                using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
                {
                    dialog.Title = "Export Current Report As Text";
                    dialog.Filter = "Text|*.txt";

                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ProcessingMessage = "Exporting...";
                        IsBusy = true;
                        DoEvents();

                        string fileName = dialog.FileName;
                        _reportControl.ExportReport(fileName, SelectedReport.NoQuotesInExport);
                    }
                }
            }
            finally
            {
                IsBusy = false;
                ProcessingMessage = "Searching...";

            }

        }

        private string _processingMessage = "Searching...";
        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                RaisePropertyChanged(() => this.ProcessingMessage);
            }
        }

        /// <summary>
        /// Built once, with the spacer, status and problem blocks stacked in that order. Assigning
        /// a new panel does not rebuild the cached blocks.
        /// </summary>
        private StackPanel _messagePanel = null;
        public StackPanel MessagePanel
        {
            get
            {
                if (_messagePanel == null)
                {
                    _messagePanel = new StackPanel();
                    _messagePanel.Children.Add(this.ReportSpacerBlock);
                    _messagePanel.Children.Add(this.ReportStatusBlock);
                    _messagePanel.Children.Add(this.ProblemBlock);
                }

                return _messagePanel;
            }
            set
            {
                _messagePanel = value;

            }
        }

        /// <summary>
        /// Status line of the message panel; its text is copied in from ReportStatusText by
        /// ShowMessagePanel.
        /// </summary>
        private TextBlock _statusbox = null;
        public TextBlock ReportStatusBlock
        {
            get
            {

                if (_statusbox == null)
                {
                    _statusbox = new TextBlock();
                    _statusbox.TextAlignment = System.Windows.TextAlignment.Center;
                    _statusbox.HorizontalAlignment = HorizontalAlignment.Center;
                    _statusbox.VerticalAlignment = VerticalAlignment.Top;
                    _statusbox.FlowDirection = FlowDirection.LeftToRight;
                    _statusbox.TextWrapping = TextWrapping.Wrap;
                    _statusbox.Height = 50;
                    _statusbox.FontSize = 14;
                    _statusbox.TextTrimming = TextTrimming.None;
                    _statusbox.LineHeight = 20;
                }

                return _statusbox;
            }

            // Assignments are ignored; the getter keeps returning the cached block.
            set
            {
            }
        }
        private TextBlock _spacerbox = null;
        public TextBlock ReportSpacerBlock
        {
            get
            {

                if (_spacerbox == null)
                {
                    _spacerbox = new TextBlock();
                    // The 200-unit height pushes the status and problem text down inside the
                    // panel.
                    _spacerbox.Height =200;  
                }

                return _spacerbox;
            }

            set
            {
            }
        }




        private TextBlock _problembox = null;
        public TextBlock ProblemBlock
        {
            get
            {

                if (_problembox == null)
                {
                    _problembox = new TextBlock();
                    _problembox.TextAlignment = System.Windows.TextAlignment.Center;
                    _problembox.HorizontalAlignment = HorizontalAlignment.Center;
                    _problembox.VerticalAlignment = VerticalAlignment.Top;
                    _problembox.FlowDirection = FlowDirection.LeftToRight;
                    _problembox.TextWrapping = TextWrapping.Wrap;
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
        /// Sizes a block as 50 plus 20 per line, minus 1. Splitting on the characters of
        /// Environment.NewLine ('\r' and '\n' on Windows) counts "a\r\nb" as 3 parts, giving 50 +
        /// 59 = 109. Null or "" counts as 1 part, giving 69.
        /// </summary>
        private void HandleTextChanged(TextBlock box, string text)
        {
            var lineCount = (text ?? string.Empty).Split(Environment.NewLine.ToCharArray()).Length;
            box.Height = 50 + ((20 * lineCount) - 1);
        }


        /// <summary>
        /// Copies the current status and problem text into their blocks and puts the panel in the
        /// report host. Callers must set ReportStatusText and ProblemText first.
        /// </summary>
        private void ShowMessagePanel()
        {
           
            ReportStatusBlock.Text = ReportStatusText;
            ProblemBlock.Text = ProblemText;
            ReportViewer.Content = MessagePanel;            
            ReportViewer.Visibility = Visibility.Visible;
            }


        /// <summary>
        /// Plain property with no change notification; it reaches the screen only when
        /// ShowMessagePanel copies it.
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
                // Resizes ProblemBlock from the new text before storing it; the text itself is
                // copied into the block only by ShowMessagePanel.
                HandleTextChanged(ProblemBlock, value);
                _problemText = value;
            }
        }

        /// <summary>
        /// Assigned as the Window of each report control that PresentReport builds.
        /// </summary>
        public Window ReportViewerWindow { get; set; }
        private UserControl _reportViewer = null;
        /// <summary>
        /// Host control, created on first read and kept for the life of the view model; the setter
        /// ignores assignments. Both the message panel and report viewers are placed in its
        /// Content.
        /// </summary>
        public UserControl ReportViewer
        {
            get
            {
                if (_reportViewer == null)
                {
                    _reportViewer = new UserControl();
                }
                return _reportViewer;
            }
            set
            {
            }
        }


        private IReportViewer _reportControl;

        public object ReportViewerContent
        {
            get
            {
                return ReportViewer.Content;
            }
            // Disposes the old content, sets the new one and raises a change for "ReportViewer"
            // rather than for this property. Failures are shown in a message box instead of being
            // thrown.
            set
            {
                try
                {
                    TryDisposeContent();
                    ReportViewer.Content = value;
                    RaisePropertyChanged("ReportViewer");
                }
                catch (Exception exc)
                {
                    adr.Show(exc.Message, "ERROR!");
                }
            }
        }


        /// <summary>
        /// An IReportViewer is detached from the host before it is disposed. Content of any other
        /// type is only cleared.
        /// </summary>
        private void TryDisposeContent()
        {
            if (ReportViewer.Content != null)
            {
                if (ReportViewer.Content is IReportViewer)
                {
                    IReportViewer Content = ReportViewer.Content as IReportViewer;
                    ReportViewer.Content = null;
                    Content.Dispose();
                    Content = null;
                }

                ReportViewer.Content = null;
            }
        }



    }
}
