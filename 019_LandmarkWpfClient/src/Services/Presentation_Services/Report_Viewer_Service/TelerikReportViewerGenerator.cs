/*
 * Handles the telerik query type by always throwing NotSupportedException; the caller's general
 * catch logs it and records its message, so no viewer is built.
 */
using System;
using System.Data;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    public class TelerikReportViewerGenerator : IReportViewerGenerator
    {
        public IReportViewer GetReportView(DataTable dt, string reportpath, byte[] reportFile
            , Landmark.Domain.MainModule.Entities.Query query)
        {
            throw new NotSupportedException("Telerik reports are not supported.");
        }

        public string Error { get; set; }
    }
}
