/*
 * Declares the export data layer. It can build a query string from an ExportFilter, run a Query as
 * a DataSet or as custom results, and read export content for a filter. It also loads documents,
 * document legals and finance log info. One group of methods works on an ExportFile: checking for
 * more or future CFNs, finding the previous file date, importing Talnofen documents and updating
 * release-thru settings. Factory methods return finance, scheduled export and scheduled data
 * providers by name. A second repository serves the Talnofen calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule
{
    public interface IExportRepository
    {
        List<ExportContent> GetExportContent(ExportFilter exportFilter);
        void InitConnection(LandmarkConnection connection);
        DataSet RunExportQuery(Query query);
        string BuildQuery(ExportFilter filter, string query);
        /// <summary>
        /// Returns a separate IExportRepository for the Talnofen export calls.
        /// </summary>
        IExportRepository GetTalnofenRepository();
        List<DocumentLegal> GetDocLegalsForDocument(long Id);
        Document GetDocumentForReet(long Id);
        LogInfo GetLogInfoForFinanceExport(DateTime dateTime, string location, string report);
        LogInfo GetLogInfoForFinanceExport(Query query, string report);
        IEnumerable<long> GetTransferFormDocTypeIDs();
        bool MoreCFNSExist(ExportFile exportFile);
        Document GetDocument(ExportFile exportFile);
        bool FutureCFNsExistWithFileDate(ExportFile exportFile, DateTime releaseDate);
        DateTime? GetPreviousFileDate(ExportFile exportFile, DateTime releaseDate);
        IEnumerable<long> GetTalnofenExportItems(TalnofenExportFilter filter);
        List<ExportContent> GetDocumentsForImageExport(TalnofenExportFilter exportFilter);
        /// <summary>
        /// The out releaseDate must be assigned on every normal return, including a false one, so
        /// callers always get a value.
        /// </summary>
        bool ImportTalnofenDocuments(TalnofenExportFilter filter, ExportFile exportFile, out DateTime releaseDate, int expPos, int expCnt, List<string> importedCFNs);
        string GetLastCFNForYear(string cfnPrev);
        void UpdateReleaseThruSettings(ExportFile exportFile);
        IFinanceExportProvider GetFinanceExportProvider(string providerName);
        IScheduledExportProvider GetScheduledExportProvider(string providerName);
        IScheduledExportDataProvider GetScheduledExportDataProvider(string provider);
        List<CustomExportResult> RunCustomExportQuery(Query query);
    }
}
