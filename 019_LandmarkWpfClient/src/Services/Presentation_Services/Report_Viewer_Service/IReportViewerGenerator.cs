/*
 * Factory contract that builds an IReportViewer from a DataTable, a report path or file bytes, and
 * a Query, and exposes a settable Error string.
 */
using System.Data;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    /// Creates report viewers.
    /// </summary>
    public interface IReportViewerGenerator
    {
        IReportViewer GetReportView(DataTable dt, string reportPath, byte[] reportFile, Query query);

        string Error { get; set; }
    }
}
