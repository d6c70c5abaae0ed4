/*
 * Builds a report viewer for a query. It picks where the report file comes from by query type,
 * loads the query's data into a DataTable, and hands both to a generator chosen by that type. SSRS
 * reports get their bytes from the query service. Crystal reports are written to a file path that
 * is cached per query code in a static dictionary shared by all instances, so later calls for the
 * same code reuse that path. Failures in data loading, generation or SQL are caught, logged and
 * kept in Error, which is copied onto the viewer, so the method may return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    /// <summary>
    ///     Class for generating report view object.
    ///     Report viewer object is generated based
    ///     on the query type.
    /// </summary>
    internal class ReportViewerGenerator
    {
        /// <summary>
        /// Maps a query code to its crystal report file path. It is private and static and nothing
        /// in this class removes entries, so a code keeps its first path for the life of the
        /// process.
        /// </summary>
        private static Dictionary<string, string> _pathsUsed = new Dictionary<string, string>();

        public long Id { get; set; }

        /// <summary>
        ///     Generates and returns IReportViewer object.
        /// </summary>
        /// <param name="reportQuery"></param>
        /// <returns></returns>
        public IReportViewer GetReportView(Query reportQuery)
        {
            IReportViewer reportView = null;

            string tpath = null;
            byte[] file = null;

            // ssrs requires the actual file to be loaded, because user will modify it
            // we no longer need to copy the file to a temp location
            if (string.Equals(reportQuery.QueryType, "ssrs", StringComparison.CurrentCultureIgnoreCase))
            {
                file = Main.Instance().QueryService.GetReportFile(reportQuery);
                if (file == null)
                {
                    TraceLogging.LogInfo("IReportViewer.GetReportView : GetReportFile - File Not Found");
                    throw new Exception("Report file not found.");
                }
            }
            else if (string.Equals(reportQuery.QueryType, "crystal", StringComparison.CurrentCultureIgnoreCase))
            {
                // Only the first request for a code fetches and writes the file; later requests
                // reuse the cached path without fetching again.
                if (!_pathsUsed.ContainsKey(reportQuery.Code))
                {
                    if (Main.Instance().GetSettingValue.AccessReportsDirectlyFromShare)
                    {
                        tpath = reportQuery.GetFullReportPath(Main.Instance().GetSettingValue.ReportRootPath);
                    }
                    else
                    {
                        // Each new code gets its own GUID-named file in the temp folder.
                        tpath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + reportQuery.GetReportExtension());
                        if (File.Exists(tpath)) File.Delete(tpath);
                    }

                    // With an empty extension nothing is fetched, written or cached, so file stays
                    // null and the next call for this code runs this branch again.
                    if (reportQuery.GetReportExtension() != "")
                    {
                        file = Main.Instance().QueryService.GetReportFile(reportQuery);
                        if (file == null)
                        {
                            TraceLogging.LogInfo("IReportViewer.GetReportView : GetReportFile - File Not Found");
                            throw new Exception("Report file not found.");
                        }
                        // In share mode this writes the fetched bytes to the path on the share.
                        File.WriteAllBytes(tpath, file);
                        _pathsUsed.Add(reportQuery.Code, tpath);
                    }
                }
                else tpath = _pathsUsed[reportQuery.Code];
            }

            DataTable dt = null;
            IReportViewerGenerator generator = null;
            try
            {
                // A failed data load is logged and recorded in Error, and dt stays null, so the
                // viewer is still built; the SSRS generator then skips loading its definition.
                try
                {
                    if (reportQuery.ReportData != null)
                    {
                        dt = DataTableConverter.ConvertByteArrayToDataTable(reportQuery.ReportData);
                    }
                    else
                    {
                        dt = Main.Instance().GetReportDataTableAsDT(reportQuery);
                    }
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                    TraceLogging.LogInfo(ex.ToString());
                }

                generator = null;

                // Any type other than the three listed gets the search grid. A null QueryType
                // throws here and ends in the general catch with no viewer.
                switch (reportQuery.QueryType.ToLower().Trim())
                {
                    case "crystal":
                        generator = new CrystalReportViewerGenerator();
                        break;
                    case "ssrs":
                        generator = new SRSReprtViewerGenerator();
                        break;
                    case "telerik":
                        generator = new TelerikReportViewerGenerator();
                        break;
                    default:
                        generator = new SearchGridGenerator();
                        break;
                }

                // tpath is null for SSRS and grid queries, and file is null for grid queries.
                reportView = generator.GetReportView(dt, tpath, file, reportQuery);

                reportView.ReportQuery = reportQuery;
                // Appends the generator's message to any data-load message kept above.
                Error += generator.Error;
                reportView.PopulateReportParameters();
            }
            catch (SqlException ex)
            {
                // SQL errors never take the retry path below.
                Error = ex.Message;
                TraceLogging.LogInfo(ex.ToString());
            }
            catch (Exception ex)
            {
                // retry once when the report failed to load
                if (reportQuery != null && !reportQuery.AllowOneTimeGetReportRetry &&
                    ex.Message.NullSafeTrimToLower() == "load report failed.")
                {
                    try
                    {
                        // The flag stops the nested call from retrying again if it fails the same
                        // way, and finally clears it so a later, separate request can retry once.
                        reportQuery.AllowOneTimeGetReportRetry = true;
                        // Returns the nested result directly, skipping the Error copy below; the
                        // nested call sets its own viewer's Error.
                        return GetReportView(reportQuery);
                    }
                    finally
                    {
                        reportQuery.AllowOneTimeGetReportRetry = false;
                    }
                }

                Error = ex.Message;
                TraceLogging.LogInfo(ex.ToString());
            }

            // Without a viewer, the message is only available through this generator's Error.
            if (reportView != null) reportView.Error = Error;

            return reportView;
        }
       


        /// <summary>
        ///     Report Generator error message.
        /// </summary>
        public string Error { get; set; }
    }
}
