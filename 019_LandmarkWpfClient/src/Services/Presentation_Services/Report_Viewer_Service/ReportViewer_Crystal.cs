/*
 * Wraps a Crystal Reports WPF viewer and its ReportDocument in a control that puts a custom
 * toolbar grid (print, export and page navigation) above the viewer, and handles loading, data
 * binding, formula-field filling, printing, exporting and emailing. The usual order is NewCreate
 * (new viewer, new document, toolbar grid), then LoadReport with a report path, then SetupReport
 * to put image bytes into the DataTable and bind it to the report and its subreports, then
 * PopulateReportParameters to write user and query values into formula fields. The viewer,
 * document, path, query and table sit in static fields, so every instance shares them, and ReNew
 * and Recover rebuild the viewer from those saved values. Viewer load and page-count changes call
 * UpdatePageInfo, which keeps the button states and the "n of m" label in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using SAPBusinessObjects.WPF.Viewer;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.Charting;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using System.Printing;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Threading;
using Landmark.Infrastructure.CrossCutting.Utility.EMail;
using RadRibbonButton = Telerik.Windows.Controls.RadRibbonButton;
using Image = System.Windows.Controls.Image;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    /// Hosts get the toolbar grid from the ReportViewer and Container properties, not this control
    /// itself, so that grid is what goes into the visual tree.
    /// </summary>
    public class ReportViewer_Crystal : System.Windows.Controls.UserControl, IReportViewer, IDisposable
    {
        /// <summary>
        /// These five are static: NewCreate, ReNew or the CrystalViewer and CrystalReport setters
        /// on any instance replace the viewer, document and saved inputs seen by all instances.
        /// </summary>
        private static String _reportPath;
        private static Query _query;
        private static DataTable _dt;
        private static CrystalReportsViewer _crystalViewer;
        private static ReportDocument _doc;
        /// <summary>
        /// A null value means the toolbar grid must be built again; SetContainer builds it only
        /// while this is null, and ReNew sets it to null so the next NewCreate rebuilds it around
        /// the new viewer.
        /// </summary>
        public Grid _container;
        /// <summary>
        /// The toolbar buttons are created in SetContainer and stay null until then, which is why
        /// the ShowPrintButton and ShowExportButton setters check them for null.
        /// </summary>
        private RadRibbonButton print, export;
        private RadRibbonButton first, previous, next, last;
        private RadRibbonButton pageinfo;
        private User _user;
        private Dictionary<string, string> _userfields;


        private void ReplaceCrystalErrorMessage()
        {

        }

        public ReportViewer_Crystal()
        {
            ReplaceCrystalErrorMessage();
        }

        /// <summary>
        /// Needs NewCreate to have run first, because _doc is null until then; the path is saved so
        /// ReNew can load the same report again.
        /// </summary>
        public void LoadReport(string report)
        {
            _reportPath = report;

            _doc.Load(report);
            // The report source is set only when the viewer has none yet, so loading a new path
            // into the same document keeps the existing binding.
            if (CrystalViewer.ViewerCore.ReportSource == null) { CrystalViewer.ViewerCore.ReportSource = CrystalReport; }

            CrystalViewer.ViewerCore.ShowFirstPage();

            ShowPrintButton = true; ShowExportButton = true;
        }

        public void HideLoading()
        {
            // Reads the viewer core's non-public "loadingAnimation" field by reflection and
            // collapses it; the name must match the viewer's internal field for GetField to find
            // it.
            FieldInfo reflectionInfoColour = (FieldInfo)CrystalViewer.ViewerCore.GetType().GetField("loadingAnimation", BindingFlags.NonPublic | BindingFlags.Instance);
            LoadingAnimation Animation = reflectionInfoColour.GetValue(CrystalViewer.ViewerCore) as LoadingAnimation;
            if (Animation != null)
            {
                Animation.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        public void NewCreate()
        {
            // Replaces the shared viewer and document; SetContainer below builds a new toolbar
            // grid only when _container is null, which holds on the first call and after ReNew.
            CrystalViewer = new CrystalReportsViewer();
            CrystalReport = new ReportDocument();

            CrystalViewer.ViewerCore.Loaded +=new RoutedEventHandler(ViewerCore_Loaded);

            CrystalViewer.ShowOpenFileButton = false;
            CrystalViewer.ToggleSidePanel = SAPBusinessObjects.WPF.Viewer.Constants.SidePanelKind.None;
            CrystalViewer.ShowRefreshButton = false;

            SetContainer();

            // Watches the TotalPageNumber dependency property so the page label updates while the
            // engine is still counting pages, not only at navigation.
            var dependencyProperty = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(SAPBusinessObjects.WPF.Viewer.ViewerCore.TotalPageNumberProperty, typeof(SAPBusinessObjects.WPF.Viewer.ViewerCore));
            dependencyProperty.AddValueChanged(CrystalViewer.ViewerCore, OnPageCountChanged);
        }

        private void OnPageCountChanged(object sender, EventArgs e)
        {
            UpdatePageInfo();
        }

        private async void ViewerCore_Loaded(object sender, RoutedEventArgs e)
        {
            // Polls on a pool thread, reading TotalPageNumber through Dispatcher.Invoke because
            // the viewer belongs to the UI thread; the label updates once at least one page is
            // known.
            await Task.Run(() => SpinWait.SpinUntil(() => this.Dispatcher.Invoke(() => CrystalViewer.ViewerCore.TotalPageNumber > 0)));
            UpdatePageInfo();
        }

        private bool HandleExceptionEvent(object eventSource, Exception e, bool suppressMessage)
        {
            // A null exception is logged as a fixed note; returning true reports the event as
            // handled.
            string note = (e == null ? "Crystal error, unknown" : e.ToString());
            TraceLogging.LogInfo("CRYSTAL ERROR: " + Environment.NewLine + note);

            return true;
        }

        public void SetupReport(DataTable dt, Query query)
        {
            // A null table is ignored, so the earlier data stays bound.
            if (dt == null) { return; }

            HideLoading();

            // Image bytes are written into the rows before binding, so the bound data already
            // holds them.
            LoadParameterImages(dt, query);
            SetDataSource(dt);
        }

        public void ReNew()
        {
            // Teardown detaches the source and Loaded handler, resets the document's non-public
            // "m_EventCallBackAdded" flag by reflection, then closes and disposes; any failure
            // here is swallowed so the rebuild below still runs.
            try
            {
                _container = null;
                CrystalViewer.ViewerCore.ReportSource = null;
                CrystalViewer.ViewerCore.Loaded -= new System.Windows.RoutedEventHandler(ViewerCore_Loaded);
                var m_EventCallBackAddedField = this.CrystalReport.GetType().GetField("m_EventCallBackAdded", BindingFlags.NonPublic | BindingFlags.Instance);
                m_EventCallBackAddedField.SetValue(this.CrystalReport, false);

                CrystalReport.Close();
                this.CrystalReport.Dispose();
            }
            catch { }

            // Rebuilds the viewer, document and toolbar, then reloads the saved path; data and
            // formula fields are not restored here, which is what Recover adds.
            NewCreate();
            LoadReport(_reportPath);
        }

        public void Recover()
        {
            // Rebinds the saved table and query; if no table was ever bound, SetupReport returns
            // at once and the new document stays without data.
            ReNew();
            SetupReport(_dt, _query);
            PopulateReportParameters();
        }

        public void SetDataSource(DataTable dataTable)
        {
            // The main document and every subreport get the same table; Union drops duplicate
            // references, so the main document is bound once.
            foreach (ReportDocument subRpt in new List<ReportDocument>() { CrystalReport }.Union(CrystalReport.Subreports.Cast<ReportDocument>())) { subRpt.SetDataSource(dataTable); }
            // Saved so Recover and the retry path in PopulateParameters can bind the same data
            // again.
            _dt = dataTable;
        }

        public void LoadParameterImages(DataTable dt, Query query)
        {
            // Returns without changing the table or _query when any image parameter has no column
            // of the same name; for example, image parameters SIG1 and SIG2 with only a SIG1
            // column write nothing.
            if (dt == null || !query.QueryParameters.All(x => !x.IsImage || dt.Columns.Contains(x.Parameter))) { return; }

            _query = query;

            // The logo bytes are fetched from settings once and reused for every row.
            bool isLogo = dt.Columns.Contains("countylogo");
            var logoBytes = isLogo ? Landmark.Wpf.Client.Main.Instance().GetSettingValue.GetCountyLogoBytes() : null;

            foreach (DataRow dr in dt.Rows)
            {
                if (isLogo) { dr["countylogo"] = logoBytes; }
                // Every row gets each image parameter's bytes in the column named after that
                // parameter, overwriting what was there.
                foreach (var par in query.QueryParameters.Where(x => x.IsImage)) { dr[par.Parameter] = par.ImageBytes; }
            }
        }

        public object Report
        {
            get
            {
                return _doc;
            }
        }

        private void FirstPage()
        {
            // Each navigation command moves the shared viewer and then refreshes the button states
            // and the page label.
            _crystalViewer.ViewerCore.ShowFirstPage();
            UpdatePageInfo();
        }

        private void NextPage()
        {
            _crystalViewer.ViewerCore.ShowNextPage();
            UpdatePageInfo();
        }

        private void PrevPage()
        {
            _crystalViewer.ViewerCore.ShowPreviousPage();
            UpdatePageInfo();
        }

        private void LastPage()
        {
            _crystalViewer.ViewerCore.ShowLastPage();
            UpdatePageInfo();
        }

        private void GoToPage()
        {
            //Get page #
            int page = Landmark.Wpf.Client.Main.InputBoxAsInt("Navigate to Page #", "Navigate to Page", "", null);
            //Validate
            if (page < 1 || page > _crystalViewer.ViewerCore.TotalPageNumber)
            {
                // Accepted pages run from 1 to TotalPageNumber; with 12 pages, entering 15 shows
                // this message and the viewer stays where it is.
                new MessageBoxService().Show("Item # must be between 1 and " + _crystalViewer.ViewerCore.TotalPageNumber.ToString(), "Invalid Page Number", null);
            }
            else
            {
                _crystalViewer.ViewerCore.ShowNthPage(page);
                _crystalViewer.Focus();
                UpdatePageInfo();
            }
        }

        public Grid Container
        {
            // Built lazily, so callers always get a grid that holds the current viewer.
            get { SetContainer(); return _container; }
        }

        public void SetContainer()
        {
            if (_container == null)
            {
                // The viewer's own toolbar is hidden because the panel built below replaces it.
                _crystalViewer.HorizontalAlignment = HorizontalAlignment.Stretch;
                _crystalViewer.VerticalAlignment = VerticalAlignment.Stretch;
                _crystalViewer.ShowToolbar = false;
                _crystalViewer.ShowCopyButton = false;
                _crystalViewer.ShowLogo = false;
                _crystalViewer.ShowOpenFileButton = false;
                _crystalViewer.ShowRefreshButton = false;
                _crystalViewer.ShowToggleSidePanelButton = false;
                _crystalViewer.ToggleSidePanel = SAPBusinessObjects.WPF.Viewer.Constants.SidePanelKind.None;

                var bc = new System.Windows.Media.BrushConverter();
                Brush brush = (Brush)bc.ConvertFrom("#FF334959");
                brush = new SolidColorBrush(Colors.SlateGray);
                brush.Freeze();

                StackPanel sp = new StackPanel();
                sp.Background = brush;
                sp.Orientation = Orientation.Horizontal;
                // The panel's 38-pixel height matches the fixed height of the grid's first row.
                sp.Height = 38;
                
                print = AddButton(sp, "Print Report", "/Landmark;component/Images/32/print.png", new DelegateCommand(this.Print));
                export = AddButton(sp, "Export Report", "/Landmark;component/Images/32/exportsave2.png", new DelegateCommand(this.Export));

                first = AddButton(sp, "Go to the First Page", "/Landmark;component/Images/32/imgfirstpage.png", new DelegateCommand(this.FirstPage));
                // The left margin sets the navigation group apart from print and export.
                first.Margin = new Thickness(20, 0, 0, 0);
                previous = AddButton(sp, "Go to the Previous Page", "/Landmark;component/Images/32/imgprevpage.png", new DelegateCommand(this.PrevPage));

                // The page button is built by hand because it shows text instead of an icon;
                // clicking it opens the GoToPage prompt.
                RadRibbonButton btn = new RadRibbonButton();
                btn.HorizontalContentAlignment = HorizontalAlignment.Left;
                btn.ToolTip = "Go to a Specific Page";
                btn.Name = "pageinfo";
                btn.Text = "1 of ";
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalAlignment = HorizontalAlignment.Center;
                btn.VerticalAlignment = VerticalAlignment.Center;
                btn.Foreground = new SolidColorBrush(Colors.White);
                btn.Focusable = false;
                btn.Width = 80;
                btn.Command = new DelegateCommand(this.GoToPage);
                Telerik.Windows.Controls.StyleManager.SetTheme(btn, new Telerik.Windows.Controls.Expression_DarkTheme());

                pageinfo = btn;

                sp.Children.Add(btn);
                next = AddButton(sp, "Go to the Next Page", "/Landmark;component/Images/32/imgnextpage.png", new DelegateCommand(this.NextPage));
                last = AddButton(sp, "Go to the Last Page", "/Landmark;component/Images/32/imglastpage.png", new DelegateCommand(this.LastPage));

                _container = new Grid();
                var def = new RowDefinition();
                def.Height = new GridLength(38);
                _container.RowDefinitions.Add(def);
                _container.RowDefinitions.Add(new RowDefinition());
                _container.Children.Add(sp);

                // A WPF element can have only one parent, so the viewer is taken out of any Grid
                // that still holds it before it is added here.
                if(_crystalViewer != null && _crystalViewer.Parent != null && _crystalViewer.Parent is Grid)
                {
                    ((_crystalViewer.Parent as Grid)).Children.Remove(_crystalViewer);
                }
                _container.Children.Add(_crystalViewer);
                Grid.SetRow(sp, 0);
                // Row 0 holds the toolbar and row 1 gives the viewer the rest of the height.
                Grid.SetRow(_crystalViewer, 1);                
            }
        }

        public void UpdatePageInfo()
        {
            // The application setting turns the custom toolbar off; the buttons must already exist
            // from SetContainer for the code below.
            if (ShowCustomToolBar == false) { return; }
            if (_crystalViewer == null || _crystalViewer.ViewerCore == null) { return; }

            // While no page count is known yet, the backward buttons are disabled, the forward
            // ones stay enabled and the label shows no total.
            if (_crystalViewer.ViewerCore.TotalPageNumber == 0)
            {
                first.IsEnabled = false;
                previous.IsEnabled = false;
                next.IsEnabled = true;
                last.IsEnabled = true;
                pageinfo.IsEnabled = true;
                pageinfo.Text = "1 of  ";
            }
            else
            {
                // For page 3 of 5 all four buttons are on and the label reads "3 of 5"; on page 5
                // next and last go off; with a single page the page button is disabled because
                // there is nowhere to jump.
                first.IsEnabled = _crystalViewer.ViewerCore.CurrentPageNumber > 1;
                previous.IsEnabled = _crystalViewer.ViewerCore.CurrentPageNumber > 1;
                next.IsEnabled = _crystalViewer.ViewerCore.CurrentPageNumber < _crystalViewer.ViewerCore.TotalPageNumber && _crystalViewer.ViewerCore.TotalPageNumber > 0;
                last.IsEnabled = _crystalViewer.ViewerCore.CurrentPageNumber < _crystalViewer.ViewerCore.TotalPageNumber && _crystalViewer.ViewerCore.TotalPageNumber > 0;
                pageinfo.IsEnabled = _crystalViewer.ViewerCore.TotalPageNumber > 1;
                pageinfo.Text = _crystalViewer.ViewerCore.CurrentPageNumber.ToString() + " of " + _crystalViewer.ViewerCore.TotalPageNumber.ToString();
            }

            print.Visibility = ShowPrintButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            export.Visibility = ShowExportButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private RadRibbonButton AddButton(StackPanel parent, string tooltip, string imguri, System.Windows.Input.ICommand command)
        {
            // Builds a themed button with a 32x32 icon from a relative resource URI and appends it
            // to the panel, so toolbar order follows the order of AddButton calls.
            RadRibbonButton btn = new RadRibbonButton();
            btn.HorizontalContentAlignment = HorizontalAlignment.Left;
            btn.ToolTip = tooltip;
            StackPanel innerparent = new StackPanel();
            innerparent.Orientation = System.Windows.Controls.Orientation.Horizontal;
            Image image = new Image();
            image.Width = 32; image.Height = 32;
            image.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            BitmapImage src = new BitmapImage();
            src.BeginInit();
            src.UriSource = new Uri(imguri, UriKind.Relative);
            src.EndInit();
            image.Source = src;
            innerparent.Children.Add(image);
            btn.Content = innerparent;
            btn.Command = command;
            Telerik.Windows.Controls.StyleManager.SetTheme(btn, new Telerik.Windows.Controls.Expression_DarkTheme());

            parent.Children.Add(btn);
            return btn;
        }

        public bool ShowCustomToolBar
        {
            get
            {
                // Read from the application setting on each access.
                return Wpf.Client.Main.Instance().GetSettingValue.ShowCustomReportToolBar;
            }
            set { _showCustomToolBar = value; }
        }

        public object ReportViewer
        {
            get { return this.Container; }
        }

        private Window _window = null;

        public Window Window
        {
            get
            {
                return _window;
            }
            set
            {
                // The owner is cleared on the current viewer before the new window is set; a
                // viewer created later by NewCreate gets an owner only when this setter runs
                // again.
                if (CrystalViewer != null) { CrystalViewer.Owner = null; }
                _window = value;
                if (CrystalViewer != null) { CrystalViewer.Owner = _window; }
            }
        }


        private bool _showCustomToolBar = false;

        public CrystalReportsViewer CrystalViewer
        {
            // Reads and writes the static field, so a change here is seen by every instance.
            get { return _crystalViewer; }
            set { _crystalViewer = value; }
        }

        public ReportDocument CrystalReport
        {
            get { return _doc; }
            set { _doc = value; }
        }

        public Query ReportQuery { get; set; }

        private string _error = string.Empty;

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        private void Print()
        {
            TraceLogging.LogInfo("Report.Print - Start");
            // A setting chooses between a Windows Forms print dialog, whose printer settings go
            // straight to the engine, and a WPF dialog whose page range, copies and collation are
            // read out below.
            if (Landmark.Wpf.Client.Main.Instance().GetSettingValue.UseAltCrystalPrintDialog)
            {
                System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog()
                {
                    AllowCurrentPage = false,
                    AllowSelection = false,
                    AllowSomePages = true,
                    AllowPrintToFile = false,
                };

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

                CrystalReport.PrintToPrinter(dialog.PrinterSettings, new System.Drawing.Printing.PageSettings(dialog.PrinterSettings), false);
            }
            else
            {
                int pageFrom = 1;
                // The offered range is 1 to the engine's last page number.
                int pageTo = CrystalReport.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
                PrintDialog dialog = new PrintDialog()
                {
                    MinPage = (uint)pageFrom,
                    MaxPage = (uint)pageTo,
                    PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages,
                    UserPageRangeEnabled = true
                };
                if (dialog.ShowDialog().GetValueOrDefault())
                {
                    pageFrom = dialog.PageRange.PageFrom;
                    // A PageTo of zero or less keeps the last page; with 10 pages and a chosen
                    // range of 3 to 5, pages 3 to 5 print.
                    if (dialog.PageRange.PageTo > 0) { pageTo = dialog.PageRange.PageTo; }

                    int copiesInt = 1;
                    copiesInt = dialog.PrintTicket.CopyCount.GetValueOrDefault();
                    // Copies fall back to 1 when the print ticket has none or zero.
                    if (!(copiesInt > 0)) { copiesInt = 1; }

                    bool collate = true;
                    Collation valueOrDefault = dialog.PrintTicket.Collation.GetValueOrDefault();
                    // Collation is on only when the ticket asks for collated output.
                    if (valueOrDefault != Collation.Collated)
                    {
                        collate = false;
                    }
                    try
                    {
                        // If reading the queue's name fails, the error is logged and printing goes
                        // on with the document's current printer.
                        CrystalReport.PrintOptions.PrinterName = dialog.PrintQueue.FullName;
                    }
                    catch (Exception ex)
                    {
                        TraceLogging.LogInfo("Print Exception: " + ex.ToString());
                    }
                    CrystalReport.PrintToPrinter(copiesInt, collate, pageFrom, pageTo);
                    TraceLogging.LogInfo("Report.Print - End");
                }
            }
        }

        public void PrintReport(string printername,int copies)
        {
            // Passes the arguments to the main overload in its order, printing all pages without
            // collation.
            PrintReport(copies, printername);
        }

        public void PrintReport(int copies, string printername = "",int startpage = -1, int endpage = -1, bool collate = false)
        {
            TraceLogging.LogInfo(String.Format("Report.PrintReport - Start (copies={0}, printer={1})",copies,printername));
            // A value of -1 means the first page for the start and the engine's last page for the
            // end.
            if (startpage == -1) startpage = 1;
            if (endpage == -1) endpage = CrystalReport.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());

            if (printername.Length > 0)
            {
                CrystalReport.PrintOptions.PrinterName = printername;
            }
            try
            {
                // Sends one single-copy job per loop pass, so copies=3 makes three PrintToPrinter
                // calls; any error stops the loop silently and the end is still logged.
                for (int i = 0; i < copies; i++)
                {
                    CrystalReport.PrintToPrinter(1,collate,startpage, endpage);
                }                   
            }
            catch { }
            TraceLogging.LogInfo("Report.PrintReport - End");
        }

        [HandleProcessCorruptedStateExceptions]
        public void UpdateDataSource(byte[] reportData)
        {
            // A null array is ignored; otherwise the bytes are turned into a DataTable and take
            // the same path as the overload below.
            if (reportData == null) { return; }
            UpdateDataSource(DataTableConverter.ConvertByteArrayToDataTable(reportData));
        }

        [HandleProcessCorruptedStateExceptions]
        public void UpdateDataSource(DataTable dt)
        {
            // Rebinds with the last saved _query and then refills the formula fields.
            SetupReport(dt, _query);
            PopulateReportParameters();
        }

        public void RefreshReport()
        {
            // Reads the viewer core's non-public "reportAlbum" field and refreshes only when a
            // main document is loaded in it.
            var reportAlbumField = CrystalViewer.ViewerCore.GetType().GetField("reportAlbum", BindingFlags.NonPublic | BindingFlags.Instance);
            ReportAlbum reportAlbum = (ReportAlbum)reportAlbumField.GetValue(CrystalViewer.ViewerCore);
            if (reportAlbum.MainDoc != null) { CrystalViewer.ViewerCore.RefreshReport(); }
        }

        private User User
        {
            get
            {
                // The user is looked up once from the active connection's user ID and cached for
                // this instance.
                if (_user == null) { _user = Main.GetUserByID(Main.Instance().ServiceAgentActiveConnection.UserID); }
                return _user;
            }
        }

        private Dictionary<string, string> UserFields
        {
            get
            {
                /* Return the dictionary of field names for updating the Business Objects formula fields */
                if (_userfields == null) { _userfields = new Dictionary<string, string>() { {"SYSTEMLOGGEDINUSERID",   "\"" + User.Id.ToString() + "\"" }, { "SYSTEMLOGGEDINUSERNAME", "\"" + User.UserName + "\"" }, { "SYSTEMLOGGEDINUSERFULLNAME", "\"" + User.FirstName.NullSafeTrim() + " " + User.LastName.NullSafeTrim()  + "\"" } }; }
                // Each value is wrapped in double quotes so the formula text becomes a string
                // literal; a user name abc becomes the text "abc" with its quotes. The dictionary
                // is built once and cached.
                return _userfields;
            }
        }

        private void PopulateParametersForOne(ReportDocument report, Dictionary<string, string> fields)
        {
            /* Find all the formula fields and match with the parameters.
             * CrystalReport does not recognize parameters. Parameter in this usage refers to formula fields that are populated by the user. */
            foreach (FormulaFieldDefinition field in report.DataDefinition.FormulaFields)
            {
                if (field == null) { continue; }
                var name = field.Name.ToUpper();
                // Field names are upper-cased before lookup, so a field named
                // SystemLoggedInUserName matches the key SYSTEMLOGGEDINUSERNAME; fields without a
                // key keep their text.
                if (fields.ContainsKey(name)) { field.Text = fields[name]; }
            }
        }

        /// <summary>
        /// Serialises filling when retries or repeated calls overlap.
        /// </summary>
        private object _paramLocker = new object();

        //retry count 'i' should only go up to 5 before we fail out entirely
        private async Task PopulateParameters(int i = 0)
        {
            try
            {
                // Waits on a pool thread until the document reports IsLoaded, reading it through
                // the dispatcher.
                await Task.Run(() => SpinWait.SpinUntil(() => this.Dispatcher.Invoke(() => CrystalReport.IsLoaded)));
                lock (_paramLocker)
                {
                    // Non-image parameters become quoted values keyed by upper-case name; two
                    // names differing only in case give duplicate keys and throw, which lands in
                    // the retry path.
                    var pars = _query.QueryParameters.Where(x => x.IsImage == false).ToDictionary(x => x.Parameter.ToUpper(), x => "\"" + x.ParamValue + "\"");
                    // Union removes only pairs equal in both key and value, so a query parameter
                    // sharing a user-field key with a different value makes ToDictionary throw.
                    var items = UserFields.Union(pars).ToDictionary(x => x.Key, x => x.Value);
                    PopulateParametersForOne(CrystalReport, items);
                    foreach (ReportDocument report in CrystalReport.Subreports) { PopulateParametersForOne(report, items); }
                    // The refresh makes the viewer redraw with the new formula text.
                    RefreshReport();
                    HideLoading();
                }
            }
            catch
            {
                // Any failure rebuilds the viewer, rebinds the saved data and tries again with
                // i+1; a failure when i is 6 is rethrown, so there are at most seven attempts (i
                // from 0 to 6).
                if (i > 5)
                {
                    throw;
                }

                ReNew();
                SetupReport(_dt, _query);

                await PopulateParameters(i + 1);
            }
        }

        public async void PopulateReportParameters() 
        {
            // Being async void, callers go on before filling finishes and cannot await it or catch
            // its exceptions.
            await PopulateParameters(0); 
        }

        public void Export()
        {
            // Opens the viewer's own export dialog.
            CrystalViewer.ViewerCore.ExportReport();
        }

        public void ExportReport(string file, bool noQuotes) 
        {
            // Always writes editable RTF to the given file; noQuotes is not read.
            CrystalReport.ExportToDisk(ExportFormatType.EditableRTF, file);
        }

        public void EMailReport(string description, string emailTo)
        {
                     
            // The PDF goes to the temp folder under the description with invalid file and path
            // characters removed; "Q1/Sales:Report" gives Q1SalesReport.pdf there.
            string tmp = Path.GetTempPath();
             if(!tmp.EndsWith("\\"))  tmp += "\\";
             string fixdescription = description.NullSafeTrim();
             foreach (char c in System.IO.Path.GetInvalidFileNameChars())
             {
                 fixdescription = fixdescription.Replace(c.ToString(), "");
             }
             foreach (char c in System.IO.Path.GetInvalidPathChars())
             {
                 fixdescription = fixdescription.Replace(c.ToString(), "");
             }
             tmp = tmp + fixdescription + ".pdf";

             // An old file of the same name is deleted first so the export writes a fresh one.
             if (System.IO.File.Exists(tmp)) System.IO.File.Delete(tmp);
             CrystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, tmp);

             OutlookEmail.CreateEMail("", "", emailTo, tmp);

             // The temp file is deleted once the email helper call returns.
             if (System.IO.File.Exists(tmp)) System.IO.File.Delete(tmp);
          
        }

        public byte[] GetPDF()
        {
            // Exports the report as PDF to a stream and copies it into a byte array.
            using (Stream stream = CrystalReport.ExportToStream(ExportFormatType.PortableDocFormat))
            {
                return ReadFully(stream);
            }
        }

        private byte[] ReadFully(Stream input)
        {
            // Rewinds to the start, which needs a seekable stream, then copies 16 KB chunks until
            // Read returns 0.
            input.Position = 0;  
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        public void Dispose()
        {

        }




        public bool ShowPrintButton
        {
            // Backed by the viewer's own print flag, so the viewer must exist; the setter also
            // shows or hides the custom print button once it has been built.
            get { return _crystalViewer.ShowPrintButton; }
            set
            {
                _crystalViewer.ShowPrintButton = value;
                if (print != null) { print.Visibility = ShowPrintButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
            }
        }

        public bool ShowExportButton
        {
            // Works like ShowPrintButton, using the viewer's export flag and the custom export
            // button.
            get { return _crystalViewer.ShowExportButton; }
            set
            {
                _crystalViewer.ShowExportButton = value;
                if (export != null) { export.Visibility = ShowExportButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
            }
        }
    }
}
