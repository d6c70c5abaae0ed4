/*
 * Models a report run over a date range and maps its dates onto a query's date parameters. Init
 * must run before CallFromAllPublicMethods or InformationMessagesAsHtmlDiv, because it creates the
 * collections they use; it also sets the range to the 90 days before the call, same time of day,
 * up to now, and clears the shared debug list. DomainErrors checks the range, DownloadFileName
 * builds a PDF name from the user and the range, and UpdateReportParameters writes the dates into
 * matching query parameters, logging each value it sets.
 */
using System;
using System.Collections.Specialized;
using System.IO; 
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo {
    public class FromToReportModel : IFromToReportModel {
        /// <summary>
        /// Static, so one list is shared by every report instance and by SSRSReportsModel, which
        /// logs its errors here; Init on any instance clears it.
        /// </summary>
        public static StringCollection parmValuesForDebugOnly = new StringCollection();
        #region IBasicReportProperties Members

        public NameValueCollection nvRangeErrors { get; set; }
        public StringCollection InformationMessages { get; set; }

        public string crytalFileName { get; set; }
        public string htmlViewTitle { get; set; }

        #endregion //IBasicReportProperties Members

        #region IFromToReportModel Members
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        protected virtual void Init() {
            crytalFileName = "FromToReportModel";
            htmlViewTitle = "FromToReportModel Title";
            dateFrom = DateTime.Now.AddDays(-90);
            dateTo = DateTime.Now;
            nvRangeErrors = new NameValueCollection();
            InformationMessages = new StringCollection();
            parmValuesForDebugOnly.Clear();
        }
        #endregion //IFromToReportModel Members

        #region BasicReport
        /// <summary>
        /// Only the range errors are cleared here; information messages are kept.
        /// </summary>
        public virtual void CallFromAllPublicMethods() {
            nvRangeErrors.Clear();
        }
        public virtual void InformationMessagesAsHtmlDiv(string msg) {
            InformationMessages.Add(msg);
        }
        #endregion //BasicReport
        /// <summary>
        /// Equal dates pass; since the time of day is compared too, two dates on the same day fail
        /// when the from time is later.
        /// </summary>
        public virtual StringCollection DomainErrors() {
            var errors = new StringCollection();
            if (dateFrom > dateTo) {
                errors.Add(string.Format("From date {0} cannot be greater than To date {1}.", dateFrom.ToShortDateString(), dateTo.ToShortDateString()));
            }
            return errors;
        }
        /// <summary>
        /// A null user becomes "Anonymous"; only ".com" and ".COM" are removed (".Com" stays), "@"
        /// becomes "_", and the dates use the current culture's short format, which can contain
        /// slashes.
        /// </summary>
        public string DownloadFileName(object objUserName) {
            if (objUserName == null) objUserName = "Anonymous";
            string userName = objUserName.ToString().Replace(".com", string.Empty).Replace(".COM", string.Empty).Replace("@", "_");
            return string.Format("{0}_{1}_{2} to {3}.pdf", userName, Path.GetFileNameWithoutExtension(crytalFileName), dateFrom.ToShortDateString(), dateTo.ToShortDateString());

        }
        public virtual Query GetReportQuery() {
            Query query = null;
            if (query == null) {
                throw new Exception("Query for report " + crytalFileName + " not found");
            }
            return query;
        }

        /// <summary>
        /// A trimmed, lower-cased name of begindate or datefrom gets dateFrom, and enddate or
        /// dateto gets dateTo, both in the current culture's short date format; other parameters
        /// keep their value and are not logged.
        /// </summary>
        public virtual void UpdateReportParameters(Query query) {
            foreach (var q in query.QueryParameters) {
                string parm = q.Parameter.NullSafeTrim().ToLower();
                string parmValue = string.Empty;
                switch (parm) {
                    case "begindate":
                    case "datefrom":
                        q.ParamValue = dateFrom.ToShortDateString();
                        parmValue = q.ParamValue;
                        break;

                    case "enddate":
                    case "dateto":
                        q.ParamValue = dateTo.ToShortDateString();
                        parmValue = q.ParamValue;
                        break;
                }
                if (string.IsNullOrWhiteSpace(parmValue) == false) {
                    parmValuesForDebugOnly.Add(string.Format("Parm Name [{0}={1}]",parm,parmValue));
                }
            }

        }

    }
}
