/*
 * Forwards export, worker, redaction, scheduling, package submission and settings requests to an
 * IMainModuleService. Each call sends its own arguments plus the SecurityToken and UserName of the
 * shared _connection. Every method has the same shape: look up the service through
 * GetMainModuleService(_connection), invoke the matching remote operation, and return any result
 * unchanged. A failed call is retried up to three more times, unless the error message begins with
 * the login-rejection text. The last failure surfaces as a plain Exception that keeps the original
 * as InnerException.
 */
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Application.MainModule.WorkerService.Scheduler;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer :
        ILandmarkPresentationServices, IMainApplicationService, IBookTypeManagementService,
        IInitLandmarkConnection, IDocumentTypeManagementService,
        IAbbreviationApplicationService,
        IQueryManagementservice, IFeeManagementService, IRoleManagementService,
        ISearchService, IOrderService, IRightsManagementService,
        IExportService, IGlobalService, IWorkerService, IAuditApplicationService,
        IBelmeTroService, IRedactionService,
        IDocumentInfoService, IAlphaIndexService, IBackPostManagementService, IAssessorService,
        ISchedulerService
    {
        /// <summary>
        /// Passes filter and a new list built from contents with ToList to the remote
        /// SaveExportFile, and returns the service's bool untouched. ToList runs inside the try, so
        /// a null contents raises ArgumentNullException there and is treated like any remote
        /// failure. That means four attempts in all, then the wrapped exception.
        /// </summary>
        public bool SaveExportFile(ExportFilter filter, List<ExportContent> contents)
        {
            // Failure counter for this call only. It starts at 0 and is incremented before the
            // retry test, so it always equals the number of failed attempts so far.
            int retries = 0;

            // The loop has no exit condition of its own. It ends only through the return in the
            // try block or the throw in the catch block, and continue starts a fresh attempt.
            while (true)
            {
                try
                {
                    // The service is looked up again on every attempt, inside the try. A failure
                    // of GetMainModuleService itself is therefore caught and retried just like a
                    // failure of the remote operation.
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    // SecurityToken and UserName are read from _connection on each attempt, so a
                    // retry sends whatever values _connection holds at that moment.
                    bool result = mainModuleService.SaveExportFile(filter, contents.ToList(),
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    // Incrementing before the test means the check sees 1 after the first failure,
                    // 2 after the second, and so on.
                    retries++;
                    // Retry while fewer than four failures have happened and the message does not
                    // begin with the login-rejection text. Example: three failures leave retries
                    // at 1, 2 and 3, and each loops again. A fourth failure sets it to 4 and falls
                    // through to the throw. A login rejection stops at the first failure because
                    // the prefix test alone makes the condition false, so a bad login costs one
                    // call rather than four.
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    // The rethrow is a base Exception carrying the last failure's message, with
                    // that failure as InnerException. Callers that catch a specific exception type
                    // will not match it and must look at InnerException instead. Failures from
                    // earlier attempts of the same call are not kept.
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Identical in arguments and flow to SaveExportFile. Only the remote operation differs: it
        /// calls SaveExportFilePerDay and returns that bool unchanged.
        /// </summary>
        public bool SaveExportFilePerDay(ExportFilter filter, List<ExportContent> contents)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.SaveExportFilePerDay(filter, contents.ToList(),
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    // The prefix test is a plain StartsWith, so any message that opens with the
                    // login-rejection text ends retrying, whatever follows it. A message that
                    // contains that text only further in is still retried.
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Sends the query to the remote RunExportQuery and returns its string. A null from the
        /// service comes back as null, so callers need to handle null as well as text.
        /// </summary>
        public string RunExportQuery(Query query)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    var result = mainModuleService.RunExportQuery(query,  _connection.SecurityToken, _connection.UserName);
                    // Both branches return result, so this test does not change the outcome; null
                    // and non-null values reach the caller the same way.
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Forwards only the filter to the remote CreateZeroByteFiles and returns its bool. With no
        /// list argument there is no ToList step, so any retried failure here comes from the
        /// service lookup or the remote call.
        /// </summary>
        public bool CreateZeroByteFiles(ExportFilter filter)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.CreateZeroByteFiles(filter,
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Sends filter and a ToList copy of contents to the remote TargetPageBegin and returns its
        /// bool. TargetPageEnd below has the same signature and flow, so the two differ only in
        /// which remote operation they reach.
        /// </summary>
        public bool TargetPageBegin(ExportFilter filter, List<ExportContent> contents)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.TargetPageBegin(filter, contents.ToList(),
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    // If one attempt fails and the next succeeds, retries is left at 1 and the
                    // second call's bool is returned. The failure count is never reported to the
                    // caller.
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Mirror of TargetPageBegin that calls the remote TargetPageEnd with filter, a ToList copy
        /// of contents and the connection credentials.
        /// </summary>
        public bool TargetPageEnd(ExportFilter filter, List<ExportContent> contents)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.TargetPageEnd(filter, contents.ToList(),
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Unlike the other list-taking methods, the list comes first and the filter second, and
        /// they are forwarded in that order. ddaFile is copied with ToList inside the try, so a
        /// null ddaFile is caught and retried like a remote failure before surfacing wrapped.
        /// </summary>
        public bool ExportOfflineJson(List<ExportContent> ddaFile, ExportFilter filter)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.ExportOfflineJson(ddaFile.ToList(), filter,
                        _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Calls the remote SaveExportFileTalnofen with a TalnofenExportFilter and returns nothing.
        /// Success shows only as a normal return, and failure only as the wrapped exception once
        /// retries end.
        /// </summary>
        public void SaveExportFileTalnofen(TalnofenExportFilter filter)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    mainModuleService.SaveExportFileTalnofen(filter, _connection.SecurityToken, _connection.UserName);
                    // This return is what leaves the loop after success. Without it, control would
                    // reach the end of the try block and the loop would run the remote call again.
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same pattern as SaveExportFileTalnofen, calling the import operation.
        /// </summary>
        public void ImportTalnofenDocuments(TalnofenExportFilter filter)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    // The filter object is handed over exactly as the caller supplied it. No
                    // ToList or other conversion happens here, unlike the list arguments of the
                    // export methods.
                    mainModuleService.ImportTalnofenDocuments(filter, _connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    // Each retry resends the same filter, so the remote operation can receive the
                    // identical request up to four times in one call to this method.
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same pattern as SaveExportFileTalnofen, calling the image export operation.
        /// </summary>
        public void ExportTalnofenImages(TalnofenExportFilter filter)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    // The remote call's outcome is not returned. A normal return only means the
                    // last attempt raised no exception.
                    mainModuleService.ExportTalnofenImages(filter, _connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Forwards one Query to the remote ProcessFinanceExport and returns its string, null
        /// included. ProcessDailyFinanceExport instead takes a sequence of queries plus a closeout
        /// date and location.
        /// </summary>
        public string ProcessFinanceExport(Query query)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    var result = mainModuleService.ProcessFinanceExport(query, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// queries is materialized with ToList inside the try on every attempt, so a deferred
        /// sequence is enumerated afresh each time. An exception raised while enumerating it, or a
        /// null queries, is caught and retried like a remote failure. closeoutDate and location
        /// pass through unchanged.
        /// </summary>
        public string ProcessDailyFinanceExport(IEnumerable<Query> queries, DateTime closeoutDate, string location)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    var result = mainModuleService.ProcessDailyFinanceExport(queries.ToList(), closeoutDate, location, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Forwards one Query to the remote ProcessScheduledExportToProvider and returns its string
        /// as received, null included.
        /// </summary>
        public string ProcessScheduledExportToProvider(Query query)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    var result = mainModuleService.ProcessScheduledExportToProvider(query, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the remote List of CustomExportResult as received. Null stays null and an empty
        /// list stays empty, so callers must test for both.
        /// </summary>
        public List<CustomExportResult> RunCustomExport(Query query)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    List<CustomExportResult> result = mainModuleService.RunCustomExport(query, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Takes no arguments of its own: the remote DoWork receives only the connection
        /// credentials. Nothing comes back beyond a normal return or the wrapped exception.
        /// </summary>
        public void DoWork()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                     mainModuleService.DoWork(_connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same argument-free shape as DoWork, reaching the remote DoDocInfoWork instead.
        /// </summary>
        public void DoDocInfoWork()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    mainModuleService.DoDocInfoWork(_connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same argument-free shape as DoWork, reaching the remote DoBelmeTroWork. DoServiceWork
        /// further down also takes no arguments but returns a BelmeTroServiceResult.
        /// </summary>
        public void DoBelmeTroWork()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    mainModuleService.DoBelmeTroWork(_connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// email reaches the remote FraudAlertUnsubscribe without any check here, so a null value
        /// is sent as is. Any error the service raises for it is retried like other failures, up to
        /// four attempts.
        /// </summary>
        public void FraudAlertUnsubscribe(string email)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    mainModuleService.FraudAlertUnsubscribe(email, _connection.SecurityToken, _connection.UserName);
                    return;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the remote list of Schedule items as received. Null and an empty list both pass
        /// through, and the items are not filtered or sorted here.
        /// </summary>
        public List<Schedule> GetScheduleItemsForScheduler()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    List<Schedule> result = mainModuleService.GetScheduleItemsForScheduler(_connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes scheduleId unchanged to the remote GetScheduleItemForScheduler and returns
        /// whatever Schedule the service yields, null included.
        /// </summary>
        public Schedule GetScheduleItemForScheduler(long scheduleId)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    Schedule result = mainModuleService.GetScheduleItemForScheduler(scheduleId, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes the redaction settings and the transferForm flag to the remote DoSendWork and
        /// returns its bool. DoSendWorkTest, DoReceiveWorkTest and DoReceiveWork share this exact
        /// signature, so the four differ only in the remote operation they reach.
        /// </summary>
        public bool DoSendWork(RedactionRepositorySetting settings, bool transferForm)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoSendWork(settings, transferForm, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same arguments and flow as DoSendWork, calling the remote DoSendWorkTest instead.
        /// </summary>
        public bool DoSendWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoSendWorkTest(settings, transferForm, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same arguments and flow as DoReceiveWork below, calling the remote DoReceiveWorkTest
        /// instead.
        /// </summary>
        public bool DoReceiveWorkTest(RedactionRepositorySetting settings, bool transferForm)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoReceiveWorkTest(settings, transferForm, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes settings and transferForm to the remote DoReceiveWork and returns its bool
        /// unchanged.
        /// </summary>
        public bool DoReceiveWork(RedactionRepositorySetting settings, bool transferForm)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoReceiveWork(settings, transferForm, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the RedactionRepositorySetting from the remote GetRedactionSettings, or null if
        /// the service returns null. That type is the settings argument of DoSendWork,
        /// DoReceiveWork, DoSkipWork, DoSendTruthDataWork and the two test variants, so a caller
        /// can obtain settings here and hand them on. A null result would be forwarded to those
        /// methods as null.
        /// </summary>
        public RedactionRepositorySetting GetRedactionSettings()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    RedactionRepositorySetting result = mainModuleService.GetRedactionSettings(_connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Takes settings without the transferForm flag, passes them to the remote DoSkipWork and
        /// returns its bool.
        /// </summary>
        public bool DoSkipWork(RedactionRepositorySetting settings)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoSkipWork(settings, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Like DoSkipWork, takes only settings and returns the remote bool, here from
        /// DoSendTruthDataWork.
        /// </summary>
        public bool DoSendTruthDataWork(RedactionRepositorySetting settings)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoSendTruthDataWork(settings, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Calls the remote TestService with only the credentials and returns its string, null
        /// included. It goes through the same lookup and retry path as every other method here. A
        /// success therefore shows that GetMainModuleService and the credentials in _connection
        /// worked for at least this call.
        /// </summary>
        public string TestService()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.TestService(_connection.SecurityToken, _connection.UserName);
                    if (result== null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Forwards all eight arguments in declared order, followed by the credentials, to the
        /// remote Submit_PRIA_Package and returns its bool. SubmitPackage_1_2 takes the same eight
        /// parameters in the same order but returns a string.
        /// </summary>
        public bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.Submit_PRIA_Package(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transacionStatus, errors, _connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Takes agentKey, agentPassword and priaPackage in that order, unlike Submit_PRIA_Package,
        /// which puts priaPackage first. All three are strings, so a swapped argument compiles
        /// without error and is caught, if at all, only by the remote service.
        /// </summary>
        public string SubmitPackage(string agentKey, string agentPassword, string priaPackage)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    // agentKey and agentPassword are sent as ordinary arguments next to
                    // SecurityToken and UserName. This method adds no handling of its own for
                    // them.
                    string result = mainModuleService.SubmitPackage(agentKey, agentPassword, priaPackage, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same eight parameters as Submit_PRIA_Package, forwarded in the same order. The remote
        /// SubmitPackage_1_2 returns a string, which comes back unchanged, null included.
        /// </summary>
        public string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.SubmitPackage_1_2(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transactionStatus, errors, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same three-argument order as SubmitPackage, with agentKey first and priaPackage last,
        /// calling the remote SubmitPackage_2_4.
        /// </summary>
        public string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.SubmitPackage_2_4(agentKey, agentPassword, priaPackage, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes the integer recordingId to the remote Retrieve_PRIA_Package. RetrievePackage
        /// below takes a string crossref instead. Both return the remote string, null included.
        /// </summary>
        public string Retrieve_PRIA_Package(int recordingId)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.Retrieve_PRIA_Package(recordingId, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes the string crossref to the remote RetrievePackage and returns its string as
        /// received.
        /// </summary>
        public string RetrievePackage(string crossref)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.RetrievePackage(crossref, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// This overload takes an integer recordingId and calls the remote GetRecordingStatus. C#
        /// picks it over the string overload when the argument is an int.
        /// </summary>
        public string GetRecordingStatus(int recordingId)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.GetRecordingStatus(recordingId, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// This overload takes a string crossref and calls the remote GetRecordingStatus1, not
        /// GetRecordingStatus. The two overloads here therefore map to two differently named
        /// operations on the service.
        /// </summary>
        public string GetRecordingStatus(string crossref)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    string result = mainModuleService.GetRecordingStatus1(crossref, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Returns the remote list of Setting values as received, null included. Nothing is cached
        /// here, so each call makes at least one remote request.
        /// </summary>
        public List<Setting> GetSettings()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    List<Setting> result = mainModuleService.GetSettings(_connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Argument-free like DoWork, but returns the BelmeTroServiceResult from the remote
        /// DoServiceWork, null included.
        /// </summary>
        public BelmeTroServiceResult DoServiceWork()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    BelmeTroServiceResult result = mainModuleService.DoServiceWork(_connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Argument-free, and returns the remote bool from DoFilingProviderWork unchanged. A bool
        /// cannot be null, so there is no null test here.
        /// </summary>
        public bool DoFilingProviderWork()
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    bool result = mainModuleService.DoFilingProviderWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Passes the IBelmeTroOrder and the save flag to the remote AddAndSaveOrderReceipt and
        /// returns the ReceiptPostParams it yields, null included. What save changes is decided by
        /// the service.
        /// </summary>
        public ReceiptPostParams AddAndSaveOrderReceipt(IBelmeTroOrder belmetro, bool save)
        {
            int retries = 0;

            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = GetMainModuleService(_connection);
                    // The remote call is repeated with the same belmetro and save values on each
                    // retry, up to four calls in all.
                    var result = mainModuleService.AddAndSaveOrderReceipt(belmetro, save, _connection.SecurityToken, _connection.UserName);
                    if (result == null)
                        return null;

                    return result;
                }

                catch (Exception ex)
                {
                    retries++;
                    if (retries <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        continue;
                    // This wrapping matches every other method in this class. Callers can handle
                    // failures from all of them the same way: catch Exception and read
                    // InnerException for the original error.
                    throw new Exception(ex.Message, ex);
                }
            }
        }
    }
}
