/*
 * Forwards closeout, Torren, refund, legal lookup, document image, FTP subscription, service
 * request, credit card and order operations to an order service obtained from the IoC container.
 * Every method follows the same three steps: resolve IOrderService keyed by the ConnectionKey of
 * the instance's _connection field, call InitConnection with that same _connection, then call the
 * method of the same name with the arguments unchanged and return its result. No state is kept
 * between calls other than _connection, which has to be set before any method runs because its
 * ConnectionKey is read first. Nothing here checks arguments or catches exceptions, so validation
 * and failures come from the resolved service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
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
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.IoC;
using Order =  Landmark.Domain.MainModule.Entities.Order;
using Document = Landmark.Domain.MainModule.Entities.Document;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer
        : ILandmarkPresentationServices,
            IMainApplicationService, IBookTypeManagementService,
            IInitLandmarkConnection, IDocumentTypeManagementService, IAbbreviationApplicationService,
            IQueryManagementservice, IFeeManagementService, IRoleManagementService,
            ISearchService, IOrderService, IRightsManagementService, IExportService, IGlobalService,
            IWorkerService, IAuditApplicationService, IBelmeTroService, IRedactionService, IDocumentInfoService,
            IAlphaIndexService, IBackPostManagementService, IAssessorService, ISchedulerService
    {
        #region Closeout Mgmt
        /// <summary>
        /// The filter goes to the service as it is, so the sum depends entirely on how the service
        /// applies the filter's criteria.
        /// </summary>
        public decimal GetCloseoutSum(CloseoutFilter filter)
        {
            // The service is resolved on every call and never cached, so each call uses whatever
            // registration the container holds for this connection key at that moment.
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            // This must run before the forwarded call, or the resolved service would do its work
            // without being handed this instance's connection.
            service.InitConnection(_connection);
            // The decimal is passed back exactly as the service returns it, with no rounding or
            // conversion here.
            return service.GetCloseoutSum(filter);
        }

        /// <summary>
        /// Takes no user argument, so the service decides which user is current, after
        /// InitConnection has given it the connection.
        /// </summary>
        public List<long> GetRecentSuspendedOrderIdsForCurrentUser()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetRecentSuspendedOrderIdsForCurrentUser();
        }

        /// <summary>
        /// Returns whatever the service produces for the id, null included, because no not-found
        /// check is made here.
        /// </summary>
        public Closeout GetFullCloseout(long id)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetFullCloseout(id);
        }

        /// <summary>
        /// The result is the service's Closeout, not the argument, so callers should keep the
        /// returned object rather than assume the one they passed was updated.
        /// </summary>
        public Closeout SaveFullCloseout(Closeout item)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.SaveFullCloseout(item);
        }

        /// <summary>
        /// Uses the same CloseoutFilter type as GetCloseoutSum, but the service returns a long id
        /// here instead of an amount.
        /// </summary>
        public long GetCloseIdForSum(CloseoutFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetCloseIdForSum(filter);
        }
        #endregion

        #region Torren
        /// <summary>
        /// Loads a Torren by id and returns the service's object untouched.
        /// </summary>
        public Torren GetFullTorren(long id)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetFullTorren(id);
        }

        /// <summary>
        /// Hands the Torren to the service and returns the object the service sends back, which
        /// callers should use from then on.
        /// </summary>
        public Torren SaveFullTorren(Torren torren)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.SaveFullTorren(torren);
        }

        #endregion

        #region DocumentImage

        /// <summary>
        /// Nothing is returned, so the outcome shows only through what the service changes or
        /// through an exception it throws, which passes straight through to the caller.
        /// </summary>
        public void SyncReplicatedDocumentImages(Document doc)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SyncReplicatedDocumentImages(doc);
        }

        #endregion

        #region Parcel Jurisdiction

        /// <summary>
        /// The filter is forwarded unchanged, and the list comes back as the service builds it.
        /// </summary>
        public List<ParcelJurisdiction> GetParcelJurisdictions(ParcelJurisdictionFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetParcelJurisdictions(filter);
        }

        /// <summary>
        /// The parcel id string is passed as given, so any trimming or format check is left to the
        /// service.
        /// </summary>
        public List<ParcelTaxDistrict> GetParcelTaxDistricts(string parcelId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetParcelTaxDistricts(parcelId);
        }

        
        #endregion

        #region Refund

        /// <summary>
        /// Takes no arguments, so which refunds count as pending export is decided entirely by the
        /// service.
        /// </summary>
        public List<Refund> GetRefundsPendingExport()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetRefundsPendingExport();
        }

        /// <summary>
        /// Works like GetRefundsPendingExport but asks the service for the refunds still waiting
        /// for a check number.
        /// </summary>
        public List<Refund> GetRefundsPendingCheckNumber()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetRefundsPendingCheckNumber();
        }

        /// <summary>
        /// The RefundSearchFilter is handed over as it is, and the matching refunds come back as
        /// the service's list.
        /// </summary>
        public List<Refund> GetCustomSearchRefunds(RefundSearchFilter searchFilter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetCustomSearchRefunds(searchFilter);
        }

        /// <summary>
        /// Takes no arguments and returns the service's list of approval levels without sorting or
        /// filtering it.
        /// </summary>
        public List<RefundApprovalLevel> GetRefundApprovalLevels()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetRefundApprovalLevels();
        }
        #endregion

        #region Legal
        /// <summary>
        /// Returns the service's boolean for the given lookup id, and no cache or lookup is added
        /// on this side.
        /// </summary>
        public bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.DoesLegalLookupIdHaveLegalsAssociated(documentLegalLookupId);
        }

        /// <summary>
        /// Forwards the legal search filter and returns the matching lookups from the service.
        /// </summary>
        public List<DocumentLegalLookup> GetLegalLookups(DocumentLegalSearchFilter filter)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetLegalLookups(filter);
        }
        #endregion

        /// <summary>
        /// No result is returned, so callers learn of a failure only from an exception thrown by
        /// the service.
        /// </summary>
        public void SendbelmeTroEmails(Order order)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SendbelmeTroEmails(order);
        }

        /// <summary>
        /// skipDBSave is not read here; the service receives the flag together with props and
        /// docImage and decides what it means.
        /// </summary>
        public void SaveImageToFileOrBlobWithoutCommitting(DocumentImageSaveProps props, DocumentImage docImage, bool skipDBSave)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SaveImageToFileOrBlobWithoutCommitting(props, docImage, skipDBSave);
        }

        /// <summary>
        /// One of two ImageExist overloads; this one asks by document id and leaves it to the
        /// service how it looks up the image.
        /// </summary>
        public bool ImageExist(long documentId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.ImageExist(documentId);
        }

        /// <summary>
        /// The second overload passes a DocumentImage object instead of an id, and C# picks between
        /// the two by the argument's type.
        /// </summary>
        public bool ImageExist(DocumentImage docImage)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.ImageExist(docImage);
        }

        /// <summary>
        /// The same parameter object goes in and a SplitJoinDocParams comes back, so callers should
        /// use the returned instance.
        /// </summary>
        public SplitJoinDocParams SplitorJoinDoc(SplitJoinDocParams parms)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.SplitorJoinDoc(parms);
        }

        /// <summary>
        /// The export content list and the agent id are forwarded together, and the long returned
        /// by the service is passed back unchanged.
        /// </summary>
        public long AddExportPaymentOrder(List<ExportContent> exportContent, long agentId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.AddExportPaymentOrder(exportContent, agentId);
        }


        /// <summary>
        /// All five arguments are forwarded in their declared order, and the files list reaches the
        /// service as given.
        /// </summary>
        public void SaveRedactionRequest(Document doc, string name, string email, string notes, List<RedactionRequestDocumentItem> files)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SaveRedactionRequest(doc, name, email, notes, files);
        }

        /// <summary>
        /// The ids list is passed as it is, and the IEnumerable the service returns is handed back
        /// without being materialized here.
        /// </summary>
        public IEnumerable<Order> GetOrders(List<long> ids)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetOrders(ids);
        }

        /// <summary>
        /// Scoped by agent id; whether an order counts as overdue or deferred is decided by the
        /// service.
        /// </summary>
        public IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetOverDueDeferredOrdersForAgent(agentId);
        }

        /// <summary>
        /// Works like GetOverDueDeferredOrdersForAgent but asks the service for suspended orders of
        /// the same agent.
        /// </summary>
        public IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetSuspendedOrdersForAgent(agentId);
        }

        /// <summary>
        /// No result is returned, and the service is handed both the document ids and the target
        /// order id in one call.
        /// </summary>
        public void MoveDocumentsToOrder(List<long> documentIds, long orderId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.MoveDocumentsToOrder(documentIds, orderId);
        }

        /// <summary>
        /// Returns the service's DocumentLegalLookup rather than the argument.
        /// </summary>
        public DocumentLegalLookup SaveLegalLookup(DocumentLegalLookup legal)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.SaveLegalLookup(legal);
        }

        /// <summary>
        /// Takes no arguments and returns the service's boolean unchanged.
        /// </summary>
        public bool CheckToProcessAccountingLinks()
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.CheckToProcessAccountingLinks();
        }

        /// <summary>
        /// The cfn string goes to the service as is, and whatever long it returns is passed back,
        /// including for unknown values.
        /// </summary>
        public long GetDocumentIdByCFN(string cfn)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetDocumentIdByCFN(cfn);
        }

        /// <summary>
        /// Takes a Queue entry and a reject comment, both forwarded unchanged, and returns nothing.
        /// </summary>
        public void CompleteFTPSubscrition(Queue queue, string rejectComment)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.CompleteFTPSubscrition(queue, rejectComment);
        }

        public List<Queue> GetFTPSubscriptions(long agentId, DateTime @from, DateTime to)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetFTPSubscriptions(agentId, from, to);
        }

        /// <summary>
        /// Returns a single Queue for the agent and order pair, exactly as the service produces it.
        /// </summary>
        public Queue GetFTPSubscriptionByOrderId(long agentId, long orderId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetFTPSubscriptionByOrderId(agentId, orderId);
        }

        /// <summary>
        /// All seven values, the raw file bytes and the extension included, are passed through in
        /// order without inspection.
        /// </summary>
        public void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SaveFTPSubscription(agentId, name, email, type, dataimages, file, extension);
        }

        /// <summary>
        /// Mirrors CompleteFTPSubscrition in its arguments but calls the service's service-request
        /// completion instead.
        /// </summary>
        public void CompleteServiceRequest(Queue queue, string rejectComment)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.CompleteServiceRequest(queue, rejectComment);
        }

        public List<Queue> GetServiceRequests(long agentId, DateTime @from, DateTime to)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetServiceRequests(agentId, from, to);
        }

        /// <summary>
        /// Unlike GetFTPSubscriptionByOrderId, this returns a list of Queue entries for the agent
        /// and order pair.
        /// </summary>
        public List<Queue> GetServiceRequestByOrderId(long agentId, long orderId)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetServiceRequestByOrderId(agentId, orderId);
        }

        /// <summary>
        /// Files and extensions come in as two separate lists and are forwarded as two lists, so
        /// any pairing of file to extension is left to the service.
        /// </summary>
        public void SaveServiceRequest(long agentId, string name, string email, List<byte[]> files, List<string> extensions)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.SaveServiceRequest(agentId, name, email, files, extensions);
        }

       
        /// <summary>
        /// Returns the order the service gives back after its postage update, not the argument.
        /// </summary>
        public Order UpdateWebPostageFee(Order order)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.UpdateWebPostageFee(order);
        }
        /// <summary>
        /// Int64 and long are the same type, so the service's value is returned without conversion.
        /// </summary>
        public Int64 GetQueueOwnerID(long orderId){
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetQueueOwnerID(orderId);
        }

        /// <summary>
        /// All eight arguments, including the floating flag and the endorsement code, are forwarded
        /// in their declared order.
        /// </summary>
        public EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type, Receipt receipt, ReceiptPayment payment, bool floating, string floatingStampendorsementCode)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.GetClerkStamp(order, doc, docimg, type, receipt, payment, floating, floatingStampendorsementCode);
        }
        /// <summary>
        /// Loads an order by id and returns the service's object without further loading here.
        /// </summary>
        public Order ByIdWithDocsAndbelmeTroParticipants(long id)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            return service.ByIdWithDocsAndbelmeTroParticipants(id);
        }
        /// <summary>
        /// The order id and location string go to the service unchanged, and nothing is returned.
        /// </summary>
        public void UpdateLocations(long orderId,string location)
        {
            var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
            service.UpdateLocations(orderId,location);
        }
        /// <summary>
        /// Returns the service's string; the return URL, cancel URL, amount, email and order id are
        /// all passed through unchanged.
        /// </summary>
        public string GetCreditCardPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid){
         var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
        return service.GetCreditCardPaymentURL(returnUrl, cancelUrl, amount,email, orderid);
        }
/// <summary>
/// The ReceiptPostParams object is forwarded, and the instance the service returns is handed back.
/// </summary>
public ReceiptPostParams ProcessCreditCardStage(ReceiptPostParams entity)
		{
			var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
			return service.ProcessCreditCardStage(entity);
		}
/// <summary>
/// Takes no arguments, so any default values on the new order come from the service.
/// </summary>
public Order GetNewOrder()
		{
			var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
			return service.GetNewOrder();
		}
/// <summary>
/// The transaction flag is not read here and goes to the service together with the order id.
/// </summary>
public Order GetOrder(Int64 orderId, Boolean transaction)
		{
			var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
			return service.GetOrder(orderId, transaction);
		}
/// <summary>
/// Callers should keep the returned order, since this returns the service's result and not the
/// argument.
/// </summary>
public Order SaveOrder(Order order)
		{
			var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
			return service.SaveOrder(order);
		}
/// <summary>
/// Follows the same pattern as SaveOrder but calls PostOrder on the service.
/// </summary>
public Order PostOrder(Order order)
		{
			var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
			return service.PostOrder(order);
		}
/// <summary>
/// Returns the service's DocumentType for the id, with no check here that one was found.
/// </summary>
public DocumentType GetDocumentTypeByID(Int64 id){
	var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
		return service.GetDocumentTypeByID(id);
	}
/// <summary>
/// Returns the service's field list for the document type id as it is.
/// </summary>
public List<DocumentTypeField> GetDocumentTypeFields(Int64 documentTypeId){
	var service = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            service.InitConnection(_connection);
		return service.GetDocumentTypeFields(documentTypeId);
	}
}
}
