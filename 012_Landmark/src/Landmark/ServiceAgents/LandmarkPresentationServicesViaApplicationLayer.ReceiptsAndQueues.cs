/*
 * Exposes order, document, receipt, closeout, stamping and queue operations by forwarding each
 * call to an IOrderService. Every method follows the same three steps: it resolves an
 * IOrderService from the IoC container using the connection key of the _connection field, calls
 * InitConnection with that same connection, and then calls the service method of the same name
 * with the arguments unchanged. Apart from _connection, which every method reads, no state is kept
 * between calls. Return values and any exceptions from the service go straight back to the caller,
 * because nothing here catches, wraps or checks them.
 */
using System;
using System.Collections.Generic;

using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Application.MainModule.OrderManagementService;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices, IMainApplicationService
    {
        #region ILandmarkPresentationServices Members

        #region OrderService
        /// <summary>
        /// Passes the ACH request through unchanged and returns the service's response as it is. A
        /// null request is not checked here, so it reaches the service.
        /// </summary>
        public ACHResponse ProcessACHRequest(ACHRequest achRequest)
        {
            // The registration key is read from _connection each time the method is called. Which
            // IOrderService the container returns therefore depends on the key that connection
            // holds at that moment.
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            // InitConnection is called before the business method, so the resolved service gets
            // this class's connection before it does any work. Every method in this file keeps
            // this resolve, init, call order.
            orderService.InitConnection(_connection);

            // The service's response is returned directly. This layer does no mapping or null
            // handling.
            return orderService.ProcessACHRequest(achRequest);
        }


        /// <summary>
        /// Sends a single document to the service and returns nothing. Any outcome stays with the
        /// service or shows up as an exception.
        /// </summary>
        public void ProcessDocQFromIndexService(Document doc)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);

            orderService.ProcessDocQFromIndexService(doc);
        }

        /// <summary>
        /// The docs sequence is passed on as given and is never enumerated here. A lazy sequence is
        /// therefore first evaluated by the service.
        /// </summary>
        public void ProcessDocsForQ(IEnumerable<Document> docs)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);

            orderService.ProcessDocsForQ(docs);
        }

        /// <summary>
        /// Returns the service's list object itself. Nothing in this method copies, sorts or
        /// filters it.
        /// </summary>
        public List<RecentOrder> GetRecentOrders()
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetRecentOrders();
        }


        /// <summary>
        /// Only the Id goes to the service. No lookup or range check is made on it first, so zero
        /// or negative values reach the service as well.
        /// </summary>
        public void CaseOpened(long Id)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.CaseOpened(Id);
        }

        /// <summary>
        /// The document and the jagged array of image bytes are passed as two separate arguments.
        /// The Document returned is whatever the service returns, and this code does not compare it
        /// with doc.
        /// </summary>
        public Document SaveDocumentImage(Document doc, byte[][] bas)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.SaveDocumentImage(doc, bas);
        }

        /// <summary>
        /// All seven arguments, including the floating flag and any null receipt or payment, are
        /// passed in their declared order. How they combine into a stamp is decided entirely by the
        /// service.
        /// </summary>
        public EndorsementStamp GetClerkStamp(Order order, Document doc, DocumentImage docimg, EndorsementStampType type,
            Receipt receipt, ReceiptPayment payment, bool floating)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetClerkStamp(order, doc, docimg, type, receipt, payment, floating);
        }

        /// <summary>
        /// Needs only the order. GetClerkStamp above also passes a document, an image, a stamp
        /// type, a receipt and a payment.
        /// </summary>
        public EndorsementStamp GetMailBackStamp(Order order)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetMailBackStamp(order);
        }
        /// <summary>
        /// Lookup by Id. If the service returns null for an unknown Id, that null reaches the
        /// caller unchanged.
        /// </summary>
        public Document GetDocumentById(long Id)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetDocumentById(Id);
        }

        /// <summary>
        /// Takes one doc link and returns one.
        /// </summary>
        public IndexDocLinkField ValidateDocLink(IndexDocLinkField docLink)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.ValidateDocLink(docLink);
        }

        /// <summary>
        /// ValidateDocLinks takes the same single IndexDocLinkField as ValidateDocLink but returns
        /// a list. The two are separate service calls and neither calls the other.
        /// </summary>
        public List<IndexDocLinkField> ValidateDocLinks(IndexDocLinkField docLink)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.ValidateDocLinks(docLink);
        }

        /// <summary>
        /// The return type is a nullable DateTime, so a null result from the service reaches the
        /// caller as null, not as a default date.
        /// </summary>
        public DateTime? GetBelmeTroSubmitDate(long id)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetBelmeTroSubmitDate(id);
        }

        /// <summary>
        /// The startsWith prefix is forwarded as given. An empty or null prefix is not screened
        /// before the service sees it.
        /// </summary>
        public IEnumerable<string> GetDocLinkReference(string startsWith)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetDocLinkReference(startsWith);
        }

        #endregion

        #region Accounting

        /// <summary>
        /// Returns the ReceiptPostParams produced by the service. This layer does not write results
        /// back into the entity passed in.
        /// </summary>
        public ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.AddDeferredFeesToOrder(entity);
        }

        /// <summary>
        /// This overload takes an Order entity. The overload below takes an order id and a
        /// transaction flag instead.
        /// </summary>
        public Receipt GetReceiptForOrder(Order order)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetReceiptForOrder(order);
        }

        /// <summary>
        /// Both the numeric order id and the transaction flag go straight to the matching service
        /// overload.
        /// </summary>
        public Receipt GetReceiptForOrder(long order, bool transaction)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetReceiptForOrder(order, transaction);
        }

        /// <summary>
        /// The Receipt that comes back is the service's result, which is not necessarily the
        /// instance that was passed in.
        /// </summary>
        public Receipt SaveReceipt(Receipt receipt)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.SaveReceipt(receipt);
        }

        /// <summary>
        /// Handles a single closeout id.
        /// </summary>
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetReceiptPaymentsByCloseID(closeoutID);
        }
        /// <summary>
        /// The plural form sends the whole sequence of closeout ids in one service call, rather
        /// than calling GetReceiptPaymentsByCloseID once per id. An empty sequence is forwarded as
        /// it is.
        /// </summary>
        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseIDs(IEnumerable<long> closeoutIDs)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetReceiptPaymentsByCloseIDs(closeoutIDs);
        }

        /// <summary>
        /// Returns a concrete List, while GetCloseoutsForDay below returns an IEnumerable. Both
        /// come from the service unchanged.
        /// </summary>
        public List<Closeout> GetDaysNotClosedOutCheck(long userID)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetDaysNotClosedOutCheck(userID);
        }

        /// <summary>
        /// The DateTime is forwarded exactly as received, time part included. Any trimming to a
        /// calendar day is left to the service.
        /// </summary>
        public IEnumerable<Closeout> GetCloseoutsForDay(DateTime date)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetCloseoutsForDay(date);
        }

        /// <summary>
        /// Returns a plain long from the service. This layer adds no special value for a cashier
        /// and date that have no closeout.
        /// </summary>
        public long GetCloseOutId(long cashierId, DateTime date)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.GetCloseOutId(cashierId, date);
        }

        /// <summary>
        /// Passes only the closeout. The variant below also lets the caller pass the payments
        /// explicitly.
        /// </summary>
        public void SetSystemPaymentsForCloseout(Closeout closeout)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.SetSystemPaymentsForCloseout(closeout);
        }

        /// <summary>
        /// Same target as the previous method, but the caller-supplied payments sequence is
        /// forwarded alongside the closeout in a single call.
        /// </summary>
        public void SetSystemPaymentsForCloseoutWithPayments(Closeout closeout, IEnumerable<ReceiptPayment> payments)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.SetSystemPaymentsForCloseoutWithPayments(closeout, payments);
        }

        /// <summary>
        /// Returns nothing, so callers cannot read back any ids or state the service assigns during
        /// the save.
        /// </summary>
        public void SaveCloseout(Closeout closeout)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.SaveCloseout(closeout);
        }

        /// <summary>
        /// The reconciled and isSupervisor flags are passed through independently. Any rule linking
        /// the two is applied only by the service.
        /// </summary>
        public void SetCloseoutReconciled(Closeout closeout, bool reconciled, bool isSupervisor)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.SetCloseoutReconciled(closeout, reconciled, isSupervisor);
        }

        /// <summary>
        /// Separate from AddDeferredFeesToOrder above. Each forwards its ReceiptPostParams to its
        /// own service method, and neither calls the other here.
        /// </summary>
        public ReceiptPostParams SaveOrderReceipt(ReceiptPostParams entity)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            return orderService.SaveOrderReceipt(entity);
        }

        /// <summary>
        /// This method and the next one differ only by the extra "Sub" in the service method they
        /// call. Each sends the same kind of entity to a different service call.
        /// </summary>
        public void CheckToUpdateWebUserSubscriptionMonths(ReceiptPostParams entity)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.CheckToUpdateWebUserSubscriptionMonths(entity);
        }

        /// <summary>
        /// Calls CheckToUpdateWebUserSubSubscriptionMonths. This is not the method above, even
        /// though the names are almost the same.
        /// </summary>
        public void CheckToUpdateWebUserSubSubscriptionMonths(ReceiptPostParams entity)
        {
            IOrderService orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(_connection.ConnectionKey);
            orderService.InitConnection(_connection);
            orderService.CheckToUpdateWebUserSubSubscriptionMonths(entity);
        }

        #endregion

        #region EndorseQueue

        /// <summary>
        /// imageSequence is passed as a raw int. No bounds check against the document's images is
        /// made here.
        /// </summary>
        public Document StampDocumentImage(Order order, Document doc, int imageSequence)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.StampDocumentImage(order, doc, imageSequence);
        }

        /// <summary>
        /// Stamps the whole order in one service call instead of looping over StampDocumentImage
        /// here. The Order returned comes from the service.
        /// </summary>
        public Order StampAllDocumentImages(Order order)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.StampAllDocumentImages(order);
        }

        /// <summary>
        /// Takes the same order, document and imageSequence triple as StampDocumentImage, so
        /// callers can target the same image to remove its stamp.
        /// </summary>
        public Document RemoveStamp(Order order, Document doc, int imageSequence)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.RemoveStamp(order, doc, imageSequence);
        }

        /// <summary>
        /// StampDocumentImagesAsNecessary and StampAndSaveDocumentImagesAsNecessary below are
        /// distinct service calls. This layer never chains one into the other.
        /// </summary>
        public Order StampDocumentImagesAsNecessary(Order order)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.StampDocumentImagesAsNecessary(order);
        }

        /// <summary>
        /// Uses the same order-in, order-out shape as the previous method, but forwards to the
        /// service method whose name includes the save.
        /// </summary>
        public Order StampAndSaveDocumentImagesAsNecessary(Order order)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.StampAndSaveDocumentImagesAsNecessary(order);
        }

        /// <summary>
        /// Releases a lock on an order. Nothing here checks that the order was locked beforehand.
        /// </summary>
        public void UnLockOrder(Order order)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.UnLockOrder(order);
        }

        /// <summary>
        /// Has no filter argument. The agent-specific variant below adds an agentId.
        /// </summary>
        public Order GetNextOrderInQueue()
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextOrderInQueue();
        }
        
        /// <summary>
        /// agentId is forwarded as a long without validation. The service picks the order.
        /// </summary>
        public Order GetNextOrderInQueueByAgent(long agentId)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextOrderInQueueByAgent(agentId);
        }

        /// <summary>
        /// Has no arguments and returns nothing. Which cache is cleared and how widely is decided
        /// by the service behind the resolved instance.
        /// </summary>
        public void ClearOrderCache()
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.ClearOrderCache();
        }

        #endregion

        #region ProcessQueue

        /// <summary>
        /// All four filters, including the belmeTroOnly flag and nullable strings, are forwarded in
        /// order. An empty documentLocation or bookNumber is not treated specially here.
        /// </summary>
        public Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextDocumentInQueue(queueType, documentLocation, belmeTroOnly, bookNumber);
        }

        /// <summary>
        /// Finds a queue entry by queue type and the cfn string. The cfn string is passed without
        /// trimming or format checks.
        /// </summary>
        public Queue GetDocumentInQueueByCFN(int queueType, string cfn)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetDocumentInQueueByCFN(queueType, cfn);
        }

        /// <summary>
        /// Uses the same queueType convention as the other queue lookups, with a numeric index-user
        /// id as the key.
        /// </summary>
        public Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetDocumentInQueueByIndexUser(queueType, indexUser);
        }

        /// <summary>
        /// Looks up the entry by its own queue Id, with no queue type needed.
        /// </summary>
        public Queue GetDocumentByQueueId(long Id)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetDocumentByQueueId(Id);
        }

        /// <summary>
        /// Three GetNextProcessOrder variants follow. They share the int type argument and differ
        /// only in whether an agent id or an agent filter type is added.
        /// </summary>
        public Queue GetNextProcessOrder(int type)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextProcessOrder(type);
        }

        /// <summary>
        /// Adds the agentId filter to the plain GetNextProcessOrder call.
        /// </summary>
        public Queue GetNextProcessOrderByAgent(int type, long agentId)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextProcessOrderByAgent(type, agentId);
        }

        /// <summary>
        /// agentFilterType is an int passed straight through. This layer gives it no meaning.
        /// </summary>
        public Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetNextProcessOrderByGovtFilter(type, agentFilterType);
        }

        /// <summary>
        /// Takes no user argument, so which user's queues are unlocked is left to the service and
        /// the connection it was given.
        /// </summary>
        public void UnLockAllQueuesForUser()
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.UnLockAllQueuesForUser();
        }

        /// <summary>
        /// LockQueue and UnLockQueue are independent calls. Nothing in this layer pairs them or
        /// enforces their order.
        /// </summary>
        public void UnLockQueue(Queue queue)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.UnLockQueue(queue);
        }

        /// <summary>
        /// Locks the given queue entry through the service and returns nothing.
        /// </summary>
        public void LockQueue(Queue queue)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.LockQueue(queue);
        }

        /// <summary>
        /// Hands the queue entry to the service for processing and returns nothing. Failures can
        /// only show up as exceptions.
        /// </summary>
        public void ProcessQueue(Queue queue)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            orderService.ProcessQueue(queue);
        }

        /// <summary>
        /// Covers both voiding and unvoiding in one call. The service decides which applies from
        /// the document it receives.
        /// </summary>
        public Document ProcessVoidedOrUnVoidedDocument(Document doc)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.ProcessVoidedOrUnVoidedDocument(doc);
        }

        #endregion

        #region scrubbing support

        /// <summary>
        /// Returns the field names the service reports for the document. The sequence is passed
        /// back without being enumerated.
        /// </summary>
        public IEnumerable<string> GetIndexFields(Document doc)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetIndexFields(doc);
        }


        /// <summary>
        /// Works like GetIndexFields but forwards to the service's verify-field list for the same
        /// document.
        /// </summary>
        public IEnumerable<string> GetVerifyFields(Document doc)
        {
            var orderService = IoCFactory.Instance.CurrentContainer.Resolve<IOrderService>(this._connection.ConnectionKey);
            orderService.InitConnection(this._connection);
            return orderService.GetVerifyFields(doc);
        }

        #endregion //end - scrubbing support

        #endregion

    }
}
