/*
 * Declares the export operations a service exposes once it is given a connection. Content comes
 * from GetExportContent and goes back into the image, file, page-marker and offline JSON outputs.
 * Finance, scheduled provider and custom exports each run from a Query instead.
 */
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Transactions;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Application.MainModule.ExportManagementService
{
    /// <summary>
    /// Export contract covering content queries, image and file output, Talnofen staging imports,
    /// and finance and custom exports.
    /// </summary>
    public interface IExportService : IInitLandmarkConnection
    {
        /// <summary>
        /// The returned list is the contents argument that the bool-returning output methods below
        /// take along with the same filter.
        /// </summary>
        List<ExportContent> GetExportContent(ExportFilter exportFilter);

        bool ExportImages(List<ExportContent> ddaFile, ExportFilter filter);

        bool SaveExportFile(ExportFilter filter, List<ExportContent> contents);

        bool SaveExportFilePerDay(ExportFilter filter, List<ExportContent> contents);

        string RunExportQuery(Query query);

        /// <summary>
        /// Unlike the neighbouring output methods, this takes only the filter and no content list.
        /// </summary>
        bool CreateZeroByteFiles(ExportFilter filter);

        bool TargetPageBegin(ExportFilter filter, List<ExportContent> contents);

        bool TargetPageEnd(ExportFilter filter, List<ExportContent> contents);

        bool ExportOfflineJson(List<ExportContent> ddaFile, ExportFilter filter);

        /// <summary>
        /// The Talnofen operations take a TalnofenExportFilter instead of ExportFilter and return
        /// nothing.
        /// </summary>
        void SaveExportFileTalnofen(TalnofenExportFilter filter);
        void ImportTalnofenDocuments(TalnofenExportFilter filter);
        void ExportTalnofenImages(TalnofenExportFilter filter);

        string ProcessFinanceExport(Query query);

        /// <summary>
        /// One overload derives the log info from a Query, and the other from a closeout date and
        /// location, the same pair ProcessDailyFinanceExport takes.
        /// </summary>
        LogInfo GetLogInfoForFinanceExport(Query query);

        LogInfo GetLogInfoForFinanceExport(DateTime closeoutDate, string location);

        /// <summary>
        /// Takes a sequence of queries for one closeout date and location, where
        /// ProcessFinanceExport takes a single Query.
        /// </summary>
        string ProcessDailyFinanceExport(IEnumerable<Query> queries, DateTime closeoutDate, string location);

        string ProcessScheduledExportToProvider(Query query);

        List<CustomExportResult> RunCustomExport(Query query);
    }
}
