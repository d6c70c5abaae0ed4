/*
 * Moves documents through a redaction workflow, one document per call. Each public Do*Work entry
 * point checks the service switch setting, configures the redaction provider, and then sends,
 * receives, skips or returns truth data for a single document. A send creates a multi-page TIFF
 * and a Redact row, then submits it, which moves the status from NotSentToRedact to
 * SentToRedactButNotProcessed. A receive asks the provider for status, may save index data, and
 * replaces pages with redacted images before marking RedactionProcessComplete. Static cursors and
 * a per-document failure counter are shared by every instance in the process. Normal and
 * transfer-form images follow parallel paths chosen by a transferForm flag.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Domain;
using Landmark.Domain.MainModule;
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using FENRIZA.Domain.Core;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using static Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactRepositoryEnums;
using System.Diagnostics;
using static Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using System.Reflection;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System.Linq.Expressions;

namespace Landmark.Application.MainModule.WorkerService.Redaction
{
    /// <summary>
    /// Holds injected repositories per instance, but shares the settings retriever, milestone,
    /// cursors and failure counts through static fields across all instances in the process.
    /// </summary>
    public class RedactionService : IRedactionService, IInitLandmarkConnection
    {
        /// <summary>
        /// Set to "Send" or "Receive" by the work entry points and inserted into the log source, so
        /// log rows show which loop wrote them; DoSkipWork and DoSendTruthDataWork leave whatever
        /// value was last set.
        /// </summary>
        private string _type;
        private LandmarkConnection _connection;
        private ILogInfoRepository _logInfoRepository;
        private IRedactionRepository _redactionRepository;
        private IGlobalRepository _globalRepository;
        private IRedactRepository _redactRepository;
        private IDocumentRepository _documentRepository;
        private IDocumentLegalLookupRepository _documentLegalLookupRepository;
        private ISettingRepository _settingsRepository;
        private IDocumentTypeRepository _documentTypeRepository;
        private IOrderService _orderservice;
        private IDocumentLegalRepository _documentLegalRepository;
        private IDocumentNameRepository _documentNameRepository;
        private IDocumentReferenceRepository _documentReferenceRepository;
        private IBelmeTroRepository _belmeTroRepository;
        private IAgentRepository _agentRepository;
        private IUserRepository _userRepository;
        /// <summary>
        /// Backing field for the lazily resolved provider; read it only through
        /// _redactionProviderRepository so the resolution step runs.
        /// </summary>
        private IRedactionProviderRepository _private_redactionProviderRepository;
        /// <summary>
        /// Built once from every setting row and then reused by all instances, so later changes to
        /// settings are not seen through the Setting property.
        /// </summary>
        private static Retriever _retriever;
        /// <summary>
        /// Cached after the first read in GetMilestone and never refreshed for the life of the
        /// process.
        /// </summary>
        private static RedactionMilestone? _milestone;
        /// <summary>
        /// Counts consecutive failures per document Id; ProcessDocument removes an entry once it
        /// passes the retry limit.
        /// </summary>
        private static ConcurrentDictionary<long, int> _failedDocuments = new ConcurrentDictionary<long, int>();
        /// <summary>
        /// Four cursors, one each for check and submit of normal and transfer-form documents. Each
        /// holds the last processed redact id and is passed to the next repository query; it is set
        /// back to 0 when a query finds nothing, so the following pass starts over.
        /// </summary>
        private static long _checkDocuments = 0;
        private static long _submitDocuments = 0;
        private static long _checkTransferFormDocuments = 0;
        private static long _submitTransferFormDocuments = 0;
        private static object locker = new object();

        /// <summary>
        /// Hands one connection to the injected repositories and the order service so they work
        /// against the same connection; call it before any work method, because the repositories
        /// are used directly afterwards.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _logInfoRepository.InitConnection(_connection);
            _redactionRepository.InitConnection(_connection);
            _redactRepository.InitConnection(_connection);
            _documentRepository.InitConnection(_connection);
            _settingsRepository.InitConnection(_connection);
            _globalRepository.InitConnection(_connection);
            _orderservice.InitConnection(_connection);
            _documentTypeRepository.InitConnection(_connection);
            _documentLegalRepository.InitConnection(_connection);
            _documentNameRepository.InitConnection(_connection);
            _documentReferenceRepository.InitConnection(_connection);
            _belmeTroRepository.InitConnection(_connection);
            _agentRepository.InitConnection(_connection);
            _userRepository.InitConnection(_connection);
        }

        /// <summary>
        /// One stopwatch is shared by Submit, CheckSubmitted and SaveRedactedImage; Start resumes
        /// rather than restarts, so elapsed time keeps adding up until Reset, which only
        /// CheckSubmitted calls.
        /// </summary>
        private Stopwatch watch = new Stopwatch();

        /// <summary>
        /// Only stores the dependencies; no connection is set up here, so InitConnection has to
        /// follow.
        /// </summary>
        public RedactionService
        (
            ILogInfoRepository logInfoRepository
            , IRedactionRepository redactionRepository
            , IRedactRepository redactRepository
            , IDocumentRepository documentRepository
            , ISettingRepository settingsRepository
            , IGlobalRepository globalRepository
            , IOrderService orderservice
            , IDocumentTypeRepository documentTypeRepository
            , IDocumentLegalRepository documentLegalRepository
            , IDocumentNameRepository documentNameRepository
            , IDocumentReferenceRepository documentReferenceRepository
            , IBelmeTroRepository belmeTroRepository
            , IAgentRepository agentRepository
            , IUserRepository userRepository
            , IDocumentLegalLookupRepository documentLegalLookupRepository
        )
        {
            _logInfoRepository = logInfoRepository;
            _redactionRepository = redactionRepository;
            _redactRepository = redactRepository;
            _documentRepository = documentRepository;
            _settingsRepository = settingsRepository;
            _globalRepository = globalRepository;
            _orderservice = orderservice;
            _documentTypeRepository = documentTypeRepository;
            _documentLegalRepository = documentLegalRepository;
            _documentNameRepository = documentNameRepository;
            _documentReferenceRepository = documentReferenceRepository;
            _belmeTroRepository = belmeTroRepository;
            _agentRepository = agentRepository;
            _userRepository = userRepository;
            _documentLegalLookupRepository = documentLegalLookupRepository;
        }

        /// <summary>
        /// Resolves the provider on first use from the provider name held in settings and keeps it
        /// for this instance; reading it also builds the static Setting retriever if that has not
        /// happened yet.
        /// </summary>
        private IRedactionProviderRepository _redactionProviderRepository
        {
            get
            {
                if(_private_redactionProviderRepository == null)
                {
                    // GetRedactionProvider reads from the Setting property, which creates
                    // _retriever on first access.
                    _private_redactionProviderRepository = _redactionRepository.GetRedactionProvider(Setting.GetRedactionProvider());
                }
                return _private_redactionProviderRepository;
            }
        }

        /// <summary>
        /// Lazily builds the static retriever from all setting rows; the first instance to touch it
        /// decides the values every instance sees.
        /// </summary>
        private Retriever Setting // get from setting_retriever
        {
            get
            {
                if (_retriever == null)
                    _retriever = new Retriever(_settingsRepository.GetAll().ToList());

                return _retriever;
            }
        }

        /// <summary>
        /// Adds a log row only when the Misc/LoggingType setting equals "all", ignoring case, and
        /// appends " Document ID: n" when a document is given. For example, "Submit Started" with
        /// document 42 becomes "Submit Started Document ID: 42"; with no document the null
        /// interpolates as nothing.
        /// </summary>
        void WriteToLandmarkLog(string message, Document doc = null)
        {
            bool shouldLog = false;
            string loggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");

            if (!String.IsNullOrEmpty(loggingType) && String.Compare(loggingType, "all", ignoreCase: true) == 0)
            {
                shouldLog = true;
            }

            if (shouldLog)
            {
                // The empty second argument of CreateNew is passed as is.
                var logInfo = LogInfo.CreateNew($"{message}{(doc != null ? $" Document ID: {doc.Id}" : null)}", "");
                logInfo.LogSource = $"Redaction{_type}  Service: {OSVersionInfo.ComputerName()}";
                _logInfoRepository.Add(logInfo);
            }

            // The commit runs on every call, even when nothing was added, so any pending changes
            // tracked by this unit of work are saved here as well.
            _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
        }


        /// <summary>
        /// Records an exception with its stack trace and the "ERROR" type when LoggingType is
        /// "error" or "all", ignoring case; unlike WriteToLandmarkLog it commits only when a row
        /// was added.
        /// </summary>
        void WriteErrorLog(Exception ex)
        {
            bool shouldLog = false;
            string loggingType = _globalRepository.GetSettingValue("LoggingType", "Misc");

            if (!String.IsNullOrEmpty(loggingType))
            {
                if (String.Compare(loggingType, "error", ignoreCase: true) == 0
                    || String.Compare(loggingType, "all", ignoreCase: true) == 0)
                {
                    shouldLog = true;
                }
            }

            if (shouldLog)
            {
                var logInfo = LogInfo.CreateNew($"{ex.ToString()}", "");
                logInfo.LogSource = $"Redaction{_type} Service: {OSVersionInfo.ComputerName()}";
                logInfo.LogStack = ex.StackTrace;
                logInfo.LogType = "ERROR";
                _logInfoRepository.Add(logInfo);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Reads the Services/RedactionServiceEnabled setting. "True" in any case gives true; any
        /// other text, including "shutdown", gives false.
        /// </summary>
        bool RedactionServiceEnabled()
        {
            bool result = false;
            string settingValue = _globalRepository.GetSettingValue("RedactionServiceEnabled", "Services");
            // The parse result is ignored; on failure result is false, which disables the current
            // pass.
            Boolean.TryParse(settingValue, out result);
            // The value "shutdown" also switches the service setting off and logs the stop, and
            // because "shutdown" does not parse as a bool the method returns false.
            if (settingValue.NullSafeTrim().ToLower() == "shutdown")
            {
                _globalRepository.TurnServiceOff(nameof(GlobalRepositorySetting.RedactionServiceEnabled));
                WriteToLandmarkLog($"RedactionService Stopped Gracefully.");
            }
            return result;
        }

        /// <summary>
        /// Parses the Services/RedactionServiceMilestone setting into the enum on first call; when
        /// parsing fails, TryParse leaves the enum's default value, and that value is cached too.
        /// </summary>
        public RedactionMilestone GetMilestone()
        {
            if (!_milestone.HasValue)
            {
                string settingValue = _globalRepository.GetSettingValue("RedactionServiceMilestone", "Services");
                RedactionMilestone milestone;
                Enum.TryParse(settingValue, out milestone);
                _milestone = milestone;
            }

            return _milestone.Value;
        }

        /// <summary>
        /// Collects the six provider-related setting rows (endpoint, redact-through date, provider
        /// settings, end date, send delay and the transfer-form switch) and passes them to
        /// RedactionRepositorySetting, which supplies the StartDate, EndDate and SendDelay read
        /// later through the provider's Settings.
        /// </summary>
        public RedactionRepositorySetting GetRedactionSettings()
        {
            return new RedactionRepositorySetting(
              _settingsRepository.GetFilteredElements(x =>
                x.SettingKey == nameof(LandmarkSettingType.RedactionProviderEndpoint)
                || x.SettingKey == nameof(LandmarkSettingType.RedactThruDate)
                || x.SettingKey == nameof(LandmarkSettingType.RedactionProviderSettings)
                || x.SettingKey == nameof(LandmarkSettingType.RedactionProviderEndDate)
                || x.SettingKey == nameof(LandmarkSettingType.RedactionProviderSendDelay)
                || x.SettingKey == nameof(LandmarkSettingType.SendTransferFormsToRedaction)
                )
            ); ;
            
        }

        // Gets the Redaction Provider and Parses the Settings
        // Also Initializes the RedactionProviderRepository properties: DocRepository, DocLegalRepository, DocTypeRepository

        private void InitRedactionProviderRepository(RedactionRepositorySetting settings)
        {
            // Touching _redactionProviderRepository here resolves the provider first, which also
            // fills _retriever before it is handed over below.
            _redactionProviderRepository.Init(settings);
            _redactionProviderRepository.DocRepository = _documentRepository;
            _redactionProviderRepository.DocLegalLookupRepository = _documentLegalLookupRepository;
            _redactionProviderRepository.DocLegalRepository = _documentLegalRepository;
            _redactionProviderRepository.DocTypeRepository = _documentTypeRepository;
            _redactionProviderRepository.DocNameRepository = _documentNameRepository;
            _redactionProviderRepository.DocRefRepository = _documentReferenceRepository;
            // Passes the static retriever, so the provider sees the same cached settings as this
            // class.
            _redactionProviderRepository.SettingRetriever = _retriever;
            _redactionProviderRepository.LogInfoRepository = _logInfoRepository;
        }

        /// <summary>
        /// Returns true when there was nothing to do or the service is off, and false after one
        /// document was suppressed; exceptions are logged and the method returns true.
        /// </summary>
        public bool DoSkipWork(RedactionRepositorySetting settings)
        {
            bool completed = true;
            try
            {
                if (RedactionServiceEnabled())
                {
                    InitRedactionProviderRepository(settings);

                    // Runs only while the service switch allows it; provider settings must be in
                    // place first because the skip query reads StartDate and EndDate from them.
                    completed = this.ProcessDocumentToSkip();
                }
            }
            catch (Exception ex)
            {
                // Logged through WriteToLandmarkLog, so the exception is recorded only when
                // LoggingType is "all".
                this.WriteToLandmarkLog(ex.ToString(), null);
            }

            return completed;
        }
        /// <summary>
        /// Takes one document that the repository returns for the provider's start and end dates
        /// and marks it as suppressed.
        /// </summary>
        private bool ProcessDocumentToSkip()
        {
            bool completed = true;
            Document doc = this._redactionRepository.GetDocumentToSkipRedaction(
                _redactionProviderRepository.Settings.StartDate
                , _redactionProviderRepository.Settings.EndDate);
            if (doc != null && doc.Id > 0)
            {
                // Both the normal and the transfer-form key and status are set, so neither send
                // path picks this document up again; the key holds a readable reason that includes
                // the document type Id.
                doc.RedactKey = doc.TransferFormRedactKey = $"Suppressed from Redaction - DocumentType Id: {doc.DocumentTypeId} has Redaction disabled.";
                doc.RedactStatus = doc.TransferFormRedactStatus = (int)RedactionStatus.SuppressedFromRedact;
                this._documentRepository.Modify(doc);
                this._documentRepository.UnitOfWork.CommitAndRefreshChanges();
                // False tells the caller that a document was handled and another may be waiting.
                completed = false;
            }
            return completed;
        }

        /// <summary>
        /// Sends at most one document; returns true only when the send query found nothing, and
        /// also when the service is off or an exception escaped, which is logged.
        /// </summary>
        public bool DoSendWork(RedactionRepositorySetting settings, bool transferForm)
        {
            bool completed = true;
            _type = "Send";
            try
            {
                if (RedactionServiceEnabled())
                {
                    // The entry assembly's version is put into the first log line so a log row can
                    // be matched to the running build.
                    string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
                    InitRedactionProviderRepository(settings);
                    WriteToLandmarkLog($"RedactionService ({version}) Processing Document To Send...");
                    completed = this.ProcessDocumentToSend(transferForm);
                    WriteToLandmarkLog($"RedactionService Completed Processing Document To Send...");
                }
            }
            catch (Exception ex)
            {
                this.WriteToLandmarkLog(ex.ToString(), null);
            }

            return completed;
        }

        /// <summary>
        /// Same flow as DoSendWork without the version in the log line.
        /// </summary>
        public bool DoSendWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            bool completed = true;
            _type = "Send";
            try
            {
                if (RedactionServiceEnabled())
                {
                    InitRedactionProviderRepository(settings);
                    WriteToLandmarkLog($"RedactionService Processing Document To Send...");
                    completed = this.ProcessDocumentToSend(transferForm);
                    WriteToLandmarkLog($"RedactionService Completed Processing Document To Send...");
                }
            }
            catch (Exception ex)
            {
                this.WriteToLandmarkLog(ex.ToString(), null);
            }

            return completed;
        }

        /// <summary>
        /// Receives at most one document using the check cursor for the chosen image kind; the
        /// return value has the same meaning as in DoSendWork.
        /// </summary>
        public bool DoReceiveWork(RedactionRepositorySetting settings, bool transferForm)
        {
            bool completed = true;
            _type = "Receive";
            try
            {
                if (RedactionServiceEnabled())
                {
                    InitRedactionProviderRepository(settings);
                    WriteToLandmarkLog($"RedactionService Processing Document To Receive...");
                    completed = this.ProcessDocumentToReceive(transferForm);
                    WriteToLandmarkLog($"RedactionService Completed Processing Document To Receive...");
                }
            }
            catch (Exception ex)
            {
                this.WriteToLandmarkLog(ex.ToString(), null);
            }

            return completed;
        }

        /// <summary>
        /// Runs the provider's indexing test and then marks one document, loaded by a fixed
        /// argument, as indexed through UpdateDocumentAsIndexed; always returns false.
        /// </summary>
        public bool IndexTest(RedactionRepositorySetting settings)
        {
            InitRedactionProviderRepository(settings);
            this._redactionProviderRepository.IndexingTest();
            IndexDataResponse indexResponse = new IndexDataResponse();
            // The response carries this same document, so UpdateDocumentAsIndexed saves it.
            Document doc = this._documentRepository.GetDocumentForAutoIndexingUpdate(44);
            indexResponse.Doc = doc;
            this.UpdateDocumentAsIndexed(doc, indexResponse);
            return false;
        }

        /// <summary>
        /// Runs IndexTest in place of the receive pass; transferForm is ignored.
        /// </summary>
        public bool DoReceiveWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            return IndexTest(settings);
        }

        /// <summary>
        /// Asks the repository for the next document to check, from the provider's start date up to
        /// the current database time, after the check cursor for the chosen image kind and at the
        /// cached milestone.
        /// </summary>
        private bool ProcessDocumentToReceive(bool transferForm)
        {
            return this.ProcessDocument(
              this._redactionRepository.GetDocumentToReceiveFromRedact(
                _redactionProviderRepository.Settings.StartDate, this._globalRepository.GetCurrentDateTime().Value
                , transferForm ? _checkTransferFormDocuments : _checkDocuments
                , this.GetMilestone()
                , transferForm), false, transferForm);
        }

        /// <summary>
        /// Asks for the next document to submit; besides the cursor and milestone, the provider's
        /// SendDelay and EndDate narrow the query.
        /// </summary>
        private bool ProcessDocumentToSend(bool transferForm)
        {
            return this.ProcessDocument(
                this._redactionRepository.GetDocumentToSendToRedact(
                    _redactionProviderRepository.Settings.StartDate, this._globalRepository.GetCurrentDateTime().Value
                    , transferForm ? _submitTransferFormDocuments : _submitDocuments
                    , this.GetMilestone()
                    , _redactionProviderRepository.Settings.SendDelay
                    , _redactionProviderRepository.Settings.EndDate
                    , transferForm), true, transferForm);
        }

        private void samplesql()
        {
        }

        /// <summary>
        /// Handles one document for either direction and returns false when a document was
        /// processed and true when nothing was found, so callers can loop until true. The effective
        /// status decides the action: a send submits only NotSentToRedact documents, and a receive
        /// checks only SentToRedactButNotProcessed ones.
        /// </summary>
        private bool ProcessDocument(Document doc, bool send, bool transferForm)
        {
            int currentStatus = 0;
            if (doc != null)
            {
                // DoReturn is treated as NotSentToRedact so a returned normal document is
                // submitted again; transfer forms use their own status unchanged.
                if (!transferForm)
                    currentStatus = doc.RedactStatus.GetValueOrDefault() == (int)RedactionStatus.DoReturn ? (int)RedactionStatus.NotSentToRedact : doc.RedactStatus.GetValueOrDefault();
                else
                    currentStatus = doc.TransferFormRedactStatus.GetValueOrDefault();
            }
            // A completed normal document that still needs indexing is treated as sent but not
            // processed, so a receive pass checks it again to collect index data.
            if (currentStatus == (int)RedactionStatus.RedactionProcessComplete && !transferForm)
            {
                if (doc.IndexStatus.GetValueOrDefault() == (int)IndexStatus.NeedsIndexing)
                    currentStatus = (int)RedactionStatus.SentToRedactButNotProcessed;
            }

            // A null document or an Id of 0 or less falls through to the cursor reset below.
            if (doc != null && doc.Id > 0)
            {
                string msg = $"RedactionService Processing Document Checking. RedactStatus: {doc.RedactStatus.GetValueOrDefault()}";
                this.WriteToLandmarkLog(msg, doc);

                try
                {
                    // A document whose status matches neither branch is not acted on, but the
                    // cursor still moves past it.
                    if (currentStatus == (int)RedactionStatus.NotSentToRedact && send)
                    {
                        this.Submit(doc, transferForm); // submit the document
                    }
                    else if (currentStatus == (int)RedactionStatus.SentToRedactButNotProcessed && !send)
                    {
                        this.CheckSubmitted(doc, transferForm); // check the document to see if its ready
                    }
                    // The cursor is advanced only when no exception occurred; after Submit the
                    // RedactId is the id of the newly created Redact row.
                    if (send)
                    {
                        if(!transferForm)
                            _submitDocuments = doc.RedactId.GetValueOrDefault();
                        else
                            _submitTransferFormDocuments = doc.TransferFormRedactId.GetValueOrDefault();
                    }
                    else
                    {
                        if (!transferForm)
                            _checkDocuments = doc.RedactId.GetValueOrDefault();
                        else
                            _checkTransferFormDocuments = doc.TransferFormRedactId.GetValueOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    if (!transferForm)
                    {
                        if (doc.Redact != null)
                        {
                            doc.Redact.LastImageCheck = this._globalRepository.GetCurrentDateTime();
                            doc.Redact.ErrorInformation = ex.Message;
                        }
                    }
                    else
                    {
                        if (doc.TransferFormRedact != null)
                        {
                            doc.TransferFormRedact.LastImageCheck = this._globalRepository.GetCurrentDateTime();
                            doc.TransferFormRedact.ErrorInformation = ex.Message;
                        }
                    }

                    // The first failure stores 0 and each later one adds 1, so the stored value
                    // reaches 5 on the sixth failure, which is the first time it exceeds 4.
                    _failedDocuments.AddOrUpdate(doc.Id, 0, (x, y) => y + 1);
                    int attempts = 0;
                    // Once over the limit the counter is removed and the status becomes
                    // ErrorSendingDocument, which takes the document out of both branches above.
                    if (_failedDocuments.TryGetValue(doc.Id, out attempts) && attempts > 4)
                    {
                        this.WriteToLandmarkLog("Document went over the retry limit sending it to Redact Status 3", doc);
                        _failedDocuments.TryRemove(doc.Id, out attempts);
                        if (!transferForm)
                            doc.RedactStatus = (int)RedactionStatus.ErrorSendingDocument;
                        else
                            doc.TransferFormRedactStatus = (int)RedactionStatus.ErrorSendingDocument;
                        // Modify is not followed by a commit here; the WriteToLandmarkLog call
                        // below commits its unit of work.
                        this._documentRepository.Modify(doc);
                    }

                    this.WriteToLandmarkLog(ex.ToString(), doc);
                }

                // Returns false even after an error, so the caller keeps looping and the next
                // query can return the same document for another attempt.
                return false;
            }
            else
            {
                // Nothing was found, so the cursor for this direction and image kind goes back to
                // 0 and the next pass searches from the start.
                if(send)
                {
                    if (!transferForm)
                        _submitDocuments = 0;
                    else
                        _submitTransferFormDocuments = 0;
                }
                else
                {
                    if (!transferForm)
                        _checkDocuments = 0;
                    else
                        _checkTransferFormDocuments = 0;
                }
                this.WriteToLandmarkLog($"{(send ? "Send" : "Receive")} checked but nothing to do.");
            }

            // True signals that this pass found nothing to process.
            return true;
        }

        /// <summary>
        /// Builds a multi-page TIFF from the document's pages, records a Redact row, and submits it
        /// to the provider. On success the status becomes SentToRedactButNotProcessed; on a
        /// provider error it stays NotSentToRedact for another send pass. Exceptions, such as
        /// missing pages, propagate to ProcessDocument, which counts them toward the retry limit.
        /// </summary>
        private void Submit(Document doc, bool transferForm)
        {
            // The shared stopwatch is not reset here, so the logged time includes any time left on
            // it from earlier calls.
            watch.Start();
            this.WriteToLandmarkLog("Submit Started", doc);
            Setting dortedexFileShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexFileShare))).FirstOrDefault();
            Setting dortedexProcessedShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexProcessedShare))).FirstOrDefault();
            var fileShare = dortedexFileShareSetting.SettingValue.ToString();
            var fileProcessed = dortedexProcessedShareSetting.SettingValue.ToString();

            // Files are written to a fixed local folder that is created when absent; its path, not
            // the share settings, is sent as DocumentShare.
            string folderPath = $@"C:\Redaction\out";
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }
            string outFileFolder = folderPath;

            // Document 1234 gives "1234.tif" for normal images and "1234_transfer.tif" for
            // transfer forms, so both kinds can sit in the folder together.
            string fileName = $"{doc.Id}{(transferForm ? "_transfer" : "")}.tif";
            string singlepagefilename = System.IO.Path.Combine(outFileFolder, fileName);

            // A file left by an earlier attempt that threw before its cleanup is removed so the
            // new TIFF starts fresh.
            if (System.IO.File.Exists(singlepagefilename))
            {
                System.IO.File.Delete(singlepagefilename);
            }

            // Prepare the Multi-Page Tiff here.
            // If no pages are found: exception
            this.WriteToLandmarkLog("Converting Single Pages to Multipage", doc);

            // Loads each page through the order service in the order of the chosen image list; a
            // page that cannot be found comes back as null.
            List<byte[]> images = (!transferForm ? doc.NormalImages : doc.TransferFormImages)
                .Select(x => this._orderservice.GetImage(x)).ToList();

            // Stops before any Redact row exists when there are no pages or any page is null, and
            // the message names which case happened.
            if(images.Count == 0 || images.Any(x => x == null))
            {
                throw new InvalidOperationException("Converting Single Pages to Multipage, "
                    + (images.Count == 0 ?
                        "no images to send" :
                        "one of the the images does not exist")
                    );
            }

            this.WriteToLandmarkLog("Converting Single Pages to Multipage before", doc);
            // The document's image save format is passed to the TIFF writer as an int.
            Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.FromSinglePagesToMultiPage(images, singlepagefilename, (int)doc.ImagesSaveFormat); //TIFF
            this.WriteToLandmarkLog("Converting Single Pages to Multipage after ", doc);

            // Add an entry to the 'Redact' table for this document with RedactionStatus = 0.
            Redact redact = new Redact()
            {
                SourceImagePath = singlepagefilename
            };
            // Committed right away so the new row gets its Id, which is copied to the document
            // next.
            this._redactRepository.Add(redact);
            this._redactRepository.UnitOfWork.CommitAndRefreshChanges();

            // RedactId or TransferFormRedactId links the document to this Redact row, and the
            // status starts as NotSentToRedact until the submit succeeds.
            if (!transferForm)
            {
                doc.RedactId = redact.Id;
                doc.RedactStatus = redact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;
            }
            else
            {
                doc.TransferFormRedactId = redact.Id;
                doc.TransferFormRedactStatus = redact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;
            }
            

            this.WriteToLandmarkLog($"Redact Record Created Redact ID: {redact.Id}", doc);
            this.WriteToLandmarkLog($"Submitting to redaction service", doc);

            this.WriteToLandmarkLog($"Submitting doctype= {doc.DocumentType.Description}", doc);

            // The BelmeTro cross-reference and agent code are sent only for BelmeTro orders that
            // are not yet recorded; otherwise they stay empty strings.
            string erecaref = string.Empty;
            string erecagentcode = string.Empty;
            if (doc.Order.BelmeTroOrder == true && !doc.IsRecorded())
            {
                erecaref = this._belmeTroRepository.GetBelmeTroCrossRefNumberForOrderId(doc.OrderId);
                erecagentcode = _agentRepository.GetFilteredElements(x => x.Id == doc.Order.AgentId).FirstOrDefault()?.Code;
            }

            // For a recorded document the recorder's name is looked up: a missing user gives null,
            // and a user without a formatted name gives an empty string.
            string recordedBy = null;
            if (doc.IsRecorded())
            {
                var recordedByUser = _userRepository.ById((int)doc.RecordByUserId.Value);
                // RecordByUserId is cast to int before the lookup.
                recordedBy = recordedByUser != null ? recordedByUser.LastCommaFirstUpper ?? "" : null;
            }

            // DocumentShare plus DocumentPath locate the TIFF just written, while
            // ImageSubmissionPath carries the processed-share setting value.
            SubmitRequest config = new SubmitRequest()
            {
                DocumentShare = outFileFolder,
                DocumentPath = fileName,
                DocumentCode = doc.DocumentType.Code,
                DocumentCodeAndDescription = doc.DocumentType.CodeDesc,
                DocumentDescription = doc.DocumentType.Description,
                OrderID = doc.OrderId.ToString(),
                RecordDate = doc.RecordDate.GetValueOrDefault(),
                BookNumber = doc.BookNumber,
                ClerkFileNumber = doc.ClerkFileNumber,
                DocumentID = doc.Id.ToString(),
                HasBeenIndexed = doc.IsIndexed(),
                ImageSubmissionPath = fileProcessed,
                BelmeTroAgentCode = erecagentcode,
                BelmeTroCrossRefNum = erecaref,
                BelmeTroOrderCreateDate = doc.Order.CreateDate,
                RecordedByUserFullName = recordedBy
            };
            // The provider's response reports timing, error state and the redact key used by later
            // status and image requests.
            SubmitResponse submit =_redactionProviderRepository.Submit(config);

            this.WriteToLandmarkLog("Submit to service time - " + submit.ExecutionTime.ToString() + " ms");
            this.WriteToLandmarkLog($"Submitted to service completed", doc);

            // On error the statuses go back to NotSentToRedact and the error code and description
            // are kept on the Redact row, so the next send pass retries the document.
            if (submit.HasError)
            {
                // reset everything.
                if(!transferForm)
                    doc.RedactStatus = redact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;
                else
                    doc.TransferFormRedactStatus = redact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;

                // The Redact row's error is set in memory only; no separate commit follows in this
                // method.
                redact.ErrorCode = (int)InternalRedactRepositoryErrorCode.DortedexSubmitError;
                redact.ErrorInformation = submit.ErrorDescription;
                redact.SourceImagePath = singlepagefilename;
                
                WriteToLandmarkLog($"Filename: {singlepagefilename} Error: {submit.ErrorDescription}", doc);
            }
            else
            {
                // save the current redact key and mark the document as sent
                redact.RedactKey = submit.RedactKey;
                // Success moves the Redact row and the document to SentToRedactButNotProcessed,
                // which is the status the receive pass checks.
                redact.RedactionStatus = (int)RedactionStatus.SentToRedactButNotProcessed;
                if (!transferForm)
                {
                    doc.RedactStatus = (int)RedactionStatus.SentToRedactButNotProcessed;
                    
                } else
                {
                    doc.TransferFormRedactStatus = (int)RedactionStatus.SentToRedactButNotProcessed;
                }
                // The index status is set for both image kinds: NeedsIndexing when the document
                // may be auto-indexed under the cached setting, otherwise ForcedToDoNotIndex.
                if (doc.AllowAutoIndexToUpdate(this.Setting.AllowAutoIndexToUpdateIndexedDocsNotYetVerified))
                {
                    doc.IndexStatus = (int)IndexStatus.NeedsIndexing;
                }
                else
                {
                    doc.IndexStatus = (int)IndexStatus.ForcedToDoNotIndex;
                }
                if (!transferForm)
                {
                    doc.RedactKey = redact.RedactKey;
                } 
                else
                {
                    doc.TransferFormRedactKey = redact.RedactKey;
                }
            }

            // Modify marks the document for both outcomes, and the log calls that follow commit
            // their unit of work.
            _documentRepository.Modify(doc);//!!Important: we save the status for both error and success here at the end

            this.WriteToLandmarkLog("Submission completed", doc);

            //Delete the single tif:

            if (System.IO.File.Exists(singlepagefilename))
            {
                // The local TIFF is removed on both outcomes; only an exception leaves it behind
                // for the next Submit to delete.
                System.IO.File.Delete(singlepagefilename);
            }

            // Logs the elapsed time before stopping the stopwatch.
            this.WriteToLandmarkLog($"Submit - {watch.ElapsedMilliseconds} ms");
            watch.Stop();
        }


        // Return service response composed of RedactionStatus + IndexingObj
        private StatusResponse GetStatusFromRedactionProvider(string redactKey, string fileShare, string fileProcess, long documentId)
        {
            // The document id is sent as a string together with the key and the two share paths.
            return this._redactionProviderRepository.GetStatus(new StatusRequest { RedactKey = redactKey, Fileshare = fileShare, Fileprocess = fileProcess, DocId = documentId.ToString() });
        }

        /// <summary>
        /// Asks the provider for the state of a submitted document. It saves index data for normal
        /// documents when both sides allow it, then marks the document complete when the provider
        /// reports no work, or fetches and saves the redacted image.
        /// </summary>
        private void CheckSubmitted(Document doc, bool transferForm)
        {
            // The stopwatch is stopped and reset before SaveRedactedImage so that method's timing
            // starts at zero; the final check below stops it on the other paths.
            watch.Start();
            this.WriteToLandmarkLog("Checking Submitted Document", doc);
            this.WriteToLandmarkLog($"Checking Document Status", doc);
            Setting dortedexFileShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexFileShare))).FirstOrDefault();
            Setting dortedexProcessedShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexProcessedShare))).FirstOrDefault();
            var fileShare = dortedexFileShareSetting.SettingValue.ToString();
            var fileProcessed = dortedexProcessedShareSetting.SettingValue.ToString();

            // The transfer-form key is used for transfer forms so the status request matches the
            // submission that produced it.
            StatusResponse status = GetStatusFromRedactionProvider(!transferForm ? doc.RedactKey : doc.TransferFormRedactKey, fileShare, fileProcessed, doc.Id);
            this.WriteToLandmarkLog("Check Status from service time - " + status.ExecutionTime.ToString() + " ms");
            this.WriteToLandmarkLog($"StatusInfo: {status.Status} ErrorInfo: {status.ErrorInfo}", doc);

            // Index data is handled only for normal documents, and only when the document still
            // needs indexing, the provider has index data, and auto-index updates are allowed.
            if (!transferForm)
            {
                // index data is ready so check if doc needs indexing, it is not VERIFIED (doc.AllowAutoIndexToUpdate and its process is not already lock_index or complete)
                // then save it.
                if (doc.IndexStatus == (int)IndexStatus.NeedsIndexing && status.NeedToProcessIndex && doc.AllowAutoIndexToUpdate(this.Setting.AllowAutoIndexToUpdateIndexedDocsNotYetVerified))
                {
                    this.SaveIndexData(doc, status.IndexXml, status.IndexObject);
                }
            }

            // Nothing below runs unless the provider reports redaction work; the document's status
            // then stays the same for a later check.
            if (status.HasRedactionWorkToDo)
            {
                if (!transferForm)
                {
                    // This relies on the numeric order of the status values; a document already at
                    // or past RedactionProcessComplete is left alone.
                    if (doc.RedactStatus.GetValueOrDefault() < (int)RedactionStatus.RedactionProcessComplete)
                    {
                        // Completion without work marks both the document and its Redact row
                        // complete with no redactions.
                        if (status.ProcessCompleteNoWorkToDo)
                        {
                            doc.RedactStatus = doc.Redact.RedactionStatus = (int)RedactionStatus.RedactionProcessComplete;
                            doc.Redact.HasRedactions = false;

                            // A purged or cancelled job also cancels indexing for the document.
                            if (status.PurgedOrCancelled)
                                doc.IndexStatus = (int)IndexStatus.Cancelled;
                            this._documentRepository.Modify(doc);
                        }
                        else
                        {
                            // Timing for the check is logged here because SaveRedactedImage starts
                            // its own measurement after the reset.
                            this.WriteToLandmarkLog($"Check Submitted - {watch.ElapsedMilliseconds} ms");
                            watch.Stop();

                            // Reset clears the shared total so SaveRedactedImage's logged time
                            // covers only its own work.
                            watch.Reset();
                            if (status.NeedToSaveRedactedImage)
                                this.SaveRedactedImage(doc, transferForm);
                        }
                    }
                }
                else
                {
                    // Same decision as above for transfer forms, without the purge check that
                    // changes IndexStatus.
                    if (doc.TransferFormRedactStatus.GetValueOrDefault() < (int)RedactionStatus.RedactionProcessComplete)
                    {
                        if (status.ProcessCompleteNoWorkToDo)
                        {
                            doc.TransferFormRedactStatus = doc.TransferFormRedact.RedactionStatus = (int)RedactionStatus.RedactionProcessComplete;
                            doc.TransferFormRedact.HasRedactions = false;
                            this._documentRepository.Modify(doc);
                        }
                        else
                        {
                            this.WriteToLandmarkLog($"Check Submitted - {watch.ElapsedMilliseconds} ms");
                            watch.Stop();

                            watch.Reset();
                            if (status.NeedToSaveRedactedImage)
                                this.SaveRedactedImage(doc, transferForm);
                        }
                    }
                }
            }
            // Covers the paths that did not reach the stop and reset above.
            if (watch.IsRunning)
            {
                this.WriteToLandmarkLog($"Check Submitted - {watch.ElapsedMilliseconds} ms");
                watch.Stop();
            }
            this.WriteToLandmarkLog($"Document Status Checked", doc);
        }

        /// <summary>
        /// Retrieves index data from the provider for a normal document and saves it through
        /// UpdateDocumentAsIndexed; it is only called for normal documents, so doc.RedactKey is the
        /// key in use.
        /// </summary>
        private void SaveIndexData(Document doc, string indexXml, object indexObject)
        {
            watch.Start();
            this.WriteToLandmarkLog("Save Index Data Started", doc);
            Setting dortedexFileShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexFileShare))).FirstOrDefault();
            Setting dortedexProcessedShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexProcessedShare))).FirstOrDefault();
            var fileShare = dortedexFileShareSetting.SettingValue.ToString();
            var fileProcessed = dortedexProcessedShareSetting.SettingValue.ToString();
            // The provider builds the request from the key, id, share paths and the index XML and
            // object that came with the status or image response.
            IndexDataRequest dataRequest = _redactionProviderRepository.GetIndexDataRequest(doc.RedactKey, doc.Id, fileShare, fileProcessed, indexXml, indexObject);

            var indexResponse = _redactionProviderRepository.UpdateIndexData(dataRequest);

            // The stopwatch started above is left running for the caller to stop.
            this.UpdateDocumentAsIndexed(doc, indexResponse);
        }

        /// <summary>
        /// Marks the document IndexingCompleted, may fill legal descriptions, saves and commits the
        /// document carried by the response, and then hands the document to the order service's
        /// queue step.
        /// </summary>
        private void UpdateDocumentAsIndexed(Document doc, IndexDataResponse indexDataResponse)
        {
            doc.IndexStatus = (int)IndexStatus.IndexingCompleted;

            // A fresh retriever is built from all setting rows here, so this switch reflects
            // current settings rather than the static cache.
            Retriever settingRetriever = new Retriever(this._settingsRepository.GetAll().ToList());
            if (settingRetriever.GetAutoIndexingSetDocLegal())
            {
                //get the doc type and the legalformula
                DocumentType dt = null;
                // The document type is only looked up for a positive id, and its DocLegalFormula
                // is used when the type is found.
                if(doc.DocumentTypeId > 0)
                {
                    dt = this._documentTypeRepository.ById((int)doc.DocumentTypeId);
                }
                string legalFormula = "";
                if(dt != null)
                {
                    legalFormula = dt.DocLegalFormula;
                }
                // With an empty formula no legal description is recalculated.
                if (!legalFormula.IsEmpty())
                {
                    //populate the doc legal description field for each doc legal 
                    foreach (DocumentLegal dl in doc.DocumentLegals)
                    {
                        dl.CalculateLegalDocDescription(legalFormula);
                    }
                }
            }
            
            // The commit is needed before ProcessDocQFromIndexService so that step works from the
            // saved document.
            _documentRepository.Modify(indexDataResponse.Doc);
            _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            _orderservice.ProcessDocQFromIndexService(doc);
        }

        /// <summary>
        /// Fetches the redacted TIFF from the provider and either replaces the document's pages,
        /// records that there were no redactions, or cancels the job when the page count does not
        /// match. It finishes by reporting Confirm or Cancel back to the provider.
        /// </summary>
        private void SaveRedactedImage(Document doc, bool transferForm)
        {
            watch.Start();
            this.WriteToLandmarkLog("Save Redacted Image Started", doc);
            Setting dortedexFileShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexFileShare))).FirstOrDefault();
            Setting dortedexProcessedShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexProcessedShare))).FirstOrDefault();
            var fileShare = dortedexFileShareSetting.SettingValue.ToString();
            var fileProcessed = dortedexProcessedShareSetting.SettingValue.ToString();

            // The key is kept in a local so the final request still has it after a cancel clears
            // the document's key.
            string redactKey = !transferForm ? doc.RedactKey : doc.TransferFormRedactKey;
            // Get the processed image
            RedactedImageResponse redactedImageResponse = this._redactionProviderRepository.GetRedactedImage(new RedactedImageRequest { RedactKey = redactKey, Filename = $"{doc.Id}{(transferForm ? "_transfer" : "")}.tif", Fileshare = fileShare, Fileprocess = fileProcessed, DocID = doc.Id });

            this.WriteToLandmarkLog("Get Redacted Image from service time - " + redactedImageResponse.ExecutionTime.ToString() + " ms");

            // Same index-data condition as in CheckSubmitted, applied to data returned with the
            // image.
            if (!transferForm)
            {
                // Save the indexing data through API for DocumentIndexData
                if (doc.IndexStatus == (int)IndexStatus.NeedsIndexing && redactedImageResponse.NeedToProcessIndex && doc.AllowAutoIndexToUpdate(Setting.AllowAutoIndexToUpdateIndexedDocsNotYetVerified))
                {
                    this.SaveIndexData(doc, redactedImageResponse.IndexXml, redactedImageResponse.IndexObject);

                }
            }

            // A provider error is recorded on the Redact row and the method returns early, so the
            // status stays SentToRedactButNotProcessed, no final confirm or cancel is sent, and a
            // later receive pass checks the document again.
            if (!string.IsNullOrWhiteSpace(redactedImageResponse.ErrorInfo))
            {

                if (!transferForm)
                    doc.Redact.ErrorInformation = redactedImageResponse.ErrorInfo;
                else
                    doc.TransferFormRedact.ErrorInformation = redactedImageResponse.ErrorInfo;

                this.WriteToLandmarkLog(redactedImageResponse.ErrorInfo, doc);
                // we have issues so we should report them in the doc.ErrorInformation field
                return;
            }

            this.WriteToLandmarkLog($"Received Redacted Image", doc);

            // HasRedactions is copied to the matching Redact row before the branches below.
            if (!transferForm)
                doc.Redact.HasRedactions = redactedImageResponse.HasRedactions;
            else
                doc.TransferFormRedact.HasRedactions = redactedImageResponse.HasRedactions;

            // Stays Confirm unless the page-count check below cancels the job.
            RedactRepositoryEnums.FinaleStatus finaleStatus = RedactRepositoryEnums.FinaleStatus.Confirm;
            string finaleMessage = string.Empty;
            // Lets check that our file is there as expected and has the proper amount of pages on it.
            // If not send back an error to dortedex so they can cleanup properly.

            if (redactedImageResponse.HasRedactions)
            {
                this.WriteToLandmarkLog($"Saving Redacted Image", doc);
                List<byte[]> redactedImages = new List<byte[]>();
                // if the reponse has redactions and there is a redcted image that we can return 
                // then we save the redacted image to the approriate property 
                // we save the document here after.
                if (System.IO.File.Exists(redactedImageResponse.Filename))
                {
                    // When the returned file is missing the list stays empty, which fails the
                    // page-count check for any document that has pages.
                    redactedImages = Infrastructure.CrossCutting.Utility.ImageManipulation.Tiff.GetSinglePagesBytes(redactedImageResponse.Filename, (int)doc.ImagesSaveFormat);    // TIFF
                }

                // The redacted page count must equal the count of the document's images of the
                // same kind; for example, 3 normal images against a 2-page file cancels the job.
                if ((!transferForm && doc.DocumentImagesCount(DocumentImageType.Normal) != redactedImages.Count) || (transferForm && doc.DocumentImagesCount(DocumentImageType.TransferForm) != redactedImages.Count))
                {
                    // start all over again.
                    // original document might have been deleted or removed while in the redaction.
                    finaleStatus = RedactRepositoryEnums.FinaleStatus.Cancel; // start over.
                    finaleMessage = "Source image has changed or no longer exists";
                    // The status goes back to NotSentToRedact and the key is cleared on both the
                    // document and the Redact row, so a later send pass submits the document
                    // again.
                    if (!transferForm)
                    {
                        doc.RedactStatus = doc.Redact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;
                        doc.Redact.RedactKey = doc.RedactKey = null;
                    }
                    else
                    {
                        doc.TransferFormRedactStatus = doc.TransferFormRedact.RedactionStatus = (int)RedactionStatus.NotSentToRedact;
                        doc.TransferFormRedact.RedactKey = doc.TransferFormRedactKey = null;
                    }

                }
                else
                {
                    // replace them properly here.!
                    SaveRedactionDataForDocument(doc, redactedImageResponse, redactedImages, transferForm);
                }

            }
            else
            {
                // no redactions so we don't need to replace anything.
                // indicate that no redactions were made.
                foreach (DocumentImage dimg in (!transferForm ? doc.NormalImages : doc.TransferFormImages))
                {
                    // With no redactions the original pages stand, and each one is flagged
                    // Redacted to mark it as handled.
                    dimg.Redacted = true;
                }
                
            }

            // This is skipped after a cancel, so the status set to NotSentToRedact above is
            // kept.
            if (finaleStatus != RedactRepositoryEnums.FinaleStatus.Cancel)
            {
                // The return date and RedactionProcessComplete are written to both the Redact row
                // and the document.
                if (!transferForm)
                {
                    doc.Redact.DateReturned = this._globalRepository.GetCurrentDateTime();
                    doc.Redact.RedactionStatus = doc.RedactStatus = (int)RedactionStatus.RedactionProcessComplete;
                } else
                {
                    doc.TransferFormRedact.DateReturned = this._globalRepository.GetCurrentDateTime();
                    doc.TransferFormRedact.RedactionStatus = doc.TransferFormRedactStatus = (int)RedactionStatus.RedactionProcessComplete;
                }
            }
            

            // Saved on every path that gets this far, including a cancel.
            this._documentRepository.Modify(doc);
            
            this.WriteToLandmarkLog("Saving Redacted Image Completed", doc);

            // The returned file is removed once its pages have been read or the job was cancelled.
            if (!string.IsNullOrWhiteSpace(redactedImageResponse.Filename) && System.IO.File.Exists(redactedImageResponse.Filename))
            {
                System.IO.File.Delete(redactedImageResponse.Filename);
            }

            // The RedactKey was captured before a cancel may have cleared it, so the cancel
            // request still carries the key.
            this.WriteToLandmarkLog("Finale Image to service time - " + this._redactionProviderRepository.FinaleImage(new FinaleImageRequest { Message = finaleMessage, RedactKey = redactKey, Status = finaleStatus }).ToString() + " ms", doc);
            // FinaleImage returns the time that is logged; it sends Confirm with an empty message,
            // or Cancel with the mismatch message.
            this.WriteToLandmarkLog($"Save Redacted Image - {watch.ElapsedMilliseconds} ms");
            watch.Stop();

        }

        /// <summary>
        /// Image save properties are built once and reused by every instance.
        /// </summary>
        static DocumentImageSaveProps _saveProps = null;

        /// <summary>
        /// Writes redacted pages over the document's images of the chosen kind and saves each image
        /// through the order service. Page n of the redacted file replaces the image whose
        /// ImageSequence is n, so sequences must run from 1 up to the page count checked by the
        /// caller.
        /// </summary>
        private void SaveRedactionDataForDocument(Document doc, RedactedImageResponse redactedImageResponse, List<byte[]> redactedImages, bool transferForm)
        {
            if (_saveProps == null)
            {
                // The four storage setting keys are matched by upper-casing both sides, so their
                // casing in the table does not matter.
                _saveProps = new DocumentImageSaveProps(_settingsRepository.GetFilteredElements(x => x.SettingKey.ToUpper() == "DOCUMENTIMAGESSHARE" || x.SettingKey.ToUpper() == "DOCUMENTIMAGESPATH" || x.SettingKey.ToUpper() == "STOREDOCUMENTIMAGESINBLOB" || x.SettingKey.ToUpper() == nameof(LandmarkSettingType.DocumentImagesFileStructure).ToUpper()).ToList());
                // OrderPosted is set on the shared properties after they are built.
                _saveProps.OrderPosted = true;

            }

            // get our document images
            var docImages = !transferForm ? doc.NormalImages : doc.TransferFormImages;

            // Tracks image ids still to be saved, so a second image with an Id already handled is
            // skipped.
            HashSet<long> docImageIds = new HashSet<long>(docImages.Select(x => x.Id));

            // The loop follows the list order of the image collection.
            for (int i = 0; i < docImages.Count; i++)
            {
                // Ends early once every distinct image id has been handled.
                if (docImageIds.Count == 0)
                    break;

                // go throug each doc By there image sequence number.
                DocumentImage docImage = docImages[i];
                // get image from data.
                docImage.TempImageBytes = this._orderservice.GetImage(docImage);
                // Page bytes are loaded before this check, so a skipped image still has its
                // TempImageBytes filled.
                if (!docImageIds.Contains(docImage.Id))
                    continue;

                // Images with no positive sequence are not paired with a page and are left
                // unchanged.
                if (docImage.ImageSequence > 0)
                {
                    // we have to save our redactions here.; normal document images
                    docImage.Redacted = true;
                    docImage.RedactStatus = (int)RedactionStatus.RedactionProcessComplete;

                    int docSeqNo = docImage.ImageSequence.GetValueOrDefault();

                    // Annotations and confidence are stored only when the StoreAllAnnotations
                    // setting is on.
                    if (docSeqNo > 0 && this.Setting.StoreAllAnnotations)
                    {
                        // RedactionData is keyed by the 1-based sequence number.
                        if (redactedImageResponse.RedactionData.ContainsKey(docSeqNo))
                        {
                            this.ProcessAnnotationsForDocumentImage(docImage, redactedImageResponse.RedactionData[docSeqNo]);
                        }
                        // Colors is a 0-based list; sequence 3 needs at least 3 entries to read
                        // Colors[2], and otherwise the confidence is set to 0.
                        if(redactedImageResponse.Colors.Count > docSeqNo-1)
                        {
                            docImage.RedactionConfidence = (byte)redactedImageResponse.Colors[docSeqNo - 1];
                        } else
                        {
                            docImage.RedactionConfidence = 0;
                        }
                    }

                    DocumentImage addedOriginalImage;
                    // The page at sequence minus one is passed in; the called method returns the
                    // extra original image it added, or null.
                    if (!transferForm)
                        addedOriginalImage = doc.AddOriginalImageIfNecassry(redactedImages[docImage.ImageSequence.GetValueOrDefault() - 1], docImage, _saveProps);
                    else
                        addedOriginalImage = doc.AddOriginalTransferFormImageIfNecassry(redactedImages[docImage.ImageSequence.GetValueOrDefault() - 1], docImage, _saveProps);

                    this._documentRepository.Modify(doc);
                    this.WriteToLandmarkLog($"DocumentImage before add", doc);
                    // The added original is saved first, then the redacted image itself, both with
                    // the document's CopyCfnDocumentId.
                    if (addedOriginalImage != null)
                        this._orderservice.SaveImage(_saveProps, addedOriginalImage,doc.CopyCfnDocumentId);
                    this._orderservice.SaveImage(_saveProps, docImage,doc.CopyCfnDocumentId);
                    this._documentRepository.Modify(doc);

                    this.WriteToLandmarkLog($"DocumentImage added ID: {addedOriginalImage?.Id.ToString()}{(addedOriginalImage == null ? " image is empty" : string.Empty) }", doc);
                    // Removing the id here is what lets the loop end early and skip duplicates.
                    docImageIds.Remove(docImage.Id);

                }
            }

            return;
        }

        /// <summary>
        /// Merges new annotation stamps into an image: existing stamps with at least one item
        /// receive the new items appended after them, and otherwise the new stamps replace whatever
        /// was stored. A null argument leaves the image untouched.
        /// </summary>
        private void ProcessAnnotationsForDocumentImage(DocumentImage docImage, AnnotationStamps newAnnos)
        {
            if (newAnnos != null)
            {
                if (docImage.HasAnnotations)
                {
                    // merge the new annotations into the existing ones
                    AnnotationStamps existingAnnos = AnnotationStamps.LoadXML(docImage.Annotations);
                    // Existing XML that loads as null or with no items is replaced rather than
                    // merged.
                    if (existingAnnos != null && existingAnnos.Items != null && existingAnnos.Items.Count > 0)
                    {
                        existingAnnos.Items.AddRange(newAnnos.Items);
                        newAnnos = existingAnnos;
                    }
                }
                // The merged or new stamps are serialized back to the image's annotation XML.
                docImage.Annotations = newAnnos.ToXML();
            }
        }

        /// <summary>
        /// Returns provider truth data for one verified document when both the service switch and
        /// the RedactionServiceSendBackTruthData setting allow it; errors go to the error log.
        /// </summary>
        public bool DoSendTruthDataWork(RedactionRepositorySetting settings)
        {
            bool completed = true;
            // The setting row is read before the try block, so a missing row throws to the caller
            // instead of being logged.
            Setting testtruthdatasetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.RedactionServiceSendBackTruthData))).FirstOrDefault();
            bool senddatainout = false;
            // An unparsable value leaves senddatainout false, which skips the work.
            Boolean.TryParse(testtruthdatasetting.SettingValue, out senddatainout);

            try
            {
                if (RedactionServiceEnabled() && senddatainout)
                {
                    InitRedactionProviderRepository(settings);
                    completed = this.ProcessDocumentToSendTruthData();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other entry points, failures here use WriteErrorLog, which records
                // them under the "error" logging level too.
                this.WriteErrorLog(ex);
            }

            return completed;
        }

        /// <summary>
        /// Takes one document from the repository query for the provider's start date, sends its
        /// index data and verifier name to the provider, and returns false when a document was
        /// handled.
        /// </summary>
        private bool ProcessDocumentToSendTruthData()
        {

            WriteToLandmarkLog($"RedactionService checking for documents to return truth data...");
            bool completed = true;
            // The truth-data share setting replaces the regular file share for this request.
            Setting dortedexTruthDataFileShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexTruthDataFileShare))).FirstOrDefault();
            Setting dortedexProcessedShareSetting = _settingsRepository.GetFilteredElements(x => x.SettingKey == (nameof(LandmarkSettingType.DortedexProcessedShare))).FirstOrDefault();
            var fileShare = dortedexTruthDataFileShareSetting.SettingValue.ToString();
            var fileProcessed = dortedexProcessedShareSetting.SettingValue.ToString();

            // The query is limited only by the provider's start date.
            Document doc = this._redactionRepository.GetDocumentToSendTruthData(
                _redactionProviderRepository.Settings.StartDate);
            if (doc != null && doc.Id > 0)
            {
                this.WriteToLandmarkLog($"RedactionService processing document to return truth data. DocumentId: {doc.Id.ToString()}");

                string verifiedBy = null;
                // The verifier name comes from RecordByUserId: null when the user is not found, an
                // empty string when the name is missing.
                if (doc.IsVerified())
                {
                    var recordedBy = _userRepository.ById((int)doc.RecordByUserId.Value);
                    verifiedBy = recordedBy != null ? recordedBy.LastCommaFirstUpper ?? "" : null;
                }

                //Retrieve the index xml and return send it to dortedex
                IndexDataResponse indexresponse = this._redactionProviderRepository.SendIndexTruthData(new IndexDataRequest
                {
                    DocumentId = doc.Id.ToString(),
                    RedactKey = doc.RedactKey,
                    Filename = doc.Id.ToString() + ".xml",
                    Fileshare = fileShare,
                    Fileprocess = fileProcessed,
                    VerifiedByUserFullName = verifiedBy
                });

                // On error IndexStatus is left as is and only the error is logged; on success the
                // document becomes ReturnedBackToProvider.
                if (!String.IsNullOrEmpty(indexresponse.ErrorInfo))
                {
                    this.WriteToLandmarkLog($"RedactionService encountered an error returning truth data for DocumentId: {doc.Id.ToString()}, Error: {indexresponse.ErrorInfo}");
                }
                else
                {
                    doc.IndexStatus = (int)IndexStatus.ReturnedBackToProvider;
                }

                _documentRepository.Modify(doc);
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
                // False tells the caller to run again, since more documents may be waiting.
                completed = false;

                this.WriteToLandmarkLog($"RedactionService completed processing document to return truth data. DocumentId: {doc.Id.ToString()}");
            }
            else {
                // Reaching here leaves completed as true, which ends the caller's loop.
                this.WriteToLandmarkLog($"RedactionService: No documents found to return truth data!");
            }

            return completed;
        }
    }
}
