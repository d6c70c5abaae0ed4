
/*
 * Accepts recording packages into the belmeTro repository and answers status queries about them,
 * along with the logging and settings helpers those paths share. Each submit method reads a
 * package, looks for an existing record under the same cross-reference, and then either answers
 * with that record's recording status or adds a new BelmeTro row and commits it. Status queries
 * made through the blackout check skip the full lookup while the clock is inside a configured
 * blackout window. The blackout list and the Setting retriever are each loaded once and cached in
 * fields. The LoggingType setting is read again on every log write, and each written entry commits
 * on its own.
 */
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria_2_4_1;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.BelmeTroValidation;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;


using FENRIZA.Domain.Core;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using Microsoft.Reporting.WebForms;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    public partial class BelmeTroService : IBelmeTroService, IInitLandmarkConnection
    {
        /// <summary>
        /// Maps the record whose CrossRefID equals recordingId to a status string. A record with an
        /// order gives POSTED, PENDING or a SUSPENDED text, a record with errors and no order gives
        /// an ERROR text, no record gives NOT SUBMITTED, and every other case falls to PENDING.
        /// </summary>
        public string GetRecordingStatus(int recordingId)
        {
            var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefID.HasValue && x.CrossRefID == recordingId).FirstOrDefault();
            // A null OrderId makes the comparison false, so a record with no order skips to the
            // error and not-submitted checks below.
            if (belmeTro?.OrderId != null && belmeTro?.OrderId > 0)
            {
                var order = _orderService.GetOrder(belmeTro.OrderId.Value);
                // A posted order whose Documents list is null does not take this branch; it falls
                // to the suspended check and then to PENDING.
                if (order != null && order.IsPosted() && order.Documents != null)
                {
                    foreach (var document in order.Documents)
                    {
                        if (document.IsRecorded())
                        {
                            // ImageType is trimmed and lowercased before the comparison, so "
                            // Normal " counts as a normal image.
                            foreach (var di in document.DocumentImages.Where(t => t.ImageType.NullSafeTrim().ToLower() == "normal"))
                            {
                                // Endorsed is tested against true, so both null and false hold the
                                // whole order at PENDING.
                                if (di.Endorsed != true)
                                {
                                    return "PENDING";
                                }
                            }
                        }
                    }
                    // Also reached when no document is recorded or a recorded document has no
                    // normal images, since then nothing triggers the PENDING return.
                    return "POSTED";
                }
                else if (order != null && order.IsSuspended)
                {
                    string reasons = "SUSPENDED";
                    // A queue owner id above zero reports the suspended order as PENDING rather
                    // than exposing the suspense reasons.
                    var ownerId = _belmetroRepository.GetQueueOwnerID(order.Id);
                    if (ownerId > 0L)
                    {
                        return "PENDING";
                    }
                    else
                    {
                        // Reasons are appended in the order of order.Suspenses, giving for example
                        // "SUSPENDED | reason A | reason B".
                        foreach (var susp in order.Suspenses)
                        {
                            reasons += " | " + susp.Reason;
                        }
                        return reasons;
                    }
                }
                // Covers an order that is neither posted nor suspended, and an order id that
                // GetOrder returned null for.
                return "PENDING";
            }
            // Errors are only reported for a record with no order, because every record with an
            // order id above zero has already returned.
            if (belmeTro != null && !string.IsNullOrEmpty(belmeTro.Errors))
            {
                return string.Format("ERROR: {0}", belmeTro.Errors);
            }
            if (belmeTro == null)
            {
                return "NOT SUBMITTED";
            }
            return "PENDING";
        }
        /// <summary>
        /// With several records under the same CrossRefNum, this takes the last one in the order
        /// the repository returns them.
        /// </summary>
        public BelmeTro GetBelmeTroFromCrossRefNum(string crossref)
        {
            return _belmetroRepository.GetFilteredElements(x => x.CrossRefNum == crossref).LastOrDefault();
        }
        /// <summary>
        /// Builds the list of rejection reasons for a cross-reference: suspense reasons of the
        /// linked order, then the record's error text, and the caller's reason only when neither
        /// produced anything. Each entry is passed through Left(255).
        /// </summary>
        private IEnumerable<string> GetFilingRejectionReasons(string crossref, string reason)
        {
            var reasons = new List<string>();

            var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefNum == crossref).LastOrDefault();
            if (belmeTro != null)
            {
                // GetValueOrDefault turns a missing OrderId into 0, so the .Value read below runs
                // only when an id is present.
                if (belmeTro.OrderId.GetValueOrDefault() > 0)
                {
                    var order = _orderService.GetOrder(belmeTro.OrderId.Value);
                    if (order?.IsSuspended == true)
                    {
                        foreach (var suspense in order.Suspenses)
                        {
                            reasons.Add(suspense.Reason.Left(255));
                        }
                    }
                }
                // The error text is prefixed before the Left(255) call, so the prefix counts
                // toward that length.
                if (!string.IsNullOrEmpty(belmeTro.Errors))
                {
                    reasons.Add(("Clerk’s system failed to process package: " + belmeTro.Errors).Left(255));
                }
            }
            // The fallback applies when no record exists or the record yields no reasons; an empty
            // caller reason becomes the fixed download message.
            if (reasons.Count == 0)
            {
                if (reason.IsEmpty())
                {
                    reasons.Add("Issue with downloading package");
                }
                else
                {
                    reasons.Add(reason.Left(255));
                }
            }
            return reasons;
        }
        private string GetFilingItemStatusMessage(string crossref)
        {
            return null;
        }
        #region belmeTro Blackout Methods

        /// <summary>
        /// Parses the BelmeTroBlackoutWindows setting once and caches the result in
        /// _belmeTroBlackoutTimes; later changes to the setting are not re-read while that field
        /// holds a list.
        /// </summary>
        private List<BelmeTroBlackoutTime> BelmeTroBlackoutTimes
        {
            get
            {
                if (_belmeTroBlackoutTimes == null)
                {
                    var times = new List<BelmeTroBlackoutTime>();
                    // A missing setting row gives null here and leaves the cached list empty,
                    // which disables blackouts.
                    var timesString = _settingRepository.GetFilteredElements(x => x.SettingKey == "BelmeTroBlackoutWindows").FirstOrDefault()?.SettingValue;
                    if (!string.IsNullOrWhiteSpace(timesString))
                    {
                        // Windows are separated by '|', for example "01:00-02:30|23:00-23:59"
                        // yields two windows; empty pieces from doubled separators are dropped.
                        var timeStrings = timesString.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        if (timeStrings.Count > 0)
                        {
                            foreach (var t in timeStrings)
                            {
                                // Each window must split on '-' into exactly two parts; anything
                                // else, such as "01:00" alone, is silently skipped.
                                var ts = t.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                if (ts.Count == 2)
                                {
                                    TimeSpan start, end;
                                    // Both ends must parse as TimeSpan values or the window is
                                    // dropped.
                                    if (TimeSpan.TryParse(ts[0], out start) && TimeSpan.TryParse(ts[1], out end))
                                    {
                                        times.Add(new BelmeTroBlackoutTime
                                        {
                                            StartTime = start,
                                            EndTime = end
                                        });
                                    }
                                }
                            }
                        }
                    }
                    // Stored even when empty, so a missing or unparsable setting is not re-queried
                    // on later calls.
                    _belmeTroBlackoutTimes = times;
                }
                return _belmeTroBlackoutTimes;
            }
        }

        /// <summary>
        /// Returns true when the current time of day falls inside any cached window, stopping at
        /// the first match.
        /// </summary>
        private bool IsBelmeTroBlackoutTime()
        {
            bool isBlackout = false;
            if (BelmeTroBlackoutTimes.Count > 0)
            {
                // The time comes from _globalRepository rather than the local clock; a null value
                // becomes DateTime.MinValue, whose TimeOfDay is 00:00.
                var date = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
                foreach (var t in BelmeTroBlackoutTimes)
                {
                    // Both ends are inclusive: with a 01:00-02:00 window, 02:00:00 is blackout and
                    // 02:00:01 is not. A window whose end is earlier than its start matches no
                    // time of day.
                    if (date.TimeOfDay >= t.StartTime && date.TimeOfDay <= t.EndTime)
                    {
                        isBlackout = true;
                        break;
                    }
                }
            }
            return isBlackout;
        }
        #endregion

        /// <summary>
        /// Reduces the detailed status to its leading keyword, so "ERROR: some text" becomes
        /// "ERROR"; statuses that start with neither prefix pass through unchanged.
        /// </summary>
        public string GetRecordingStatusInternal(string crossref)
        {
            var status = GetRecordingStatus(crossref);
            if (!string.IsNullOrWhiteSpace(status))
            {
                // The prefix tests ignore case, so "error: ..." is also collapsed.
                if (status.StartsWith("ERROR", StringComparison.CurrentCultureIgnoreCase))
                {
                    status = "ERROR";
                }
                else if (status.StartsWith("SUSPENDED", StringComparison.CurrentCultureIgnoreCase))
                {
                    status = "SUSPENDED";
                }
            }
            return status;
        }

        /// <summary>
        /// The string overload delegates the lookup to the repository, passing the configured image
        /// stamp delay, and logs before and after the call.
        /// </summary>
        public string GetRecordingStatus(string crossref)
        {
            WriteToLandmarkLog("CrossRefNum: " + crossref + " recording status check starting");
            // Called before the Setting read on the next line.
            InitSettings();

            var status = _belmetroRepository.GetRecordingStatus(crossref, Setting.BelmeTroStatusImageStampDelay);
            WriteToLandmarkLog("CrossRefNum: " + crossref + ", recording status: " + status);
            return status;
        }

        /// <summary>
        /// Public entry point for status checks by cross-reference: a blank value returns INVALID
        /// CROSSREF, during a blackout window only record existence is checked, and otherwise the
        /// full repository status is returned.
        /// </summary>
        public string GetRecordingStatusWithBlackoutCheck(string crossref)
        {
            var result = "NOT SUBMITTED";

            // Checked before the blackout test, so a blank cross-reference never reaches the
            // repository.
            if (string.IsNullOrWhiteSpace(crossref))
            {
                return "INVALID CROSSREF";
            }

            if (IsBelmeTroBlackoutTime())
            {
                result = BlackoutStatusCheck(crossref);
            }
            else
            {
                result = GetRecordingStatus(crossref);
            }
            return result;
        }

        #region belmeTro Blackout Methods

        /// <summary>
        /// During a blackout window, answers without reading order state: any existing record is
        /// reported as PENDING, and no record as NOT SUBMITTED.
        /// </summary>
        private string BlackoutStatusCheck(string crossref)
        {
            var result = "NOT SUBMITTED";
            WriteToLandmarkLog("BLACKOUT - CrossRefNum: " + crossref + " recording status check starting");
            // Every existing record reports PENDING here, including records the full lookup would
            // report as posted or in error.
            if (_belmetroRepository.BelmeTroExistsForCrossRef(crossref))
            {
                result = "PENDING";
                WriteToLandmarkLog("BLACKOUT - CrossRefNum: " + crossref + " exists returning PENDING status.");
            }
            else
            {
                WriteToLandmarkLog("BLACKOUT - CrossRefNum: " + crossref + " does not exist.");
            }
            return result;
        }
        #endregion

        #region belmeTro Submit Methods (1.2)
        /// <summary>
        /// belmeTro 1.2 submit method
        /// </summary>
        public bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors)
        {
            // Stays false on a duplicate and on any exception caught below.
            var result = false;

            try
            {
                // The transactionStatus argument is used as the CrossRefID, and its decimal text
                // becomes the CrossRefNum.
                var crossRefId = transactionStatus;
                WriteToLandmarkLog($"Submitting PRIA Package - CrossRefID: {crossRefId}");

                // Duplicate detection is by CrossRefID only; an existing record makes the call
                // return false without changing anything.
                var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefID == crossRefId).FirstOrDefault();
                if (belmeTro != null)
                {
                    WriteToLandmarkLog($"belmeTro item already exists for CrossRefID {crossRefId}, suppressing duplicate submission.");
                    result = false;
                }
                else
                {

                    // The package text is round-tripped through UTF-16 bytes and the decoded
                    // string is what gets stored.
                    UnicodeEncoding unicode = new UnicodeEncoding();
                    byte[] encodedBytes = unicode.GetBytes(priaPackage);
                    string priaString = unicode.GetString(encodedBytes);

                    int intAgentKey = 0;
                    // A non-numeric or empty agentKey leaves intAgentKey at 0, which is stored as
                    // CreateByUserId.
                    int.TryParse(agentKey, out intAgentKey);

                    belmeTro = new BelmeTro
                    {
                        PackageSubmittedS = priaString,
                        CreateByUserId = intAgentKey,
                        CrossRefID = crossRefId,
                        CrossRefNum = crossRefId.ToString(),
                    };

                    WriteToLandmarkLog($"Adding to belmetro repository - CrossRefID: {crossRefId}");
                    // No Order is attached here, so this record starts without an order id, unlike
                    // the 1.2 and 2.4 submit methods that call Order.CreateNew.
                    _belmetroRepository.Add(belmeTro);
                    WriteToLandmarkLog($"Commit changes - CrossRefID: {crossRefId}");
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    WriteToLandmarkLog($"Finished processing the submission of PRIA package - CrossRefID: {crossRefId}");

                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
                return result;
            }
        }

        /// <summary>
        /// Stores a 1.2 package keyed by transactionStatus as CrossRefID, with a new Order
        /// attached, and returns that order's id as text; a duplicate returns the existing record's
        /// status instead, and a failure returns "false".
        /// </summary>
        public string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors)
        {
            var result = "false";

            try
            {
                WriteToLandmarkLog("Submitting 1.2 PRIA package...");
                WriteToLandmarkLog(string.Format("CrossRefID = {0}", transactionStatus));

                // A match on CrossRefID sends the caller down the status path instead of creating
                // a second record.
                var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefID == transactionStatus).FirstOrDefault();
                if (belmeTro != null)
                {
                    WriteToLandmarkLog(string.Format("belmeTro item already exists for CrossRefID {0}, returning order status to submitter...", transactionStatus));
                    // Uses the int overload, so the reply is one of POSTED, PENDING, a SUSPENDED
                    // text, an ERROR text or NOT SUBMITTED.
                    result = GetRecordingStatus(transactionStatus);
                    WriteToLandmarkLog(string.Format("belmeTro order status = {0}.", result));
                }
                else
                {
                    WriteToLandmarkLog("BelmeTro item = new BelmeTro()");
                    var unicode = new UnicodeEncoding();
                    belmeTro = new BelmeTro();

                    byte[] encodedBytes = unicode.GetBytes(priaPackage);
                    string priaString = unicode.GetString(encodedBytes);
                    belmeTro.PackageSubmittedS = priaString;

                    // Convert.ToInt32 throws on non-numeric text; that happens before Add, so the
                    // catch returns "false" and nothing is stored. A null agentKey converts to 0.
                    int intAgentKey = Convert.ToInt32(agentKey);
                    belmeTro.CreateByUserId = intAgentKey;
                    belmeTro.CrossRefID = transactionStatus;
                    belmeTro.CrossRefNum = transactionStatus.ToString();

                    // The new order is attached before Add so that one commit saves it together
                    // with the BelmeTro record.
                    belmeTro.Order = Order.CreateNew();

                    WriteToLandmarkLog("Adding to belmetro repository...");
                    _belmetroRepository.Add(belmeTro);

                    WriteToLandmarkLog("Commit changes...");
                    _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                    // Only an order id above zero after the commit replaces "false"; for example
                    // an order saved with id 5021 returns "5021".
                    if ((belmeTro.Order != null) && (belmeTro.Order.Id > 0))
                        result = belmeTro.Order.Id.ToString();
                }

                WriteToLandmarkLog("Finished processing the submission of 1.2 PRIA package...");
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
            }

            return result;
        }
        #endregion
        #region belmeTro Submit Methods (2.4)

        /// <summary>
        /// Convenience overload that passes 0 as the log id, which makes both UpdateGSCCCALog calls
        /// return without touching any log.
        /// </summary>
        private string SubmitPackage(string agentKey, string agentPassword, string priaPackage, bool useFileDateFromPackage = false)
        {
            return SubmitPackage(agentKey, agentPassword, priaPackage, useFileDateFromPackage, 0L);
        }

        /// <summary>
        /// Stores a package whose cross-reference comes from REQUEST[0].PRIA_REQUEST[0]._Identifier
        /// in the XML, after checking the submitting party's agent code. Returns "true" for a new
        /// record, the recording status for a duplicate, an agent error message, or "false" when no
        /// cross-reference is found or an exception is caught. A positive gscccaLogId is linked to
        /// the resulting record.
        /// </summary>
        private string SubmitPackage(string agentKey, string agentPassword, string priaPackage, bool useFileDateFromPackage, long gscccaLogId)
        {
            var result = "false";

            try
            {
                WriteToLandmarkLog("Submitting Simplifile PRIA package...");
                UnicodeEncoding unicode = new UnicodeEncoding();
                BelmeTro belmeTro = null;

                byte[] encodedBytes = unicode.GetBytes(priaPackage);
                string priaString = unicode.GetString(encodedBytes);

                //expected path for agent code: REQUEST_GROUP/SUBMITTING_PARTY
                //this was changed by landmark to return the numeric Id as the agent code to the client.
                //this method, getting info from the xml still remains for backward compatibility.
                string crossRefNum = null;
                WriteToLandmarkLog("Deserializing Simplifile PRIA package...");
                // XmlSerializer throws InvalidOperationException on XML that does not match
                // REQUEST_GROUP; the catch then returns "false".
                var serializer = new XmlSerializer(typeof(REQUEST_GROUP));
                REQUEST_GROUP requestGroup = null;
                using (var stringReader = new StringReader(priaString))
                {
                    requestGroup = (REQUEST_GROUP)serializer.Deserialize(stringReader);
                }

                WriteToLandmarkLog("Extracting CrossRefNum from Deserialized Simplifile PRIA package...");
                // The agent check sits inside this block, so a package with no REQUEST elements
                // skips it and later returns "false" for lack of a cross-reference.
                if (requestGroup != null && requestGroup.REQUEST != null && requestGroup.REQUEST.Length > 0)
                {
                    var request = requestGroup.REQUEST[0];
                    if (request != null && request.PRIA_REQUEST != null && request.PRIA_REQUEST.Length > 0)
                    {
                        crossRefNum = request.PRIA_REQUEST[0]._Identifier;
                    }

                    bool agentIsValid = false;
                    // The agent code is read from SUBMITTING_PARTY[0].LoginAccountIdentifier in
                    // the package, not from the agentKey argument; a null SUBMITTING_PARTY gives
                    // null here and fails validation.
                    var belmeTroAgentId = requestGroup.SUBMITTING_PARTY?[0].LoginAccountIdentifier;
                    if (!string.IsNullOrWhiteSpace(belmeTroAgentId))
                    {
                        agentIsValid = GetAgentIdFromAgentCode(belmeTroAgentId) > 0;
                    }
                    // A blank code, or one for which GetAgentIdFromAgentCode returns 0 or less,
                    // ends the call with this message before any record is looked up or created.
                    if (!agentIsValid)
                    {
                        WriteToLandmarkLog($"Invalid or inactive agent code: {belmeTroAgentId}");
                        return "The submitted agent key is invalid or inactive.";
                    }
                }

                // Both null and empty identifiers take the "false" branch.
                if (!string.IsNullOrEmpty(crossRefNum))
                {
                    WriteToLandmarkLog(string.Format("CrossRefNum = {0}", crossRefNum));

                    // Existence is checked by CrossRefNum, and the duplicate is answered with the
                    // string-overload status from the repository.
                    if (_belmetroRepository.BelmeTroExistsForCrossRef(crossRefNum))
                    {
                        WriteToLandmarkLog(string.Format("belmeTro item already exists for CrossRefNum {0}, returning order status to submitter...", crossRefNum));
                        result = GetRecordingStatus(crossRefNum);
                        WriteToLandmarkLog(string.Format("belmeTro order status = {0}.", result));
                        // The log is linked to the last record with this CrossRefNum, so a
                        // resubmission still records which record it matched.
                        UpdateGSCCCALog(gscccaLogId, crossRefNum);
                    }
                    else
                    {
                        WriteToLandmarkLog("BelmeTro item = new BelmeTro()");
                        belmeTro = new BelmeTro();

                        belmeTro.CrossRefNum = crossRefNum;
                        belmeTro.PackageSubmittedS = priaString;
                        DateTime submitDate = DateTime.Now;
                        DateTime fileDate = DateTime.Now;

                        // When requested, the package's RequestDateTime becomes SubmitDate; a
                        // missing or unparsable value falls back to the current time. CreateDate
                        // always uses the current time.
                        if (useFileDateFromPackage)
                        {
                            if (!DateTime.TryParse(requestGroup.REQUEST[0]?.RequestDateTime, out fileDate))
                            {
                                fileDate = DateTime.Now;
                            }
                        }
                        belmeTro.CreateDate = submitDate;
                        belmeTro.SubmitDate = fileDate;

                        WriteToLandmarkLog("Adding to belmetro repository...");
                        _belmetroRepository.Add(belmeTro);

                        WriteToLandmarkLog("Commit changes...");
                        _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();

                        result = "true";

                        // Runs after the commit so the new record has been saved before its Id is
                        // copied into the log.
                        UpdateGSCCCALog(gscccaLogId, belmeTro);
                    }
                }
                else
                {
                    WriteToLandmarkLog("Unable to extract CrossRefNum from Simplifile package!");
                    result = "false";
                }

                WriteToLandmarkLog("Finished processing the submission of PRIA package...");

                return result;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
                return result;
            }
        }

        /// <summary>
        /// Finds the last record with the given CrossRefNum and links it to the log.
        /// </summary>
        private void UpdateGSCCCALog(long logId, string crossref)
        {
            var belmeTro = _belmetroRepository.GetFilteredElements(x => x.CrossRefNum == crossref).LastOrDefault();
            UpdateGSCCCALog(logId, belmeTro);
        }
        /// <summary>
        /// Sets the log's BelmeTroId and commits; does nothing when the log id is not positive, the
        /// record is null, or the log is not found.
        /// </summary>
        private void UpdateGSCCCALog(long logId, BelmeTro belmeTro)
        {
            if (logId <= 0 || belmeTro == null)
            {
                return;
            }
            // The id is cast to int for the lookup; the equality test below rejects a match
            // produced by the cast, e.g. 4294967297 casts to 1, and log 1's Id of 1 does not equal
            // 4294967297.
            var log = _gSCCCALogRepository.ById((int)logId);
            if (log != null && log.Id == logId)
            {
                log.BelmeTroId = belmeTro.Id;
                _gSCCCALogRepository.Modify(log);
                _gSCCCALogRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Public form of the private overload with the file date taken from the current time and
        /// no log id.
        /// </summary>
        public string SubmitPackage(string agentKey, string agentPassword, string priaPackage)
        {
            return SubmitPackage(agentKey, agentPassword, priaPackage, false);
        }

        /// <summary>
        /// Stores a 2.4 package under the CrossRefNum read from the XML, attaches a new Order, and
        /// returns its id as text. A duplicate returns the existing status, and a missing
        /// cross-reference or a caught exception returns "false". Unlike SubmitPackage, no agent
        /// code is checked.
        /// </summary>
        public string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage)
        {
            var result = "false";

            try
            {
                WriteToLandmarkLog("Submitting 2.4 PRIA package...");
                UnicodeEncoding unicode = new UnicodeEncoding();
                BelmeTro belmeTro = null;

                byte[] encodedBytes = unicode.GetBytes(priaPackage);
                string priaString = unicode.GetString(encodedBytes);

                string crossRefNum = null;
                WriteToLandmarkLog("Deserializing 2.4 PRIA package...");
                var serializer = new XmlSerializer(typeof(REQUEST_GROUP));
                REQUEST_GROUP requestGroup = null;
                using (var stringReader = new StringReader(priaString))
                {
                    requestGroup = (REQUEST_GROUP)serializer.Deserialize(stringReader);
                }

                WriteToLandmarkLog("Extracting CrossRefNum from Deserialized 2.4 PRIA package...");
                if (requestGroup != null && requestGroup.REQUEST != null && requestGroup.REQUEST.Length > 0)
                {
                    var request = requestGroup.REQUEST[0];
                    if (request != null && request.PRIA_REQUEST != null && request.PRIA_REQUEST.Length > 0)
                    {
                        crossRefNum = request.PRIA_REQUEST[0]._Identifier;
                    }
                }

                if (!string.IsNullOrEmpty(crossRefNum))
                {
                    WriteToLandmarkLog(string.Format("CrossRefNum = {0}", crossRefNum));

                    // The duplicate check queries by CrossRefNum directly rather than through
                    // BelmeTroExistsForCrossRef.
                    if (_belmetroRepository.GetFilteredElements(x => x.CrossRefNum == crossRefNum).FirstOrDefault() != null)
                    {
                        WriteToLandmarkLog(string.Format("belmeTro item already exists for CrossRefNum {0}, returning order status to submitter...", crossRefNum));
                        result = GetRecordingStatus(crossRefNum);
                        WriteToLandmarkLog(string.Format("belmeTro order status = {0}.", result));
                    }
                    else
                    {
                        WriteToLandmarkLog("BelmeTro item = new BelmeTro()");
                        belmeTro = new BelmeTro();

                        belmeTro.CrossRefNum = crossRefNum;
                        belmeTro.PackageSubmittedS = priaString;
                        var currentDateTime = System.DateTime.Now;
                        belmeTro.CreateDate = currentDateTime;
                        belmeTro.SubmitDate = currentDateTime;

                        // The order is attached before Add so the single commit below saves both
                        // and gives the order its id.
                        belmeTro.Order = Order.CreateNew();

                        WriteToLandmarkLog("Adding to belmetro repository...");
                        _belmetroRepository.Add(belmeTro);

                        WriteToLandmarkLog("Commit changes...");
                        _belmetroRepository.UnitOfWork.CommitAndRefreshChanges();
                        // If the commit leaves the order without an id above zero, the method
                        // still returns "false" even though the record was stored.
                        if ((belmeTro.Order != null) && (belmeTro.Order.Id > 0))
                        {
                            result = belmeTro.Order.Id.ToString();
                        }
                    }
                }
                else
                {
                    WriteToLandmarkLog("Unable to extract CrossRefNum from 2.4 PRIA package!");
                    result = "false";
                }

                WriteToLandmarkLog("Finished processing the submission of 2.4 PRIA package...");
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex);
                WriteErrorLog(ex);
            }

            return result;
        }

        #endregion
        #region Not Implemented

        /// <summary>
        /// Loads one fixed record, initializes the service items and the validation provider, and
        /// runs ProcessBelmeTro on it. Returns "true" on completion; exceptions are not caught
        /// here.
        /// </summary>
        public string TestService()
        {
            BelmeTro item = new BelmeTro();
            // The new BelmeTro created above is replaced by the repository lookup.
            item = _belmetroRepository.ById(312);
            InitBelmeTroServiceItems();
            WriteToLandmarkLog("BelmeTro process CreateNew...");

            BelmeTroProcess belmeTroProcess = BelmeTroProcess.CreateNew(Setting, DocumentTypes, Agents);
            InitBelmeTroValidationItems();
            // InitBelmeTroValidationItems runs first so the validation provider is initialized
            // before processing starts.
            ProcessBelmeTro(item, belmeTroProcess);
            return "true";
        }

        /// <summary>
        /// Collects the six assessor setting rows into one AssessorRepositorySetting.
        /// </summary>
        private AssessorRepositorySetting GetAssessorSettings()
        {
            var settingKeys = new List<string>
            {
                "AssessorEndpoint",
                "AssessorFileShare",
                "AssessorUsername",
                "AssessorPassword",
                "AssessorServiceId",
                "AssessorToken"
            };

            // Keys are matched exactly as stored, unlike the validation and provider settings,
            // which lowercase SettingKey before matching.
            var assessorSettings = _settingRepository.GetFilteredElements(x => settingKeys.Contains(x.SettingKey));

            AssessorRepositorySetting assessorSetting =
                new AssessorRepositorySetting(assessorSettings);

            return assessorSetting;
        }

        /// <summary>
        /// Reads the assessor settings and calls Init again on every lookup, so each call uses the
        /// values currently stored.
        /// </summary>
        private ParcelLookupResponse DoAssessorParcelLookup(ParcelLookupRequest request)
        {
            var assessorSetting = GetAssessorSettings();
            AssessorProviderRepository.Init(assessorSetting);
            return AssessorProviderRepository.GetParcelInfo(request);
        }

        #endregion
        #region Protected Methods
        /// <summary>
        /// Writes an info entry only when the LoggingType setting equals "all", ignoring case; any
        /// other value, or none, drops the message.
        /// </summary>
        protected void WriteToLandmarkLog(string message)
        {
            bool logit = false;

            // Read on every call, so a change to LoggingType applies to the next message without a
            // restart.
            var logStatus = _globalRepository.GetSettingValue("LoggingType", "Misc");

            if (!string.IsNullOrEmpty(logStatus))
            {
                if (string.Compare(logStatus, "all", true) == 0)
                {
                    logit = true;
                }
            }

            if (logit)
            {
                // Each message is saved with its own commit, so one status check produces several
                // small commits when logging is on.
                LogInfo item = LogInfo.CreateNew(message, "");
                item.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                _logInfoRepository.Add(item);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Writes the exception with its stack and type ERROR when LoggingType is "error" or "all",
        /// ignoring case.
        /// </summary>
        protected void WriteErrorLog(Exception ex)
        {
            bool logit = false;

            var logStatus = _globalRepository.GetSettingValue("LoggingType", "Misc");

            if (!string.IsNullOrEmpty(logStatus))
            {
                if (string.Compare(logStatus, "error", true) == 0 || string.Compare(logStatus, "all", true) == 0)
                {
                    logit = true;
                }
            }

            if (logit)
            {
                LogInfo item = LogInfo.CreateNew(ex.ToString(), "");
                item.LogSource = "BelmeTro Service: " + OSVersionInfo.ComputerName();
                // The full ex.ToString() text goes into the message and the stack trace is also
                // stored separately.
                item.LogStack = ex.StackTrace;
                item.LogType = "ERROR";
                _logInfoRepository.Add(item);
                _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// Reads the BelmeTroServiceEnabled setting under "Services": "true" in any case returns
        /// true. "shutdown" turns the setting off and returns false.
        /// </summary>
        private bool BelmeTroServiceEnabled()
        {
            bool myReturn = false;

            var serviceEnabled = _globalRepository.GetSettingValue("BelmeTroServiceEnabled", "Services");
            // Any value that bool.TryParse rejects, such as "shutdown" or an empty value, leaves
            // myReturn false.
            bool.TryParse(serviceEnabled, out myReturn);
            // Turning the service off here means the next read sees the new value instead of
            // "shutdown" again.
            if (serviceEnabled.NullSafeTrim().ToLower() == "shutdown")
            {
                _globalRepository.TurnServiceOff("BelmeTroServiceEnabled");
                WriteToLandmarkLog("BelmeTroServiceEnabled Stopped Gracefully.");
            }

            return myReturn;
        }
        #endregion
        #region Configuration

        /// <summary>
        /// Loads every setting row on first access and caches the resulting retriever in _retriever
        /// for the rest of the instance's life.
        /// </summary>
        protected Setting.Retriever Setting
        {
            get
            {
                if (_retriever == null)
                {
                    List<Setting> settings = _settingRepository.GetAll().ToList();
                    _retriever = new Setting.Retriever(settings);
                }
                return _retriever;
            }
        }

        /// <summary>
        /// Collects the validation endpoint and log path rows into a BelmeTroValidationSetting.
        /// </summary>
        public BelmeTroValidationSetting GetBelmeTroValidationSettings()
        {
            var settingKeys = new List<string> { "belmetrovalidationendpoint", "belmetrovalidationlogpath" };
            // SettingKey is lowercased before matching, so a key stored with any casing matches
            // the lowercase list.
            var settings = _settingRepository.GetFilteredElements(x => settingKeys.Contains(x.SettingKey.ToLower()));

            BelmeTroValidationSetting belmeTroValidationSetting =
                new BelmeTroValidationSetting(settings);

            return belmeTroValidationSetting;
        }

        /// <summary>
        /// Collects the provider endpoint, user name and password rows, matched without regard to
        /// key case, into a BelmeTroProviderRepositorySetting.
        /// </summary>
        public BelmeTroProviderRepositorySetting GetBelmeTroProviderSettings()
        {
            var settingKeys = new List<string> { "belmetroproviderendpoint", "belmetroproviderusername", "belmetroproviderpassword" };
            var settings = _settingRepository.GetFilteredElements(x => settingKeys.Contains(x.SettingKey.ToLower()));

            BelmeTroProviderRepositorySetting belmeTroProviderRepositorySetting =
                new BelmeTroProviderRepositorySetting(settings);

            return belmeTroProviderRepositorySetting;
        }

        /// <summary>
        /// Initializes the validation provider only when Setting.BelmeTroValidationProvider has a
        /// value; otherwise nothing is initialized here.
        /// </summary>
        private void InitBelmeTroValidationItems()
        {
            if (!string.IsNullOrEmpty(Setting.BelmeTroValidationProvider))
            {
                BelmeTroValidationProviderRepository.Init(GetBelmeTroValidationSettings());
            }
        }

        /// <summary>
        /// Initializes the provider only when Setting.BelmeTroProvider has a value, passing
        /// LogGSCCCACAll to the repository along with the settings.
        /// </summary>
        private void InitBelmeTroProviderItems()
        {
            if (!string.IsNullOrEmpty(Setting.BelmeTroProvider))
            {
                // initialize a logger for the repository
                BelmeTroProviderRepository.Init(GetBelmeTroProviderSettings(), LogGSCCCACAll);
            }
        }

        #endregion
        #region Testing

        /// <summary>
        /// Public wrapper that exposes the private GetNextBelmeTro for tests.
        /// </summary>
        public BelmeTro GetNextBelmeTroTestCall()
        {
            return GetNextBelmeTro();
        }
        #endregion
    }
}
