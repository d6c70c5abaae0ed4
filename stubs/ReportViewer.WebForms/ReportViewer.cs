// Stand-in for the ASP.NET ReportViewer control of Microsoft Report Viewer
// (Microsoft.Reporting.WebForms), which is not served here: a WebControl holding its local
// report (LocalReport is shared with the Windows Forms stand-in). It renders nothing.
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : WebControl
    {
        public LocalReport LocalReport { get; } = new LocalReport();
    }
}
