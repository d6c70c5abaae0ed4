/*
 * Report state: named range errors, information messages, an HTML view title and crytalFileName.
 * DownloadFileName takes its user name as object, so any value can be passed.
 */
using System.Collections.Specialized;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    public interface IBasicReportProperties
    {
        string DownloadFileName(object userName);
        NameValueCollection nvRangeErrors { get; set; }
        StringCollection InformationMessages { get; set; }
        string htmlViewTitle { get; set; }
        string crytalFileName { get; set; }
    }
}
