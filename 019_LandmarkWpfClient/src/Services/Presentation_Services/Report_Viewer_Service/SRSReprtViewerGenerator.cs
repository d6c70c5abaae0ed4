using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Services.Container;
using Microsoft.Practices.Prism.Events;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Size = System.Windows.Size;
using Image = System.Windows.Controls.Image;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    ///     Genrates the view for SSRS
    ///     type reports.
    /// </summary>   
    public class SRSReprtViewerGenerator : IReportViewerGenerator
    {
        /// <summary>
        ///     Generates report view for SRSS
        ///     report.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="reportPath"></param>
        /// <param name="reportFile"></param>
        /// <returns></returns>
        public IReportViewer GetReportView(System.Data.DataTable dt, string reportPath,  byte[] reportFile, Query query)
        {
            Error = string.Empty;
            var viewer = new ReportViewer_SSRS();
            try
            {
              
                var report  = new ReportViewer(){ShowRefreshButton = false};

                // With no data the definition is never loaded and the viewer is returned empty;
                // reportFile must be non-null when dt is set, or MemoryStream throws.
                if (dt != null)
                {
                    // DEV 22.10 need to use the report definition, not filename
                    using (var memoryStream = new MemoryStream(reportFile))
                    {
                        report.LocalReport.LoadReportDefinition(memoryStream);
                    }

                    report.LocalReport.EnableExternalImages = true;
                    var datasources = report.LocalReport.GetDataSourceNames();
                    string ds = query.Code;
                    // Binds the data to the first data source named in the definition, falling
                    // back to the query code when the definition names none.
                    if (datasources.Count > 0) ds = datasources[0];

                    var reportDataSource = new ReportDataSource(ds, dt);
                    report.LocalReport.DataSources.Add(reportDataSource);

                    report.RefreshReport();
                }

                viewer.SSRSViewer = report;
                // Must follow assigning SSRSViewer, because the stored remove action disposes that
                // viewer.
                viewer.SubscribeToEvents();
            }
            catch (Exception ex) { Error = ex.Message;
                TraceLogging.LogInfo(ex.ToString());
            }
            
            return viewer;
        }



        /// <summary>
        ///     Error message.
        /// </summary>
        public string Error { get; set; }
    }

    /// <summary>
    ///     Class responsible for handling 
    ///     generation of reporing using the
    ///     SSRS report generator.
    /// </summary>
    public class ReportViewer_SSRS : UserControl, IReportViewer, IDisposable
    {
        public DrawingImage GetDrawing() => new DrawingImage(VisualTreeHelper.GetDrawing(_host));
        #region Private Variables

        /// <summary>
        /// Static, so only the most recently created SSRS viewer stays subscribed; creating a new
        /// one disposes the previous viewer's report.
        /// </summary>
        private static Action _removePrevious;

        private System.Windows.Forms.Integration.WindowsFormsHost _host = null;
        private Grid _grid = null;
        private Image _image = null;
        private ReportViewer _ssrsViewer = null;
        public string Error { get; set; } = string.Empty;

        private IList<Stream> m_streams;
        private int m_currentPageIndex;
        #endregion Private Variables

        /// <summary>
        /// Keys of panels that currently asked to hide the host; the host is shown again only when
        /// this set is empty.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<string> _panels = new System.Collections.Generic.HashSet<string>();

        public ReportViewer_SSRS()
        {
            
        }

        public void SubscribeToEvents()
        {
            // remove previous if exists
            _removePrevious?.Invoke();
            // subscribe
            ServiceContainer.Instance.GetService<IEventAggregator>()
                .GetEvent<Client.Events.WinFormsHostOnTop>().Subscribe(SetImage);
            // set remove action
            _removePrevious = () =>
            {
                SSRSViewer?.LocalReport.Dispose();
                SSRSViewer?.Dispose();
                ServiceContainer.Instance.GetService<IEventAggregator>()
                    .GetEvent<Client.Events.WinFormsHostOnTop>().Unsubscribe(SetImage);
            };
            

        }
        /// <summary>
        /// Does nothing; cleanup happens only through _removePrevious when the next viewer
        /// subscribes.
        /// </summary>
        public void Dispose()
        {
            
        }
        /// <summary>
        ///     Gets the Report Viewer object.
        /// </summary>
        public object ReportViewer { get { return _grid; } }

        /// <summary>
        ///     Populates the report parameters 
        ///     on the report viewer.
        /// </summary>
        public void PopulateReportParameters()
        {
            if (SSRSViewer != null && ReportQuery != null)
            {
                // only add the parameters if they are actually specified
                // we don't create a parameter is it isn't specified in the
                // report definition.

                // get a list of all parameters from the report
                var parameters = SSRSViewer.LocalReport.GetParameters().Select(x => x.Name);

                // was systemloggedinuserid specified?
                if (parameters.Contains("systemloggedinuserid"))
                {
                    SSRSViewer.LocalReport.SetParameters(new ReportParameter("systemloggedinuserid",
                        Main.Instance().ServiceAgentActiveConnection.UserID.ToString()));
                }

                // was countylogo specified?
                if (parameters.Contains("countylogo"))
                {
                    SSRSViewer.LocalReport.SetParameters(new ReportParameter("countylogo",
                        Main.Instance().GetSettingValue.GetCountyLogo()));
                }


                var user = Main.GetUserByID(Main.Instance().ServiceAgentActiveConnection.UserID);
                if (user != null)
                {
                    // was systemloggedinusername specified?
                    if (parameters.Contains("systemloggedinusername"))
                        SSRSViewer.LocalReport.SetParameters(new ReportParameter("systemloggedinusername", user.UserName));

                    // was systemloggedinuserfullname specified?
                    if (parameters.Contains("systemloggedinuserfullname"))
                        SSRSViewer.LocalReport.SetParameters(new ReportParameter("systemloggedinuserfullname",
                            user.FirstName.NullSafeTrim() + " " + user.LastName.NullSafeTrim()));
                }

                // Get the parameter values from the query object
                // and only add the ones which match to the report
                // definition.
                foreach (var qp in ReportQuery.QueryParameters.Where(x=> parameters.Any(y=> string.Equals(x.Parameter, y,StringComparison.CurrentCultureIgnoreCase))))
                {
                    // Uses the report's own spelling of the name, since matching is
                    // case-insensitive but SetParameters needs the exact name.
                    var param = parameters.FirstOrDefault(y => string.Equals(qp.Parameter, y, StringComparison.CurrentCultureIgnoreCase));
                    SSRSViewer.LocalReport.SetParameters(GetReportParameter(param, qp));
                }

                SSRSViewer.RefreshReport();
            }
        }

        private ReportParameter GetReportParameter(string param, QueryParameter qp)
        {
            var parameters = new[] { qp.ParamValue };
            if (qp.IsImage)
            {
                parameters[0] = qp.ImageBase64;
            }
            else
            {
                // A value containing ".id" past its first character, or exactly "ALL", means
                // select all: the value is replaced by every non-blank AllSelect entry except the
                // value itself.
                if (qp.AllSelect != null &&
                    (CultureInfo.CurrentCulture.CompareInfo.IndexOf(qp.ParamValue, ".id", CompareOptions.IgnoreCase) > 0 ||
                     qp.ParamValue == "ALL"))
                {
                    parameters = qp.AllSelect.Where(x => x != parameters[0] && !string.IsNullOrWhiteSpace(x)).ToArray();
                }
            }
            return new ReportParameter(param, parameters);
        }

        /// <summary>
        ///     Gets the host object the 
        ///     report viewer control.
        /// </summary>
        public System.Windows.Forms.Integration.WindowsFormsHost Host { get { return _host; } }

        /// <summary>
        ///     Gets the actual sssrs viewer
        ///     object.
        /// </summary>
        public ReportViewer SSRSViewer
        {
            get { return _ssrsViewer; }
            set
            {
                // A WinForms host always draws over WPF content, so an Image sits behind it in the
                // same grid; SetImage shows a snapshot there while the host is hidden.
                if (_host == null)
                {
                    #region Virtualization Hack

                    _grid = new Grid();
                    _image = new Image()
                    {
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                    };
                    _grid.Children.Add(_image);
                    _host = new System.Windows.Forms.Integration.WindowsFormsHost();
                    _grid.Children.Add(_host);

                    #endregion
                }

                // Later assignments reuse the same grid and host and only swap the child control.
                _host.Child = value;
                _ssrsViewer = value;

            }
        }

        /// <summary>
        ///     Gets or sets the Report query 
        ///     parameter.
        /// </summary>
        public Query ReportQuery { get; set; }

        /// <summary>
        ///     Prints the report given the 
        ///     printername.
        /// </summary>
        /// <param name="printername"></param>
        public void PrintReport(string printername, int copies)
        {
            PrintReport(copies, printername);
        }

        /// <summary>
        /// Routine to provide to the report renderer, in order to
        /// save an image for each page of the report.
        /// allows you to set the name of the file.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="fileNameExtension"></param>
        /// <param name="encoding"></param>
        /// <param name="mimeType"></param>
        /// <param name="willSeek"></param>
        /// <returns></returns>
        private Stream CreateStream(string name,
          string fileNameExtension, Encoding encoding,
          string mimeType, bool willSeek)
        {
            // Every page the renderer emits gets its own in-memory stream, collected in render
            // order for PrintPage.
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Handler for PrintPageEvents
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Prints one EMF page per call, in the order the pages were rendered.
            System.Drawing.Imaging.Metafile pageImage = new
               System.Drawing.Imaging.Metafile(m_streams[m_currentPageIndex]);

            // Draws over the full page bounds and ignores margins, so the EMF is stretched to the
            // paper.
            System.Drawing.Rectangle m = new System.Drawing.Rectangle(ev.PageBounds.Location, ev.PageBounds.Size);

            // Draw a white background and the report content
            ev.Graphics.FillRectangle(System.Drawing.Brushes.White, m);
            ev.Graphics.DrawImage(pageImage, m);

            // Prepare for the next page. Make sure we haven't hit the end.
            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }
        /// <summary>
        /// Export the given report as an EMF (Enhanced Metafile) file.
        /// </summary>
        /// <param name="report">Report</param>
        private void Export(Microsoft.Reporting.WinForms.LocalReport report, int width, int height, int mtop, int mleft, int mright, int mbottom)
        {
            // OutputFormat must be a set to EMF (Enhanced Metafile ).
            string deviceInfo =
@"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>
                </DeviceInfo>";

            m_streams = new List<Stream>();
            Microsoft.Reporting.WinForms.Warning[] warnings;

            // The size and margin arguments go unused; only the EMF device info is passed to
            // Render.
            report.Render("Image", deviceInfo, CreateStream, out warnings);

            // Rewinds each stream so Metafile reads from the start.
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }


        /// <summary>
        /// Print Report
        /// </summary>
        /// <param name="printername"></param>
        /// <param name="copies"></param>
        public void PrintReport(int copies, string printername = "", int startpage = -1, int endpage = -1, bool collate = false)
        {
            // DEV 6.23.15 selected label printer, update printer name since default qf printer will provide 8.5 x 11 sheet instead of a label paper
            if (ReportQuery != null && (ReportQuery.Printer ?? string.Empty).ToLower() == "label")
            {
                // first find the label printer that need to be used and then use that to print out the report.
                foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // The last installed printer whose name contains "label" wins; with none found
                    // the given name stays.
                    if (printerName.ToLower().Contains("label"))
                    {
                        printername = printerName;
                    }
                }

            }

            try
            {
                this.SSRSViewer.PrinterSettings.PrinterName = printername;
                this.Export(this.SSRSViewer.LocalReport, SSRSViewer.PrinterSettings.DefaultPageSettings.PaperSize.Width,
                    SSRSViewer.PrinterSettings.DefaultPageSettings.PaperSize.Height, SSRSViewer.PrinterSettings.DefaultPageSettings.Margins.Top,
                    SSRSViewer.PrinterSettings.DefaultPageSettings.Margins.Left, SSRSViewer.PrinterSettings.DefaultPageSettings.Margins.Right,
                    SSRSViewer.PrinterSettings.DefaultPageSettings.Margins.Bottom);

                if (m_streams == null || m_streams.Count == 0)
                    throw new Exception("Error: no stream to print.");
                var printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrinterSettings = this.SSRSViewer.PrinterSettings;
                printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
                if (copies > 0) printDoc.PrinterSettings.Copies = (short)copies;
                printDoc.PrinterSettings.Collate = collate;
                int last = endpage > 0 ? Math.Min(endpage, m_streams.Count) : m_streams.Count;
                m_streams = m_streams.Take(last).ToList();
                // Reset before Print so each print starts from the first requested page.
                m_currentPageIndex = startpage > 0 ? Math.Min(startpage, last) - 1 : 0;

                printDoc.Print();
            }
            catch (Exception ex)
            {

                // Any print failure is swallowed without logging or setting Error.
                var errorMessage = ex.ToString();
            }
        }

        /// <summary>
        ///     Updates the Data source on the 
        ///     ssrs report object.
        /// </summary>
        /// <param name="reportData"></param>
        [HandleProcessCorruptedStateExceptions]
        public void UpdateDataSource(byte[] reportData)
        {
            if (reportData == null)
                return;
            this.UpdateDataSource(DataTableConverter.ConvertByteArrayToDataTable(reportData));
        }

        /// <summary>
        ///     Updates the Datasource on the 
        ///     SSRS report viewer object.
        /// </summary>
        /// <param name="dt"></param>
        [HandleProcessCorruptedStateExceptions]
        public void UpdateDataSource(System.Data.DataTable dt)
        {
            if (SSRSViewer != null)
            {
                SSRSViewer.LocalReport.DataSources.Clear();
                // Rebinds under the definition's first data source name, falling back to the query
                // code, and does not refresh.
                var datasources = SSRSViewer.LocalReport.GetDataSourceNames();
                ReportDataSource rpDt = new ReportDataSource(datasources.Count > 0 ? datasources[0] : ReportQuery.Code, dt);
                SSRSViewer.LocalReport.DataSources.Add(rpDt);
            }
        }

        public void SetImage(Client.Events.WinFormsHostOnTopRequest payload)
        {
            if (payload.Hide)
            {
                // Only the first hide takes a snapshot and hides the host; further hides just
                // record their key.
                if (_panels.Count == 0)
                {
                    _image.Source = GetDrawing();
                    _host.Visibility = Visibility.Hidden;
                }

                _panels.Add(payload.Unique);
            }
            else
            {
                // if we removed something that we tried to remove multiple times because of opened / closed events perhaps
                // we will ignore it because there is nothing we can do. 
                if (_panels.Contains(payload.Unique)) _panels.Remove(payload.Unique);
            }
                

            // Shows the host once every hiding panel has released it, including when a release
            // arrives for a key never added.
            if (_panels.Count == 0)
            {
                _host.Visibility = Visibility.Visible;
            }
        }

        public byte[] GetPDF()
        {
            return _ssrsViewer.LocalReport.Render("PDF");
        }

        public void ExportReport(string file, bool noQuotes)
        {
            File.WriteAllBytes(file, _ssrsViewer.LocalReport.Render("PDF"));

        }

        public void EMailReport(string description, string emailTo)
        {
            #region Build a Temp File Path

            var tempPath = Path.GetTempPath();
            // Each invalid file-name and path character is stripped from the description; an empty
            // description gives a file named ".pdf".
            if (!tempPath.EndsWith("\\")) tempPath = tempPath + "\\";
            var dsc = description.NullSafeTrim();
            foreach (char c1 in Path.GetInvalidFileNameChars())
            {
                dsc = dsc.Replace(c1.ToString(), "");
            }

            foreach (char c1 in Path.GetInvalidPathChars())
            {
                dsc = dsc.Replace(c1.ToString(), "");
            }

            tempPath = tempPath + dsc + ".pdf";
            // A PDF already at that name is replaced.
            if (File.Exists(tempPath)) File.Delete(tempPath);
            #endregion

            File.WriteAllBytes(tempPath, _ssrsViewer.LocalReport.Render("PDF"));

            Landmark.Infrastructure.CrossCutting.Utility.EMail.OutlookEmail.CreateEMail("", "", emailTo,tempPath);

            // Deleted right after the mail is created, so the mail client must have read or copied
            // the attachment by then.
            if (File.Exists(tempPath)) File.Delete(tempPath);
        }

        public object Report { get { return null; } }

        public Window Window { get { return null; } set { } }

        /// <summary>
        /// Getters always report true whatever was set; setters throw if no viewer has been
        /// assigned.
        /// </summary>
        public bool ShowPrintButton { get { return true; } set => SSRSViewer.ShowPrintButton = value; }

        public bool ShowExportButton { get { return true; } set => SSRSViewer.ShowExportButton = value; }
    }
}
