using System;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class LogInfo
    {
        /// <summary>
        /// A log row stamped now, with the message and its log type; callers
        /// set the source.
        /// </summary>
        public static LogInfo CreateNew(string message, string logType)
        {
            var now = DateTime.Now;
            return new LogInfo { LogMessage = message, LogType = logType, LogTime = now, CreateDate = now };
        }

        /// <summary>
        /// The history row of an export run: its type, dates and the document and page counts
        /// the run wrote back into the filter; fromService tells a scheduled run from a desk one.
        /// </summary>
        public static LogInfo CreateNew(ExportFilter filter, bool fromService)
        {
            var log = CreateNew(string.Format("{0} export {1:d} - {2:d}: {3} documents, {4} pages", filter.ExportFileFormatType, filter.DateFrom, filter.DateTo,
                filter.OutParamDocumentCount, filter.OutParamDocumentPageCount), "Export");
            log.LogSource = fromService ? "Export Service" : "Export";
            return log;
        }
    }
}
