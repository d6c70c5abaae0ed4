using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Landmark.Domain.MainModule.Entities;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    /// <summary>
    /// Renders a Crystal report (.rpt) over the query's data as PDF, as SSRSReportsModel does for
    /// SSRS definitions.
    /// </summary>
    public class CrystalReportsRun : IReportModel
    {
        public Stream GetReportStream(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo)
        {
            return new MemoryStream(GetReportBytes(query, ba, badt, userid, usr, countyLogo));
        }

        /// <summary>
        /// The definition is written to a temp file for the engine to load and deleted after.
        /// </summary>
        public byte[] GetReportBytes(Query query, byte[] ba, byte[] badt, string userid, User usr, string countyLogo)
        {
            string reportPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "." + query.GetReportExtension();
            File.WriteAllBytes(reportPath, ba);
            try
            {
                using (var report = new ReportDocument())
                using (var ms = new MemoryStream())
                {
                    report.Load(reportPath);
                    report.SetDataSource(Serializer.DataTableConverter.ConvertByteArrayToDataTable(badt));
                    report.ExportToStream(ExportFormatType.PortableDocFormat).CopyTo(ms);
                    return ms.ToArray();
                }
            }
            finally
            {
                File.Delete(reportPath);
            }
        }
    }
}
