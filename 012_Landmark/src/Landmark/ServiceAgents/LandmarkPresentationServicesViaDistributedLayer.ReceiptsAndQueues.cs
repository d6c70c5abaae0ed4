/*
 * Forwards receipt, closeout, web-user subscription, image-stamping, order, queue and
 * document-image requests from this client-side partial class to a remote main-module WCF service.
 * Each method gets the service from the shared _connection through GetMainModuleService and adds
 * that connection's SecurityToken and UserName to the call. Methods that return a value hand back
 * whatever the service returns, so a null result reaches the caller unchanged. Most methods share
 * one retry loop: every exception is counted and the whole call is repeated until a fourth failure
 * or a login-failure message ends it with a new Exception that keeps the original message and
 * wraps the original. SaveOrderReceipt makes a single attempt, and IEnumerable parameters are
 * copied with ToList inside the try before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using System.ServiceModel;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer :   ILandmarkPresentationServices,
                                                                     IMainApplicationService,
                                                                     IBookTypeManagementService,
                                                                     IInitLandmarkConnection,
                                                                     IDocumentTypeManagementService,
                                                                     IAbbreviationApplicationService,
                                                                     IQueryManagementservice,
                                                                     IFeeManagementService,
                                                                     IRoleManagementService,
                                                                     ISearchService,
                                                                     IOrderService,
                                                                     IRightsManagementService,
                                                                     IExportService,
                                                                     IGlobalService,
                                                                     IWorkerService,
                                                                     IAuditApplicationService,
                                                                     IBelmeTroService,
                                                                     IRedactionService,
                                                                     IDocumentInfoService,
                                                                     IAlphaIndexService,
                                                                     IBackPostManagementService,
                                                                     IAssessorService,
                                                                     ISchedulerService
    {
 
        #region Receipt
        // Fetches the receipt for the given order from the main-module service and passes
        // transaction through untouched. A null reply is returned as null rather than treated as
        // an error, so callers must check for it.
        public Receipt GetReceiptForOrder(long order, bool transaction)
        {
            // Counts failed attempts for this call only. It starts at zero on every invocation, so
            // failures in one call never reduce the retries left for a later one.
            int retryCount = 0;
            // The loop ends only by returning a result or by throwing from the catch block. There
            // is no wait between attempts, so a retry starts as soon as the previous attempt
            // fails.
            while (true)
            {
                try
                {
                    // The service is fetched again on each pass, so a retry uses whatever
                    // GetMainModuleService gives for the current _connection and does not keep the
                    // instance from the failed attempt.
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    // SecurityToken and UserName are read from _connection on every attempt, so a
                    // change made to the connection between attempts is picked up by the next
                    // retry.
                    Receipt receipt = wcfService.GetReceiptForOrder1(order, transaction, _connection.SecurityToken, _connection.UserName);
                    if (receipt == null)
                        return null;

                    return receipt;
                }
                catch (Exception ex)
                {
                    // Any exception type lands here, including one thrown by GetMainModuleService
                    // itself, and each one uses up one attempt.
                    retryCount++;
                    // Four attempts are allowed in all. After three failures retryCount is 3 and
                    // the loop runs again, and a fourth failure makes it 4, which exceeds 3 and
                    // throws. A message starting with the login-failure text throws on the first
                    // failure without using the remaining attempts. The thrown exception is a
                    // plain Exception with the original as InnerException, so callers looking for
                    // a specific type must inspect InnerException.
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends the receipt to the service and returns the object from the service's reply, not
        // the argument. A null reply comes back as null.
        public Receipt SaveReceipt(Receipt receipt)
        {
            // This method has the same per-call budget as GetReceiptForOrder: four attempts, or
            // one when the login-failure message appears.
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Receipt resp = wcfService.SaveReceipt(receipt, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Returns the payments the service lists for a single closeout id. The service's List is
        // returned typed as IEnumerable, so callers get that list object itself.
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    List<ReceiptPayment> receiptPayments = wcfService.GetReceiptPaymentsByCloseID(closeoutID, _connection.SecurityToken, _connection.UserName);
                    // A null list is passed on as null and is not turned into an empty sequence,
                    // so callers that enumerate the result must check for null first.
                    if (receiptPayments == null)
                        return null;

                    return receiptPayments;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Batch form of GetReceiptPaymentsByCloseID that sends several closeout ids in one request
        // and returns the combined payment list from the service, or null.
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseIDs(IEnumerable<long> closeoutIDs)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    // ToList runs inside the try. A null closeoutIDs therefore throws
                    // ArgumentNullException on every pass, uses up all four attempts, and only
                    // then surfaces wrapped in a new Exception. A lazily built sequence is also
                    // enumerated again on each attempt.
                    List<ReceiptPayment> receiptPayments = wcfService.GetReceiptPaymentsByCloseIDs(closeoutIDs.ToList(), _connection.SecurityToken, _connection.UserName);
                    if (receiptPayments == null)
                        return null;

                    return receiptPayments;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Returns the Closeout list the service gives for this user id. The result is typed as
        // List, not IEnumerable, and may be null.
        public List<Closeout> GetDaysNotClosedOutCheck(long userID)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    // The local is named receipt, but it holds the Closeout list returned by the
                    // service.
                    List<Closeout> receipt = wcfService.GetDaysNotClosedOutCheck(userID, _connection.SecurityToken, _connection.UserName);
                    if (receipt == null)
                        return null;

                    return receipt;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Forwards the DateTime exactly as given, including its time-of-day part and Kind. The
        // closeout list or null comes back unchanged.
        public IEnumerable<Closeout> GetCloseoutsForDay(DateTime date)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    List<Closeout> closeouts = wcfService.GetCloseoutsForDay(date, _connection.SecurityToken, _connection.UserName);
                    if (closeouts == null)
                        return null;

                    return closeouts;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Returns the closeout id the service reports for the cashier and date. Because the result
        // is a long and can never be null, there is no null check and the value is returned
        // directly.
        public long GetCloseOutId(long cashierId, DateTime date)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    long resp = wcfService.GetCloseOutId(cashierId, date, _connection.SecurityToken, _connection.UserName);
                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Void wrapper that returns once the service call completes without throwing. It reports
        // failure only by throwing, after the fourth failed attempt or at the login-failure
        // message.
        public void SetSystemPaymentsForCloseout(Closeout closeout)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.SetSystemPaymentsForCloseout(closeout, _connection.SecurityToken, _connection.UserName);
                    // This explicit return is what ends the loop for a void call. Without it, the
                    // while would repeat the call that just succeeded.
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Variant of SetSystemPaymentsForCloseout that also sends a payment collection along with
        // the closeout.
        public void SetSystemPaymentsForCloseoutWithPayments(Closeout closeout, IEnumerable<ReceiptPayment> payments)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    // payments is copied with ToList on every attempt. A null payments throws
                    // inside the try and is retried like a service failure until the fourth
                    // attempt.
                    wcfService.SetSystemPaymentsForCloseoutWithPayments(closeout, payments.ToList(), _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Hands the closeout to the service's SaveCloseout. This wrapper returns nothing and
        // copies no values back into the closeout argument.
        public void SaveCloseout(Closeout closeout)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.SaveCloseout(closeout, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Passes both flags to the service unchanged. This wrapper does not check reconciled or
        // isSupervisor itself.
        public void SetCloseoutReconciled(Closeout closeout, bool reconciled, bool isSupervisor)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.SetCloseoutReconciled(closeout, reconciled, isSupervisor, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Unlike the other wrappers here, this one has no retry loop. The first failure of any
        // kind, including the login-failure message, is rethrown at once, and the service's
        // ReceiptPostParams reply or null is returned on success.
        public ReceiptPostParams SaveOrderReceipt(ReceiptPostParams entity)
        {
            try
            {
                IMainModuleService wcfService = GetMainModuleService(_connection);
                ReceiptPostParams resp = wcfService.SaveOrderReceipt(entity, _connection.SecurityToken, _connection.UserName);
                if (resp == null)
                    return null;

                return resp;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the same message and the original as
                // InnerException, which matches what the retrying wrappers throw once they give
                // up.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        #region WebUser
        // Forwards the receipt-posting parameters to the service's subscription-month check. It
        // returns nothing and retries on failure like the other void wrappers.
        public void CheckToUpdateWebUserSubscriptionMonths(ReceiptPostParams entity)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.CheckToUpdateWebUserSubscriptionMonths(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Same shape as CheckToUpdateWebUserSubscriptionMonths, but it calls the service's
        // sub-subscription operation with the same ReceiptPostParams.
        public void CheckToUpdateWebUserSubSubscriptionMonths(ReceiptPostParams entity)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.CheckToUpdateWebUserSubSubscriptionMonths(entity, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion

        #region Order Document Images Stamps
        // Sends the order, the document and the image sequence number to the service and returns
        // the Document it replies with. imageSequence is passed through without any range check
        // here.
        public Document StampDocumentImage(Order order, Document doc, int imageSequence)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Document resp = wcfService.StampDocumentImage(order, doc, imageSequence, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Order-level counterpart of StampDocumentImage. It sends the whole order and returns the
        // service's Order, or null if the service returns null.
        public Order StampAllDocumentImages(Order order)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Order resp = wcfService.StampAllDocumentImages(order, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Takes the same arguments as StampDocumentImage and returns the Document from the
        // service's RemoveStamp call, or null.
        public Document RemoveStamp(Order order, Document doc, int imageSequence)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Document resp = wcfService.RemoveStamp(order, doc, imageSequence, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends the order to the service's StampDocumentImagesAsNecessary and returns the Order it
        // replies with. The choice of which images to stamp is made by the service from the order
        // sent.
        public Order StampDocumentImagesAsNecessary(Order order)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Order resp = wcfService.StampDocumentImagesAsNecessary(order, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Same signature as StampDocumentImagesAsNecessary, but it calls the service's
        // StampAndSaveDocumentImagesAsNecessary operation and returns that reply.
        public Order StampAndSaveDocumentImagesAsNecessary(Order order)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Order resp = wcfService.StampAndSaveDocumentImagesAsNecessary(order, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion

        #region Orders

        // Sends the order to the service's UnLockOrder. If an attempt fails, the retry sends the
        // same order object again.
        public void UnLockOrder(Order order)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.UnLockOrder(order, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends only the connection's credentials, so the service decides which order comes back.
        // Null is returned when the service sends none.
        public Order GetNextOrderInQueue()
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Order order = wcfService.GetNextOrderInQueue(_connection.SecurityToken, _connection.UserName);
                    if (order == null)
                        return null;

                    return order;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Agent-specific variant of GetNextOrderInQueue that forwards agentId as a 64-bit value
        // alongside the credentials.
        public Order GetNextOrderInQueueByAgent(Int64 agentId)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Order order = wcfService.GetNextOrderInQueueByAgent(agentId, _connection.SecurityToken, _connection.UserName);
                    if (order == null)
                        return null;

                    return order;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Issues a cache-clear request that carries only the connection's token and user name, and
        // retries it on failure like the other void calls.
        public void ClearOrderCache()
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.ClearOrderCache(_connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion

        #region Queues
        // Forwards all four filters unchanged. Null or empty documentLocation and bookNumber
        // strings are not checked here and go to the service as they are.
        public Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, String bookNumber)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfServiceInstance = GetMainModuleService(_connection);
                    Queue queue = wcfServiceInstance.GetNextDocumentInQueue(queueType, documentLocation, belmeTroOnly, bookNumber, _connection.SecurityToken, _connection.UserName);

                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Looks up a queue entry by queue type and cfn. cfn is sent as given, with no trimming or
        // null check in this wrapper.
        public Queue GetDocumentInQueueByCFN(int queueType, String cfn)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfServiceInstance = GetMainModuleService(_connection);
                    Queue queue = wcfServiceInstance.GetDocumentInQueueByCFN(queueType, cfn, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Returns the service's Queue for the queue type and the index user id, or null when the
        // service returns none.
        public Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser)
        {
            int retryCount = 0;

            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Queue queue = wcfService.GetDocumentInQueueByIndexUser(queueType, indexUser, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Looks up a queue entry by its id alone, without sending any queue type.
        public Queue GetDocumentByQueueId(long Id)
        {
            int retryCount = 0;

            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Queue queue = wcfService.GetDocumentByQueueId(Id, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Forwards the int type unchanged and returns the Queue the service picks, or null.
        public Queue GetNextProcessOrder(int type)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Queue queue = wcfService.GetNextProcessOrder(type, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Adds an agent id to the type argument of GetNextProcessOrder and returns the service's
        // Queue, or null.
        public Queue GetNextProcessOrderByAgent(int type, Int64 agentId)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Queue queue = wcfService.GetNextProcessOrderByAgent(type, agentId, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Passes type and agentFilterType as plain ints, with no range checks in this wrapper.
        public Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Queue queue = wcfService.GetNextProcessOrderByGovtFilter(type, agentFilterType, _connection.SecurityToken, _connection.UserName);
                    if (queue == null)
                        return null;

                    return queue;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends only the credentials, so the service works out which queues are affected from the
        // token and user name.
        public void UnLockAllQueuesForUser()
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.UnLockAllQueuesForUser(_connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Per-queue counterpart of UnLockAllQueuesForUser that sends a single Queue to the
        // service.
        public void UnLockQueue(Queue queue)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.UnLockQueue(queue, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Mirror of UnLockQueue. This wrapper keeps no lock state, so pairing each LockQueue with
        // an UnLockQueue is up to callers.
        public void LockQueue(Queue queue)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.LockQueue(queue, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends the queue to the service's ProcessQueue and returns once the call completes
        // without throwing.
        public void ProcessQueue(Queue queue)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.ProcessQueue(queue, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends the document to the service and returns the Document it replies with, or null.
        public Document ProcessVoidedOrUnVoidedDocument(Document doc)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    Document resp = wcfService.ProcessVoidedOrUnVoidedDocument(doc, _connection.SecurityToken, _connection.UserName);
                    if (resp == null)
                        return null;

                    return resp;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion

        #region Image Methods
        // Returns the field names the service gives for the document, as an IEnumerable over the
        // service's List. A null list is returned as null.
        public IEnumerable<string> GetIndexFields(Document doc)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    List<string> list = wcfService.GetIndexFields(doc, _connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;

                    return list;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Same as GetIndexFields, but it returns the service's verify field list for the document.
        public IEnumerable<string> GetVerifyFields(Document doc)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    List<string> list = wcfService.GetVerifyFields(doc, _connection.SecurityToken, _connection.UserName);
                    if (list == null)
                        return null;

                    return list;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        // Sends the save properties and the image together in one call. Neither argument is
        // checked for null here, and a failed attempt sends both again.
        public void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    wcfService.SaveImage(documentSaveProps, docImage, _connection.SecurityToken, _connection.UserName);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public void SaveImage(DocumentImageSaveProps documentSaveProps, DocumentImage docImage, long childdocID)
        {
            int retryCount = 0;
            while (true)
            {
                try
                {
                    IMainModuleService wcfService = GetMainModuleService(_connection);
                    return;
                }
                catch (Exception ex)
                {
                    retryCount++;
                    if (retryCount > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }


        #endregion
    }
}
