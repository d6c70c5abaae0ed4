using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Export queries, export providers chosen by name and the documents an export file points at,
    /// read through the unit of work.
    /// </summary>
    public class ExportRepository : IExportRepository
    {
        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager;

        public ExportRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null) throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;
            _TraceManager.TraceInfo("Construct ExportRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        public DataSet RunExportQuery(Query query)
        {
            return ReportRepository.RunQuery(_CurrentUoW, query);
        }

        public IExportRepository GetTalnofenRepository()
        {
            var repository = new ExportRepository(_CurrentUoW, _TraceManager);
            repository.InitConnection(_connection);
            return repository;
        }

        public List<DocumentLegal> GetDocLegalsForDocument(long Id)
        {
            return _CurrentUoW.DocumentLegals.Where(x => x.DocumentId == Id).ToList();
        }

        public Document GetDocumentForReet(long Id)
        {
            return _CurrentUoW.Documents.Include("DocumentLegals").Include("DocumentNames").Include("DocumentFees").FirstOrDefault(x => x.Id == Id);
        }

        /// <summary>
        /// The export file's last exported document, found by its clerk file number.
        /// </summary>
        public Document GetDocument(ExportFile exportFile)
        {
            string cfn = exportFile.LastExportCFN;
            return string.IsNullOrEmpty(cfn) ? null : _CurrentUoW.Documents.FirstOrDefault(x => x.ClerkFileNumber == cfn);
        }

        /// <summary>
        /// The daily finance export logs its message as "{date:d} {location}: ..." under the report
        /// code; the latest such entry.
        /// </summary>
        public LogInfo GetLogInfoForFinanceExport(DateTime dateTime, string location, string report)
        {
            string prefix = string.Format("{0:d} {1}:", dateTime, location);
            return _CurrentUoW.LogInfoes.Where(x => x.LogSource == report && x.LogMessage.StartsWith(prefix)).OrderByDescending(x => x.Id).FirstOrDefault();
        }

        public LogInfo GetLogInfoForFinanceExport(Query query, string report)
        {
            return _CurrentUoW.LogInfoes.Where(x => x.LogSource == report).OrderByDescending(x => x.Id).FirstOrDefault();
        }

        public IEnumerable<long> GetTransferFormDocTypeIDs()
        {
            return _CurrentUoW.DocumentTypes.Where(x => x.AllowTransferForm == true).Select(x => x.Id).ToList();
        }

        /// <summary>
        /// "&lt;name&gt;FinanceExportProvider" of the FinanceExport namespace; one that cannot be made
        /// gives an UnknownFinanceExportProvider carrying the error.
        /// </summary>
        public IFinanceExportProvider GetFinanceExportProvider(string providerName)
        {
            try
            {
                var type = GetType().Assembly.GetType("Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport." + providerName + "FinanceExportProvider", true);
                return (IFinanceExportProvider)Activator.CreateInstance(type, _connection, new DocumentRepository(_CurrentUoW, _TraceManager),
                    new RefundRepository(_CurrentUoW, _TraceManager), new GlobalRepository(_CurrentUoW, _TraceManager),
                    new ReceiptPaymentRepository(_CurrentUoW, _TraceManager), new AgentRepository(_CurrentUoW, _TraceManager));
            }
            catch (Exception ex)
            {
                _TraceManager.TraceError("Failed To Create Finance Export Provider:" + providerName + " - " + ex);
                return new FinanceExport.UnknownFinanceExportProvider("Failed To Create Finance Export Provider:" + providerName + " - " + ex);
            }
        }

        public IScheduledExportProvider GetScheduledExportProvider(string providerName)
        {
            var type = GetType().Assembly.GetType("Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport." + providerName + "ScheduledExportProvider");
            if (type == null) throw new InvalidOperationException("No scheduled export provider " + providerName);
            return (IScheduledExportProvider)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Null when no provider of that name exists; the caller then skips the data step.
        /// </summary>
        public IScheduledExportDataProvider GetScheduledExportDataProvider(string provider)
        {
            var type = GetType().Assembly.GetType("Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExportData." + provider + "ScheduledExportDataProvider");
            return type == null ? null : (IScheduledExportDataProvider)Activator.CreateInstance(type);
        }

        // The Talnofen (state index) export and the export-content queries below are written
        // nowhere in this source; their SQL cannot be read from the callers.
        public List<ExportContent> GetExportContent(ExportFilter exportFilter) { throw NotInSource(); }
        public string BuildQuery(ExportFilter filter, string query) { throw NotInSource(); }
        public bool MoreCFNSExist(ExportFile exportFile) { throw NotInSource(); }
        public bool FutureCFNsExistWithFileDate(ExportFile exportFile, DateTime releaseDate) { throw NotInSource(); }
        public DateTime? GetPreviousFileDate(ExportFile exportFile, DateTime releaseDate) { throw NotInSource(); }
        public IEnumerable<long> GetTalnofenExportItems(TalnofenExportFilter filter) { throw NotInSource(); }
        public List<ExportContent> GetDocumentsForImageExport(TalnofenExportFilter exportFilter) { throw NotInSource(); }
        public bool ImportTalnofenDocuments(TalnofenExportFilter filter, ExportFile exportFile, out DateTime releaseDate, int expPos, int expCnt, List<string> importedCFNs) { throw NotInSource(); }
        public string GetLastCFNForYear(string cfnPrev) { throw NotInSource(); }
        public void UpdateReleaseThruSettings(ExportFile exportFile) { throw NotInSource(); }
        public List<CustomExportResult> RunCustomExportQuery(Query query) { throw NotInSource(); }

        private static NotSupportedException NotInSource()
        {
            return new NotSupportedException("This export query is not part of this source.");
        }
    }
}
