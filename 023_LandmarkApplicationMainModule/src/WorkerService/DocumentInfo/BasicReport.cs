/*
 * Holds the common state of a report: range errors keyed by name, a list of information messages,
 * a report file name and a view title. The constructor starts both collections empty and both
 * strings as empty strings, CallFromAllPublicMethods empties both collections again, and the
 * download name stays empty unless a subclass overrides it.
 */
using System.Collections.Specialized;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace Landmark.Application.MainModule.WorkerService.DocumentInfo {
    public class BasicReport : IBasicReportProperties, IBasicReportMethods {
        public BasicReport()
        {
            nvRangeErrors = new NameValueCollection();
            InformationMessages= new StringCollection();

            crytalFileName = htmlViewTitle = string.Empty;
        }
        #region IBasicReportProperties Members

          public NameValueCollection nvRangeErrors { get; set; }
          public StringCollection InformationMessages { get; set; } 

          public string crytalFileName { get; set; }
          public string htmlViewTitle { get; set; }

        #endregion

        #region IBasicReportMethods Members
          public virtual string DownloadFileName(object userName)
          {
              return string.Empty;
          }
            public virtual void CallFromAllPublicMethods()
            {
                nvRangeErrors.Clear();
                InformationMessages.Clear();
            }
            public virtual void InformationMessagesAsHtmlDiv(string msg)
            {
                InformationMessages.Add(msg);
            }
        #endregion
    }
}
