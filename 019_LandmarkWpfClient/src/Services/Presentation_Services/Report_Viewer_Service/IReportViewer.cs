/*
 * Contract for a disposable report viewer: callers fill in its parameters, swap its data from raw
 * bytes or a DataTable, then print, export to a file, take PDF bytes or email it.
 */
using System;
using System.Data;
using System.Windows;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    /// Viewer that shows, prints, exports and mails a report.
    /// </summary>
    public interface IReportViewer : IDisposable
    {
        /// <summary>
        /// Typed as object, so callers must cast it to the concrete report type they expect.
        /// </summary>
        object Report { get; }

        object ReportViewer { get; }

        Window Window { get; set; }

        void PopulateReportParameters();

        Query ReportQuery { get; set; }

        string Error { get; set; }

        void PrintReport(string printername, int copies);

        void UpdateDataSource(byte[] reportData);

        void UpdateDataSource(DataTable dt);

        void ExportReport(string file, bool noQuotes);

        byte[] GetPDF();

        void EMailReport(string description, string emailTo);

        bool ShowPrintButton { get; set; }

        bool ShowExportButton { get; set; }
    }
}
