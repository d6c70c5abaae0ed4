/*
 * Forwards order, document, queue, fee and lookup operations from the presentation side to a main
 * module service, passing the shared connection's security token and user name with every call.
 * Each method that reaches the service follows one pattern: inside an endless loop it asks
 * GetMainModuleService for the service using _connection, makes a single call, and returns or ends
 * on the first success. Any exception bumps a per-invocation counter, and the loop runs again
 * until the fourth failure. A message beginning with the invalid WCF login text ends the loop at
 * once. Either way the method then throws a new Exception with the same message and the original
 * as inner exception. Nothing besides _connection is shared between methods or kept between calls.
 */
using Landmark.Application.MainModule;
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using System.Security.AccessControl;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Application.MainModule.FeeManagementService;
using System.Net.NetworkInformation;


namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer : ILandmarkPresentationServices
    {
        /// <summary>
        /// Get On Hold Orders for Agent
        /// </summary>
        /// <param name="agentId">Agent_Id </param>
        /// <returns>List of Suspended Orders</returns>       
        #region "Get Suspended Orders for Agent"
        public IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId)
        {
            // Counts failed attempts for this one invocation only; it restarts at zero on every
            // call, so failures never carry over between calls or between methods.
            int reties = 0;
            // The loop is left only by a return inside the try or by the throw in the catch block;
            // there is no pause between attempts, so all retries run back to back.
            while (true)
            {
                try
                {

                    // The service is requested again on every pass, and the request sits inside
                    // the try, so an exception from GetMainModuleService itself counts as a failed
                    // attempt and is retried like a failed service call.
                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The agent id goes through unchecked; the token and user name read from
                    // _connection identify the caller to the service on every attempt.
                    List<Order> SuspendedOrdersForAgent = mainModuleService.GetSuspendedOrdersForAgent(agentId, this._connection.SecurityToken,this._connection.UserName);
                    // A null list from the service is handed back as null, not as an empty
                    // sequence, so callers must test for null before enumerating the result.
                    if (SuspendedOrdersForAgent == null)
                        return null;
                    else
                        return (IEnumerable<Order>)SuspendedOrdersForAgent;

                }
                catch(Exception ex)
                {
                    // Worked trace: failures one to three leave the counter at 1, 2 and 3 and the
                    // loop runs again; the fourth failure makes it 4, which is greater than 3, so
                    // at most four attempts are made before the exception escapes.
                    reties++;
                    // A login rejection is recognised only when the message starts with this exact
                    // text, and it is rethrown on its first occurrence instead of being retried.
                    // The new Exception copies the message and wraps the original as
                    // InnerException, so a caller that needs the original exception type or stack
                    // must look at the inner exception.
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get Suspended Orders for Agent"

        #region "Move Documents To Order"
        /// <summary>
        /// Will be called when multiple documents are to be moved to a given orderId
        /// </summary>
        /// <param name="documentIds"></param>
        /// <param name="orderId"></param>
        /// 
        public void MoveDocumentsToOrder(List<long> documentIds, long orderId)
        {
            // One four-attempt budget covers the whole move of all the ids together, not each
            // document separately.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // ToList builds a new list from documentIds on every pass; a null documentIds
                    // makes ToList throw ArgumentNullException inside the try, which is retried
                    // like a service error and then surfaces wrapped, while an empty list is
                    // forwarded as it is.
                    mainModuleService.MoveDocumentsToOrder(documentIds.ToList(), orderId, this._connection.SecurityToken,this._connection.UserName);
                    // Returns only when the service call completes without throwing; after a
                    // failure the next pass resends the identical ids and order id.
                    return;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Move Documents To Order"

        #region "Save Legal Lookup"
        /// <summary>
        /// Sends a legal lookup to be saved and returns the object the service gives back, not the
        /// argument that was passed in.
        /// </summary>
        public DocumentLegalLookup SaveLegalLookup(DocumentLegalLookup legal)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The same legal instance is sent on every attempt; only the result of the
                    // successful attempt is kept.
                    DocumentLegalLookup SaveLegalLookup = mainModuleService.SaveLegalLookup(legal, this._connection.SecurityToken,this._connection.UserName);
                    // A null from the service is returned as null; this method raises nothing of
                    // its own for that case.
                    if (SaveLegalLookup == null)
                        return null;
                    else
                        return SaveLegalLookup;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Save Legal Lookup"



        #region "Process Accounting Links"
        /// <summary>
        /// Processes the links(records) in linkedaccountingjournalentry table
        /// </summary>
        /// <returns>true if all records has rocessed successfully otherwise returns false</returns>
        /// 
        public bool CheckToProcessAccountingLinks()
        {
            // Same retry budget as the other calls here; this method sends no data except the
            // caller's token and user name.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The boolean is the service's own answer and is returned unchanged, whether
                    // true or false.
                    bool result = mainModuleService.CheckToProcessAccountingLinks(this._connection.SecurityToken,this._connection.UserName);
                    return result;

                }
                catch (Exception ex)
                {
                    // Only a thrown exception drives a retry; a false result is returned at once
                    // and never triggers another attempt.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Process Accounting Links"


        #region "GetDocumentIdByCFN"
        /// <summary>
        /// Gets Document Id from Landmark By CFN
        /// </summary>
        /// <param name="cfn"></param>
        public long GetDocumentIdByCFN(string cfn)
        {
            // Counter for this lookup's attempts; a failed CFN lookup that throws is retried up to
            // four times in total.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The long comes straight from the service; this method defines no not-found
                    // value of its own, so whatever the service returns for an unknown CFN reaches
                    // the caller unchanged. A null or empty cfn is forwarded as is.
                    long result = mainModuleService.GetDocumentIdByCFN(cfn, this._connection.SecurityToken,this._connection.UserName);
                    return result;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "GetDocumentIdByCFN"

        #region "FTP Subscription Complete

        /// <summary>
        /// Passes the queue entry and the reject comment through together; this method does not
        /// look at rejectComment, so both values reach the service exactly as given.
        /// </summary>
        public void CompleteFTPSubscrition(Queue queue, string rejectComment)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Queue here is the domain entity from the entity namespaces in use; it is
                    // sent as given, with no null check in this layer.
                    mainModuleService.CompleteFTPSubscrition(queue, rejectComment, this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    // Because the call returns nothing, success shows only as the lack of an
                    // exception within four attempts.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion "FTP Subscription Complete

        #region "Get FTP Subscriptions"
        /// <summary>
        /// Will return the List of FTP Subscriptions
        /// </summary>
        /// <returns>Returns null if there are no subscriptions otherwishe returns the list of FTP subscriptions</returns>
        public List<Queue> GetFTPSubscriptions(long agentId, DateTime from, DateTime to)
        {
            // Attempt counter for the date-window query; it restarts for each call.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // agentId and the from and to bounds are forwarded without checking that from
                    // comes before to, so an empty or reversed window is left to the service.
                    var ftpSubscriptions = mainModuleService.GetFTPSubscriptions(agentId, from, to, this._connection.SecurityToken,this._connection.UserName);
                    // Null from the service is passed on as null; callers have to handle that as
                    // well as a possible empty list.
                    if (ftpSubscriptions == null)
                        return null;
                    else
                        return (List<Queue>)ftpSubscriptions;

                }
                catch (Exception ex)
                {
                    // A timeout or transport error here causes the same query to be sent again
                    // with the same window.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get FTP Subscriptions"

        #region "Get FTP Subscription By OrderId"
        /// <summary>
        /// Get FTP Subscription By OrderId
        /// </summary>
        /// <param name="orderId">orderId </param>
        /// <returns>The FTP Subscription</returns>
        /// 
        public Queue GetFTPSubscriptionByOrderId(long agentId, long orderId)
        {
            // Attempt counter for the single-subscription lookup.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Both agentId and orderId go to the service together; this layer does not
                    // check that the order belongs to the agent.
                    var ftpSubscription = mainModuleService.GetFTPSubscriptionByOrderId(agentId, orderId, this._connection.SecurityToken,this._connection.UserName);
                    // Unlike GetServiceRequestByOrderId, which returns a list, this yields a
                    // single Queue or null.
                    if (ftpSubscription == null)
                        return null;
                    else
                        return (Queue)ftpSubscription;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get FTP Subscription By OrderId"

        #region "Save FTP Subscription"
        /// <summary>
        /// Save the Suscription in Landmark database
        /// </summary>
        /// <param name="file"> The subscription file </param>
        public void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension)
        {
            // Attempt counter for the save; it restarts for each call.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The file array is the same reference on every attempt, and name, email,
                    // type, dataimages and extension go through without validation; a null file is
                    // not rejected here.
                    mainModuleService.SaveFTPSubscription(agentId, name, email, type, dataimages, file, extension, this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    // No cleanup runs between attempts; the next pass repeats the save with
                    // identical arguments.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Save FTP Subscription"

        #region "Service Request Complete

        /// <summary>
        /// Same shape as CompleteFTPSubscrition, but routed to the service-request completion with
        /// the same queue-plus-comment pair.
        /// </summary>
        public void CompleteServiceRequest(Queue queue, string rejectComment)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The queue and the comment are sent unchanged; nothing comes back, so
                    // completion is signalled only by returning normally.
                    mainModuleService.CompleteServiceRequest(queue, rejectComment, this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    // Once the counter passes 3 the wrapped exception reaches the caller, and the
                    // request stays however the service left it.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion "Service Request Complete

        #region "Get Service Requests"
        /// <summary>
        /// Will return the List of Service Requests
        /// </summary>
        /// <returns>Returns null if there are no requests otherwishe returns the list of Service Requests in queue</returns>
        public List<Queue> GetServiceRequests(long agentId, DateTime from, DateTime to)
        {
            // Attempt counter for the service-request date-window query.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Same date-window query as GetFTPSubscriptions, sent to the service-request
                    // operation instead; the bounds are not checked here.
                    var serviceRequests = mainModuleService.GetServiceRequests(agentId, from, to, this._connection.SecurityToken,this._connection.UserName);
                    // Null comes back as null; a non-null result is returned as List<Queue>.
                    if (serviceRequests == null)
                        return null;
                    else
                        return (List<Queue>)serviceRequests;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get Service Requests"

        #region "Get Service Request By OrderId"
        /// <summary>
        /// Get the list of service requests by orderId
        /// </summary>
        /// <param name="orderId">orderId </param>
        /// <returns>The Service Request</returns>
        /// 
        public List<Queue> GetServiceRequestByOrderId(long agentId, long orderId)
        {
            // Attempt counter for the by-order lookup of service requests.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The list type allows several queue entries for one order id, unlike the
                    // single Queue returned by the FTP subscription lookup.
                    var serviceRequest = mainModuleService.GetServiceRequestByOrderId(agentId, orderId, this._connection.SecurityToken,this._connection.UserName);
                    // A null from the service is returned as null, not as an empty list.
                    if (serviceRequest == null)
                        return null;
                    else
                        return (List<Queue>)serviceRequest;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get Service Request By OrderId"

        #region "Save Service Request"
        /// <summary>
        /// Save the Service Request in Landmark database
        /// </summary>
        /// <param name="files"> The request files </param>
        public void SaveServiceRequest(long agentId, string name, string email, List<byte[]> files, List<string> extensions)
        {
            // Attempt counter for saving a service request with its files.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // files and extensions are each copied with ToList on every pass, but the byte
                    // arrays inside are shared, not copied. The counts of the two lists are not
                    // compared, so keeping them aligned is up to the caller. A null for either
                    // list throws ArgumentNullException inside the try, which is retried and then
                    // wrapped.
                    mainModuleService.SaveServiceRequest(agentId, name, email,files.ToList(), extensions.ToList(), this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    // After a failed attempt the whole set of files is sent again on the next
                    // pass.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Save Service Request"

        /// <summary>
        /// Sends the order so its web postage fee can be updated and returns the order object the
        /// service gives back rather than the argument.
        /// </summary>
        public Order UpdateWebPostageFee(Order order)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The caller's order is forwarded as is; only the successful attempt's result
                    // is used.
                    Order Order = mainModuleService.UpdateWebPostageFee(order, this._connection.SecurityToken,this._connection.UserName);
                    if (Order == null)
                        return null;
                    else
                        return (Order)Order;

                }
                catch (Exception ex)
                {
                    // The same order instance is resent on each retry, up to four attempts in all.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public long GetQueueOwnerID(long orderId)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    return 0;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type, Receipt receipt, ReceiptPayment payment, bool floating, string floatingStampendorsementCode)
        {
            int reties = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    return null;
                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        public Order ByIdWithDocsAndbelmeTroParticipants(long id)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    return null;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Asks the service for a new order; no order data comes from the caller.
        /// </summary>
        public Order GetNewOrder()
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The result depends only on the token and user name sent; every call,
                    // including each retry, makes a separate request.
                    Order NewOrder = mainModuleService.GetNewOrder(this._connection.SecurityToken,this._connection.UserName);
                    if (NewOrder == null)
                        return null;
                    else
                        return (Order)NewOrder;

                }
                catch (Exception ex)
                {
                    // The counter limits this request to four attempts.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Loads one order by id and returns the service's order or null.
        /// </summary>
        public Order GetOrder(long orderId, bool transaction)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The transaction flag is forwarded untouched; this layer gives it no meaning
                    // of its own.
                    Order Order = mainModuleService.GetOrder(orderId, transaction, this._connection.SecurityToken,this._connection.UserName);
                    if (Order == null)
                        return null;
                    else
                        return (Order)Order;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Sends an order to be saved and returns the service's order object, not the argument
        /// reference.
        /// </summary>
        public Order SaveOrder(Order order)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only the successful attempt's result is returned; the argument object is
                    // forwarded as given on every attempt.
                    Order Order = mainModuleService.SaveOrder(order, this._connection.SecurityToken,this._connection.UserName);
                    if (Order == null)
                        return null;
                    else
                        return (Order)Order;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Same shape as SaveOrder but calls the posting operation on the service.
        /// </summary>
        public Order PostOrder(Order order)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // On retry the same order object is posted again, so the service call can be
                    // reached up to four times for one post.
                    Order Order = mainModuleService.PostOrder(order, this._connection.SecurityToken,this._connection.UserName);
                    if (Order == null)
                        return null;
                    else
                        return (Order)Order;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Looks up one document type by id; null from the service is returned as null.
        /// </summary>
        public DocumentType GetDocumentTypeByID(long id)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    DocumentType DocTyp = mainModuleService.GetDocumentTypeByID(id, this._connection.SecurityToken,this._connection.UserName);
                    if (DocTyp == null)
                        return null;
                    else
                        return (DocumentType)DocTyp;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Fetches the field definitions for one document type.
        /// </summary>
        public List<DocumentTypeField> GetDocumentTypeFields(long documentTypeId)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only null is returned as null; an empty field list from the service goes
                    // back as an empty list, so callers can tell the two apart.
                    var DocTypFieldsForDocType = mainModuleService.GetDocumentTypeFields(documentTypeId, this._connection.SecurityToken,this._connection.UserName);
                    if (DocTypFieldsForDocType == null)
                        return null;
                    else
                        return (List<DocumentTypeField>)DocTypFieldsForDocType;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        /// <summary>
        /// Forwards an ACH request and returns the service's response object.
        /// </summary>
        public ACHResponse ProcessACHRequest(ACHRequest achRequest)
        {
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The same achRequest object is sent on each attempt, so one request can reach
                    // the service call up to four times if earlier attempts throw.
                    ACHResponse ACHRes = mainModuleService.ProcessACHRequest(achRequest, this._connection.SecurityToken,this._connection.UserName);
                    if (ACHRes == null)
                        return null;
                    else
                        return (ACHResponse)ACHRes;

                }
                catch (Exception ex)
                {
                    // A login rejection ends the attempts at once; any other failure is retried
                    // until the counter passes 3.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }


        #region IMainApplicationService Members

        #region "Process document Q from index service"
        /// <summary>
        /// Will be called from the Indexing service when scanning is done from the indexing service
        /// </summary>
        /// <param name="doc"></param>
        public void ProcessDocQFromIndexService(Document doc)
        {
            // Attempt counter for passing one indexed document on to the service.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The document goes through unchanged; nothing comes back, so failure is seen
                    // only as the wrapped exception.
                    mainModuleService.ProcessDocQFromIndexService(doc, this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Process document Q from index service"

        #region "Process Docs for Q"
        /// <summary>
        /// Processes the unscanned Documents in Documents queue
        /// </summary>
        /// <param name="docs"></param>
        public void ProcessDocsForQ(IEnumerable<Document> docs)
        {
            // Attempt counter for the batch of documents.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // ToList runs on every pass, so a lazy docs sequence is enumerated again on
                    // each attempt; a null docs throws ArgumentNullException inside the try and is
                    // retried before surfacing wrapped.
                    mainModuleService.ProcessDocsForQ(docs.ToList(), this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Process Docs for Q"

        #region Recent Orders

        /// <summary>
        /// Get recent orders settings
        /// </summary>
        /// <returns></returns>
        /// 
        public List<RecentOrder> GetRecentOrders()
        {
            // Attempt counter for fetching the recent-order list.
            int reties = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only the token and user name are sent; the list is the service's, and null
                    // comes back as null.
                    List<RecentOrder> RecentOrder = mainModuleService.GetRecentOrders(this._connection.SecurityToken,this._connection.UserName);
                    if (RecentOrder == null)
                        return null;
                    else
                        return (List<RecentOrder>)RecentOrder;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion
        #region "Case Opened"
        /// <summary>
        /// Will be called when the first document image is added to the document
        /// </summary>
        /// <param name="Id"></param>
        public void CaseOpened(Int64 Id)
        {
            // Attempt counter for this single-id notification.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only the id is sent; the call returns nothing, so a failure after four
                    // attempts is the caller's only signal.
                    mainModuleService.CaseOpened(Id, this._connection.SecurityToken,this._connection.UserName);
                    return;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Case Opened"

        #region "Save document image"
        /// <summary>
        /// Create DocImage
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="bas"></param>
        /// <returns></returns>
        public Document SaveDocumentImage(Document doc, byte[][] bas)
        {
            // Attempt counter for saving a document together with its image bytes.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // ToList copies only the outer level of the jagged array into a List<byte[]>;
                    // each inner byte array is the same reference. A null bas throws inside the
                    // try and is retried like any other failure.
                    Document savedDoc = mainModuleService.SaveDocumentImage(doc, bas.ToList(), this._connection.SecurityToken,this._connection.UserName);
                    // Returns the document object the service hands back, or null, rather than the
                    // argument.
                    if (savedDoc == null)
                        return null;
                    else
                        return (Document)savedDoc;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Save document image"

        public EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type, Receipt receipt, ReceiptPayment payment, bool floating)
        {
            int reties = 0;
            while (true)
            {
                try
                {
                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    return null;
                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        public EndorsementStamp GetMailBackStamp(Order order)
        {
            // Attempt counter for the mail-back stamp lookup.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only the order is sent; the stamp returned is the service's, or null.
                    EndorsementStamp endorStamp = mainModuleService.GetMailBackStamp(order, this._connection.SecurityToken,this._connection.UserName);
                    if (endorStamp == null)
                        return null;
                    else
                        return (EndorsementStamp)endorStamp;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #region "Get Document By Id"
        /// <summary>
        /// Returns a Document by Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Document GetDocumentById(Int64 Id)
        {
            // Attempt counter for the lookup by document id.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The id is forwarded unchecked; an unknown id gives whatever the service
                    // returns, with null passed on as null.
                    Document DocmentById = mainModuleService.GetDocumentById(Id, this._connection.SecurityToken,this._connection.UserName);
                    if (DocmentById == null)
                        return null;
                    else
                        return (Document)DocmentById;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get Document By Id"

        #region "Validate Doc Link"
        /// <summary>
        /// Validates DocLink and returns the link after association is completed.
        /// </summary>
        /// <param name="docLink"></param>
        /// <returns></returns>
        public IndexDocLinkField ValidateDocLink(IndexDocLinkField docLink)
        {
            // Attempt counter for validating a single doc link.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The link the service returns is handed back, not the argument, so callers
                    // should use the returned object.
                    IndexDocLinkField indexDocLink = mainModuleService.ValidateDocLink(docLink, this._connection.SecurityToken,this._connection.UserName);
                    if (indexDocLink == null)
                        return null;
                    else
                        return (IndexDocLinkField)indexDocLink;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Validate Doc Link"

        #region "Validate Doc Links"
        /// <summary>
        /// Validates DocLink Scenarios and returns the links after association is completed.
        /// </summary>
        /// <param name="docLink"></param>
        /// <returns></returns>
        /// 
        public List<IndexDocLinkField> ValidateDocLinks(IndexDocLinkField docLink)
        {
            // Attempt counter for the multi-link validation.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Takes one link but returns a list, so one input can give several links back;
                    // null from the service is returned unchanged.
                    List<IndexDocLinkField> indexDocLink = mainModuleService.ValidateDocLinks(docLink, this._connection.SecurityToken,this._connection.UserName);
                    if (indexDocLink == null)
                        return null;
                    else
                        return (List<IndexDocLinkField>)indexDocLink;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Validate Doc Links"

        #region "Get BelmeTro Submit Date"
        /// <summary>
        /// Gets a SubmitDate for a given E-Record orderId
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DateTime? GetBelmeTroSubmitDate(Int64 id)
        {
            // Attempt counter for the submit-date lookup.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The nullable date is returned directly with no null branch; a missing date
                    // reaches the caller as a DateTime? without a value.
                    DateTime? BelmeTroSubmitDate = mainModuleService.GetBelmeTroSubmitDate(id, this._connection.SecurityToken,this._connection.UserName);
                    return BelmeTroSubmitDate;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get BelmeTro Submit Date"

        #region "Doc Link Reference"
        /// <summary>
        /// Gets all the (Non Cancelled orders) reference numbers for DocLink based on the any given string
        /// </summary>
        /// <param name="startsWith"></param>
        /// <returns></returns>
        /// 
        public IEnumerable<string> GetDocLinkReference(string startsWith)
        {
            // Attempt counter for the reference lookup by prefix.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // startsWith is forwarded as given; a null or empty prefix is not filtered or
                    // rejected in this layer.
                    var DocLikRefForDocType = mainModuleService.GetDocLinkReference(startsWith, this._connection.SecurityToken,this._connection.UserName);
                    // Null from the service is returned as null; otherwise the result is returned
                    // typed as IEnumerable<string>.
                    if (DocLikRefForDocType == null)
                        return null;
                    else
                        return (IEnumerable<string>)DocLikRefForDocType;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion "Doc Link Reference"

        #region "AddDeferredFeesToOrder"
        /// <summary>
        /// Adding deferred fees to order. Used during phone calls made on orders with deferred fees for before posting process.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity)
        {
            // Attempt counter for adding deferred fees.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // The params object is sent as given and the service's ReceiptPostParams is
                    // returned; on retry the same object is sent again.
                    ReceiptPostParams AddDeferFees = mainModuleService.AddDeferredFeesToOrder(entity, this._connection.SecurityToken,this._connection.UserName);
                    if (AddDeferFees == null)
                        return null;
                    else
                        return (ReceiptPostParams)AddDeferFees;

                }
                catch (Exception ex)
                {
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion "AddDeferredFeesToOrder"

        #region "Get Receipt For Order"

        /// <summary>
        /// Get receipt for order
        /// </summary>
        /// <param name="order">Order object</param>
        /// <returns></returns>
        public Receipt GetReceiptForOrder(Order order)
        {
            // Attempt counter for the receipt lookup.
            int reties = 0;
            while (true)
            {
                try
                {

                    IMainModuleService mainModuleService = this.GetMainModuleService(_connection);
                    // Only the order object is sent; the receipt is the service's, and null is
                    // returned as null.
                    Receipt Rcpt = mainModuleService.GetReceiptForOrder(order, this._connection.SecurityToken,this._connection.UserName);
                    if (Rcpt == null)
                        return null;
                    else
                        return (Receipt)Rcpt;

                }
                catch (Exception ex)
                {
                    // Like every other method here, a fourth failure or a login rejection ends the
                    // loop with a new Exception that wraps the original.
                    reties++;
                    if (reties > 3 || ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                        throw new Exception(ex.Message, ex);
                }
            }
        }
        #endregion "Get Receipt For Order"

        #endregion
    }
}
