/*
 * Runs the recurring back-office jobs of a worker process against one database connection. It
 * advances the verified-through and redact-through date settings with SQL batches, runs scheduled
 * exports, and queues fraud-alert, overdue-deferred and monthly agent-report emails. It also sends
 * marriage-application reminders and purges old records one item per call. InitConnection has to
 * run after construction and before any work method, because it hands the shared connection to
 * every repository and service. Each public Do... method first rereads the
 * DocumentInfoServiceEnabled setting and logs exceptions instead of throwing them.
 */
namespace Landmark.Application.MainModule.WorkerService.DocumentInfo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Landmark.Application.MainModule.OrderManagementService;
    using Landmark.Application.MainModule.QueryManagementService;
    using Landmark.Application.MainModule.SearchManagementService;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using FENRIZA.Domain.Core;
    using Landmark.Infrastructure.CrossCutting.Utility.EMail;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Text;
    using Landmark.Infrastructure.CrossCutting.Utility;
    using System.Data.SqlClient;
    using Landmark.Domain.MainModule.Entities.Business.Aggregates.FraudAlert;
    using Landmark.Domain.MainModule.Entities.Business.Email;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
    using Landmark.Domain.MainModule.Entities.Business.Aggregates;
    using Landmark.Application.MainModule.ExportManagementService;
    using System.ServiceModel;
    using Landmark.Application.MainModule.WorkerService.Email;
    using static Landmark.Domain.MainModule.Entities.Setting;
    using System.Diagnostics;

    /// <summary>
    /// Keeps state between calls in three places: Settings and DocumentTypes are cached lazily on
    /// the instance, the three purge cursors are static for the whole process, and the ReportModels
    /// map is a static dictionary shared by every instance.
    /// </summary>
    [Serializable]
    public class DocumentInfoService : IDocumentInfoService, IInitLandmarkConnection
    {
        /// <summary>
        /// Id of the last miscellaneous document picked for purging. DoMiscDocumentPurgeWork passes
        /// it to GetMiscDocumentForPurge and overwrites it before purging, so the next call's query
        /// receives the id of the document just attempted, even if that purge threw. Because it is
        /// static it survives new instances, but it starts again at 0 when the process restarts.
        /// </summary>
        private static long _lastMiscDocIdPurgeAttempted = 0;

        /// <summary>
        /// Same cursor role as _lastMiscDocIdPurgeAttempted, for the incomplete marriage
        /// applications handled by DoPendingMarriageAppPurgeWork through
        /// GetMarriageApplicationForPurge.
        /// </summary>
        private static long _lastMarriageAppDocIdPurgeAttempted = 0;

        /// <summary>
        /// Same cursor role for suspended orders: DoSuspendedOrderPurgeWork stores here the order
        /// id returned by GetSuspendedOrderIdForPurge before it calls PerformPurgeForOrderById.
        /// </summary>
        private static long _lastSuspTransIdPurgeAttempted = 0;

        #region Declarations

        /// <summary>
        /// Set only by InitConnection. CheckToEmailAgentReports uses its UserID to load the current
        /// user and passes the same id, as text, when report bytes are built.
        /// </summary>
        private LandmarkConnection _connection;
        private ILogInfoRepository _logInfoRepository;
        private IGlobalRepository _globalRepository;
        private IScheduleRepository _scheduleRepository;
        private IScheduleHistoryRepository _scheduleHistoryRepository;
        private IExportRepository _exportRepository;
        private IEndorsementRepository _endorsementRepository;
        private IEndorsementRepository _endRep2;
        private ISettingRepository _settingRepository;
        private IOrderService _orderService;
        private ISearchService _searchService;
        private IFraudAlertRepository _fraudAlertRepository;
        private IDocumentRepository _documentRepository;
        private IOrderRepository _orderRepository;
        private IDocumentImageRepositoryEx _documentImageRepository;
        private IDocumentNameRepository _documentNameRepository;
        private IQueryRepository _queryRepository;
        private IExportFileRepository _exportFileRepository;
        private IGlobalRepository<SequenceNumber> _globalSequencNumberRepository;
        private IUserRepository _userRepository;
        private IQueueRepository _queueRepository;
        private IDocumentTypeRepository _documentTypeRepository;
        private IEmailTypeRepository _emailTypeRepository;
        /// <summary>
        /// The readonly dependencies are assigned once in the constructor; like the other fields
        /// they still need InitConnection before their first use.
        /// </summary>
        private readonly IEmailManagementService _emailManagementService;
        private readonly IAgentRepository _agentRepository;
        private readonly IJurisdictionRepository _jurisdictionRepository;
        private readonly IQueryManagementservice _queryManagementservice;
        private IReportRepository _reportRepository;
        #endregion


        #region IInitLandmarkConnection Members

        /// <summary>
        /// Stores the connection and passes it to the dependencies so that their queries and
        /// commits run against the same database and user. The ExportService objects built later in
        /// RunScheduleTask and ExportImages get the same connection through their own
        /// InitConnection calls.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            this._connection = connection;
            this._logInfoRepository.InitConnection(this._connection);
            this._globalRepository.InitConnection(this._connection);
            this._exportRepository.InitConnection(_connection);
            this._scheduleRepository.InitConnection(this._connection);
            this._scheduleHistoryRepository.InitConnection(this._connection);
            this._endorsementRepository.InitConnection(this._connection);
            this._orderService.InitConnection(this._connection);
            this._settingRepository.InitConnection(this._connection);
            this._searchService.InitConnection(this._connection);
            this._documentRepository.InitConnection(this._connection);
            this._orderRepository.InitConnection(_connection);
            this._documentImageRepository.InitConnection(this._connection);
            this._documentNameRepository.InitConnection(this._connection);
            this._queryRepository.InitConnection(this._connection);
            this._exportFileRepository.InitConnection(this._connection );
            this._globalSequencNumberRepository.InitConnection(this._connection);
            this._userRepository.InitConnection(this._connection);
            this._queueRepository.InitConnection(this._connection);
            this._documentTypeRepository.InitConnection(this._connection);
            this._emailTypeRepository.InitConnection(this._connection);
            _emailManagementService.InitConnection(_connection);
            _agentRepository.InitConnection(_connection);
            _documentRepository.InitConnection(_connection);
            _jurisdictionRepository.InitConnection(_connection);
            _queryManagementservice.InitConnection(_connection);
            _reportRepository.InitConnection(_connection);
        }

        private Retriever _settings;
        /// <summary>
        /// Built on first read from every Setting row and kept for the life of this instance, so
        /// setting values changed elsewhere after that moment are not seen through this property.
        /// CheckForFraudAlerts edits an entry of this cached list directly and saves it through the
        /// setting repository.
        /// </summary>
        private Retriever Settings
        {
            get
            {
                if (this._settings == null)
                {
                    this._settings = new Retriever(_settingRepository.GetAll().ToList());
                }
                return this._settings;
            }
        }
        #endregion

        #region ctor

        /// <summary>
        /// Only stores the injected dependencies; no database work happens until InitConnection
        /// supplies the connection.
        /// </summary>
        public DocumentInfoService(
            ILogInfoRepository logInfoRepository,
            IGlobalRepository globalRepository,
            IScheduleRepository scheduleRepository,
            IScheduleHistoryRepository scheduleHistoryRepository,
            IExportRepository exportRepository,
            ISettingRepository settingRepository,
            IEndorsementRepository endorsementRepository,
            IOrderService orderService,
            ISearchService searchService,
            IFraudAlertRepository fraudAlertRepository,
            IDocumentRepository documentRepository,
            IOrderRepository orderRepository,
            IDocumentImageRepositoryEx documentImageRepository,
            IDocumentNameRepository documentNameRepository,
            IQueryRepository queryRepository,
            IExportFileRepository exportFileRepository,
            IGlobalRepository<SequenceNumber> globalSequencNumberRepository,
            IUserRepository userRepository,
            IQueueRepository queueRepository,
            IDocumentTypeRepository documentTypeRepository,
            IEmailTypeRepository emailTypeRepository,
            IEmailManagementService emailManagementService,
            IAgentRepository agentRepository,
            IJurisdictionRepository jurisdictionRepository,
            IQueryManagementservice queryManagementservice,
            IReportRepository reportRepository)
        {
            this._logInfoRepository = logInfoRepository;
            this._globalRepository = globalRepository;
            this._scheduleRepository = scheduleRepository;
            this._scheduleHistoryRepository = scheduleHistoryRepository;
            this._exportRepository = exportRepository;
            this._settingRepository = settingRepository;
            this._endorsementRepository = endorsementRepository;
            this._orderService = orderService;
            this._searchService = searchService;
            this._endRep2 = endorsementRepository;
            this._fraudAlertRepository = fraudAlertRepository;
            this._documentRepository = documentRepository;
            this._orderRepository = orderRepository;
            this._documentImageRepository = documentImageRepository;
            this._documentNameRepository = documentNameRepository;
            this._queryRepository = queryRepository;
            this._exportFileRepository = exportFileRepository;
            this._globalSequencNumberRepository = globalSequencNumberRepository;
            this._userRepository = userRepository;
            this._queueRepository = queueRepository;
            this._documentTypeRepository = documentTypeRepository;
            this._emailTypeRepository = emailTypeRepository;
            _emailManagementService = emailManagementService;
            _agentRepository = agentRepository;
            _jurisdictionRepository = jurisdictionRepository;
            _queryManagementservice = queryManagementservice;
            _reportRepository = reportRepository;

        }
        #endregion

        /// <summary>
        /// If global settings says DocumentInfoService is enabled, then you are a go.
        /// </summary>
        /// <returns></returns>
        private bool DocumentInfoServiceEnabled()
        {
            // The setting is reread on every call rather than cached, so switching it takes effect
            // at the next entry point.
            bool result = false;
            string settingValue = this._globalRepository.GetSettingValue("DocumentInfoServiceEnabled", "Services");
            // bool.TryParse accepts "true" or "false" in any letter case and leaves result false
            // for anything else, including null, so a missing or misspelled value disables the
            // work.
            bool.TryParse(settingValue, out result);
            // The value "shutdown" does not parse as a boolean, so the method returns false. It
            // also calls TurnServiceOff on this setting and writes a log entry. Example: "
            // ShutDown " is trimmed and lowered to "shutdown" and takes this branch.
            if (settingValue.NullSafeTrim().ToLower() == "shutdown")
            {
                this._globalRepository.TurnServiceOff("DocumentInfoServiceEnabled");
                this.WriteToLandmarkLog("DocumentInfoServiceEnabled Stopped Gracefully.");
            }

            return result;
        }

        /// <summary>
        /// Tie together the methods that will be called from the worker service
        /// </summary>
        public void DoDocumentInfoWork()
        {
            // Runs the steps in a fixed order: the verified-through CFN and date, then the
            // redact-through date, then scheduled exports, then fraud alerts. The two date
            // updaters catch their own errors, so they cannot stop the later steps. An exception
            // that escapes a later step is logged by the catch below and skips the steps after it
            // in this pass.
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    this.WriteToLandmarkLog("DocumentInfoService Checking For Work in Worker Service...");
                    UpdateVerifyCfnAndDate();
                    UpdateRedactThruDate();
                    this.RunScheduledTasks();
                    this.CheckForFraudAlerts();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService Turned off, DocumentInfoServiceEnabled setting is false or not available...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
        }




        /// <summary>
        /// Direct pass-through to the fraud alert repository's matching query.
        /// </summary>
        public FraudAlert GetMatchingFraudAlert(FraudAlert fa)
        {
            return _fraudAlertRepository.GetMatchingFraudAlert(fa);
        }

        /// <summary>
        /// Keeps, in their original order, only the candidates whose document type does not have
        /// HideFromPFA set to true; a null DocumentType or a null flag keeps the candidate. While
        /// filtering it builds one log entry covering all candidates and writes it once at the end,
        /// so a pass with many candidates produces a single large log message.
        /// </summary>
        private List<FraudAlertEmailResult> RemoveHideFromPfaDocuments(
            List<FraudAlertEmailResult> result)
        {
            int number = 0;
            StringBuilder logEntry = new StringBuilder();
            var newList = new List<FraudAlertEmailResult>();
            foreach (var fa in result)
            {
                bool bHideFromPfa = false;
                if (fa.DocumentType != null)
                {
                    if (fa.DocumentType.HideFromPFA.HasValue)
                    {
                        bHideFromPfa = Convert.ToBoolean(fa.DocumentType.HideFromPFA);
                    }
                }
                string sSendEmailFlag = "A Fraud Alert email should be sent.";
                if (bHideFromPfa)
                {
                    sSendEmailFlag = "A Fraud Alert email SHOULD NOT be sent.";
                }
                try
                {
                    // The counter gives each candidate its position whether or not it is kept; for
                    // example, the third of ten candidates is logged as "3 of 10".
                    logEntry.AppendLine($"{++number} of {result.Count}. HideFromPFA = {bHideFromPfa} {sSendEmailFlag}");
                    logEntry.Append($@"ID={fa.Document.Id}. {fa.DocumentType} CFN={fa.Document.ClerkFileNumber}. RecDate={fa.Document.RecordDate}.""");
                    logEntry.AppendLine($@"Verify={fa.Document.VerifyByUserId} / {fa.Document.VerifyDate}");
                    string sNames = string.Empty;
                    foreach (var name in fa.DocumentNames)
                    {
                        if (sNames != string.Empty) { sNames += ", "; }
                        sNames += name.FirstName + " " + name.LastName;
                    }
                    logEntry.AppendLine("names=" + sNames + Environment.NewLine);
                }
                catch { }
                if (!bHideFromPfa)
                {
                    newList.Add(fa);
                }
            }
            this.WriteToLandmarkLog(logEntry.ToString());
            return newList;
        }

        /// <summary>
        /// Runs at most once per database-server calendar day. It collects fraud-alert matches for
        /// a date window, drops hidden document types, builds one HTML email per subscriber
        /// address, queues it, and finally stores today's date in LastSearchFraudDate. Because that
        /// setting is written only at the very end, an exception anywhere earlier leaves the old
        /// date in place, and the next call runs the whole check again.
        /// </summary>
        private void CheckForFraudAlerts()
        {
            var SenderInfo = Settings.GetSMTPSettings();
            DateTime fraudCheckDate = Settings.GetLastSearchFraudDate();
            // The current date comes from the database server rather than the local clock, and
            // both the once-per-day check and the date window are measured against it.
            DateTime? currentDate = _globalRepository.GetCurrentDateTime();
            if (currentDate == null)
            {
                WriteErrorLog(new NullReferenceException("GetCurrentDateTime from Global Repository returned null"));
                return;
            }

            // A last-check date of DateTime.MinValue is treated as unconfigured, and the method
            // stops without sending anything or updating the setting.
            if (fraudCheckDate == DateTime.MinValue)
            {
                WriteErrorLog(new ArgumentException("LastCheckDate is not filled out"));
                return;
            }

            // don't run the task if we already ran it for the current date
            if (fraudCheckDate.Date == currentDate.Value.Date)
                return;

            // The lag is one day less than the FraudAlertRespondDays preference. A result below
            // zero, for example from a preference of 0, is forced to 1, while a preference of 1
            // gives a lag of 0.
            int fraudAlertDays = Settings.GetPreference<int>("FraudAlertRespondDays") - 1; // subtract one day for grace period
            if (fraudAlertDays < 0)
            {
                fraudAlertDays = 1;
            }
            // If the last check falls inside the lag period, the window starts lag+1 days before
            // the last check; otherwise it starts at the last check itself. Example with lag 2 and
            // today D: a last check on D-1 is at or after D-2, so fromDate is D-4; a last check on
            // D-5 is before D-2, so fromDate stays D-5.
            DateTime fromDate = fraudCheckDate >= currentDate.GetValueOrDefault().Date.AddDays(-1 * fraudAlertDays) ? fraudCheckDate.AddDays(-1 * (fraudAlertDays + 1)) : fraudCheckDate;
            // The window ends lag days before today, at midnight; with lag 2 and today D, the
            // repository is asked for fromDate through D-2.
            DateTime toDate = currentDate.GetValueOrDefault().Date.AddDays(-1 * fraudAlertDays);

            // webUrl is the base of every document link and of the unsubscribe link. showAllNames
            // is true when NamesToShowOnWeb is 0. A true RemoveCommaFromNamesOnWeb makes GetData
            // join names with no delimiter instead of a comma.
            string webUrl = Settings.GetPreference("LandmarkWebURL");
            bool showAllNames = Settings.GetPreference<int>("NamesToShowOnWeb") == 0;
            string delimeterToUse = Settings.GetPreference<bool>("RemoveCommaFromNamesOnWeb") ? "" : ",";

            StringBuilder emailBody = new StringBuilder();
            // This default FraudAlert template supplies the subject and the EmailTypeId for
            // recipients who have no language-specific template.
            var emailType = _emailTypeRepository.GetFilteredElements(x => x.Code == "FraudAlert").FirstOrDefault(); //get the standard template

            List<FraudAlertEmailResult> result = null;
            FraudAlertMatchType matchType = FraudAlertMatchType.Name;
            // Name matching is always queried. The address, parcel and legal-description passes
            // run only when their web display settings are on, because continue inside the switch
            // jumps to the next loop iteration and skips the query. Results are merged with Union,
            // which drops entries that FraudAlertEmailResult's equality treats as duplicates.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        matchType = FraudAlertMatchType.Name;
                        break;
                    case 1:
                        if (!Settings.WebShowFraudAlertAddress) continue;
                        matchType = FraudAlertMatchType.Address;
                        break;
                    case 2:
                        if (!Settings.WebShowFraudAlertParcelID) continue;
                        matchType = FraudAlertMatchType.Parcel;
                        break;
                    case 3:
                        if (!Settings.WebShowFraudAlertLegalDescription) continue;
                        matchType = FraudAlertMatchType.Legal;
                        break;
                }
                WriteToLandmarkLog($"Fraud Alert: Get Repository - {matchType}");
                // Case 0 has no skip, so the first iteration always assigns result, and result is
                // non-null after the loop.
                if (result == null)
                {
                    result = _fraudAlertRepository.GetFraudAlertEmailsForDateRange(
                        fromDate, toDate, matchType, Settings.FraudAlertQueryAddOptionRecompile, Settings.FraudAlertRequireVerifyDate);
                }
                else
                {
                    result = result.Union(_fraudAlertRepository.GetFraudAlertEmailsForDateRange(
                        fromDate, toDate, matchType, Settings.FraudAlertQueryAddOptionRecompile, Settings.FraudAlertRequireVerifyDate)).ToList();
                }
            }
            WriteToLandmarkLog(
                $"Fraud Alert: BEFORE Process Results Candidate Count {result.Count}. ");

            // Hidden document types are removed before grouping, so they never reach an email and
            // never set createEmail.
            result = RemoveHideFromPfaDocuments(result);
            WriteToLandmarkLog(
                $"Fraud Alert: After Process Results Candidate Count {result.Count}. ");

            // Produces one email per subscriber address. Alerts are grouped by e-mail, trimmed and
            // lowercased, so two addresses differing only in letter case or surrounding spaces
            // share one message. That normalized key is also the address the email is queued to.
            foreach (var recipientGroup in result.GroupBy(x => x.FraudAlert.EMail.Trim().ToLower()))
            {
                //find an email template to use for each user (case insensitive checking with trim on)  
                var emailTemplateToUse = emailType;
                string emailSubject = "";
                //find the "FraudAlert_{Languge}" templates for the users.
                string emTemplateName = "FraudAlert_" + recipientGroup.ElementAt(0).FraudAlert.Language.NullSafeTrim();
                // The first alert in the group decides the language template. For example,
                // Language "Spanish" looks up code "FraudAlert_Spanish", and an empty language
                // falls back to "FraudAlert_English". The other alerts in the group do not affect
                // the choice.
                if (recipientGroup.ElementAt(0).FraudAlert.Language.IsEmpty())
                {
                    emTemplateName = "FraudAlert_English";
                }
                // A language template is used only when one exists with a positive Id; otherwise
                // the built-in HTML layout below is used, with the default template's subject.
                EmailType fraudAlertSpecial = _emailTypeRepository.GetFilteredElements(x => x.Code == emTemplateName).FirstOrDefault();

                //Template Setup - body
                bool createEmail = false;
                // Template layout: the subject comes from the language template, then come its
                // Header, one copy of its Body per qualifying document with the placeholders
                // filled in, and then its Footer. A fresh StringBuilder is started here, replacing
                // whatever the previous recipient left in emailBody.
                if (fraudAlertSpecial != null && fraudAlertSpecial.Id > 0)
                {
                    emailTemplateToUse = fraudAlertSpecial;
                    emailSubject = emailTemplateToUse.Subject;
                    emailBody = new StringBuilder(emailTemplateToUse.Header);
                    // In this layout, grouping by trimmed lowercase full name only orders the rows
                    // by subscriber name; unlike the built-in layout, it writes no per-name
                    // heading.
                    foreach (var name in recipientGroup.GroupBy(x => x.FraudAlert.FullName.Trim().ToLower()))
                    {
                        foreach (var fa in name)
                        {
                            // Only documents whose security is None, Clerk or Deleted are written
                            // into the email; other documents are skipped without a log entry. If
                            // every document of a recipient is skipped, createEmail stays false
                            // and nothing is queued for that address.
                            if (fa.Document.DocSecurity == DocumentSecurity.None
                            || fa.Document.DocSecurity == DocumentSecurity.Clerk
                            || fa.Document.DocSecurity == DocumentSecurity.Deleted)
                            {
                                createEmail = true;
                                WriteToLandmarkLog(
                                    "Fraud Alert:  Match Type = " + fa.MatchType
                                    + " Match Value = " + fa.MatchValue
                                    + " DocumentID = " + fa.Document.Id
                                    + " FraudAlert ID = " + fa.FraudAlert.Id);
                                // Fills in the DocumentType of each templated legal description
                                // before GetData runs, so those legals carry their matching type.
                                UpdateDocTypesInLegals(fa.Document);

                                // GetData returns a map from a field label to a list of text
                                // values; in this layout each label is used as a placeholder in
                                // the template's Body.
                                var docData = fa.Document.GetData(true, null, showAllNames, delimeterToUse, "",
                                    Settings.GetPreference<int>("WebDocumentLegalSummaryShowOnBottom"),
                                    Settings.GetPreference<bool>("WebPostfixDocumentTypeToDoclinks"),
                                    false, false, false,
                                    Settings.DocumentFieldConfidentialText, null, null, true);
                                //email body creation for each document
                                string emailBodyRowForDocument = emailTemplateToUse.Body;
                                // Each entry replaces its label in braces with the values joined
                                // by single spaces. Example: a key "Grantor" with values "A" and
                                // "B" turns "{Grantor}" into "A B"; a null list turns it into an
                                // empty string.
                                foreach (KeyValuePair<string, List<string>> pair in docData)
                                {
                                    string val = "";
                                    if (pair.Value != null)
                                    {
                                        val = string.Join(" ", pair.Value?.ToArray());
                                    }

                                    emailBodyRowForDocument = emailBodyRowForDocument.Replace("{" + pair.Key + "}", val);
                                }
                                // for those docs that don't have Doc Type as one of the tag in Document Fields tab for email body field, we remove that tag. 
                                //Set it blank. i.e search = {Doc Type} replace = ""
                                if (emailBodyRowForDocument.Contains("{Doc Type}"))
                                {
                                    // When GetData supplied no "Doc Type" entry, the braced token
                                    // is blanked and then the bare words "Doc Type" are removed as
                                    // well. Example: a row containing "Doc Type: {Doc Type}"
                                    // becomes "Doc Type: " and then ": ".
                                    emailBodyRowForDocument = emailBodyRowForDocument.Replace("{Doc Type}", "");
                                    emailBodyRowForDocument = emailBodyRowForDocument.Replace("Doc Type", "");
                                }
                                // These tokens are filled from the document and the match rather
                                // than from the GetData map. Only MatchValue is HTML-encoded; the
                                // parcel and name text is inserted as returned.
                                emailBodyRowForDocument = emailBodyRowForDocument.Replace("{ParcelIds}", fa.Document.ParcelIdsForFraudAlert(Settings.DocumentFieldConfidentialText));
                                emailBodyRowForDocument = emailBodyRowForDocument.Replace("{DirectNames}", fa.Document.DirectNamesForFraudAlert(Settings.DocumentFieldConfidentialText));
                                emailBodyRowForDocument = emailBodyRowForDocument.Replace("{ReverseNames}", fa.Document.ReverseNamesForFraudAlert(Settings.DocumentFieldConfidentialText));
                                emailBodyRowForDocument = emailBodyRowForDocument.Replace("{MatchType}", fa.MatchType.ToString());
                                emailBodyRowForDocument = emailBodyRowForDocument.Replace("{MatchValue}", System.Net.WebUtility.HtmlEncode(fa.MatchValue));


                                // {Link} becomes an anchor to the document page, built from
                                // webUrl, then "/Search/DocumentByDocumentId/?documentId=", then
                                // the document Id.
                                emailBodyRowForDocument = emailBodyRowForDocument
                                .Replace(
                                "{Link}",
                                "<a href='" + webUrl + "/Search/DocumentByDocumentId/?documentId=" + fa.Document.Id.ToString() + "'>Link</a>"
                                );
                                emailBody.Append(emailBodyRowForDocument);
                            }
                        }

                    }
                    // The footer is appended once per recipient, after all of that recipient's
                    // rows.
                    emailBody.Append(emailTemplateToUse.Footer);

                }
                else
                {
                    // emailBody is shared across recipient groups, so it is cleared here; without
                    // this step the previous recipient's content would come first in this email.
                    emailBody.Clear();
                    emailBody.AppendLine("<html><body style='font-size:14px'>");

                    // Built-in layout: for each distinct subscriber name it writes an h3 heading
                    // with the HTML-encoded name, followed by a two-column table for each
                    // qualifying document, all inside an indented div.
                    foreach (var name in recipientGroup.GroupBy(x => x.FraudAlert.FullName.Trim().ToLower()))
                    {
                        emailBody.AppendLine("<h3>Landmark Recording Activity Notification for " + System.Net.WebUtility.HtmlEncode(name.First().FraudAlert.FullName.Trim()) + "</h3>");
                        emailBody.AppendLine("<p><b>The following transactions were recorded as of the last notification:</b></p>");
                        emailBody.AppendLine("<div style='margin-left: 10px'>");
                        foreach (var fa in name)
                        {
                            if (fa.Document.DocSecurity == DocumentSecurity.None
                            || fa.Document.DocSecurity == DocumentSecurity.Clerk
                            || fa.Document.DocSecurity == DocumentSecurity.Deleted)
                            {
                                createEmail = true;
                                WriteToLandmarkLog(
                                    "Fraud Alert:  Match Type = " + fa.MatchType
                                    + " Match Value = " + fa.MatchValue
                                    + " DocumentID = " + fa.Document.Id
                                    + " FraudAlert ID = " + fa.FraudAlert.Id);
                                UpdateDocTypesInLegals(fa.Document);

                                var docData = fa.Document.GetData(true, null, showAllNames, delimeterToUse, "",
                                    Settings.GetPreference<int>("WebDocumentLegalSummaryShowOnBottom"),
                                    Settings.GetPreference<bool>("WebPostfixDocumentTypeToDoclinks"),
                                    false, false, false,
                                    Settings.DocumentFieldConfidentialText, null, null, true);

                                emailBody.AppendLine("<table>");
                                foreach (KeyValuePair<string, List<string>> pair in docData)
                                {
                                    // The "SEP" entry from GetData is left out of the table here;
                                    // in the template layout every key, SEP included, is used as a
                                    // placeholder.
                                    if (pair.Key == "SEP") continue;
                                    emailBody.AppendLine("<tr><td style='vertical-align: top'><b>" + pair.Key + "</b></b></td><td>");
                                    // Each value goes on its own line, followed by <br />, in the
                                    // right-hand cell.
                                    foreach (string val in pair.Value)
                                    {
                                        emailBody.AppendLine(val + "<br />");
                                    }
                                    emailBody.AppendLine("</td></tr>");
                                }
                                // The document link, built the same way as in the template layout,
                                // is the last row of each table.
                                emailBody.AppendLine("<tr><td><b>Document Link</td><td><a href='" + webUrl + "/Search/DocumentByDocumentId/?documentId=" + fa.Document.Id.ToString() + "'>Link</a></td></tr>");
                                emailBody.AppendLine("</table>");
                                emailBody.AppendLine("<br />");
                            }
                        }
                        emailBody.AppendLine("</div>");
                    }
                    // The built-in layout ends with an unsubscribe link pointing to webUrl
                    // followed by "/FraudAlert".
                    emailBody.AppendLine(@"<p><small>Disclaimer: You are receiving this email because you have subscribed to Landmark Recording Activity Notifications.
                To unsubscribe, <a href='" + webUrl + @"/FraudAlert'>click here</a>.</small></p>");
                    emailBody.AppendLine("</body></html>");
                    // The subject comes from the default FraudAlert template, trimmed.
                    emailSubject = emailType.Subject.NullSafeTrim();
                }

                // The email is queued as HTML to the normalized address, with no agent attached.
                // EmailTypeId is the language template's Id when one was used, otherwise the
                // default template's Id. Actual sending is done later through the email queue, for
                // example by DoEmailWork.
                if (createEmail)
                {
                    _emailManagementService.AddEmailToQueue(new EmailQueue()
                    {
                        EmailTypeId = emailTemplateToUse.Id,                        
                        Name = null,
                        Email = recipientGroup.Key,
                        IsHtml = true,
                        Subject = emailSubject,
                        Body = emailBody.ToString(),
                        Status = (byte)EmailQueue.EmailStatus.ReadyToBeSent,
                        AgentId = null
                    });
                }
            }

            //update Settings database with last time we ran a report
            var lastSearchFraudSetting = Settings.Prefs.First(x => x.SettingKey.Equals("LastSearchFraudDate", StringComparison.CurrentCultureIgnoreCase));
            // Stores today's database date, so the check near the top of the next call sees the
            // same day and returns. The entry comes from the cached Settings list, and First
            // throws if no LastSearchFraudDate setting exists; that happens after all emails have
            // already been queued.
            lastSearchFraudSetting.SettingValue = currentDate.GetValueOrDefault().Date.ToString();
            this._settingRepository.Modify(lastSearchFraudSetting);
            this._settingRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// For each legal with a positive TemplateId, sets TemplateDocType to the document type
        /// with that Id from the cached DocumentTypes list. A legal whose TemplateDocType already
        /// matches is left alone, and an Id with no matching type sets TemplateDocType to null.
        /// Legals without a template are untouched.
        /// </summary>
        private void UpdateDocTypesInLegals(Document doc)
        {
            foreach (var docLegal in doc.DocumentLegals)
            {
                if (docLegal.TemplateId.GetValueOrDefault() > 0)
                {
                    if (docLegal.TemplateDocType != null)
                    {
                        if (docLegal.TemplateDocType.Id == docLegal.TemplateId.GetValueOrDefault())
                        {
                            continue;
                        }
                    }
                    docLegal.TemplateDocType = DocumentTypes.FirstOrDefault(x => x.Id == docLegal.TemplateId.GetValueOrDefault());
                }
            }
        }

        private List<DocumentType> _documentTypes;
        /// <summary>
        /// Loaded in full on first use and kept for the lifetime of this instance, so document
        /// types added later are not found by UpdateDocTypesInLegals until a new instance is
        /// created.
        /// </summary>
        private List<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                {
                    _documentTypes = _documentTypeRepository.GetAll().ToList();
                }
                return _documentTypes;
            }
        }



        /// <summary>
        /// Reads the settings fresh from the repository rather than from the cached Settings. It
        /// stores the database time, with both date and time of day, as MarriageEmailLastRunDate;
        /// the next CheckForMarriageAlerts compares only the date part. First throws if the setting
        /// does not exist.
        /// </summary>
        private void UpdateMarriageEmailReminderCheckDate()
        {
            var settings = _settingRepository.GetAll().ToList();
            DateTime? currentDate = _globalRepository.GetCurrentDateTime();
            var lastRunDateSetting = settings.First(x => x.SettingKey.Equals("MarriageEmailLastRunDate", StringComparison.CurrentCultureIgnoreCase));
            lastRunDateSetting.SettingValue = currentDate.ToString();
            this._settingRepository.Modify(lastRunDateSetting);
            this._settingRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Sends the queued emails through the email management service; the other email jobs here
        /// only add messages to that queue.
        /// </summary>
        private void CheckEmailQueue()
        {
            _emailManagementService.SendPendingEmails();
        }
        /// <summary>
        /// At most once per month, queues an email with a report for each agent that
        /// GetDeferredAgents returns. OverdueDeferredTransactionsStartDate must parse as a date:
        /// its day, hour and minute set the monthly send moment, and the whole value is also passed
        /// to GetDeferredAgents. OverdueDeferredTransactionsLastRun records when the job last ran.
        /// </summary>
        private void CheckOverdueDeferredTransactions()
        {
            var lastRunSetting = _settingRepository.ByFilter(x => x.SettingKey == "OverdueDeferredTransactionsLastRun").FirstOrDefault();
            var sendDateSetting = _settingRepository.ByFilter(x => x.SettingKey == "OverdueDeferredTransactionsStartDate").FirstOrDefault();

            // A missing or unparsable last-run value parses to DateTime.MinValue, which is earlier
            // than any send moment.
            DateTime.TryParse(lastRunSetting?.SettingValue, out var lastRunDate);

            if (sendDateSetting == null || string.IsNullOrWhiteSpace(sendDateSetting.SettingValue) ||
                DateTime.TryParse(sendDateSetting.SettingValue, out var oDate) == false)
            {
                WriteErrorLog(new ArgumentException("OverdueDeferredTransactionsStartDate is not filled out"));
                return;
            }

            DateTime? currentDate = _globalRepository.GetCurrentDateTime();
            // The send day is clamped to the length of the current month. Example: a start date on
            // day 31 gives a send moment on day 30 in a 30-day month, and on day 28 or 29 in
            // February, at the start date's hour and minute. If the last run is at or after that
            // moment, the method returns without doing anything.
            int sendDay = Math.Min(oDate.Day, DateTime.DaysInMonth(currentDate.Value.Year, currentDate.Value.Month));
            if (lastRunDate >= new DateTime(currentDate.Value.Year, currentDate.Value.Month, sendDay, oDate.Hour, oDate.Minute, 0))
                return;

            // Get Email Template
            var emailType = _emailTypeRepository.GetFilteredElements(x => x.Code == "DaysOverDueDeferred").FirstOrDefault();
            if (emailType == null)
            {
                WriteErrorLog(new ArgumentException("No email type of DaysOverDueDeferred"));
                return;
            }

            // The query is found by its Code, trimmed and compared in lower case against
            // "daysoverduedeferred".
            var query = _queryManagementservice
                .GetAllQueries()
                .FirstOrDefault(t => (t.Code ?? "").Trim().ToLower() == "DaysOverDueDeferred".ToLower());

            if (query == null)
            {
                WriteErrorLog(new ArgumentException("No report for program controls DaysOverDueDeferred"));
                return;
            }

            // The template's SendInterval is parsed into an EmailInterval. Its Day must be
            // positive, because it is the day count passed to GetDeferredAgents.
            EmailInterval interval = EmailInterval.GetEmailInterval(emailType.SendInterval);
            if (interval == null || interval.Day <= 0)
            {
                WriteErrorLog(new ArgumentException("Email type interval is not correct"));
                return;
            }

            var agents = _emailTypeRepository.GetDeferredAgents(
                oDate,
                interval.Day);
            foreach (var agent in agents)
            {
                // EmailManagementService.EmailReplace merges the agent's fields into the subject
                // and the body.
                string emailSubjForAgent = EmailManagementService.EmailReplace<Agent>(agent, emailType.Subject);
                string emailBodyForAgent = EmailManagementService.EmailReplace<Agent>(agent, emailType.Body);

                // The same query object is reused for every agent. Its first parameter is
                // overwritten with the agent's Id before the report HTML is rendered and appended
                // below the body, so the query must have at least one parameter.
                query.QueryParameters[0].ParamValue = agent.Id.ToString();
                emailBodyForAgent = emailBodyForAgent + Environment.NewLine + _emailManagementService.GetReportHtml(query);

                _emailManagementService.AddEmailToQueue(new EmailQueue()
                {
                    EmailTypeId = emailType.Id,
                    Name = agent.AgentName,
                    Email = agent.Email,
                    IsHtml = emailType.IsHtml,
                    Subject = emailSubjForAgent,
                    Body = emailBodyForAgent,
                    Status = (byte)EmailQueue.EmailStatus.ReadyToBeSent,
                    AgentId = agent.Id
                });
            }
            // The last-run time is saved only after every agent has been queued. An exception
            // partway through leaves it unchanged, so the next call runs this month's emails
            // again.
            lastRunSetting.SettingValue = currentDate.ToString();
            _settingRepository.Modify(lastRunSetting);
            _settingRepository.UnitOfWork.Commit();
        }
        /// <summary>
        /// Sends one month of agent reports per successful run. MonthlyAgentReport holds report
        /// codes separated by '|', compared in lower case, and an empty setting turns the job off.
        /// The month covered is the one containing the stored last-run date, and it is reported
        /// only after that month has fully ended by the local clock. Example: a last-run date on
        /// day 10 of a month gives the 1st of that month as the begin date and its last day as the
        /// end date; nothing happens until the day after that end date.
        /// </summary>
        private void CheckToEmailAgentReports()
        {
            string reports = Settings.MonthlyAgentReport.NullSafeTrimToLower();
            if (reports.IsEmpty()) { return; }
            DateTime lastDate = Settings.GetAgentReportLastRunDate();
            // A MinValue last-run date means no value is set and stops the job here, as does a
            // last-run date of today or later.
            if (lastDate == DateTime.MinValue || lastDate.Date >= DateTime.Now.Date) { return; }
            DateTime startDate = new DateTime(lastDate.Year, lastDate.Month, 1);
            DateTime endDate = startDate.AddMonths(1).AddDays(-1);
            if (endDate.Date >= DateTime.Now.Date) { return; }
            string[] ReportEmailCodes = reports.Split('|');
            // The repository's agent email batch status is cleared before any report is processed;
            // UpdateAgentEmailBatchStatus at the end stores the advanced date.
            this._reportRepository.ClearAgentEmailBatchStatus();
            // The loop body runs once, because it ends with break. Every error exits through
            // return instead, which skips advancing the last-run date, so the same month is tried
            // again on the next call.
            while (true)
            {
                foreach (string report in ReportEmailCodes)
                {
                    // The template is looked up by Description, first as "MonthlyAgentReport_"
                    // plus the report code and then as the plain "MonthlyAgentReport", both
                    // trimmed and compared in lower case. If neither exists, the whole run stops.
                    var emailType = _emailTypeRepository.GetFilteredElements(t => ((t.Description ?? "") + "").Trim().ToLower() == ("MonthlyAgentReport_" + report).Trim().ToLower()).FirstOrDefault();
                    if (emailType == null)
                    {
                        emailType = _emailTypeRepository.GetFilteredElements(t => ((t.Description ?? "") + "").Trim().ToLower() == ("MonthlyAgentReport").Trim().ToLower()).FirstOrDefault();
                        if (emailType == null)
                        {
                            WriteErrorLog(new ArgumentException("No email type of AgentReport"));
                            return;
                        }
                    }
                    // Finds the query whose Code, trimmed and lowercased, equals the report code.
                    // Its parameters must include "agent" or "agents", "begindate" and "enddate",
                    // matched by name without regard to case; otherwise the run stops with an
                    // error log.
                    var query = _queryManagementservice.GetAllQueries().FirstOrDefault(t => ((t.Code ?? "") + "").Trim().ToLower() == report);
                    var agentParam = query.QueryParameters.FirstOrDefault(t => t.Parameter.NullSafeTrimToLower() == "agent");
                    if (agentParam == null)
                    {
                        agentParam = query.QueryParameters.FirstOrDefault(t => t.Parameter.NullSafeTrimToLower() == "agents");
                    }
                    var BeginDateParam = query.QueryParameters.FirstOrDefault(t => t.Parameter.NullSafeTrimToLower() == "begindate");
                    var EndDateParam = query.QueryParameters.FirstOrDefault(t => t.Parameter.NullSafeTrimToLower() == "enddate");
                    if (agentParam == null)
                    {
                        WriteErrorLog(new ArgumentException("Agent Parameter for report " + report + " is missing"));
                        return;
                    }
                    if (BeginDateParam == null)
                    {
                        WriteErrorLog(new ArgumentException("BeginDate Parameter for report " + report + " is missing"));
                        return;
                    }
                    if (EndDateParam == null)
                    {
                        WriteErrorLog(new ArgumentException("EndDate Parameter for report " + report + " is missing"));
                        return;
                    }
                    // Both dates are written into the parameters as MM/dd/yyyy text.
                    BeginDateParam.ParamValue = startDate.ToString("MM/dd/yyyy");
                    EndDateParam.ParamValue = endDate.ToString("MM/dd/yyyy");
                    WriteToLandmarkLog("CheckToEmailAgentReports - running monthly query: " + query.Code + "  begindate=" + startDate.ToString("MM/dd/yyyy") + " enddate=" + endDate.ToString("MM/dd/yyyy"));
                    // This run of the query is used only to collect the agent ids found in its
                    // "agentid" column.
                    var retVal = _queryManagementservice.GetReportDataTable(
                        query);
                    var newData = Landmark.Infrastructure.CrossCutting.Utility.Serializer.DataTableConverter.ConvertByteArrayToDataTable(retVal);
                    List<Agent> agents = new List<Agent>();
                    WriteToLandmarkLog(string.Format("CheckToEmailAgentReports - query count: {0}", newData.Rows.Count));
                    foreach (DataRow row in newData.Rows)
                    {
                        long InsAgentId = 0;
                        // Ids that are not numeric parse to 0 and are skipped, as are ids already
                        // collected, so each agent appears once. An agent is kept only if it
                        // loads, its e-mail contains "@", and IsValidEmail accepts it; an agent
                        // that fails only IsValidEmail is logged.
                        long.TryParse(row["agentid"].ToString(), out InsAgentId);
                        if (InsAgentId > 0 && agents.Any(t => t.Id == InsAgentId) == false)
                        {
                            var insAgent = _agentRepository.ById((int)InsAgentId);
                            if (insAgent != null && insAgent.Id == InsAgentId && insAgent.Email.NullSafeTrim().Contains("@"))
                            {
                                if (IsValidEmail(insAgent.Email))
                                {
                                    agents.Add(insAgent);
                                }
                                else
                                {
                                    WriteToLandmarkLog(string.Format("CheckToEmailAgentReports - Agent has invalid email: {0} agent id={1}  {2}", insAgent.Email, insAgent.Id, insAgent.AgentName));
                                }
                            }
                        }
                    }
                    WriteToLandmarkLog(string.Format("CheckToEmailAgentReports - Agents with emails found: {0}", agents.Count));
                    int iProgress = 0;
                    // The report layout file is fetched once per report and reused for every
                    // agent.
                    var reportFile = _queryManagementservice.GetReportFile(
                        query);
                    // The report engine is chosen by the query's QueryType in lower case, "ssrs"
                    // or "crystal". Any other type makes the dictionary lookup throw
                    // KeyNotFoundException.
                    var model = ReportModels[query.QueryType.ToLower()];
                    // The connection's user is loaded once and passed to the report engine
                    // together with the user id text.
                    var currUser = _userRepository.ById((int)_connection.UserID);
                    foreach (var agent in agents)
                    {
                        iProgress++;
                        WriteToLandmarkLog(string.Format("CheckToEmailAgentReports - Email Agent {0} of {1}", iProgress, agents.Count));
                        string emailSubjForAgent = EmailManagementService.EmailReplace<Agent>(agent, emailType.Subject.NullSafeTrim());
                        string emailBodyForAgent = EmailManagementService.EmailReplace<Agent>(agent, emailType.Body.NullSafeTrim());
                        // The agent parameter is set to the agent's name, not its Id, and the
                        // report data is fetched again for that one agent before the PDF is
                        // rendered.
                        agentParam.ParamValue = agent.AgentName;
                        byte[] data = _queryManagementservice.GetReportDataTable(query);
                        // When no PDF bytes come back, the report is appended to the body as HTML
                        // instead, and the email is still queued with a null attachment.
                        var PDFFile = model.GetReportBytes(
                            query,
                            reportFile,
                            data,
                            this._connection.UserID.ToString(),
                            currUser,
                            Settings.GetCountyLogo());
                        if (PDFFile == null)
                        {
                            emailBodyForAgent = emailBodyForAgent + Environment.NewLine + _emailManagementService.GetReportHtml(query);
                        }
                        // Queued with ReadyHoldForAttachment status, using the query's
                        // SimpleFileSafeCodeForPDF as the attachment name.
                        _emailManagementService.AddEmailToQueue(new EmailQueue()
                        {
                            EmailTypeId = emailType.Id,
                            Name = agent.AgentName,
                            Email = agent.Email,
                            IsHtml = emailType.IsHtml,
                            Subject = emailSubjForAgent,
                            Body = emailBodyForAgent,
                            Status = (byte)EmailQueue.EmailStatus.ReadyHoldForAttachment,
                            AgentId = agent.Id,
                            AttachmentName = query.SimpleFileSafeCodeForPDF,
                            Attachment = PDFFile
                        });
                        // Each agent's email is committed on its own, through the setting
                        // repository's unit of work.
                        this._settingRepository.UnitOfWork.Commit();
                    }
                }

                // Moves the last-run date forward by one calendar month. AddMonths clamps the day
                // to the length of the target month, so day 31 becomes day 30 when the next month
                // has 30 days. The for loop steps back one day while the month is not the one
                // after lastDate's month, and it is skipped when the result lands in January.
                DateTime newLast = lastDate.AddMonths(1);
                if (newLast.Month != 1)
                {
                    for (; newLast.Month != lastDate.Month + 1; newLast = newLast.AddDays(-1))
                    {

                    }
                }
                // Saving the advanced date makes the next call report the following month.
                _reportRepository.
                    UpdateAgentEmailBatchStatus(newLast.ToString("MM/dd/yyyy"));
                WriteToLandmarkLog("CheckToEmailAgentReports - updated AgentReportLastRunDate = " + newLast.ToString("MM/dd/yyyy"));

                break;
            }
        }

        /// <summary>
        /// An address is valid only if MailAddress parses the text and its Address equals the text
        /// exactly. Example: text with a display name and the address in angle brackets parses, but
        /// its Address is only the bracketed part, which differs from the input, so it is rejected.
        /// Any parse exception also gives false.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends marriage-application reminders at most once per database day. For each email type
        /// in category 4, it collects the addresses due for that reminder and emails them directly
        /// through SMTP rather than through the queue, then records the run date. The date is
        /// recorded even when no type or address was found, so the next run happens on the next
        /// day.
        /// </summary>
        private void CheckForMarriageAlerts()
        {
            var SenderInfo = Settings.GetSMTPSettings();
            DateTime lastRunDate = Settings.MarriageEmailLastRunDate;
            DateTime? currentDate = _globalRepository.GetCurrentDateTime();
            if (currentDate == null)
            {
                WriteErrorLog(new NullReferenceException("GetCurrentDateTime from Global Repository returned null"));
                return;
            }

            // A MinValue run date means the setting is unset, and the method stops without
            // recording a run.
            if (lastRunDate == DateTime.MinValue)
            {
                WriteErrorLog(new ArgumentException("MarriageEmailLastRunDate is not filled out"));
                return;
            }

            // don't run the task if we already ran it for the current date
            if (lastRunDate.Date == currentDate.Value.Date)
                return;

            IEnumerable<EmailType> emails = _emailTypeRepository.ByCategory(4);
            if (emails != null && emails.Any())
            {
                foreach (var email in emails)
                {
                    SendMarriageReminderEmails(GetEmailAddressesForMarriageEmailType(email, currentDate.GetValueOrDefault()), email, SenderInfo);
                }
            }
            UpdateMarriageEmailReminderCheckDate();
        }

        /// <summary>
        /// SendInterval is split into a unit, its last character, and a number, the rest of the
        /// text. Example: "14d" gives unit "d" and number 14. The email type's Code, trimmed and
        /// case-insensitive, picks the repository query: "submitreminder" or "ceremonyreminder". A
        /// blank interval, a number that is not positive, or any other code returns null.
        /// </summary>
        private IEnumerable<string> GetEmailAddressesForMarriageEmailType(EmailType emailType, DateTime today)
        {
            List<string> emailAddresses = null;

            if (!string.IsNullOrWhiteSpace(emailType.SendInterval))
            {
                string emailIntervalType = emailType.SendInterval.Last().ToString();
                string emailIntervalString = emailType.SendInterval.Replace(emailIntervalType, "");
                int emailIntervalNumber = 0;
                int.TryParse(emailIntervalString, out emailIntervalNumber);
                if (emailIntervalNumber > 0)
                {
                    switch (emailType.Code.NullSafeTrim().ToLower())
                    {
                        case "submitreminder":
                            emailAddresses = _documentRepository.GetEmailsForPendingMarriageApplicationSubmittalReminder(emailIntervalType, emailIntervalNumber, today).ToList();
                            break;
                        case "ceremonyreminder":
                            emailAddresses = _documentRepository.GetEmailsForPendingMarriageApplicationCeremonyDateReminder(emailIntervalType, emailIntervalNumber, today).ToList();
                            break;
                    }
                }
            }

            return emailAddresses;
        }

        /// <summary>
        /// A null or empty address list only logs a message naming the email type.
        /// </summary>
        private void SendMarriageReminderEmails(IEnumerable<string> emailAddresses, EmailType emailType, SMTPSettings smtpSettings)
        {
            if (emailAddresses != null && emailAddresses.Count() > 0)
            {
                foreach (var emailAddress in emailAddresses)
                {
                    // The email type's Description is used as the subject line.
                    SendMarriageReminderEmail(emailAddress, emailType.Description, emailType.Body, emailType.IsHtml.GetValueOrDefault(), smtpSettings);
                }
            }
            else
            {
                WriteToLandmarkLog(string.Format("No email addresses found to send reminders for EmailType \"{0}\"", emailType.Description));
            }
        }

        /// <summary>
        /// Failures are logged per address, so one bad address does not stop the remaining
        /// reminders.
        /// </summary>
        private void SendMarriageReminderEmail(string toAddress, string subject, string body, bool bodyIsHtml, SMTPSettings smtpSettings)
        {
            try
            {
                WriteToLandmarkLog(string.Format("Sending \"{0}\" marriage application reminder email to {1}", subject, toAddress));
                EmailClient.SendEmail(toAddress, null, subject, body, smtpSettings, bodyIsHtml, null, "");
            }
            catch (Exception e)
            {
                WriteErrorLog(e);
            }
        }

        /// <summary>
        /// Sends at once through SMTP with the cached SMTP settings, bypassing the email queue.
        /// </summary>
        public void SendEMailUsingSMTP(string toEMailAddress, string toName, string subject, string body, bool EmailBodyIsHtml = false)
        {
            var SenderInfo = Settings.GetSMTPSettings();
            EmailClient.SendEmail(toEMailAddress, toName, subject, body, SenderInfo, EmailBodyIsHtml, null, "");
        }

        /// <summary>
        /// Sends through the OutlookEmail helper, which is given no recipient name.
        /// </summary>
        public void SendEMailUsingOutlook(string toEMailAddress, string subject, string body)
        {
            OutlookEmail.SendEMail(toEMailAddress, body, subject);
        }

        /// <summary>
        /// useSMTP selects the transport. The SMTP path sends the body as plain text, because
        /// EmailBodyIsHtml keeps its default of false.
        /// </summary>
        public void SendEMail(string toEMailAddress, string toName, string subject, string body, bool useSMTP)
        {
            if (useSMTP)
            {
                this.SendEMailUsingSMTP(toEMailAddress, toName, subject, body);
            }
            else
            {
                this.SendEMailUsingOutlook(toEMailAddress, subject, body);
            }
        }

        /// <summary>
        /// checks to see if ALL logging is turned on, if it is then write log entry with Information type
        /// </summary>
        /// <param name="message"></param>
        private void WriteToLandmarkLog(string message)
        {
            // Reads LoggingType on every call and writes only when it is "all", in any letter
            // case; each entry is committed right away. So with LoggingType "all", each message
            // costs one settings read and one commit, which adds up in the purge and fraud-alert
            // loops.
            bool writeLog = false;
            string loggingType = this._globalRepository.GetSettingValue("LoggingType", "Misc");
            // Note calls to this can write long messages ex: messages with HTML parts.
            if (string.IsNullOrEmpty(loggingType) == false && string.Compare(loggingType, "all", true) == 0)
                writeLog = true;

            if (writeLog)
            {
                var landmarkLog = LogInfo.CreateNew(message, "");
                landmarkLog.LogSource = "DocumentInfoService Service: " + OSVersionInfo.ComputerName();
                this._logInfoRepository.Add(landmarkLog);
                this._logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// checks to see if Error or All is on if it is then write a log entry with error as type
        /// </summary>
        /// <param name="ex"></param>
        private void WriteErrorLog(Exception ex)
        {
            // Writes when LoggingType is "error" or "all", in any letter case, so errors are still
            // recorded when informational logging is off. The full exception text goes into the
            // message, the stack trace into LogStack, and the type is ERROR.
            bool writeLog = false;
            string loggingType = this._globalRepository.GetSettingValue("LoggingType", "Misc");
            if (string.IsNullOrEmpty(loggingType) == false)
            {
                if (string.Compare(loggingType, "error", true) == 0 || string.Compare(loggingType, "all", true) == 0)
                    writeLog = true;
            }

            if (writeLog)
            {
                var landmarkLog = LogInfo.CreateNew(ex.ToString(), "");
                landmarkLog.LogSource = "DocumentInfoService Service: " + OSVersionInfo.ComputerName();
                landmarkLog.LogStack = ex.StackTrace;
                landmarkLog.LogType = "ERROR";
                this._logInfoRepository.Add(landmarkLog);
                this._logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Removes the document's images, then its queues, then the document itself, and saves all
        /// of these removals with one commit. Lists are walked from the last index down, so the
        /// indexes stay valid if a removal also takes the item out of the list. A null document
        /// does nothing.
        /// </summary>
        private void PurgeMiscDocument(Document doc)
        {
            if (doc != null)
            {
                WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - checking Document.Id: {0}.", doc.Id));

                // DocImages
                WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - checking for DocumentImages to purge for Document.Id: {0}.", doc.Id));
                if (doc.DocumentImages != null && doc.DocumentImages.Count() > 0)
                {
                    for (int i = doc.DocumentImages.Count() - 1; i >= 0; i--)
                    {
                        var docImage = doc.DocumentImages[i];
                        WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - purging DocumentImage.Id: {0}.", docImage.Id));
                        _documentImageRepository.Remove(docImage);
                    }
                }

                // Queues
                WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - checking for Queues to purge for Document.Id: {0}.", doc.Id));
                if (doc.Queues != null && doc.Queues.Count() > 0)
                {
                    for (int i = doc.Queues.Count() - 1; i >= 0; i--)
                    {
                        var queue = doc.Queues[i];
                        WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - purging Queue.Id: {0}.", queue.Id));
                        _queueRepository.Remove(queue);
                    }
                }

                // purge doc
                WriteToLandmarkLog(string.Format("Miscellaneous Document Purge - purging Document.Id: {0}.", doc.Id));
                _documentRepository.Remove(doc);
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Follows the same pattern as PurgeMiscDocument, but also removes the document's names.
        /// When the document has a loaded Order and a positive OrderId, it also removes that
        /// order's queues and the order itself. Everything is removed first and saved by one commit
        /// at the end, so the removals reach the database together.
        /// </summary>
        private void PurgeMarriageApplication(Document doc)
        {
            if (doc != null)
            {
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - checking Document.Id: {0}.", doc.Id));

                // DocImages
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - checking for DocumentImages to purge for Document.Id: {0}.", doc.Id));
                if (doc.DocumentImages != null && doc.DocumentImages.Count() > 0)
                {
                    for (int i = doc.DocumentImages.Count() - 1; i >= 0; i--)
                    {
                        var docImage = doc.DocumentImages[i];
                        WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging DocumentImage.Id: {0}.", docImage.Id));
                        _documentImageRepository.Remove(docImage);
                    }
                }

                // DocNames
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - checking for DocumentNames to purge for Document.Id: {0}.", doc.Id));
                if (doc.DocumentNames != null && doc.DocumentNames.Count() > 0)
                {
                    for (int i = doc.DocumentNames.Count() - 1; i >= 0; i--)
                    {
                        var docName = doc.DocumentNames[i];
                        WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging DocumentName.Id: {0}.", docName.Id));
                        _documentNameRepository.Remove(docName);
                    }
                }

                // DocQueues
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - checking for Document Queues to purge for Document.Id: {0}.", doc.Id));
                if (doc.Queues != null && doc.Queues.Count() > 0)
                {
                    for (int i = doc.Queues.Count() - 1; i >= 0; i--)
                    {
                        var queue = doc.Queues[i];
                        WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging Queue.Id: {0}.", queue.Id));
                        _queueRepository.Remove(queue);
                    }
                }

                // purge doc
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging Document.Id: {0}.", doc.Id));
                _documentRepository.Remove(doc);

                // OrderQueues & purge order if there is an order with the document
                WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - checking for Order to purge for Document.Id: {0}.", doc.Id));
                if (doc.OrderId > 0 && doc.Order != null)
                {
                    // OrderQueues
                    if (doc.Order.Queues != null && doc.Order.Queues.Count() > 0)
                    {
                        for (int i = doc.Order.Queues.Count() - 1; i >= 0; i--)
                        {
                            var queue = doc.Order.Queues[i];
                            WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging Queue.Id: {0}.", queue.Id));
                            _queueRepository.Remove(queue);
                        }
                    }
                    // purge Order
                    WriteToLandmarkLog(string.Format("Incomplete Marriage Application Purge - purging Order.Id: {0}.", doc.OrderId));
                    _orderRepository.Remove(doc.Order);
                }

                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Creates any of the three purge-interval settings that is missing, in category "Purge"
        /// with value "0", which their descriptions define as disabled. The category match ignores
        /// case; the key match does not. A commit happens only when something was added, and each
        /// purge entry point calls this method first.
        /// </summary>
        private void CheckForPurgeSettings()
        {
            // set purge setting defaults if not found in settings
            bool bSettingsChanged = false;
            var settingsCategoryPurge = _settingRepository.GetFilteredElements(x => string.Compare(x.Category, "purge", true) == 0).ToList();
            var purgeMiscDocSetting = settingsCategoryPurge.Where(x => x.SettingKey == "MiscDocsPurgeInterval").FirstOrDefault();
            if (purgeMiscDocSetting == null)
            {
                purgeMiscDocSetting = new Setting { SettingKey = "MiscDocsPurgeInterval", SettingValue = "0", Category = "Purge", Description = "Interval in number of months to purge misc documents. 0 is equivalent to disabling purges for misc documents." };
                _settingRepository.Add(purgeMiscDocSetting);
                bSettingsChanged = true;
            }
            var purgePendingMarriageAppSetting = settingsCategoryPurge.Where(x => x.SettingKey == "MarriageAppsPurgeInterval").FirstOrDefault();
            if (purgePendingMarriageAppSetting == null)
            {
                purgePendingMarriageAppSetting = new Setting { SettingKey = "MarriageAppsPurgeInterval", SettingValue = "0", Category = "Purge", Description = "Interval in number of months to purge incomplete marriage applications. 0 is equivalent to disabling purges for incomplete marriage applications." };
                _settingRepository.Add(purgePendingMarriageAppSetting);
                bSettingsChanged = true;
            }
            var purgeSuspTransSetting = settingsCategoryPurge.Where(x => x.SettingKey == "SuspendedTransPurgeInterval").FirstOrDefault();
            if (purgeSuspTransSetting == null)
            {
                purgeSuspTransSetting = new Setting { SettingKey = "SuspendedTransPurgeInterval", SettingValue = "0", Category = "Purge", Description = "Interval in number of months to purge suspended transactions. 0 is equivalent to disabling purges for suspended transactions." };
                _settingRepository.Add(purgeSuspTransSetting);
                bSettingsChanged = true;
            }

            if (bSettingsChanged)
            {
                _settingRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Drops the trigger deltrig_ReceiptOrder if it exists. This runs on every miscellaneous
        /// purge call, and any error is logged instead of stopping the purge.
        /// </summary>
        private void CheckForReceiptOrderTrigger()
        {
            try
            {
                // delete any existing trigger named "deltrig_ReceiptOrder"
                var strSql = @"IF OBJECT_ID ('deltrig_ReceiptOrder', 'TR') IS NOT NULL
                                DROP TRIGGER deltrig_ReceiptOrder;";
                _logInfoRepository.UnitOfWork.ExecuteCommand(strSql);
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Runs the RedactThruDate update, from an admin override query or the built-in SQL.
        /// </summary>
        private void UpdateRedactThruDate()
        {
            string strSql = null;
            var itemFromQuery = _queryRepository.GetFilteredElements(x => x.Code == "UpdateRedactThruDate").FirstOrDefault();

            if (itemFromQuery != null && string.IsNullOrEmpty(itemFromQuery.QueryText) == false)
            {
                strSql = itemFromQuery.QueryText;
            }
            else
            {
                strSql = GetUpdateRedactThruDateSQLClassic();
            }

            try
            {
                // Runs through the log repository's unit of work. Errors are written with
                // WriteToLandmarkLog rather than WriteErrorLog, so they are recorded only when
                // LoggingType is "all".
                _logInfoRepository.UnitOfWork.ExecuteCommand(strSql);
            }
            catch (SqlException ex)
            {
                WriteToLandmarkLog(ex.Message);
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.Message);
            }
        }

        private string GetUpdateRedactThruDateSQLClassic()
        {
            // Built-in batch: loads the documents recorded after the current RedactThruDate whose
            // type has Redaction = 1, ordered by record date, and walks them in order. Rows with
            // RedactStatus 2 move the remembered date forward. At the first row with another
            // status, it stores the remembered date as M/D/YYYY and stops. Reaching the last row
            // stores that row's date without checking its status. Example: statuses 2, 2, 0, 2
            // store the second row's date.
            return @"Begin
	                Declare @RedactStartDate datetime
	
	                Select @RedactStartDate = SettingValue From Setting Where SettingKey = 'RedactThruDate'
	
	                Declare @RedactThru Table
	                ( RedactThruId bigint Identity (1,1) Primary Key Not Null,
	                  Id bigint,
	                  OrderId bigint,
	                  DocumentTypeId bigint,
	                  RedactStatus int,
	                  RedactId bigint,
	                  RecordDate datetime)
	
	                Insert Into @RedactThru
	                Select Id, OrderId, DocumentTypeId, RedactStatus, RedactId, RecordDate 
	                From Document Where RecordDate > @RedactStartDate And DocumentTypeId in (Select Id From DocumentType Where Redaction = 1)
	                Order By RecordDate
		
	                Declare @cnt bigint = 1, @Max bigint = (Select Max(RedactThruId) From @RedactThru), 
	                @RecDate datetime, @PrevRecDate datetime, @UseDate datetime, @Status bit, @RedactStatus int
	                Set @Status = 0
	
	                While @cnt <= @Max And @Status = 0
	                Begin 
		                Select @RecDate = RecordDate, @RedactStatus = RedactStatus From @RedactThru Where RedactThruId = @cnt
		
		                If @cnt = @Max
		                Begin
			                Update Setting Set SettingValue = @RecDate Where SettingKey = 'RedactThruDate'
			                Set @PrevRecDate = @RecDate
			
		                End
		                Else
		                Begin
			                If @RedactStatus = 2
			                Begin
				                Set @PrevRecDate = @RecDate
				
			                End	
			                Else
			                Begin
				                Set @Status = 1
				                Declare @UpdateText varchar(20)
				                Set @UpdateText = Convert(varchar(2), Month(@PrevRecDate)) + '/' + Convert(varchar(2), Day(@PrevRecDate)) + '/' + Convert(varchar(4), Year(@PrevRecDate))
				                Update Setting Set SettingValue = @UpdateText Where SettingKey = 'RedactThruDate'
				
			                End
		                End
		                Set @cnt += 1
		
	                End	
                End
                ";

        }


        #region ScheduledTask section

        /// <summary>
        /// We determine whether task should be run based off of intervals and date of "last time it was ran"
        /// </summary>
        /// <param name="pSchedule"></param>
        /// <returns></returns>
        private bool ShouldRunScheduledTask(Schedule pSchedule)
        {
            // A schedule runs when NextRunDate is unset, or on every call while a historical-mode
            // schedule has not yet reached "Success". Otherwise it runs only once NextRunDate is
            // earlier than the local machine clock, not the database time used elsewhere.
            bool result = false;
            if (pSchedule.NextRunDate != null)
            {
                if (pSchedule.HistoricalMode.GetValueOrDefault() && pSchedule.ExceptionMessage != "Success")
                {
                    result = true;
                }
                else
                {
                    result = pSchedule.NextRunDate < DateTime.Now;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Quickset is to get the mandatory start and end dates from the schedule bin and put them into the export bin
        /// </summary>
        /// <param name="pSchedule"></param>
        /// <returns></returns>
        private ExportFilter GetExportFilterForSchedule(Schedule pSchedule)
        {
            // Maps the schedule's Interval to IntervalDays: Hourly and Daily give 1, Weekly gives
            // 7, and Monthly gives 30 plus IsMonthInterval. Any other interval leaves the
            // defaults. PopulateFilter then copies the other schedule fields, including the
            // schedule's own date range, which the callers overwrite as needed.
            ExportFilter result = new ExportFilter();
            result.IsScheduled = true;
            switch (pSchedule.Interval)
            {
                case "Hourly":
                    result.IntervalDays = 1;
                    break;
                case "Daily":
                    result.IntervalDays = 1;
                    break;
                case "Weekly":
                    result.IntervalDays = 7;
                    break;
                case "Monthly":
                    result.IntervalDays = 30;
                    result.IsMonthInterval = true;
                    break;
            }
            PopulateFilter(pSchedule, result);
            return result;
        }
        /// <summary>
        /// Sets LastRunDate to the database time and computes NextRunDate. A planned time already
        /// in the past is first moved to today at the same time of day, and then the interval is
        /// added. Example: planned for yesterday 02:00 with now today 09:15, Daily gives tomorrow
        /// 02:00, while Hourly gives today 03:00, which is still in the past, so the next call runs
        /// again. An unset NextRunDate starts from now, and an unknown interval adds nothing.
        /// </summary>
        private void UpdateRunDatesForSchedule(Schedule pSchedule)
        {
            DateTime currentDateTime = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
            pSchedule.LastRunDate = currentDateTime;
            DateTime tempNextRunDate = currentDateTime;
            if (pSchedule.NextRunDate != null)
            {
                tempNextRunDate = pSchedule.NextRunDate.Value;
                if (tempNextRunDate < pSchedule.LastRunDate.GetValueOrDefault())
                {
                    tempNextRunDate = new DateTime(
                        currentDateTime.Year,
                        currentDateTime.Month,
                        currentDateTime.Day,
                        pSchedule.NextRunDate.Value.Hour,
                        pSchedule.NextRunDate.Value.Minute,
                        pSchedule.NextRunDate.Value.Second);
                }
            }
            switch (pSchedule.Interval)
            {
                case "Hourly":
                    tempNextRunDate = tempNextRunDate.AddHours(1);
                    break;
                case "Daily":
                    tempNextRunDate = tempNextRunDate.AddDays(1);
                    break;
                case "Weekly":
                    tempNextRunDate = tempNextRunDate.AddDays(7);
                    break;
                case "Monthly":
                    tempNextRunDate = tempNextRunDate.AddMonths(1);
                    break;
            }
            pSchedule.NextRunDate = tempNextRunDate;
        }
        /// <summary>
        /// DateTo is always the current database time. In pickup mode with a recorded LastSentDate,
        /// DateFrom is midnight of the day after that send, whatever the interval. Otherwise
        /// DateFrom is now minus the interval, for example seven days back for Weekly. An unknown
        /// interval leaves DateFrom at DateTime.MinValue.
        /// </summary>
        private void PopulateExportFilterToAndFromDates(Schedule pSchedule, ExportFilter pExportFilter)
        {
            DateTime currentDateTime = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
            DateTime? sentDate = null;
            if (pSchedule.PickUpMode.GetValueOrDefault())
            {   //By Pickup Date - we use the day after the last time the report was sent regardless of the interval
                if (pSchedule.LastSentDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    sentDate = pSchedule.LastSentDate.GetValueOrDefault().Date.AddDays(1);
                }
            }
            if (sentDate == null)
            {   // By Interval
                switch (pSchedule.Interval)
                {
                    case "Hourly":
                        sentDate = currentDateTime.AddDays(-1);
                        break;
                    case "Daily":
                        sentDate = currentDateTime.AddDays(-1);
                        break;
                    case "Weekly":
                        sentDate = currentDateTime.AddDays(-7);
                        break;
                    case "Monthly":
                        sentDate = currentDateTime.AddMonths(-1);
                        break;
                }
            }

            pExportFilter.DateTo = currentDateTime;
            pExportFilter.DateFrom = sentDate.GetValueOrDefault();
        }

        /// <summary>
        /// Handles non-contiguous schedules: either it walks a historical range one month per call,
        /// or it exports the normal interval window. It then records LastSentDate if the export was
        /// sent, advances the run dates and marks the schedule modified; RunScheduledTasks commits
        /// those changes. When the schedule is not due, an "Export not ready." history row is
        /// committed instead.
        /// </summary>
        private void CheckAndRunScheduledTaskClassic(Schedule pSchedule)
        {
            DateTime currentDateTime = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
            if (this.ShouldRunScheduledTask(pSchedule))
            {
                DateTime? lastNextRunDate = (pSchedule.NextRunDate != null) ? pSchedule.NextRunDate : DateTime.Now;


                //Quickset is to get the mandatory start and end dates from the schedule bin and put them into the export bin
                ExportFilter expFil = GetExportFilterForSchedule(pSchedule);
                bool bSent = false;
                if (expFil.HistoricalMode.GetValueOrDefault() && pSchedule.ExceptionMessage != "Success")
                {
                    // Historical mode starts at DateRangeFrom and afterwards continues from the
                    // stored HistDate.
                    if (pSchedule.HistDate == null)
                    {
                        pSchedule.HistDate = pSchedule.DateRangeFrom;
                    }
                    // Each call exports one month starting at HistDate, capped at
                    // VerifiedThruDate, or at the database time if that setting does not parse.
                    // When HistDate has already reached the cap, the method returns without
                    // exporting, without touching the run dates and without writing history.
                    DateTime startDate = pSchedule.HistDate.Value;
                    DateTime toDate = pSchedule.HistDate.Value.AddMonths(1);
                    DateTime maxDate;
                    if (DateTime.TryParse(_globalRepository.GetSettingValue("VerifiedThruDate", "Verify"),
                        out maxDate) == false)
                    {
                        maxDate = currentDateTime;
                    }
                    if (startDate >= maxDate)
                    {
                        return;
                    }
                    if (toDate > maxDate)
                    {
                        toDate = maxDate;
                    }
                    expFil.DateFrom = startDate;
                    expFil.DateTo = toDate;
                    // "Success" is decided from HistDate before it is advanced, so the window that
                    // starts after DateRangeTo is still exported and is the one that sets it.
                    // Example: with DateRangeTo in the middle of month 3, windows starting in
                    // months 1, 2, 3 and 4 are exported, and the fourth call sets Success.
                    bSent = RunScheduleTask(expFil);
                    //if report is past the ending date, then we assume we completed the process.
                    if (pSchedule.HistDate > pSchedule.DateRangeTo)
                    {
                        pSchedule.ExceptionMessage = "Success";
                    }
                    // HistDate moves forward one month whether or not the send succeeded. The
                    // progress message is written only when "Success" was not set just above.
                    pSchedule.HistDate = toDate;
                    if (pSchedule.ExceptionMessage != "Success")
                    {
                        pSchedule.ExceptionMessage = "Current Month/Year: " + pSchedule.HistDate.Value.ToShortDateString();
                    }
                }
                else
                {

                    this.PopulateExportFilterToAndFromDates(pSchedule, expFil);
                    //Main module that creates the export file
                    bSent = this.RunScheduleTask(expFil);
                }
                //once we sent the report, we save the sent date for the report in question                
                if (bSent)
                {
                    // LastSentDate feeds pickup mode, where the next window starts on the day
                    // after it.
                    pSchedule.LastSentDate = expFil.DateTo;
                }

                // Puts back the value captured before the export, so UpdateRunDatesForSchedule
                // advances from the schedule's planned time, or from the local time at the start
                // of this run when none was set.
                pSchedule.NextRunDate = lastNextRunDate;

                this.UpdateRunDatesForSchedule(pSchedule);
                // The schedule is only marked as modified here; the commit is the one at the end
                // of RunScheduledTasks.
                this._scheduleRepository.Modify(pSchedule);
            }
            else
            {
                var hist = new ScheduleHistory { ScheduleId = pSchedule.Id, RunDate = currentDateTime, Result = "Export not ready." };
                this._scheduleHistoryRepository.Add(hist);
                this._scheduleHistoryRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        /// <summary>
        /// Contiguous schedules export everything from the day after LastSentVerifyThruDate up to a
        /// through date. That date is VerifiedThruDate, or the earlier of RedactThruDate and
        /// VerifiedThruDate when only redacted images are exported. The export runs only if that
        /// date is after the last one sent and before the current database time; otherwise,
        /// including when the schedule is not due, an "Export not ready." history row is committed.
        /// A setting that does not parse counts as DateTime.MinValue and so blocks the export.
        /// </summary>
        private void CheckAndRunScheduledTaskContiguousMode(Schedule pSchedule)
        {
            DateTime currentDateTime = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
            bool bSent = false;
            if (this.ShouldRunScheduledTask(pSchedule))
            {
                string strVerifyDate = _globalRepository.GetSettingValue("VerifiedThruDate", "Verify");
                string strRedactDate = _globalRepository.GetSettingValue("RedactThruDate", "Web");
                DateTime verifyDate = DateTime.MinValue;
                DateTime.TryParse(strVerifyDate, out verifyDate);
                DateTime redactDate = DateTime.MinValue;
                DateTime.TryParse(strRedactDate, out redactDate);
                DateTime thruDate = verifyDate;
                if (pSchedule.OnlyRedactedImages.GetValueOrDefault())
                {
                    thruDate = (new DateTime[] { redactDate, verifyDate }).Min();
                }

                if (thruDate > pSchedule.LastSentVerifyThruDate.GetValueOrDefault() && thruDate < currentDateTime)
                {
                    bSent = true;
                    this.ProcessContiguousScheduledTask(pSchedule, thruDate);
                }
            }

            if (bSent == false)
            {
                var hist = new ScheduleHistory { ScheduleId = pSchedule.Id, RunDate = currentDateTime, Result = "Export not ready." };
                this._scheduleHistoryRepository.Add(hist);
                this._scheduleHistoryRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Example: with the last send through day 10 and verification through day 14, it exports
        /// days 11 to 14 and records day 14. The through date and the run dates are saved whether
        /// or not RunScheduleTask reports success; the commit happens in RunScheduledTasks.
        /// </summary>
        private void ProcessContiguousScheduledTask(Schedule pSchedule, DateTime pDateTo)
        {
            ExportFilter expFil = GetExportFilterForSchedule(pSchedule);
            expFil.DateFrom = pSchedule.LastSentVerifyThruDate.GetValueOrDefault().AddDays(1);
            expFil.DateTo = pDateTo;
            this.RunScheduleTask(expFil);
            pSchedule.LastSentVerifyThruDate = pDateTo;
            this.UpdateRunDatesForSchedule(pSchedule);
            this._scheduleRepository.Modify(pSchedule);
        }
        /// <summary>
        /// Processes every schedule that GetScheduleItemsForDocInfo returns, according to its mode.
        /// An exception in one schedule is logged and ends the loop, so the remaining schedules
        /// wait for the next call. The single commit after the try saves all schedule changes made
        /// so far, including those made before an error.
        /// </summary>
        private void RunScheduledTasks()
        {
            this.WriteToLandmarkLog("DocumentInfoService Checking For Work on Scheduled Tasks...");
            try
            {
                var itemsForDocInfo = _scheduleRepository.GetScheduleItemsForDocInfo().ToList();
                foreach (Schedule s in itemsForDocInfo)
                {
                    if (s.ContiguousMode.GetValueOrDefault())
                    {
                        this.CheckAndRunScheduledTaskContiguousMode(s);
                    }
                    else
                    {
                        this.CheckAndRunScheduledTaskClassic(s);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            this._scheduleRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Copies the schedule's settings onto the filter. ImageType exactly "TIF" gives
        /// ImageFormat 0, and anything else gives 1. Pagination must be the name of a Pagination
        /// member, because Enum.Parse throws otherwise. NormalAndTransferForm needs both flags
        /// true, DDAFileOnly is always false here, and Confidential needs MarkConfidential plus
        /// non-blank confidential text.
        /// </summary>
        private void PopulateFilter(Schedule sched, ExportFilter expFil)
        {
            expFil.ExportFileFormat = sched.ExportFileFormat;
            expFil.BookFrom = sched.BookFrom;
            expFil.BookTo = sched.BookTo;
            expFil.BookType = sched.BookType;
            expFil.CFNFrom = sched.CFNFrom;
            expFil.CFNTo = sched.CFNTo;
            expFil.DateFrom = sched.DateRangeFrom;
            expFil.DateTo = sched.DateRangeTo;
            expFil.DateType = sched.DateRangeType;
            expFil.DirectoryLocation = sched.DirectoryLoc;
            expFil.ExportDocumentType = sched.ExportDocumentType;
            if (sched.ImageType == "TIF")
            {
                expFil.ImageFormat = 0;
            }
            else
            {
                expFil.ImageFormat = 1;
            }
            expFil.FtpSite = sched.FTPSite;
            expFil.ImagePagination = (Pagination)System.Enum.Parse(typeof(Pagination), sched.Pagination);
            expFil.IncludeConfidential = sched.ExportConfidential;
            expFil.IncludeData = sched.IncludeData;
            expFil.IncludeImages = sched.IncludeImages;
            expFil.IncludeTargetPages = sched.IncludeTargetPages;
            expFil.Normal = sched.Normal;
            expFil.Original = sched.Original;
            expFil.TransferForm = sched.TransferForm;
            expFil.NormalAndTransferForm = sched.Normal.GetValueOrDefault() && sched.TransferForm.GetValueOrDefault();
            expFil.OnlyRedactedImages = sched.OnlyRedactedImages;
            expFil.PageFrom = sched.PageFrom;
            expFil.PageTo = sched.PageTo;
            expFil.Password = sched.Password;
            expFil.UseFTP = sched.DirectoryFTP;
            expFil.UserName = sched.UserName;
            expFil.Password = sched.Password;
            expFil.UsePerDayLayout = sched.UsePerDayLayout;
            expFil.HistoricalMode = sched.HistoricalMode;
            expFil.BestCopyPossibleWatermark = sched.BestCopyPossible.GetValueOrDefault();
            //pass document group 
            expFil.DocumentGroup = sched.DocumentGroup;
            expFil.FtpCertificate = sched.FtpCertificate;
            expFil.FtpPassive = sched.FtpPassive.GetValueOrDefault();
            expFil.FtpSecure = sched.FtpSecure.GetValueOrDefault();
            expFil.FtpSecureType = sched.FtpSecureType;
            expFil.FtpSSHHostKey = sched.FtpSSHHostKey;
            expFil.FtpPort = sched.FtpPort.GetValueOrDefault();
            expFil.FtpDisableTransferResume = sched.FtpDisableTransferResume.GetValueOrDefault();
            expFil.ScheduleId = sched.Id;
            expFil.IsScheduled = true;

            //Set agent id
            expFil.AgentId = sched.AgentId.GetValueOrDefault();
            expFil.ContiguousMode = sched.ContiguousMode.GetValueOrDefault();
            expFil.PickUpMode = sched.PickUpMode.GetValueOrDefault();
            expFil.QueryId = sched.QueryId;
            expFil.DDAFileOnly = false;
            expFil.ExcludeBackpostDocument = sched.ExcludeBackpostDocuments.GetValueOrDefault();
            expFil.Confidential = sched.MarkConfidential.GetValueOrDefault() == true &&
                              !string.IsNullOrWhiteSpace(Settings.DocumentFieldConfidentialText);
            expFil.ConfidentialText = Settings.DocumentFieldConfidentialText;
        }


        /// <summary>
        /// Public entry point for one export. It reapplies the confidential-text rule, so filters
        /// not built by PopulateFilter follow it too, and it creates a fresh ExportService on the
        /// shared connection. A positive QueryId selects the query-based path; otherwise the
        /// classic path runs. A ScheduleHistory row stamped with the database time is added and
        /// committed in finally in every case; after an exception it holds the error text and false
        /// is returned.
        /// </summary>
        public bool RunScheduleTask(ExportFilter expFil)
        {
            expFil.Confidential = expFil.Confidential && !string.IsNullOrWhiteSpace(Settings.DocumentFieldConfidentialText);
            expFil.ConfidentialText = Settings.DocumentFieldConfidentialText;
            IExportService exps = new ExportService(
                this._exportRepository,
                this._endorsementRepository,
                this._settingRepository,
                this._orderService,
                this._searchService,
                this._exportFileRepository,
                this._globalSequencNumberRepository,
                this._userRepository,
                this._documentTypeRepository,
                this._documentRepository,
                this._jurisdictionRepository,
                this._logInfoRepository);
            exps.InitConnection(_connection);
            bool result = false;
            DateTime? currentDate = _globalRepository.GetCurrentDateTime();
            var hist = new ScheduleHistory { ScheduleId = expFil.ScheduleId, RunDate = currentDate };
            try
            {
                //This switches between query reports and classic
                if (expFil.QueryId.GetValueOrDefault() > 0)
                {
                    result = this.RunQueryBasedScheduleTask(expFil, exps, hist);
                }
                else
                {
                    result = this.RunClassicScheduleTask(expFil, exps, hist);
                }

            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
                hist.Result = "Error: " + ex.ToString();
            }
            finally
            {
                _scheduleHistoryRepository.Add(hist);
                _scheduleHistoryRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            return result;
        }

        /// <summary>
        /// Runs the schedule's saved query after BuildQuery applies the filter to its text. A
        /// usable result needs more than one table and a ScheduledExportDataProvider value in the
        /// first row of the first table, which names the provider that turns the data set into
        /// export content. Without a provider, the history reads "Unable to process payment." and
        /// false is returned.
        /// </summary>
        private bool RunQueryBasedScheduleTask(ExportFilter expFil, IExportService exps, ScheduleHistory scheduleHistory)
        {
            Landmark.Domain.MainModule.Entities.Query query = this._queryRepository.ById((int)expFil.QueryId.Value);
            var exportQueryText = this._exportRepository.BuildQuery(expFil, query.QueryText);
            DataSet result = this._exportRepository.RunExportQuery(new Landmark.Domain.MainModule.Entities.Query() { QueryText = exportQueryText });
            if (result?.Tables?.Count > 1)  // sql returns max rows from first table, plus a table containing the agent data provider type
            {
                IScheduledExportDataProvider exportDataProvider = null;
                if (result.Tables[0].Columns.Contains("ScheduledExportDataProvider"))
                {
                    expFil.ProviderType = Convert.ToString(result.Tables[0].Rows[0]["ScheduledExportDataProvider"]);
                    exportDataProvider = this._exportRepository.GetScheduledExportDataProvider(expFil.ProviderType);
                }
                if (exportDataProvider != null)
                {
                    var ddaFile = exportDataProvider.ProcessData(result); //return list of exportcontents using the limit from the query run
                    bool bPaymentOkay = true;
                    long paymentOrderId = 0;
                    // For an agent schedule, a payment order is created for the content and must
                    // get a positive id before any file or image is written. Schedules without an
                    // agent skip payment and record OrderId 0.
                    if (expFil.AgentId > 0)
                    {
                        paymentOrderId = this._orderService.AddExportPaymentOrder(ddaFile, expFil.AgentId);
                        bPaymentOkay = paymentOrderId > 0;
                    }
                    if (bPaymentOkay)
                    {
                        // With the per-day layout and data included, zero-byte files are created
                        // first and the data is then saved per day. Images are exported in batches
                        // by GetImages.
                        if (expFil.UsePerDayLayout.GetValueOrDefault())
                        {
                            if (expFil.IncludeData)
                            {
                                exps.CreateZeroByteFiles(expFil);
                            }
                        }
                        if (expFil.IncludeData)
                        {
                            if (expFil.UsePerDayLayout.GetValueOrDefault())
                            {
                                exps.SaveExportFilePerDay(expFil, ddaFile);
                            }
                            else
                            {
                                exps.SaveExportFile(expFil, ddaFile);
                            }
                        }
                        if (expFil.IncludeImages)
                        {
                            this.GetImages(expFil, ddaFile);
                        }
                    }
                    scheduleHistory.Result = string.Format("OrderId: {0}", paymentOrderId);
                    return true;
                }
            }
            scheduleHistory.Result = "Unable to process payment.";
            return false;
        }
        /// <summary>
        /// Classic path: it fetches the DDA content first and, when AgentId is positive, charges
        /// the agent for it; a failed payment order returns false before anything is written.
        /// Because PopulateFilter sets DDAFileOnly to false, PDA and LDA content is fetched too.
        /// The filter's ExportDocumentType is switched before each fetch and each save.
        /// </summary>
        private bool RunClassicScheduleTask(ExportFilter expFil, IExportService exps, ScheduleHistory scheduleHistory)
        {
            expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.DDA;
            var ddaFile = exps.GetExportContent(expFil);
            long myOrderId = 0;
            if (expFil.AgentId > 0)
            {
                myOrderId = this._orderService.AddExportPaymentOrder(ddaFile, expFil.AgentId);
                if (myOrderId <= 0)
                {
                    scheduleHistory.Result = "Unable to process payment.";
                    return false;
                }
            }

            // Zero-byte per-day files are created only for the dbf format with the per-day layout
            // and data included.
            if (expFil.ExportFileFormatType == ExportFileFormatEumType.dbf) // QuickIndex
            {
                if (expFil.UsePerDayLayout.GetValueOrDefault())
                {
                    if (expFil.IncludeData) 
                    {
                        exps.CreateZeroByteFiles(expFil);
                    }
                }
            }
            if (expFil.IncludeData)
            {
                List<ExportContent> ddaFileSale = new List<ExportContent>();
                List<ExportContent> ddaFileMort = new List<ExportContent>();
                if (!expFil.DDAFileOnly) 
                {
                    // get the sale and mortgage content as well
                    expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.PDA;
                    ddaFileSale = exps.GetExportContent(expFil);
                    expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.LDA;
                    ddaFileMort = exps.GetExportContent(expFil);
                }

                // The transferData format writes all three contents as one combined file; the
                // other formats write DDA, PDA and LDA separately.
                if (expFil.ExportFileFormatType == ExportFileFormatEumType.transferData)
                {
                    SaveExportFile(expFil, exps, ddaFile.Union(ddaFileSale).Union(ddaFileMort).ToList());
                }
                else
                {
                    expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.DDA;
                    SaveExportFile(expFil, exps, ddaFile);
                    if (!expFil.DDAFileOnly) //process this only if the test if false
                    {
                        expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.PDA;
                        SaveExportFile(expFil, exps, ddaFileSale);
                        expFil.ExportDocumentType = (int)ExportDocumentTypeEnum.LDA;
                        SaveExportFile(expFil, exps, ddaFileMort);
                    }
                }
            }
            // Images come only from the DDA content.
            if (expFil.IncludeImages)
            {
                this.GetImages(expFil, ddaFile);
            }

            scheduleHistory.Result = string.Format("OrderId: {0}", myOrderId);
            return true;
        }

        /// <summary>
        /// Chooses per-day or single-file saving from UsePerDayLayout, treating null as false.
        /// </summary>
        private static void SaveExportFile(ExportFilter expFil, IExportService exps, List<ExportContent> ddaFile)
        {
            if (expFil.UsePerDayLayout.GetValueOrDefault())
            {
                exps.SaveExportFilePerDay(expFil, ddaFile);
            }
            else
            {
                exps.SaveExportFile(expFil, ddaFile);
            }
        }
        /// <summary>
        /// Exports images in batches of at most 1000 entries, with one ExportImages call per batch.
        /// Example: 2500 entries give batches of 1000, 1000 and 500, while an empty list makes no
        /// call.
        /// </summary>
        private void GetImages(ExportFilter expFil, List<ExportContent> ddaFile)
        {
            int iStart = 0, i = 0;
            List<ExportContent> customizedDDAFile = new List<ExportContent>();
            while (iStart < ddaFile.Count)
            {
                customizedDDAFile = new List<ExportContent>();
                i = ddaFile.Count - iStart;
                if (i >= 1000)
                {
                    i = 1000;
                }
                else
                {
                    if (iStart != 0)
                    {
                        if (i <= 0)
                        {
                            i = 1000 - System.Math.Abs(iStart);
                        }
                    }
                    else
                    {
                        i = ddaFile.Count;
                    }
                }
                for (int j = 0; j <= i - 1; j++)
                {
                    customizedDDAFile.Add(ddaFile.ElementAt(iStart));
                    iStart = iStart + 1;
                }

                this.ExportImages(customizedDDAFile, expFil);
            }
        }
        /// <summary>
        /// Each batch gets its own ExportService on the shared connection, and the document and
        /// page counters on the filter are reset to zero before the export. Afterwards a LogInfo
        /// built from the filter is added and committed, one per batch.
        /// </summary>
        private void ExportImages(List<ExportContent> ddaFile, ExportFilter expFil)
        {
            //ExportService is created locally here rather than reusing the caller's instance.
            IExportService exps = new ExportService(
                this._exportRepository,
                this._endorsementRepository,
                this._settingRepository,
                this._orderService,
                this._searchService,
                this._exportFileRepository,
                this._globalSequencNumberRepository,
                this._userRepository,
                this._documentTypeRepository,
                this._documentRepository,
                this._jurisdictionRepository,
                this._logInfoRepository);
            exps.InitConnection(_connection);
            expFil.OutParamDocumentCount = 0;
            expFil.OutParamDocumentPageCount = 0;
            exps.ExportImages(ddaFile, expFil);
            var hist = LogInfo.CreateNew(expFil, true);
            this._logInfoRepository.Add(hist);
            this._logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
        }


        /// <summary>
        /// Purge all miscellaneous documents older than the purge interval.
        /// Individually remove the images and queues of each document.
        /// </summary>
        /// <returns>(bool) returns true if there no more to process from the services perspective</returns>
        public bool DoMiscDocumentPurgeWork()
        {
            // Handles at most one document per call. Besides the no-more-items case, true is also
            // returned when the interval is 0 or less or when an error occurred. When the service
            // setting is off, both branches are skipped and false is returned. Example: an
            // interval of 6 passes the database time minus six months as the cutoff.
            bool bReturn = false;
            try
            {
                //check here to see that we have the doc purge settings
                this.CheckForPurgeSettings();

                // drop the receiptOrder trigger if it exists
                this.CheckForReceiptOrderTrigger();

                if (this.DocumentInfoServiceEnabled() && Settings.GetMiscDocsPurgeInterval > 0)
                {
                    DateTime? currentDate = _globalRepository.GetCurrentDateTime();
                    DateTime minFilterDate = currentDate.GetValueOrDefault().AddMonths(-1 * Settings.GetMiscDocsPurgeInterval);
                    var doc = _documentRepository.GetMiscDocumentForPurge(minFilterDate, _lastMiscDocIdPurgeAttempted);
                    if (doc != null)
                    {
                        // The cursor is advanced before purging, so the next query receives this
                        // id even if the purge below throws.
                        _lastMiscDocIdPurgeAttempted = doc.Id;
                        this.PurgeMiscDocument(doc);
                    }
                    else
                    {
                        this.WriteToLandmarkLog("Miscellaneous Document Purge - No more pending items!");
                        bReturn = true;
                    }
                }
                else if (this.DocumentInfoServiceEnabled() && Settings.GetMiscDocsPurgeInterval <= 0)
                {
                    this.WriteToLandmarkLog("Miscellaneous Document Purge - Processing skipped.");
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                bReturn = true;
                WriteErrorLog(ex);
            }
            return bReturn;
        }

        /// <summary>
        /// Purge all pending marriage applications.
        /// Individually remove all documents in each pending marriage application.
        /// </summary>
        /// <returns>(bool) returns true if there no more to process from the services perspective</returns>
        public bool DoPendingMarriageAppPurgeWork()
        {
            // Same one-item-per-call pattern and return values as DoMiscDocumentPurgeWork, driven
            // by MarriageAppsPurgeInterval; this method does not drop the receipt-order trigger.
            bool bReturn = false;
            try
            {
                //check here to see that we have the Marriage App purge settings
                this.CheckForPurgeSettings();

                if (this.DocumentInfoServiceEnabled() && Settings.GetMarriageAppsPurgeInterval > 0)
                {
                    DateTime? currentDate = _globalRepository.GetCurrentDateTime();
                    DateTime minFilterDate = currentDate.GetValueOrDefault().AddMonths(-1 * Settings.GetMarriageAppsPurgeInterval);
                    var doc = _documentRepository.GetMarriageApplicationForPurge(minFilterDate, _lastMarriageAppDocIdPurgeAttempted);
                    if (doc != null)
                    {
                        _lastMarriageAppDocIdPurgeAttempted = doc.Id;
                        this.PurgeMarriageApplication(doc);
                    }
                    else
                    {
                        this.WriteToLandmarkLog("Incomplete Marriage Application Purge - No more pending items!");
                        bReturn = true;
                    }
                }
                else if (this.DocumentInfoServiceEnabled() && Settings.GetMarriageAppsPurgeInterval <= 0)
                {
                    this.WriteToLandmarkLog("Incomplete Marriage Application Purge - Processing skipped.");
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                bReturn = true;
                WriteErrorLog(ex);
            }
            return bReturn;
        }

        /// <summary>
        /// Purge all suspended orders later than the interval (months) in Purge setting.
        /// </summary>
        /// <returns>(bool) returns true if there no more to process from the services perspective</returns>
        public bool DoSuspendedOrderPurgeWork()
        {
            // Same pattern for suspended orders, driven by SuspendedTransPurgeInterval. An order
            // id of 0 or less means none is left, and the purge itself is done by the order
            // service.
            bool bReturn = false;
            try
            {
                this.CheckForPurgeSettings();

                if (this.DocumentInfoServiceEnabled() && Settings.GetSuspendedTransPurgeInterval > 0)
                {
                    DateTime? currentDate = _globalRepository.GetCurrentDateTime();
                    DateTime minFilterDate = currentDate.GetValueOrDefault().AddMonths(-1 * Settings.GetSuspendedTransPurgeInterval);
                    long orderId = _orderRepository.GetSuspendedOrderIdForPurge(minFilterDate, _lastSuspTransIdPurgeAttempted);
                    if (orderId > 0)
                    {
                        _lastSuspTransIdPurgeAttempted = orderId;
                        this.WriteToLandmarkLog(string.Format("Suspended Order Purge - purging Order.Id: {0}", orderId));
                        _orderService.PerformPurgeForOrderById(orderId);
                    }
                    else
                    {
                        this.WriteToLandmarkLog("Suspended Order Purge - No more pending items!");
                        bReturn = true;
                    }
                }
                else if (this.DocumentInfoServiceEnabled() && Settings.GetSuspendedTransPurgeInterval <= 0)
                {
                    this.WriteToLandmarkLog("Suspended Order Purge - Processing skipped.");
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                bReturn = true;
                WriteErrorLog(ex);
            }
            return bReturn;
        }

        public bool DoUpdateVerifyWork()
        {
            // This method and the single-job entry points after it return true whatever happens;
            // errors and the disabled state show up only in the log.
            bool result = true;
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    UpdateVerifyCfnAndDate();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: DoUpdateVerifyWork()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return result;
        }

        public bool DoUpdateRedactThruWork()
        {
            bool result = true;
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    UpdateRedactThruDate();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: DoUpdateRedactThruWork()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return result;
        }

        public bool DoScheduledTaskWork()
        {
            bool result = true;
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    this.RunScheduledTasks();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: DoScheduledTaskWork()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return result;
        }

        public bool DoFraudAlertWork()
        {
            bool result = true;
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    this.CheckForFraudAlerts();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: DoFraudAlertWork()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return result;
        }

        public bool DoMarriageEmailWork()
        {
            bool result = true;
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    this.CheckForMarriageAlerts();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: DoMarriageEmailWork()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return result;
        }

        public bool DoOverdueDeferredTransactionsWork()
        {
            // The remaining entry points go through Work, which applies the same enabled check and
            // error logging and also returns true in every case.
            return this.Work(() => this.CheckOverdueDeferredTransactions(), "DoOverdueDeferredTransactionsWork");
        }

        public bool DoEmailWork()
        {
            return this.Work(() => this.CheckEmailQueue(), "DoEmailWork");
        }

        public bool DoMonthAgentReportWork()
        {
            return this.Work(() => this.CheckToEmailAgentReports(), "DoMonthAgentReportWork");
        }

        /// <summary>
        /// Runs the given work if the service is enabled; errors are logged, never thrown.
        /// </summary>
        private bool Work(Action work, string service)
        {
            // The service name appears only in the skip message. A null action is skipped without
            // a log entry.
            try
            {
                if (this.DocumentInfoServiceEnabled())
                {
                    work?.Invoke();
                }
                else
                {
                    this.WriteToLandmarkLog("DocumentInfoService is turned off. DocumentInfoServiceEnabled setting is false or not available. Skipping: " + service + "()...");
                }
            }
            catch (Exception ex)
            {
                this.WriteErrorLog(ex);
            }
            return true;
        }

        //will either read from an admin/programming override query or use a built in sql query.
        private void UpdateVerifyCfnAndDate()
        {
            string strSql = null;
            // A saved query with code "UpdateVerifyCfnAndDate" and non-empty text replaces the
            // built-in batch, so the rule can change through data alone. Errors are logged as
            // information, so they are visible only when LoggingType is "all".
            var itemFromQuery = _queryRepository.GetFilteredElements(x => x.Code == "UpdateVerifyCfnAndDate").FirstOrDefault();

            if (itemFromQuery != null && string.IsNullOrEmpty(itemFromQuery.QueryText) == false)
            {
                strSql = itemFromQuery.QueryText;
            }
            else
            {
                strSql = GetUpdateVerifyCfnAndDateSqlClassic();
            }
            try
            {
                _logInfoRepository.UnitOfWork.ExecuteCommand(strSql);
            }
            catch (SqlException ex)
            {
                WriteToLandmarkLog(ex.Message);
            }
            catch (Exception ex)
            {
                WriteToLandmarkLog(ex.Message);
            }
        }

        /// <summary>
        /// Built-in batch: SET NOEXEC stops it if DefaultBookTypeCode is missing. It takes the
        /// recordable types of that book and collects the documents recorded after VerifiedThruDate
        /// whose CFN equals fnGetIntFromAlphaNumeric applied to it and is numerically at or past
        /// VerifiedThruCFN, excluding Security 5, in CFN order. It walks them up to the last
        /// document before the first one without a VerifyDate, or to the final one if all are
        /// verified. Example: CFNs 100, 101 and 102 with only 102 unverified pick 101.
        /// </summary>
        private string GetUpdateVerifyCfnAndDateSqlClassic()
        {
            // The document holding the chosen CFN supplies the record date, formatted as M/D/YYYY.
            // If that date is after VerifiedThruDate, or the CFN comparison finds the new CFN
            // greater, both settings are updated and a "Good Doc" LogInfo row is inserted.
            // Otherwise a "Bad Doc" row is written when both the date and the CFN differ, and a
            // "NoChange" row when they do not.
            return
            @"
						
                DECLARE @BookType varchar(50)
						SELECT @BOOKTYPE = (SELECT SettingValue FROM Setting WHERE SettingKey = 'DefaultBookTypeCode')
						IF @BOOKTYPE is null 
							SET NOEXEC ON

						DECLARE @DOCTYPE TABLE
							(
							ID int
							)
						INSERT INTO @DOCTYPE
						SELECT 
							dt.ID 
						FROM DocumentType dt
							INNER JOIN Book b ON dt.BookId = b.Id
						WHERE
							Recordable = 1
							AND
							b.Code = @BOOKTYPE

						DECLARE @ClerkFileNumber TABLE
							(
							ID bigint IDENTITY (1,1) PRIMARY KEY  NOT NULL
							,CFN bigint
							,VerifyDate datetime
							,RecordDate datetime
							)
	
						DECLARE @VERCFN bigint = (SELECT ISNULL(CONVERT(bigint,SettingValue),0) FROM Setting WHERE SettingKey = 'VerifiedThruCFN')
						DECLARE @ORIGVERDATE varchar(20) = (SELECT ISNULL(SettingValue,'') FROM Setting WHERE SettingKey = 'VerifiedThruDate')
	
						INSERT INTO @ClerkFileNumber
						SELECT 
							CONVERT(bigint,ClerkFileNumber)
							,VerifyDate
							,RecordDate
						FROM Document d
							INNER JOIN @DOCTYPE dt
								ON d.DocumentTypeId = dt.Id
						WHERE 
                            RecordDate > Convert(datetime, @ORIGVERDATE)
                            AND
                            ClerkFileNumber = (select dbo.fnGetIntFromAlphaNumeric(ClerkFileNumber))
                            AND
                            CONVERT(bigint,(select dbo.fnGetIntFromAlphaNumeric(ClerkFileNumber))) >= @VERCFN 
                            AND d.[Security] <> 5
						ORDER BY 
							CONVERT(bigint,(select dbo.fnGetIntFromAlphaNumeric(ClerkFileNumber))) asc
	
						DECLARE @VERIFYDATE TABLE
							(
							VerifyDate datetime
							,ClerkFileNumber varchar(100)
							)
	
						DECLARE
							@CNT bigint = 1
							,@MAX bigint = (SELECT MAX(ID) FROM @ClerkFileNumber) 
							,@CFN bigint
							,@VERDATE datetime
							,@RECDATE datetime
							,@LASTCFN bigint
							,@LASTVERDATE datetime
							,@LASTRECDATE datetime
	
						WHILE @CNT <= @MAX
						BEGIN
							SELECT
								@CFN = CFN
								,@VERDATE = VerifyDate
								,@RECDATE = RecordDate
							FROM @ClerkFileNumber
							WHERE
								ID = @CNT
	
							IF ISNULL(@VERDATE,'') = '' 
							BEGIN
								INSERT INTO @VERIFYDATE
								SELECT
									@LASTRECDATE
									,@LASTCFN
								BREAK
							END
	
							IF @CNT = @MAX
							BEGIN
								INSERT INTO @VERIFYDATE
								SELECT
									@RECDATE
									,@CFN
								BREAK
							END
	
							SELECT
								@LASTCFN = @CFN
								,@LASTVERDATE = @VERDATE
								,@LASTRECDATE = @RECDATE

							SET @CNT += 1
						END
						
						
						DECLARE 
							@COMPAREDATE datetime = (SELECT TOP 1 VerifyDate FROM @VERIFYDATE)
						    ,@LASTRECORDDATE datetime
							,@PROCEED int = 1
						
						WHILE @PROCEED >= 0 AND @COMPAREDATE IS NOT NULL
						BEGIN
							IF EXISTS (SELECT 1 FROM Document WHERE DATEDIFF(day,RecordDate ,DATEADD(day ,(-1 * @PROCEED) ,@COMPAREDATE)) = 0)
							BEGIN
								 SET @LASTRECORDDATE = DATEADD(day ,(-1 * @PROCEED) ,@COMPAREDATE)
								 SET @PROCEED = -1
							END
							ELSE
							BEGIN
								SET @PROCEED += 1
							END
						END
						
					
						DECLARE @DATETEXT varchar(20)
						
					
                    --select * from setting where settingkey in('VerifiedThruDate','VerifiedThruCFN')
DECLARE @NEWCFNPROSPECT bigint  = (SELECT CONVERT(bigint,ClerkFileNumber) FROM @VERIFYDATE)
				 
						 
                      

						--select @DATETEXT, (SELECT CONVERT(varchar(100),ClerkFileNumber) FROM @VERIFYDATE)
                       
                        --select * from setting where settingkey in('VerifiedThruDate','VerifiedThruCFN')

 

declare @docID varchar(50)

set @docID=(select ID from document where clerkfilenumber=Cast(@NEWCFNPROSPECT as varchar(100)))

set @LASTRECORDDATE = (Select RecordDate From document Where Id = Convert(bigint, @docID))

SET @DATETEXT = CONVERT(varchar(2),MONTH(@LASTRECORDDATE)) + '/' + 
										CONVERT(varchar(2),DAY(@LASTRECORDDATE)) + '/' +  
										CONVERT(varchar(4),YEAR(@LASTRECORDDATE))

if convert(datetime ,@datetext) >  convert(datetime ,@ORIGVERDATE ) or RIGHT(REPLICATE('0',20) + @NEWCFNPROSPECT,20) >  RIGHT(REPLICATE('0',20) + @VERCFN,20)
begin
						UPDATE Setting
						SET
							SettingValue = @DATETEXT
						WHERE 
							SettingKey = 'VerifiedThruDate'
 
						UPDATE Setting
						SET
							SettingValue = Cast(@NEWCFNPROSPECT as varchar(100))
						WHERE 
							SettingKey = 'VerifiedThruCFN'

INSERT INTO [LogInfo]
           ([LogTime]
           ,[LogCategory]
           ,[LogMessage]
           ,[LogType]
           ,[LogStack]
           ,[LogSource]
           ,[CreateByUserId]
           ,[CreateDate]
           ,[ModifyByUserId]
           ,[ModifyDate])
     VALUES
           (getdate()
           ,'INFO'
           ,'Good Doc ID:' + @docID + ' CFN=' + Cast(@NEWCFNPROSPECT as varchar(100)) + ' Date=' + @DATETEXT
           ,'DateUpdaterMessage'
           ,''
           ,''
           ,0
           ,getdate()
           ,0
           ,getdate())

end
else
begin
	if convert(datetime ,@datetext) <>  convert(datetime ,@ORIGVERDATE ) and RIGHT(REPLICATE('0',20) + @NEWCFNPROSPECT,20) <>  RIGHT(REPLICATE('0',20) + @VERCFN,20)
	begin
	INSERT INTO [LogInfo]
			   ([LogTime]
			   ,[LogCategory]
			   ,[LogMessage]
			   ,[LogType]
			   ,[LogStack]
			   ,[LogSource]
			   ,[CreateByUserId]
			   ,[CreateDate]
			   ,[ModifyByUserId]
			   ,[ModifyDate])
		 VALUES
			   (getdate()
			   ,'INFO'
			   ,'Bad Doc ID:' + @docID + ' CFN=' + Cast(@NEWCFNPROSPECT as varchar(100)) + ' Date=' + @DATETEXT
			   ,'DateUpdaterMessage'
			   ,''
			   ,''
			   ,0
			   ,getdate()
			   ,0
			   ,getdate())
	end
else
begin
INSERT INTO [LogInfo]
			   ([LogTime]
			   ,[LogCategory]
			   ,[LogMessage]
			   ,[LogType]
			   ,[LogStack]
			   ,[LogSource]
			   ,[CreateByUserId]
			   ,[CreateDate]
			   ,[ModifyByUserId]
			   ,[ModifyDate])
		 VALUES
			   (getdate()
			   ,'INFO'
			   ,'NoChange Doc ID:' + @docID + ' CFN=' + Cast(@NEWCFNPROSPECT as varchar(100)) + ' Date=' + @DATETEXT
			   ,'DateUpdaterMessage'
			   ,''
			   ,''
			   ,0
			   ,getdate()
			   ,0
			   ,getdate())
end
end

 
                             

                           ";
        }

        #endregion //Scheduled Task

        // Report models used for the monthly agent reports
        public static Dictionary<string, IReportModel> ReportModels { get { return _reportModels; } }
        /// <summary>
        /// Shared by all instances and keyed by lowercase QueryType. Each key holds a single report
        /// engine object that is reused for every agent report.
        /// </summary>
        public static Dictionary<string, IReportModel> _reportModels = new Dictionary<string, IReportModel>
        {
            {"ssrs", new SSRSReportsModel() },
            {"crystal", new CrystalReportsRun() }
        };

    }

}
