/*
 * Hands out one report viewer that every instance shares through static fields, creating it on
 * first use and otherwise calling HideLoading on it before reuse. Each call checks that the report
 * file exists, loads it by path, calls ReNew when loading throws, and then passes the table and
 * query to SetupReport. Problems are reported through Error rather than thrown, and the viewer is
 * returned in every case.
 */
using System;
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using Landmark.Domain.MainModule.Entities;
using System.Runtime.ExceptionServices;
using System.Security;


namespace Landmark.Wpf.Client.Services.Presentation_Services.Report_Viewer_Service
{
    public class CrystalReportViewerGenerator : IReportViewerGenerator
    {
        private static ReportViewer_Crystal _viewer;
        private static long _loadCnt;
        /// <summary>
        /// The attribute lets the catch blocks below also receive corrupted-state exceptions, which
        /// the .NET Framework runtime otherwise does not hand to managed catch blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public IReportViewer GetReportView(DataTable dt, string reportPath, byte[] reportFile, Query query)
        {
             Error = string.Empty;

             if (_viewer == null)
                 NewCreate();
             else
                 _viewer.HideLoading();

             if (!File.Exists(reportPath))
             {
                 // Only the file name is shown. For a path with no backslash, LastIndexOf gives
                 // -1, so Substring(0) keeps the whole path.
                 Error = string.Format("Could not locate report named {0}",
                                         reportPath.Substring(reportPath.LastIndexOf("\\") +
                                                              1));
                 return _viewer;
             }

             try
             {
                 try
                 {
                     _loadCnt++;

                     TraceLogging.LogInfo(string.Format("CrystalReports Load #{0}", _loadCnt));

                     _viewer.LoadReport(reportPath);
                 }
                 catch (Exception ex)
                 {
                     TraceLogging.LogInfo("CrystalReports Failed to Load Report:" + ex.ToString()); 

                     // SetupReport still runs after ReNew, so a failure there is caught below and
                     // stored in Error.
                     _viewer.ReNew();
                 }

                 _viewer.SetupReport(dt, query);
             }
             catch (EnterpriseException ex)
             {
                 Error = ex.Message;
             }
             catch (Exception ex)
             {
                 Error = ex.Message;
             }

            return _viewer;
        }


       
        private void NewCreate()
        {
            ReportDocument.EnableEventLog(EventLogLevel.off);
             _viewer = new ReportViewer_Crystal();
             _viewer.NewCreate();
        }

 

        public string Error
        {
            get;
            set;
        }
    }
}
