using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Newtonsoft.Json;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.MainModule.ExportManagementService
{
    /// <summary>
    /// The service's repositories, its connection and the IExportService members that the other
    /// ExportService files call on but do not hold, written on top of their private helpers.
    /// </summary>
    public partial class ExportService
    {
        private LandmarkConnection _connection;
        private ILogInfoRepository _loginfoRepository;
        private IExportRepository _exportRepository;
        private IExportFileRepository _exportFileRepository;
        private ISettingRepository _settingRepository;
        private IEndorsementRepository _endorsementRepository;
        private IGlobalRepository<SequenceNumber> _globalSequencNumberRepository;
        private IDocumentRepository _documentRepository;
        private IDocumentTypeRepository _documentTypeRepository;
        private IUserRepository _userRepository;
        private IJurisdictionRepository _jurisdictionRepository;
        private IOrderService _orderService;
        private ISearchService _searchService;
        private IStampText _stamper;
        private string _tifExtension;
        private string _watermarkText;
        private bool? _useAltExportMultiPageMethod;
        private List<User> _users;
        private List<DocumentType> _documentTypes;
        private Retriever _setting;

        public ExportService(IExportRepository exportRepository, IEndorsementRepository endorsementRepository, ISettingRepository settingRepository,
            IOrderService orderService, ISearchService searchService, IExportFileRepository exportFileRepository,
            IGlobalRepository<SequenceNumber> globalSequencNumberRepository, IUserRepository userRepository, IDocumentTypeRepository documentTypeRepository,
            IDocumentRepository documentRepository, IJurisdictionRepository jurisdictionRepository, ILogInfoRepository loginfoRepository)
        {
            _exportRepository = exportRepository;
            _endorsementRepository = endorsementRepository;
            _settingRepository = settingRepository;
            _orderService = orderService;
            _searchService = searchService;
            _exportFileRepository = exportFileRepository;
            _globalSequencNumberRepository = globalSequencNumberRepository;
            _userRepository = userRepository;
            _documentTypeRepository = documentTypeRepository;
            _documentRepository = documentRepository;
            _jurisdictionRepository = jurisdictionRepository;
            _loginfoRepository = loginfoRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _loginfoRepository.InitConnection(connection);
            _exportRepository.InitConnection(connection);
            _exportFileRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
            _endorsementRepository.InitConnection(connection);
            _globalSequencNumberRepository.InitConnection(connection);
            _documentRepository.InitConnection(connection);
            _documentTypeRepository.InitConnection(connection);
            _userRepository.InitConnection(connection);
            _jurisdictionRepository.InitConnection(connection);
            _orderService.InitConnection(connection);
            _searchService.InitConnection(connection);
        }

        /// <summary>
        /// Settings are read once per service instance.
        /// </summary>
        private Retriever Setting
        {
            get
            {
                if (_setting == null)
                    _setting = new Retriever(_settingRepository.GetAll().ToList());
                return _setting;
            }
        }

        public List<ExportContent> GetExportContent(ExportFilter exportFilter)
        {
            return _exportRepository.GetExportContent(exportFilter);
        }

        public bool ExportImages(List<ExportContent> ddaFile, ExportFilter filter)
        {
            return ExportImagesRet(ddaFile, filter);
        }

        public bool SaveExportFile(ExportFilter filter, List<ExportContent> contents)
        {
            return WriteExportFile(filter, contents, ExportFileName(filter, filter.DateFrom, filter.DateTo));
        }

        /// <summary>
        /// One file for each record date in the contents.
        /// </summary>
        public bool SaveExportFilePerDay(ExportFilter filter, List<ExportContent> contents)
        {
            bool result = true;
            foreach (var day in contents.GroupBy(x => DateTime.TryParse(x.RecordDate, out DateTime d) ? d.Date : filter.DateFrom.Date))
                result &= WriteExportFile(filter, day.ToList(), ExportFileName(filter, day.Key, day.Key));
            return result;
        }

        /// <summary>
        /// An empty data file and an empty image index, for a period that has no documents.
        /// </summary>
        public bool CreateZeroByteFiles(ExportFilter filter)
        {
            return WriteExportFile(filter, new List<ExportContent>(), ExportFileName(filter, filter.DateFrom, filter.DateTo));
        }

        private static string ExportFileName(ExportFilter filter, DateTime from, DateTime to)
        {
            return string.Format("{0}_{1:yyyyMMdd}_{2:yyyyMMdd}.txt", filter.ExportFileFormatType, from, to);
        }

        /// <summary>
        /// Writes the data file locally (to a temp file first when it goes to FTP) in the filter's
        /// format; a failure is logged and reported as false.
        /// </summary>
        private bool WriteExportFile(ExportFilter filter, List<ExportContent> contents, string fileName)
        {
            try
            {
                string fullPath = filter.UseFTP == 1 ? Path.Combine(Path.GetTempPath(), fileName) : Path.Combine(filter.DirectoryLocation, fileName);
                if (filter.ExportFileFormatType == ExportFileFormatEumType.MelvaLia)
                    File.WriteAllText(fullPath, GetMelvaLiaExport(contents).ToString());
                else
                    WriteDDA(filter, contents, fullPath);
                if (filter.UseFTP == 1)
                {
                    SubmitToFtp(filter, fullPath, filter.DirectoryLocation, fileName, fileName);
                    File.Delete(fullPath);
                }
                return true;
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("SaveExportFile: " + fileName + " Exception=" + e);
                return false;
            }
        }

        public string RunExportQuery(Query query)
        {
            return _exportRepository.RunExportQuery(query)?.GetXml();
        }

        public bool TargetPageBegin(ExportFilter filter, List<ExportContent> contents)
        {
            ExportTargetBegin(GetTargetBegin(filter), filter);
            return true;
        }

        public bool TargetPageEnd(ExportFilter filter, List<ExportContent> contents)
        {
            ExportTargetEnd(GetTargetEnd(filter), filter);
            return true;
        }

        /// <summary>
        /// The contents as JSON for the offline viewer, beside the exported images.
        /// </summary>
        public bool ExportOfflineJson(List<ExportContent> ddaFile, ExportFilter filter)
        {
            string fileName = ExportFileName(filter, filter.DateFrom, filter.DateTo).Replace(".txt", ".json");
            string fullPath = filter.UseFTP == 1 ? Path.Combine(Path.GetTempPath(), fileName) : Path.Combine(filter.DirectoryLocation, fileName);
            File.WriteAllText(fullPath, JsonConvert.SerializeObject(ddaFile));
            if (filter.UseFTP == 1)
            {
                SubmitToFtp(filter, fullPath, filter.DirectoryLocation, fileName, fileName);
                File.Delete(fullPath);
            }
            return true;
        }

        /// <summary>
        /// Runs the query and submits its data to the configured finance provider; the provider's
        /// answer is logged under the query and returned.
        /// </summary>
        public string ProcessFinanceExport(Query query)
        {
            var provider = _exportRepository.GetFinanceExportProvider(Setting.FinanceExportProvider);
            string result = provider.Submit(_exportRepository.RunExportQuery(query), Setting.FinanceExportEndpoint, Setting.FinanceExportUsername, Setting.FinanceExportPassword);
            LogFinanceExport(query.Code, result);
            return result;
        }

        public LogInfo GetLogInfoForFinanceExport(Query query)
        {
            return _exportRepository.GetLogInfoForFinanceExport(query, query.Code);
        }

        public LogInfo GetLogInfoForFinanceExport(DateTime closeoutDate, string location)
        {
            return _exportRepository.GetLogInfoForFinanceExport(closeoutDate, location, FinanceExportLogCode);
        }

        private const string FinanceExportLogCode = "FinanceExport";

        /// <summary>
        /// Each query's answer on its own line; a query that fails gives its error instead.
        /// </summary>
        public string ProcessDailyFinanceExport(IEnumerable<Query> queries, DateTime closeoutDate, string location)
        {
            var results = new List<string>();
            foreach (var query in queries)
            {
                try { results.Add(ProcessFinanceExport(query)); }
                catch (Exception e) { results.Add(query.Code + ": " + e.Message); }
            }
            string result = string.Join(Environment.NewLine, results);
            LogFinanceExport(FinanceExportLogCode, string.Format("{0:d} {1}: {2}", closeoutDate, location, result));
            return result;
        }

        private void LogFinanceExport(string code, string message)
        {
            var logInfo = LogInfo.CreateNew(message, "");
            logInfo.LogSource = code;
            logInfo.CreateByUserId = _connection.UserID;
            _loginfoRepository.Add(logInfo);
            _loginfoRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// The query's program control names the scheduled export provider.
        /// </summary>
        public string ProcessScheduledExportToProvider(Query query)
        {
            var provider = _exportRepository.GetScheduledExportProvider(query.ProgramControl);
            return provider.Submit(_exportRepository.RunExportQuery(query), Setting.FinanceExportEndpoint, Setting.FinanceExportUsername, Setting.FinanceExportPassword,
                _exportRepository, _documentRepository, _settingRepository, _jurisdictionRepository, _loginfoRepository);
        }

        public List<CustomExportResult> RunCustomExport(Query query)
        {
            return _exportRepository.RunCustomExportQuery(query);
        }

        /// <summary>
        /// A failed delete is only logged.
        /// </summary>
        private static void DeleteTempFile(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception e)
            {
                TraceLogging.LogInfo("DeleteTempFile: " + path + " Exception=" + e.Message);
            }
        }

        /// <summary>
        /// A name for the Talnofen export: letters, digits, spaces, '&amp;' and '-' kept, runs of
        /// spaces made one, upper case.
        /// </summary>
        private static string CleanName(string name)
        {
            var kept = new string((name ?? "").Where(c => char.IsLetterOrDigit(c) || c == ' ' || c == '&' || c == '-').ToArray());
            return string.Join(" ", kept.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToUpperInvariant();
        }

        /// <summary>
        /// The document with its images, loaded without locks.
        /// </summary>
        private KeyValuePair<Document, List<DocumentImage>> GetFullDocument(long documentId)
        {
            var doc = _documentRepository.GetFilteredElementsNoListNoLock(x => x.Id == documentId, x => x.DocumentImages).FirstOrDefault();
            return new KeyValuePair<Document, List<DocumentImage>>(doc, doc?.DocumentImages.ToList() ?? new List<DocumentImage>());
        }

        /// <summary>
        /// Writes the images of the record at position i, of the given image type, as one file
        /// named for its clerk file number (or book and page) with the suffix; with section set,
        /// the normal and transfer-form pages go together in one file.
        /// </summary>
        private byte[][] ExpImage(ExportFilter filter, int useFTP, string folder, string imagesFolder, List<ExportContent> ddaFileList, byte[][] documentbytes,
            int imageType, int i, out Document doc, out string filePath, out byte[] buff, string suffix, bool section)
        {
            ExportContent content = ddaFileList[i];
            doc = GetFullDocument(content.DocumentId).Key;
            documentbytes = _orderService.GetDocumentImagePages(doc, imageType, ImageRequestLocation.OnlyDatabase, 0L, 0L);
            if (section)
                documentbytes = documentbytes.Concat(_orderService.GetDocumentImagePages(doc, 2, ImageRequestLocation.OnlyDatabase, 0L, 0L) ?? new byte[0][]).ToArray();
            if (filter.WatermarkImage)
                documentbytes = GetWatermarkedImages(documentbytes);

            string name = filter.ImageCFN == true || string.IsNullOrEmpty(content.BookNumber)
                ? content.ClerkFileNumber
                : content.BookNumber + "_" + content.PageNumber.PadLeft(filter.MaxPageNumberLength, '0');
            string fileName = name + suffix + (filter.ImageFormat == 0 ? TifExtension : ".pdf");
            buff = filter.ImageFormat == 0
                ? TiffUtility.MergeTiffs(documentbytes.ToList())
                : ConvertTifToPDF.ConvertUsingABCPDF(documentbytes, "", Setting.GetAllowPrintingWithRecordHeight, Setting.GetAllowPrintingPlotScaling);

            filePath = useFTP == 1 ? Path.Combine(Path.GetTempPath(), fileName) : Path.Combine(folder, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllBytes(filePath, buff);
            if (useFTP == 1)
            {
                SubmitToFtp(filter, filePath, folder, fileName, fileName);
                File.Delete(filePath);
            }
            return documentbytes;
        }
    }
}
