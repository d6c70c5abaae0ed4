using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service.SearchReportGrid;

namespace  Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    ///     Generates the search grid from the 
    ///     underlying datatable stored in 
    ///     the resultant query object.
    /// </summary>
    public class SearchGridGenerator : IReportViewerGenerator
    {
        /// <summary>
        ///     Gets the report view.
        /// </summary>
        /// <returns></returns>
        public IReportViewer GetReportView(System.Data.DataTable dt, string reportpath, byte[] reportFile, Query query)
        {
            // Clears any earlier error on every call, since building a grid cannot fail here.
            Error = string.Empty;
            // A setting picks the virtual or the plain grid; both get the same possibly null
            // table.
            if (Main.Instance().GetSettingValue.SearchReportUseVirtualGrid)
                return new ReportViewer_VirtualGrid(dt);
            return new ReportViewer_Grid(dt);
        }

        /// <summary>
        ///     Error Message parameter.
        /// </summary>
        public string Error { get; set; }
    }
}
