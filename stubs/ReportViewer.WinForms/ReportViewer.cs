// Stand-in for the Windows Forms ReportViewer control of Microsoft Report Viewer
// (Microsoft.Reporting.WinForms), which is not served here: a UserControl holding its local
// report and printer settings. It draws no report pages; RefreshReport does nothing.
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        public LocalReport LocalReport { get; } = new LocalReport();
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public bool ShowExportButton { get; set; } = true;
        public PrinterSettings PrinterSettings { get; set; } = new PrinterSettings();

        public void RefreshReport() { }
    }
}
