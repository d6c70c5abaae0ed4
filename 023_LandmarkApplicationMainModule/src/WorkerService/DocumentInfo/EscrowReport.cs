/*
 * Builds the escrow activity report on the date-range model, adding agent values to the date
 * values the base class supplies. GetReportQuery takes the base query and runs
 * UpdateReportParameters on it before returning it.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo {
    public class EscrowReport : FromToReportModel,IEscrowReport {
        public string agentCode {get;set;}
        public string agentID { get; set; }
        public EscrowReport()
        {

            // This resolves to the Init below with its defaults, so a new report has file name
            // "default", empty agent values and the base's default dates.
            Init();
        }
        /// <summary>
        /// base.Init runs first because it resets the file name and title and clears the shared
        /// debug list; the lines after it overwrite those values, storing the file name
        /// lower-cased.
        /// </summary>
        protected virtual void Init(string crytalFileName = "default", string agentCode = "", string agentId = "") {
            base.Init();
            this.crytalFileName = crytalFileName.ToLower();
            htmlViewTitle = "Escrow Activity Report";
            this.agentCode = agentCode;
            this.agentID = agentId;
        }

        public override Query GetReportQuery() {
            Query query = base.GetReportQuery();
            UpdateReportParameters(query);
            return query;
        }
        

        public override void UpdateReportParameters(Query query) {
            base.UpdateReportParameters(query);
            // Names are trimmed and lower-cased first, so " AgentCode " matches; both agentname
            // and agentcode receive agentCode, and only non-blank values set here are logged.
            foreach (var q in query.QueryParameters) {
                string parm = q.Parameter.NullSafeTrim().ToLower();
                string parmValue = string.Empty;
                switch (parm) {
                    case "agentname":
                    case "agentcode":
                        q.ParamValue = agentCode;
                        parmValue = q.ParamValue;
                        break;

                    case "agentid":
                        q.ParamValue = agentID;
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
