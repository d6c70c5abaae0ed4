/*
 * Renders a ReportViewer local report to PDF bytes from definition bytes and serialized table
 * bytes. Both public methods go through GetReportDocument, which writes the definition to a
 * temporary file, rebuilds the DataTable, binds it to the report, sets parameters through
 * LoadParameters and GetReportParameter, renders PDF and deletes the file. Missing definition
 * bytes and a failed early delete are only logged to the shared debug list on FromToReportModel;
 * empty table bytes throw.
 */
using System;
using System.Data;
using System.IO; 
using Landmark.Domain.MainModule.Entities;
using Microsoft.Reporting.WebForms;
using Landmark.Domain.MainModule;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.ServiceModel;
using System.Collections.Generic;
using System.Globalization;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer;


namespace Landmark.Application.MainModule.WorkerService.DocumentInfo {
    public class SSRSReportsModel : IReportModel {
        private byte[] GetReportDocument(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo)
        {
            // Missing definition bytes are only logged; the run goes on.
            if (ba == null || ba.Length == 0)
            {
                FromToReportModel.parmValuesForDebugOnly.Add("Error: Main.Instance().QueryService.GetReportFile(query)");
            }

            // A random name in the temp folder with the query's own extension gives the local
            // report a file path to load from.
            string reportPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "." + query.GetReportExtension();
            if (File.Exists(reportPath))
            {
                try
                {
                    File.Delete(reportPath);
                }
                catch
                {
                    FromToReportModel.parmValuesForDebugOnly.Add("Error: Failed to delete " + reportPath);
                }
            }
            File.WriteAllBytes(reportPath, ba);


            // Empty or missing table bytes stop the run with an exception naming the query id.
            if (badt == null || badt.Length == 0)
            {
                throw new Exception("Data Table empty for report - " + query.Id);
            }
            DataTable dt = null;
            dt = Serializer.DataTableConverter.ConvertByteArrayToDataTable(badt);

            Microsoft.Reporting.WebForms.ReportViewer reportDocument = null;
            reportDocument = new Microsoft.Reporting.WebForms.ReportViewer();

            reportDocument.LocalReport.ReportPath = reportPath;

            // Enable External Image
            reportDocument.LocalReport.EnableExternalImages = true;

            // The table is bound under the first data source name the report declares; a report
            // declaring none gets the query's Code as the name.
            var dataSourceNames = reportDocument.LocalReport.GetDataSourceNames();
            string defName = query.Code;
            if (dataSourceNames.Count > 0)
            {
                defName = dataSourceNames[0];
            }
            reportDocument.LocalReport.DataSources.Add(new Microsoft.Reporting.WebForms.ReportDataSource(defName, dt));
            LoadParameters(query, reportDocument, userid, usr, countyLogo);
            // The finally removes the temp file whether rendering succeeds or throws; a failed
            // delete is ignored.
            try
            {
                return reportDocument.LocalReport.Render("PDF");
            }
            finally
            {
                try
                {
                    File.Delete(reportPath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets only parameters the report declares, matching names exactly and case-sensitively.
        /// User id and county logo are set whenever declared, user name and full name only when a
        /// user is given, the full name joining trimmed first and last names with a space; then
        /// each query parameter with a matching name is added.
        /// </summary>
        private void LoadParameters(Query query, Microsoft.Reporting.WebForms.ReportViewer doc, string userid, User usr, string countyLogo)
        {
            IEnumerable<string> reportParms = doc.LocalReport.GetParameters().Select(x => x.Name);
            if (reportParms.Contains("systemloggedinuserid"))
            {
                doc.LocalReport.SetParameters(new ReportParameter("systemloggedinuserid", userid));
            }
            if (reportParms.Contains("countylogo"))
            {
                doc.LocalReport.SetParameters(new ReportParameter("countylogo", countyLogo));
            }
            if (usr != null)
            {
                if (reportParms.Contains("systemloggedinusername"))
                {
                    doc.LocalReport.SetParameters(new ReportParameter("systemloggedinusername", usr.UserName));
                }
                if (reportParms.Contains("systemloggedinuserfullname"))
                {
                    doc.LocalReport.SetParameters(new ReportParameter("systemloggedinuserfullname", string.Format("{0} {1}", usr.FirstName.NullSafeTrim(), usr.LastName.NullSafeTrim())));
                }
            }

            var rps = query.QueryParameters.Where(x => reportParms.Contains(x.Parameter)).ToArray();

            foreach (var q in rps)
            {
                doc.LocalReport.SetParameters(GetReportParameter(q));
            }


        }

        /// <summary>
        /// An image parameter carries its base64 text. Otherwise, when AllSelect is present and the
        /// value is "ALL" or contains ".id" in any case anywhere but at its first character, the
        /// value is replaced by each non-blank AllSelect entry differing from it; value "ALL" with
        /// entries "ALL", "1", "", "2" gives "1" and "2".
        /// </summary>
        private ReportParameter GetReportParameter(QueryParameter qp)
        {
            string parmName = qp.Parameter;
            string[] parmValue = new string[] { qp.ParamValue };
            if (qp.IsImage)
            {
                parmValue[0] = qp.ImageBase64;
            }
            else if (qp.AllSelect != null)
            {
                if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(qp.ParamValue, ".id", CompareOptions.IgnoreCase) > 0 || qp.ParamValue == "ALL")
                {
                    parmValue = qp.AllSelect.Where(x => x != parmValue[0] && string.IsNullOrWhiteSpace(x) == false).ToArray();
                }
            }
            return new ReportParameter(qp.Parameter, parmValue);
        }


        #region IReportModel Members

        /// <summary>
        /// Both public methods render the same PDF; this one wraps the bytes in a new MemoryStream
        /// positioned at the start.
        /// </summary>
        public Stream GetReportStream(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo) {
            return new MemoryStream(GetReportDocument(query, ba, badt, userid, usr, countyLogo));
        }
        public byte[] GetReportBytes(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo) {
            return GetReportDocument(query, ba, badt, userid, usr, countyLogo);
        }
        #endregion IReportModel Members
    }
}
