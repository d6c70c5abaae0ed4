using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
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

        // A document's clerk file number as a number (null when it is not one).
        private const string CfnValue = "try_convert(bigint, d.ClerkFileNumber)";

        private const string DocumentsFrom = " from Document d with (nolock) join DocumentType dt with (nolock) on dt.Id = d.DocumentTypeId " +
            "left join Book b with (nolock) on b.Id = dt.BookId ";

        // The document's own ExportContent columns, the same in every kind of row.
        private const string DocumentColumns = "d.Id as DocumentId, d.ClerkFileNumber, d.BookNumber, d.PageNumber, d.BookType, dt.Code as DocumentTypeCode, " +
            "b.Code as BookCode, dt.Description as DocumentTypeDescription, b.Description as BookDescription, isnull(d.PageCount, 0) as PageCount, " +
            "convert(nvarchar(10), d.RecordDate, 101) as RecordDate, convert(nvarchar(8), d.RecordDate, 108) as RecordTime, " +
            "convert(nvarchar(10), d.VerifyDate, 101) as VerifyDate, convert(nvarchar(10), d.ModifyDate, 101) as ModifyDate, " +
            "convert(nvarchar(10), d.IndexDate, 101) as IndexDate, isnull(d.Security, 0) as Security";

        /// <summary>"@pN" for a value added to the parameters.</summary>
        private static string Parameter(List<object> parameters, object value)
        {
            parameters.Add(value);
            return "@p" + (parameters.Count - 1);
        }

        /// <summary>"b.Code in (...)" for a comma list of book type codes, quoted or not ("'OR','PL'").</summary>
        private static string BookCodes(List<object> parameters, string bookTypes, string column = "b.Code")
        {
            var codes = (bookTypes ?? "").Split(',').Select(x => x.Replace("'", "").Trim()).Where(x => x.Length > 0).ToList();
            return codes.Count == 0 ? "1 = 0" : column + " in (" + string.Join(", ", codes.Select(x => Parameter(parameters, x))) + ")";
        }

        /// <summary>
        /// Recorded documents in the filter's date, book or CFN range (a CFN range also in the date
        /// range when AddRecordDateToCFNExportSearch is set), its town (a legal's city),
        /// document group, back-post choice; one row per legal (DDA, also for a document with
        /// none), per name (DPA) or per reference (a blank record type), as ExportDocumentType asks.
        /// CountyNumber, PageSuffix and CountyInfo have no source in this source's model and stay at
        /// their defaults.
        /// </summary>
        public List<ExportContent> GetExportContent(ExportFilter exportFilter)
        {
            var parameters = new List<object>();
            var where = new List<string> { "d.RecordDate is not null" };
            Action<string> dateRange = column =>
            {
                if (IsLowerBound(exportFilter.DateFrom.Date))
                    where.Add(column + " >= " + Parameter(parameters, exportFilter.DateFrom.Date));
                where.Add(column + " < " + Parameter(parameters, exportFilter.DateTo.Date.AddDays(1)));
            };
            switch (exportFilter.Type)
            {
                case ExportType.Book:
                    where.Add("b.Code = " + Parameter(parameters, exportFilter.BookType ?? ""));
                    if (exportFilter.BookFrom.HasValue) where.Add("dbo.fnGetIntFromAlphaNumeric(d.BookNumber) >= " + Parameter(parameters, exportFilter.BookFrom.Value));
                    if (exportFilter.BookTo.HasValue) where.Add("dbo.fnGetIntFromAlphaNumeric(d.BookNumber) <= " + Parameter(parameters, exportFilter.BookTo.Value));
                    break;
                case ExportType.CFN:
                    where.Add("b.Code = " + Parameter(parameters, exportFilter.BookType ?? ""));
                    if (exportFilter.CFNFrom.HasValue) where.Add(CfnValue + " >= " + Parameter(parameters, exportFilter.CFNFrom.Value));
                    if (exportFilter.CFNTo.HasValue) where.Add(CfnValue + " <= " + Parameter(parameters, exportFilter.CFNTo.Value));
                    if (exportFilter.AddRecordDateToCFNExportSearch) dateRange("d.RecordDate");
                    break;
                default:
                    // DateType is the client's Record / Index / Verify, by name or by number
                    string column = exportFilter.DateType == "1" || exportFilter.DateType == "Index" ? "d.IndexDate"
                        : exportFilter.DateType == "2" || exportFilter.DateType == "Verify" ? "d.VerifyDate" : "d.RecordDate";
                    dateRange(column);
                    break;
            }
            if (!string.IsNullOrWhiteSpace(exportFilter.Town))
                where.Add("exists (select * from DocumentLegal tl with (nolock) where tl.DocumentId = d.Id and tl.City = " + Parameter(parameters, exportFilter.Town) + ")");
            if (exportFilter.DocumentGroup != null)
            {
                var ids = (exportFilter.DocumentGroup.DocumentTypeIds ?? "").Split(',').Select(x => { long id; return long.TryParse(x.Trim(), out id) ? (long?)id : null; }).Where(x => x.HasValue).ToList();
                where.Add(ids.Count == 0 ? "1 = 0" : "d.DocumentTypeId in (" + string.Join(", ", ids.Select(x => Parameter(parameters, x.Value))) + ")");
            }
            if (exportFilter.ExcludeBackpostDocument)
                where.Add("d.BackPostBatchId is null");

            string confidential = exportFilter.IncludeConfidential ? "" : " and isnull({0}.Confidential, 0) = 0";
            string rows;
            switch ((ExportDocumentTypeEnum)exportFilter.ExportDocumentType.GetValueOrDefault())
            {
                case ExportDocumentTypeEnum.PDA:
                    rows = "N'DPA' as RecordFormatType, n.Id as NameId, n.LastName, n.FirstName, n.MiddleName, n.FullName, " +
                        "convert(nvarchar(10), n.NameType) as PartyType, isnull(n.NameSequence, 0) as NameSequence, isnull(d.NameCount, 0) as NameCount" +
                        DocumentsFrom + "join DocumentName n with (nolock) on n.DocumentId = d.Id" + string.Format(confidential, "n");
                    break;
                case ExportDocumentTypeEnum.LDA:
                    rows = "N'' as RecordFormatType, isnull(r.CFNKeyPunch, rd.ClerkFileNumber) as CfnOfDocLink, isnull(r.BookKeyPunch, rd.BookNumber) as BookKeyPunch, " +
                        "isnull(r.PageKeyPunch, rd.PageNumber) as PageKeyPunch, rd.BookType as DocLinkBookType, rdt.Code as DocLinkCode" +
                        DocumentsFrom + "join DocumentReference r with (nolock) on r.DocumentId = d.Id" + string.Format(confidential, "r") +
                        " left join Document rd with (nolock) on rd.Id = r.DocumentRefId left join DocumentType rdt with (nolock) on rdt.Id = rd.DocumentTypeId";
                    break;
                default:
                    rows = "N'DDA' as RecordFormatType, l.Id as DocumentLegalId, l.Legal as DocumentLegalDescription, l.City" +
                        DocumentsFrom + "left join DocumentLegal l with (nolock) on l.DocumentId = d.Id" + string.Format(confidential, "l");
                    break;
            }
            var sql = "select " + DocumentColumns + ", " + rows + " where " + string.Join(" and ", where) + " order by " + CfnValue + ", d.Id";
            return _CurrentUoW.ExecuteQuery<ExportContent>(sql, parameters.ToArray()).ToList();
        }

        // A start below SQL Server's datetime range (0001-01-02 on a contiguous schedule's first run)
        // is no lower bound.
        private static bool IsLowerBound(DateTime from) => from >= SqlDateTime.MinValue.Value;

        /// <summary>
        /// The stored query with the filter's values declared ahead of it as SQL variables named for
        /// the filter's fields (@DateFrom, @DateTo, @BookType, ...), so it runs as it stands. The
        /// text goes to RunExportQuery without parameters, so the values are written as literals. A
        /// start that is no lower bound is declared as the first date SQL Server's datetime holds.
        /// </summary>
        public string BuildQuery(ExportFilter filter, string query)
        {
            Func<string, string> text = v => v == null ? "null" : "N'" + v.Replace("'", "''") + "'";
            Func<long?, string> number = v => v.HasValue ? v.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "null";
            Func<DateTime, string> date = v => v == DateTime.MinValue ? "null" : "'" + v.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "'";
            return "declare @DateFrom datetime = " + date(IsLowerBound(filter.DateFrom) ? filter.DateFrom : SqlDateTime.MinValue.Value) + ";\r\n" +
                "declare @DateTo datetime = " + date(filter.DateTo) + ";\r\n" +
                "declare @BookType nvarchar(max) = " + text(filter.BookType) + ";\r\n" +
                "declare @BookFrom int = " + number(filter.BookFrom) + ";\r\n" +
                "declare @BookTo int = " + number(filter.BookTo) + ";\r\n" +
                "declare @CFNFrom bigint = " + number(filter.CFNFrom) + ";\r\n" +
                "declare @CFNTo bigint = " + number(filter.CFNTo) + ";\r\n" +
                "declare @AgentId bigint = " + number(filter.AgentId) + ";\r\n" +
                "declare @ScheduleId bigint = " + number(filter.ScheduleId) + ";\r\n" +
                query;
        }

        /// <summary>
        /// "b.Code in (...) and ..." for the documents of the export file's book types the next
        /// export holds: after LastExportCFN up to GoodThroughDate, or for a historic file those
        /// recorded in its date range.
        /// </summary>
        private static string TalnofenDocuments(List<object> parameters, ExportFile file)
        {
            string where = BookCodes(parameters, file.BookTypes) + " and d.RecordDate is not null";
            if (file.IsHistoricTalnofenAuthorityExport || file.IsHistoricNONTalnofenAuthorityExport)
                return where + " and d.RecordDate >= " + Parameter(parameters, (file.FromAndToDatesSet ? file.FromDate : file.HistoricFromDate) ?? DateTime.Today) +
                    " and d.RecordDate <= " + Parameter(parameters, (file.FromAndToDatesSet ? file.ToDate : file.HistoricToDate) ?? DateTime.Today);
            where += " and " + CfnValue + " > " + Parameter(parameters, file.CFNValue);
            if (file.GoodThroughDate.HasValue)
                where += " and d.RecordDate <= " + Parameter(parameters, file.GoodThroughDate.Value);
            return where;
        }

        public IEnumerable<long> GetTalnofenExportItems(TalnofenExportFilter filter)
        {
            var parameters = new List<object>();
            string where = TalnofenDocuments(parameters, filter.ExportFile);
            return _CurrentUoW.ExecuteQuery<long>("select d.Id" + DocumentsFrom + "where " + where + " order by " + CfnValue + ", d.Id", parameters.ToArray()).ToList();
        }

        /// <summary>
        /// Whether a document of the file's book types is still in the CFN block the last export
        /// ended in (same digits before the last six) beyond LastExportCFN.
        /// </summary>
        public bool MoreCFNSExist(ExportFile exportFile)
        {
            var parameters = new List<object>();
            string cfn = (exportFile.LastExportCFN ?? "").Trim();
            string block = cfn.Length > 6 ? cfn.Substring(0, cfn.Length - 6) : "";
            string where = BookCodes(parameters, exportFile.BookTypes) + " and len(d.ClerkFileNumber) = " + Parameter(parameters, cfn.Length) +
                " and left(d.ClerkFileNumber, " + Parameter(parameters, block.Length) + ") = " + Parameter(parameters, block) +
                " and " + CfnValue + " > " + Parameter(parameters, exportFile.CFNValue);
            return _CurrentUoW.ExecuteQuery<int>("select count(*)" + DocumentsFrom + "where " + where, parameters.ToArray()).FirstOrDefault() > 0;
        }

        /// <summary>Whether a document of the file's book types after LastExportCFN was recorded on the release date.</summary>
        public bool FutureCFNsExistWithFileDate(ExportFile exportFile, DateTime releaseDate)
        {
            var parameters = new List<object>();
            string where = BookCodes(parameters, exportFile.BookTypes) + " and " + CfnValue + " > " + Parameter(parameters, exportFile.CFNValue) +
                " and cast(d.RecordDate as date) = " + Parameter(parameters, releaseDate.Date);
            return _CurrentUoW.ExecuteQuery<int>("select count(*)" + DocumentsFrom + "where " + where, parameters.ToArray()).FirstOrDefault() > 0;
        }

        /// <summary>The last day before the release date a document of the file's book types was recorded on.</summary>
        public DateTime? GetPreviousFileDate(ExportFile exportFile, DateTime releaseDate)
        {
            var parameters = new List<object>();
            string where = BookCodes(parameters, exportFile.BookTypes) + " and d.RecordDate < " + Parameter(parameters, releaseDate.Date);
            return _CurrentUoW.ExecuteQuery<DateTime?>("select cast(max(cast(d.RecordDate as date)) as datetime)" + DocumentsFrom + "where " + where, parameters.ToArray()).FirstOrDefault();
        }

        /// <summary>The documents of the filter's book types in its CFN range, one row each, by CFN.</summary>
        public List<ExportContent> GetDocumentsForImageExport(TalnofenExportFilter exportFilter)
        {
            var parameters = new List<object>();
            string where = BookCodes(parameters, exportFilter.BookType) + " and " + CfnValue + " >= " + Parameter(parameters, exportFilter.CFNFrom.GetValueOrDefault()) +
                " and " + CfnValue + " <= " + Parameter(parameters, exportFilter.CFNTo.GetValueOrDefault());
            return _CurrentUoW.ExecuteQuery<ExportContent>("select " + DocumentColumns + DocumentsFrom + "where " + where + " order by " + CfnValue, parameters.ToArray()).ToList();
        }

        private const string DocumentGAColumns =
            "[OrderId], [DocumentTypeId], [PageCount], [NameCount], [Consideration1], [Consideration2], [PublicSecurity], " +
            "[BookNumber], [PageNumber], [ClerkFileNumber], [RecordDate], [DirectDocumentNameId], [ReverseDocumentNameId], " +
            "[ReturnName], [ReturnAddress1], [ReturnAddress2], [ReturnCity], [ReturnState], [CreateByUserId], [CreateDate], " +
            "[ModifyByUserId], [ModifyDate], [ReturnZip], [Notes], [DocumentSequence], [BookType], [Status], " +
            "[AcknowledgementDate], [FilingDate], [SearchDocumentId], [Category], [PrepByUserId], [PrepByDate], " +
            "[IndexByUserId], [IndexDate], [VerifyByUserId], [VerifyDate], [Security], [RedactStatus], [RedactKey], " +
            "[RedactId], [TextField1], [TextField2], [TextField3], [TextField4], [TextField5], [TextField6], [TextField7], " +
            "[TextField8], [TextField9], [TextField10], [TextField11], [TextField12], [TextField13], [TextField14], " +
            "[TextField15], [TextField16], [TextField17], [TextField18], [TextField19], [TextField20], [TextField21], " +
            "[TextField22], [TextField23], [TextField24], [TextField25], [DateField1], [DateField2], [DateField3], " +
            "[DateField4], [DateField5], [DateField6], [DateField7], [DateField8], [DateField9], [DateField10], [BitField1], " +
            "[BitField2], [BitField3], [BitField4], [BitField5], [BitField6], [BitField7], [BitField8], [BitField9], " +
            "[BitField10], [ComboField1], [ComboField2], [ComboField3], [ComboField4], [ComboField5], [ComboField6], " +
            "[ComboField7], [ComboField8], [ComboField9], [ComboField10], [CommandField1], [CommandField2], [CommandField3], " +
            "[CommandField4], [CommandField5], [CommandField6], [CommandField7], [CommandField8], [CommandField9], " +
            "[CommandField10], [RbelmetroCorrection], [CopyInfo], [RecordByUserId], [TextField26], [TextField27], " +
            "[TextField28], [TextField29], [TextField30], [TextField31], [TextField32], [TextField33], [TextField34], " +
            "[TextField35], [TextField36], [IndexStatus], [ParentDocId], [BackPostBatchId], [ScanDate], [ScanByUserId], " +
            "[ImageQCDate], [ImageQCByUserId], [ReturnDate], [ReturnByUserId], [ScanLocation], [ScanDuration], " +
            "[PrepLocation], [PrepDuration], [ImageQCLocation], [ImageQCDuration], [ReturnLocation], [ReturnDuration], " +
            "[IndexLocation], [IndexDuration], [VerifyLocation], [VerifyDuration], [FullServiceLocation], " +
            "[FullServiceDuration], [BackPostIndexLocation], [BackPostIndexDuration], [BackPostVerifyLocation], " +
            "[BackPostVerifyDuration], [BelmeTroLocation], [BelmeTroDuration], [MarriageLocation], [MarriageDuration], " +
            "[PassportLocation], [PassportDuration], [SearchLocation], [SearchDuration], [DeferredLocation], " +
            "[DeferredDuration], [CashierLocation], [CashierDuration], [ElectronicRequestLocation], " +
            "[ElectronicRequestDuration], [PaperRequestLocation], [PaperRequestDuration], [DateField11], [DateField12], " +
            "[DateField13], [DateField14], [DateField15], [DateField16], [DateField17], [DateField18], [DateField19], " +
            "[DateField20], [TextField37], [TextField38], [TextField39], [TextField40], [TextField41], [TextField42], " +
            "[TextField43], [TextField44], [TextField45], [TextField46], [TextField47], [TextField48], [TextField49], " +
            "[TextField50], [TextField51], [TextField52], [TextField53], [TextField54], [TextField55], [TextField56], " +
            "[TextField57], [TextField58], [TextField59], [TextField60], [TextField61], [TextField62], [TextField63], " +
            "[TextField64], [TextField65], [TextField66], [TextField67], [TextField68], [TextField69], [TextField70], " +
            "[TextField71], [TextField72], [TextField73], [TextField74], [TextField75], [TextField76], [TextField77], " +
            "[TextField78], [TextField79], [TextField80], [SentToAssessorDate]";

        private const string LegalGAColumns =
            "[Legal], [CaseNumber], [ParcelId], [CreateByUserId], [CreateDate], [ModifyByUserId], [ModifyDate], [DocLegal], " +
            "[Description], [Comment], [Section], [Township], [Range], [AddressLine1], [AddressLine2], [StreetNumber], " +
            "[StreetName], [StreetSuffix], [StreetDirection], [City], [State], [Zip], [PlatBook], [PlatPage], [FolioNumber], " +
            "[FolioType], [Lot], [Block], [Unit], [Building], [Subdivision], [Period], [Week], [Apt], [Tract], [Phase], " +
            "[LandLot], [District], [PropertySection], [Condo], [SUBID]";

        private const string NameGAColumns =
            "[LastName], [FirstName], [MiddleName], [PrefixName], [SuffixName], [FullName], [NameSequence], [NameType], " +
            "[CreateByUserId], [CreateDate], [ModifyByUserId], [ModifyDate], [DeletedAfterVerify], [AddedAfterVerify], " +
            "[VerifiedByUserId], [VerifiedDate], [IndexName], [VerifyName], [VerifierResult], [CompressedName], " +
            "[LastNameSoundex]";

        private const string ReferenceGAColumns =
            "[DocumentRefId], [DisplayText], [CreateByUserId], [CreateDate], [ModifyByUserId], [ModifyDate], [CFNKeyPunch], " +
            "[BookKeyPunch], [PageKeyPunch], [ReferenceSequence]";

        /// <summary>
        /// The accepted file's documents (book types, CFN after ReleasedThroughCFN up to
        /// LastExportCFN) are copied, with their legals, names and references, to the GA tables
        /// (DocumentGA.GADocumentId and each child's GADocumentId the document's Id, a child's
        /// DocumentId its DocumentGA row), earlier copies replaced. The release date is the file's
        /// last export date; the CFNs go to importedCFNs.
        /// </summary>
        public bool ImportTalnofenDocuments(TalnofenExportFilter filter, ExportFile exportFile, out DateTime releaseDate, int expPos, int expCnt, List<string> importedCFNs)
        {
            releaseDate = exportFile.LastExportDate ?? DateTime.Now;
            filter.RaiseMessage(string.Format("Importing {0} of {1}: {2}", expPos, expCnt, exportFile.ExportFormatDesc));
            long releasedThrough;
            long.TryParse(exportFile.ReleasedThroughCFN, out releasedThrough);
            var parameters = new List<object>();
            string documents = "select d.Id" + DocumentsFrom + "where " + BookCodes(parameters, exportFile.BookTypes) + " and d.RecordDate is not null and " +
                CfnValue + " > " + Parameter(parameters, releasedThrough) + " and " + CfnValue + " <= " + Parameter(parameters, exportFile.CFNValue);
            string date = Parameter(parameters, releaseDate);
            var args = parameters.ToArray();

            importedCFNs.AddRange(_CurrentUoW.ExecuteQuery<string>("select ClerkFileNumber from Document with (nolock) where Id in (" + documents + ") order by ClerkFileNumber", args));
            foreach (var table in new[] { "DocumentLegalGA", "DocumentNameGA", "DocumentReferenceGA", "DocumentGA" })
                _CurrentUoW.ExecuteCommand("delete from " + table + " where GADocumentId in (" + documents + ")", args);
            _CurrentUoW.ExecuteCommand("insert into DocumentGA (GADocumentId, ReleaseDate, " + DocumentGAColumns + ") select Id, " + date + ", " + DocumentGAColumns +
                " from Document where Id in (" + documents + ")", args);
            CopyChildren("DocumentLegal", "DocumentLegalGA", LegalGAColumns, documents, args);
            CopyChildren("DocumentName", "DocumentNameGA", NameGAColumns, documents, args);
            CopyChildren("DocumentReference", "DocumentReferenceGA", ReferenceGAColumns, documents, args);
            return true;
        }

        private void CopyChildren(string table, string gaTable, string columns, string documents, object[] args)
        {
            _CurrentUoW.ExecuteCommand("insert into " + gaTable + " (DocumentId, GADocumentId, " + columns + ") select g.Id, c.DocumentId, " + columns.Replace("[", "c.[") +
                " from " + table + " c join DocumentGA g on g.GADocumentId = c.DocumentId where c.DocumentId in (" + documents + ")", args);
        }

        /// <summary>The highest clerk file number that starts with the prefix.</summary>
        public string GetLastCFNForYear(string cfnPrev)
        {
            return _CurrentUoW.ExecuteQuery<string>("select max(ClerkFileNumber) from Document with (nolock) where ClerkFileNumber like @p0", (cfnPrev ?? "") + "%").FirstOrDefault();
        }

        /// <summary>The books of the file's book types are released through the file's date, CFN, book and page.</summary>
        public void UpdateReleaseThruSettings(ExportFile exportFile)
        {
            var parameters = new List<object> { exportFile.ReleasedThroughDate, exportFile.ReleasedThroughCFN, exportFile.ReleasedThroughBook, exportFile.ReleasedThroughPage };
            string books = BookCodes(parameters, exportFile.BookTypes, "Code");
            _CurrentUoW.ExecuteCommand("update Book set ReleasedThroughDate = @p0, ReleasedThroughCFN = @p1, ReleasedThroughBookNumber = @p2, ReleasedThroughPageNumber = @p3 where " + books,
                parameters.ToArray());
        }

        /// <summary>
        /// The custom export query's text run with its parameters (as RunExportQuery passes them:
        /// "@" + name, null as DBNull); its FileName and Result columns.
        /// </summary>
        public List<CustomExportResult> RunCustomExportQuery(Query query)
        {
            return _CurrentUoW.ExecuteQuery<CustomExportResult>(query.QueryText, ReportRepository.QueryParameters(query)).ToList();
        }
    }
}
