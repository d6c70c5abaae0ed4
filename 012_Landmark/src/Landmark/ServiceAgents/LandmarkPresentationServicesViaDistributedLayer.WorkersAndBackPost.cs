/*
 * Forwards worker, fraud-alert, assessor, document-type, book-type and back-post requests to the
 * remote main module service, and every remote call carries the shared _connection's security
 * token and user name. Each method runs the same retry loop. On every attempt it gets the service
 * from GetMainModuleService(_connection), makes at most one remote call, and returns the result
 * unchanged. Any exception leads to another attempt, up to four in all. The fourth failure, or any
 * failure whose message begins with the invalid-login text, is rethrown as a plain Exception that
 * wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer : ILandmarkPresentationServices, IMainApplicationService,IBookTypeManagementService,
        IInitLandmarkConnection, Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService, IAbbreviationApplicationService,
        Landmark.Application.MainModule.QueryManagementService.IQueryManagementservice, Landmark.Application.MainModule.FeeManagementService.IFeeManagementService, Landmark.Application.MainModule.RoleManagementService.IRoleManagementService,
        Landmark.Application.MainModule.SearchManagementService.ISearchService, Landmark.Application.MainModule.OrderManagementService.IOrderService, Landmark.Application.MainModule.RightsManagementService.IRightsManagementService, 
        Landmark.Application.MainModule.ExportManagementService.IExportService, Landmark.Application.MainModule.GlobalService.IGlobalService, Landmark.Application.MainModule.WorkerService.IWorkerService,
        IAuditApplicationService,IBelmeTroService ,IRedactionService, IDocumentInfoService, IAlphaIndexService, IBackPostManagementService,IAssessorService, ISchedulerService
    {
        /// <summary>
        /// Asks the main module service for a recording status string for the given crossref,
        /// passing the connection's token and user name along with it. A null reply goes back to
        /// the caller as null.
        /// </summary>
        public string GetRecordingStatusWithBlackoutCheck(string crossref)
        {
            // Counts failed attempts only. It is raised in the catch block, so a call that
            // succeeds on the first try leaves it at zero and leaves the loop by returning.
            int attempts = 0;
            while (true)
            {
                try
                {

                    // The service is fetched again on every pass, so a retry does not reuse the
                    // object from the failed attempt. An exception thrown by the lookup itself is
                    // caught and retried just like a failed remote call.
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result =  mms.GetRecordingStatusWithBlackoutCheck(crossref, _connection.SecurityToken, _connection.UserName);
                    // Both branches return result, so a null from the service reaches the caller
                    // unchanged and does not cause a retry, because only exceptions do.
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    // attempts is raised before this test, so failures one to three retry and the
                    // fourth throws: at most four calls. A message starting with the invalid-login
                    // text throws at once, because every retry would send the same token and user
                    // name again.
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        // The new Exception keeps the original message and carries the original
                        // exception as InnerException. Callers that catch a specific exception
                        // type must look at InnerException, because the thrown type is always
                        // plain Exception.
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        // Jumps back to the top of the while loop for another attempt straight
                        // away, with no wait between calls.
                        continue;
                    }
                }
            }
        }

        #region "WorkerService Xml File Loading"
        /// <summary>
        /// Starts the remote XML file loading work and returns the boolean the service reports. It
        /// uses the same up-to-four-call retry and login check as
        /// GetRecordingStatusWithBlackoutCheck.
        /// </summary>
        public bool DoXmlFileLoadWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoXmlFileLoadWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion 
        /// <summary>
        /// Fetches the next BelmeTro test call from the remote service. A null reply is returned as
        /// is and is not retried, because only an exception starts another attempt.
        /// </summary>
        public Domain.MainModule.Entities.BelmeTro GetNextBelmeTroTestCall()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetNextBelmeTroTestCall(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        #region "DocumentInfoWorkerService

        /// <summary>
        /// Runs the remote document info work, which returns nothing. Success therefore shows only
        /// as reaching the break after the try block.
        /// </summary>
        public void DoDocumentInfoWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.DoDocumentInfoWork(_connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                // Reached only when the try block finishes without throwing. Without it, the loop
                // would call DoDocumentInfoWork again with no end, since a void call has no return
                // to leave the loop.
                break;
            }
        }

        #endregion

        #region "DocMgr"

        /// <summary>
        /// Starts the remote miscellaneous document purge and returns the service's boolean. After
        /// a failed attempt the purge request is sent again, up to four calls in all.
        /// </summary>
        public bool DoMiscDocumentPurgeWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoMiscDocumentPurgeWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the remote pending marriage application purge. The boolean comes straight from the
        /// service, and a failure is retried up to three more times before it surfaces as a wrapped
        /// Exception.
        /// </summary>
        public bool DoPendingMarriageAppPurgeWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoPendingMarriageAppPurgeWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the remote suspended order purge with the connection's credentials and returns the
        /// service's boolean unchanged.
        /// </summary>
        public bool DoSuspendedOrderPurgeWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoSuspendedOrderPurgeWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the remote update verify work. Like the other worker calls, it sends nothing beyond
        /// the connection's token and user name.
        /// </summary>
        public bool DoUpdateVerifyWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoUpdateVerifyWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion
        #region "RedactWorkerService"
        /// <summary>
        /// Runs the remote redact-through update work and returns its boolean result. It retries on
        /// exceptions the same way the other worker calls do.
        /// </summary>
        public bool DoUpdateRedactThruWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoUpdateRedactThruWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "ScheduledTaskService"
        /// <summary>
        /// Runs the remote scheduled task work, sending only the token and user name, whereas
        /// RunScheduleTask also sends an ExportFilter.
        /// </summary>
        public bool DoScheduledTaskWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoScheduledTaskWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "SchedulerService"
        /// <summary>
        /// Runs the remote fraud alert work and returns its boolean result. A login-failure message
        /// ends the loop on the first attempt.
        /// </summary>
        public bool DoFraudAlertWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoFraudAlertWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "MarriageEmailWorkerService"
        /// <summary>
        /// Runs the remote marriage email work and returns the service's boolean, retrying only
        /// when the call throws.
        /// </summary>
        public bool DoMarriageEmailWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoMarriageEmailWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "OverdueDeferredTransactionsWorkerService"

        /// <summary>
        /// Runs the remote overdue deferred transactions work and returns the service's boolean
        /// unchanged.
        /// </summary>
        public bool DoOverdueDeferredTransactionsWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoOverdueDeferredTransactionsWork(_connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "EmailWorkerService"

        /// <summary>
        /// Runs the remote email work. The result is returned as soon as the call completes, so the
        /// loop repeats only after an exception.
        /// </summary>
        public bool DoEmailWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                  var result =  mms.DoEmailWork(_connection.SecurityToken, _connection.UserName);
                  return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region MonthAgentReportWorkerService

        public bool DoMonthAgentReportWork()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    return false;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        #endregion

        #region method
        /// <summary>
        /// Passes the caller's ExportFilter to the remote RunScheduleTask along with the
        /// connection's credentials. The same filter object is sent again on each retry.
        /// </summary>
        public bool RunScheduleTask(ExportFilter filter)
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.RunScheduleTask(filter, _connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion

        #region "FraudAlerts"

        /// <summary>
        /// Sends fa to the remote GetMatchingFraudAlert and returns the alert the service gives
        /// back. A null from the service reaches the caller as null instead of starting a retry.
        /// </summary>
        public FraudAlert GetMatchingFraudAlert(FraudAlert fa)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetMatchingFraudAlert(fa, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        #endregion

        #region "WorkerService Assessor"
        /// <summary>
        /// Loads the assessor repository settings from the remote service. This is the same type
        /// DoAssessorWork takes, so a caller can fetch settings here and pass them on.
        /// </summary>
        public AssessorRepositorySetting GetAssessorSettings()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetAssessorSettings(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Sends the given settings to the remote assessor work and returns its boolean result. The
        /// same settings object is sent again on each retry.
        /// </summary>
        public bool DoAssessorWork(AssessorRepositorySetting settings)
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoAssessorWork(settings, _connection.SecurityToken, _connection.UserName);
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Sends a parcel lookup request to the remote service and returns its response, or null
        /// when the service returns null.
        /// </summary>
        public Domain.MainModule.Entities.Business.Services.Assessor.ParcelLookupResponse DoParcelLookup(Domain.MainModule.Entities.Business.Services.Assessor.ParcelLookupRequest request)
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.DoParcelLookup(request, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        #endregion

        #region "Document Type Methods"
        /// <summary>
        /// Fetches the document type list from the remote service and hands the returned List
        /// instance to the caller as is.
        /// </summary>
        public List<DocumentType> GetDocumentTypes()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetDocumentTypes(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches document types through the service's GetOnlyDocumentTypes, which is a separate
        /// remote call from GetDocumentTypes, under the same retry rules.
        /// </summary>
        public List<DocumentType> GetOnlyDocumentTypes()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetOnlyDocumentTypes(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the document type to the remote ChangeDocumentType. As a void call, it leaves the
        /// loop through the break below only after an attempt that does not throw.
        /// </summary>
        public void ChangeDocumentType(DocumentType documentType)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.ChangeDocumentType(documentType, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                // Skipped whenever the catch block continues or throws, so control gets here only
                // after a successful remote call.
                break;
            }
        }

        /// <summary>
        /// Fetches the fields of the document type with the given id. The id is passed to the
        /// service as is, with no local check of its value.
        /// </summary>
        public List<DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId)
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetDocumentTypeFieldsByDocTypeId(docTypeId, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one document type by its code. A null result reaches the caller unchanged and
        /// is not treated as a failure.
        /// </summary>
        public DocumentType GetDocumentTypeByCode(string docTypeCode)
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetDocumentTypeByCode(docTypeCode, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Asks the remote service to delete the given document type. After an exception the same
        /// entity is sent again, up to four calls in all.
        /// </summary>
        public void DeleteDocumentType(DocumentType entity)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.DeleteDocumentType(entity, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                // Ends the loop once the delete call returns without an exception.
                break;
            }
        }
        #endregion "DocumentType methods"
        #region "Book Type Methods"
        /// <summary>
        /// Fetches the book type list from the remote service and returns it unchanged.
        /// </summary>
        public List<BookType> BookTypeList()
        {
            int attempts = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.BookTypeList(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;

                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        #endregion
        #region "BackPost Methods"

        /// <summary>
        /// Asks the remote service for a new back-post batch. If an attempt throws, the request is
        /// made again, so up to four requests can reach the service.
        /// </summary>
        public BackPostBatch NewBatch()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.NewBatch(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Saves back-post items for the batch with backPostId, passing the bridge along. The items
        /// are copied into a List inside the try, so the enumerable is walked again on each
        /// attempt.
        /// </summary>
        public IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId, BackPostBridge bridge)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    // ToList runs inside the try, so a null items argument throws
                    // ArgumentNullException here. That exception is caught like a remote failure:
                    // attempts one to three retry and the fourth is thrown wrapped.
                    var result = mms.Save(items.ToList(), backPostId, bridge, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// This overload has no bridge and maps to the proxy's Save1 rather than Save. The items
        /// list and batch id are passed the same way.
        /// </summary>
        public IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.Save1(items.ToList(), backPostId, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Moves the given items to the batch with backPostId on the remote side. The list is
        /// rebuilt from items on each attempt, and the loop ends at the break after an attempt that
        /// does not throw.
        /// </summary>
        public void Move(IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId)
        {
            int attempts=0;
            while(true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.Move(items.ToList(), backPostId,  _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }
        
        /// <summary>
        /// Deletes a single back-post item on the remote side. It retries on exceptions and leaves
        /// the loop through the break after success.
        /// </summary>
        public void Delete(Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem item)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.Delete(item, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Fetches the items of the batch with backPostId and returns the service's result through
        /// the IEnumerable return type.
        /// </summary>
        public IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetBackPostItemsFromBatchId(backPostId, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// This overload takes a bridge and calls the proxy's GetBackPostItemsFromBatchId1, passing
        /// the bridge after the batch id.
        /// </summary>
        public IEnumerable<Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId, BackPostBridge bridge)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetBackPostItemsFromBatchId1(backPostId, bridge, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the batches the remote GetAllBackPostBatches supplies. A null from the service
        /// reaches the caller as null.
        /// </summary>
        public IEnumerable<BackPostBatch> GetAllBackPostBatches()
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetAllBackPostBatches(_connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Fetches one back-post batch by id, or returns null when the service returns null.
        /// </summary>
        public BackPostBatch GetBackPostBatch(long backPostId)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    var result = mms.GetBackPostBatch(backPostId, _connection.SecurityToken, _connection.UserName);
                    if (result == null) return null;
                    return result;
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Completes the batch with backPostId under the given document type through the proxy's
        /// Complete. The overload below adds a bridge.
        /// </summary>
        public void Complete(long backPostId, DocumentType documentType)
        {
            int attempts=0;
            while(true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.Complete(backPostId, documentType, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Works like the two-argument Complete but also sends the bridge, calling the proxy's
        /// Complete1.
        /// </summary>
        public void Complete(long backPostId, DocumentType documentType, BackPostBridge bridge)
        {
            int attempts=0;
            while(true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.Complete1(backPostId, documentType, bridge, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Deletes a whole back-post batch on the remote side, passing the batch object rather than
        /// its id.
        /// </summary>
        public void DeleteBatch(BackPostBatch item)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.DeleteBatch(item, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Asks the remote service to update the start work time of the batch with backPostId. The
        /// loop exits at the break once the call returns.
        /// </summary>
        public void UpdateBatchStartWorkTime(long backPostId)
        {
            int attempts = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mms = GetMainModuleService(_connection);
                    mms.UpdateBatchStartWorkTime(backPostId, _connection.SecurityToken, _connection.UserName);
                }
                catch (Exception ex)
                {
                    attempts++;
                    if (attempts > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    {
                        throw new Exception(ex.Message, ex);
                    }
                    else
                    {
                        continue;
                    }
                }
                // Reached only when the update returns without throwing.
                break;
            }
        }
        #endregion
    }
}
