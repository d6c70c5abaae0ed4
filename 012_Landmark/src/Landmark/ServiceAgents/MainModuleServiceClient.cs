/*
 * Exposes the remote main-module service as a WCF client proxy. Every method passes its arguments,
 * unchanged and in the same order, to the matching operation on the ClientBase channel and returns
 * whatever comes back. The operations cover receipts and payment closeouts, document stamping,
 * order and document work queues with their locks, web-user orders and accounts, and document
 * image retrieval. Each operation ends with a security token and a user name that this class never
 * inspects, so any check on them happens at the service. The compiler warning about undocumented
 * public members is switched off for the class and restored after it.
 */
#pragma warning disable 1591

namespace Landmark.ServiceAgents {
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Landmark.ServiceAgents.IMainModuleService>, Landmark.ServiceAgents.IMainModuleService {
        
        /// <summary>
        /// Returns the channel's task without awaiting it, so no synchronization context is
        /// captured here and a fault or timeout surfaces only when the caller awaits. The receipt
        /// is serialized into the request. Anything the service changes on it is therefore seen
        /// only in the Receipt the task yields, never in the object passed in.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> SaveReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt receipt, string securityToken, string userName) {
            return base.Channel.SaveReceiptAsync(receipt, securityToken, userName);
        }
        
        /// <summary>
        /// Blocks the calling thread for the whole round trip, up to the binding's send timeout, so
        /// calling it from a UI thread stalls that thread. The list is built from each reply and
        /// nothing is cached here, so two calls with the same closeoutID give two separate lists.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID, string securityToken, string userName) {
            return base.Channel.GetReceiptPaymentsByCloseID(closeoutID, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of the blocking lookup above, sent over the same channel. A communication
        /// failure in either one faults that shared channel, and this client object is then
        /// unusable for both.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetReceiptPaymentsByCloseIDAsync(long closeoutID, string securityToken, string userName) {
            return base.Channel.GetReceiptPaymentsByCloseIDAsync(closeoutID, securityToken, userName);
        }
        
        /// <summary>
        /// The ID list is sent exactly as given. Nothing here removes duplicates, rejects a null
        /// list or skips an empty one, so how those cases come out is decided entirely by the
        /// service. A long list also grows the request, which is bounded by the binding's message
        /// size limits, not by this method.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetReceiptPaymentsByCloseIDs(System.Collections.Generic.List<long> closeoutIDs, string securityToken, string userName) {
            return base.Channel.GetReceiptPaymentsByCloseIDs(closeoutIDs, securityToken, userName);
        }
        
        /// <summary>
        /// Same list goes out unchanged. An exception thrown while sending or a fault from the
        /// service surfaces through the returned task rather than at this call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetReceiptPaymentsByCloseIDsAsync(System.Collections.Generic.List<long> closeoutIDs, string securityToken, string userName) {
            return base.Channel.GetReceiptPaymentsByCloseIDsAsync(closeoutIDs, securityToken, userName);
        }
        
        /// <summary>
        /// Sends only the userID besides the credentials. The returned Closeout list is used as it
        /// arrives, with no filtering or sorting added on this side.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetDaysNotClosedOutCheck(long userID, string securityToken, string userName) {
            return base.Channel.GetDaysNotClosedOutCheck(userID, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetDaysNotClosedOutCheckAsync(long userID, string securityToken, string userName) {
            return base.Channel.GetDaysNotClosedOutCheckAsync(userID, securityToken, userName);
        }
        
        /// <summary>
        /// The DateTime is serialized together with its Kind, so whether a local or a UTC value is
        /// sent is the caller's choice. Nothing here normalizes it or strips the time part before
        /// it reaches the service.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetCloseoutsForDay(System.DateTime date, string securityToken, string userName) {
            return base.Channel.GetCloseoutsForDay(date, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetCloseoutsForDayAsync(System.DateTime date, string securityToken, string userName) {
            return base.Channel.GetCloseoutsForDayAsync(date, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a plain long, which cannot be null, so every successful call yields a number.
        /// Whatever value the service uses to mean no closeout is passed straight through, with no
        /// translation or exception added here.
        /// </summary>
        public long GetCloseOutId(long cashierId, System.DateTime date, string securityToken, string userName) {
            return base.Channel.GetCloseOutId(cashierId, date, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<long> GetCloseOutIdAsync(long cashierId, System.DateTime date, string securityToken, string userName) {
            return base.Channel.GetCloseOutIdAsync(cashierId, date, securityToken, userName);
        }
        
        /// <summary>
        /// Returns nothing. Because the closeout travels as a serialized copy, any change the
        /// service makes to it never reaches the caller's instance; the closeout has to be fetched
        /// again to see updated values.
        /// </summary>
        public void SetSystemPaymentsForCloseout(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName) {
            base.Channel.SetSystemPaymentsForCloseout(closeout, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SetSystemPaymentsForCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName) {
            return base.Channel.SetSystemPaymentsForCloseoutAsync(closeout, securityToken, userName);
        }
        
        /// <summary>
        /// The closeout and the payment list go in one request, so they reach the service in a
        /// single operation rather than two calls. The payment list is neither filtered nor checked
        /// for null or emptiness here.
        /// </summary>
        public void SetSystemPaymentsForCloseoutWithPayments(Landmark.Domain.MainModule.Entities.Closeout closeout, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> payments, string securityToken, string userName) {
            base.Channel.SetSystemPaymentsForCloseoutWithPayments(closeout, payments, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SetSystemPaymentsForCloseoutWithPaymentsAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> payments, string securityToken, string userName) {
            return base.Channel.SetSystemPaymentsForCloseoutWithPaymentsAsync(closeout, payments, securityToken, userName);
        }
        
        /// <summary>
        /// Like the other void operations, a failure can only show up as an exception from the
        /// channel, since there is no return value to signal it.
        /// </summary>
        public void SaveCloseout(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName) {
            base.Channel.SaveCloseout(closeout, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName) {
            return base.Channel.SaveCloseoutAsync(closeout, securityToken, userName);
        }
        
        /// <summary>
        /// Both flags are forwarded untouched. In particular, isSupervisor is a caller-supplied
        /// value, and this method adds no check of its own on it before it reaches the service.
        /// </summary>
        public void SetCloseoutReconciled(Landmark.Domain.MainModule.Entities.Closeout closeout, bool reconciled, bool isSupervisor, string securityToken, string userName) {
            base.Channel.SetCloseoutReconciled(closeout, reconciled, isSupervisor, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SetCloseoutReconciledAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, bool reconciled, bool isSupervisor, string securityToken, string userName) {
            return base.Channel.SetCloseoutReconciledAsync(closeout, reconciled, isSupervisor, securityToken, userName);
        }
        
        /// <summary>
        /// The returned ReceiptPostParams is deserialized from the reply and is a different object
        /// from the entity passed in. Callers must continue with the returned instance to see what
        /// the service set.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ReceiptPostParams SaveOrderReceipt(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.SaveOrderReceipt(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPostParams> SaveOrderReceiptAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.SaveOrderReceiptAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same ReceiptPostParams type that SaveOrderReceipt returns, so that result can
        /// be passed straight in. It returns nothing, so the caller gets no sign here of whether
        /// any update was made.
        /// </summary>
        public void CheckToUpdateWebUserSubscriptionMonths(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            base.Channel.CheckToUpdateWebUserSubscriptionMonths(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task CheckToUpdateWebUserSubscriptionMonthsAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.CheckToUpdateWebUserSubscriptionMonthsAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Same call shape as the method above but bound to a separate contract operation. The two
        /// differ only in which operation the channel invokes.
        /// </summary>
        public void CheckToUpdateWebUserSubSubscriptionMonths(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            base.Channel.CheckToUpdateWebUserSubSubscriptionMonths(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task CheckToUpdateWebUserSubSubscriptionMonthsAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.CheckToUpdateWebUserSubSubscriptionMonthsAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the whole order and document plus the imageSequence index. The Document comes back
        /// as a new deserialized object, so the caller's doc stays as it was and should be replaced
        /// by the result.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document StampDocumentImage(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName) {
            return base.Channel.StampDocumentImage(order, doc, imageSequence, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> StampDocumentImageAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName) {
            return base.Channel.StampDocumentImageAsync(order, doc, imageSequence, securityToken, userName);
        }
        
        /// <summary>
        /// Works on the order as a whole and returns an Order rather than a Document. As with the
        /// single-image call, the caller's order is not updated in place; the returned one carries
        /// the service's changes.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order StampAllDocumentImages(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampAllDocumentImages(order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampAllDocumentImagesAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampAllDocumentImagesAsync(order, securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as StampDocumentImage (order, doc, imageSequence in, Document out) but sent
        /// to a different operation. Passing the same imageSequence as an earlier stamp call
        /// targets the same image index.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document RemoveStamp(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName) {
            return base.Channel.RemoveStamp(order, doc, imageSequence, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> RemoveStampAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName) {
            return base.Channel.RemoveStampAsync(order, doc, imageSequence, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same arguments and returns the same type as the StampAndSave variant below.
        /// Choosing between the two only picks which service operation runs; nothing here decides
        /// that for the caller.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order StampDocumentImagesAsNecessary(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampDocumentImagesAsNecessary(order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampDocumentImagesAsNecessaryAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampDocumentImagesAsNecessaryAsync(order, securityToken, userName);
        }
        
        /// <summary>
        /// The returned Order is the one to keep using, for the same serialization reason as the
        /// other stamping calls.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order StampAndSaveDocumentImagesAsNecessary(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampAndSaveDocumentImagesAsNecessary(order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampAndSaveDocumentImagesAsNecessaryAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.StampAndSaveDocumentImagesAsNecessaryAsync(order, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the order and returns nothing. Any lock state the caller holds locally on that
        /// Order object is left untouched by this call.
        /// </summary>
        public void UnLockOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            base.Channel.UnLockOrder(order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task UnLockOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName) {
            return base.Channel.UnLockOrderAsync(order, securityToken, userName);
        }
        
        /// <summary>
        /// Takes no selector beyond the credentials, so which order counts as next is decided
        /// entirely by the service. Nothing here substitutes a default if the reply carries no
        /// order.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetNextOrderInQueue(string securityToken, string userName) {
            return base.Channel.GetNextOrderInQueue(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNextOrderInQueueAsync(string securityToken, string userName) {
            return base.Channel.GetNextOrderInQueueAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Adds only an agentId to the plain next-order request. The agentId is sent as a raw long
        /// with no range or existence check.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetNextOrderInQueueByAgent(long agentId, string securityToken, string userName) {
            return base.Channel.GetNextOrderInQueueByAgent(agentId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNextOrderInQueueByAgentAsync(long agentId, string securityToken, string userName) {
            return base.Channel.GetNextOrderInQueueByAgentAsync(agentId, securityToken, userName);
        }
        
        /// <summary>
        /// Acts on a cache held by the service, since this client keeps none of its own. It takes
        /// only the credentials.
        /// </summary>
        public void ClearOrderCache(string securityToken, string userName) {
            base.Channel.ClearOrderCache(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ClearOrderCacheAsync(string securityToken, string userName) {
            return base.Channel.ClearOrderCacheAsync(securityToken, userName);
        }
        
        /// <summary>
        /// queueType is sent as a raw int rather than an enum, so this class gives no check that
        /// the value is one the service knows. documentLocation, belmeTroOnly and bookNumber pass
        /// through unchanged, null strings included.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber, string securityToken, string userName) {
            return base.Channel.GetNextDocumentInQueue(queueType, documentLocation, belmeTroOnly, bookNumber, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextDocumentInQueueAsync(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber, string securityToken, string userName) {
            return base.Channel.GetNextDocumentInQueueAsync(queueType, documentLocation, belmeTroOnly, bookNumber, securityToken, userName);
        }
        
        /// <summary>
        /// Looks up a specific entry by the cfn string instead of taking the next one. The string
        /// is not trimmed or validated before it is sent.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetDocumentInQueueByCFN(int queueType, string cfn, string securityToken, string userName) {
            return base.Channel.GetDocumentInQueueByCFN(queueType, cfn, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentInQueueByCFNAsync(int queueType, string cfn, string securityToken, string userName) {
            return base.Channel.GetDocumentInQueueByCFNAsync(queueType, cfn, securityToken, userName);
        }
        
        /// <summary>
        /// Selects by the indexUser ID within the given queueType. Both are forwarded as raw
        /// numbers.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser, string securityToken, string userName) {
            return base.Channel.GetDocumentInQueueByIndexUser(queueType, indexUser, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentInQueueByIndexUserAsync(int queueType, long indexUser, string securityToken, string userName) {
            return base.Channel.GetDocumentInQueueByIndexUserAsync(queueType, indexUser, securityToken, userName);
        }
        
        /// <summary>
        /// The only queue lookup here that needs no queueType, because the entry's Id is sent
        /// directly.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetDocumentByQueueId(long Id, string securityToken, string userName) {
            return base.Channel.GetDocumentByQueueId(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentByQueueIdAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetDocumentByQueueIdAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a Queue entity, like the document lookups, not an Order. The int type is
        /// forwarded as given.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrder(int type, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrder(type, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderAsync(int type, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrderAsync(type, securityToken, userName);
        }
        
        /// <summary>
        /// Combines the type with an agentId. Both pass through unchecked, and the Queue result
        /// comes from the reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrderByAgent(int type, long agentId, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrderByAgent(type, agentId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderByAgentAsync(int type, long agentId, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrderByAgentAsync(type, agentId, securityToken, userName);
        }
        
        /// <summary>
        /// agentFilterType is another raw int whose accepted values are defined by the service, not
        /// by this class.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrderByGovtFilter(type, agentFilterType, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderByGovtFilterAsync(int type, int agentFilterType, string securityToken, string userName) {
            return base.Channel.GetNextProcessOrderByGovtFilterAsync(type, agentFilterType, securityToken, userName);
        }
        
        /// <summary>
        /// Carries no queue argument. The only thing identifying whose locks are released is the
        /// credentials pair sent with it.
        /// </summary>
        public void UnLockAllQueuesForUser(string securityToken, string userName) {
            base.Channel.UnLockAllQueuesForUser(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task UnLockAllQueuesForUserAsync(string securityToken, string userName) {
            return base.Channel.UnLockAllQueuesForUserAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Nothing in this class pairs a LockQueue call with a later UnLockQueue call. A caller
        /// that needs the release on every path, including exceptions, has to arrange it, for
        /// example from a finally block.
        /// </summary>
        public void UnLockQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            base.Channel.UnLockQueue(queue, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task UnLockQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            return base.Channel.UnLockQueueAsync(queue, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the Queue entity as a serialized copy and returns nothing, so the caller's Queue
        /// object does not reflect any lock state the service records.
        /// </summary>
        public void LockQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            base.Channel.LockQueue(queue, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task LockQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            return base.Channel.LockQueueAsync(queue, securityToken, userName);
        }
        
        /// <summary>
        /// Returns nothing, so the outcome of processing is visible only through a later lookup or
        /// through an exception from the channel.
        /// </summary>
        public void ProcessQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            base.Channel.ProcessQueue(queue, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ProcessQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            return base.Channel.ProcessQueueAsync(queue, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a Document built from the reply rather than changing doc in place. Callers
        /// should switch to the returned instance.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document ProcessVoidedOrUnVoidedDocument(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.ProcessVoidedOrUnVoidedDocument(doc, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> ProcessVoidedOrUnVoidedDocumentAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.ProcessVoidedOrUnVoidedDocumentAsync(doc, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a list of strings chosen by the service for this document. An empty list is
        /// passed back as it arrives, with no special case added here.
        /// </summary>
        public System.Collections.Generic.List<string> GetIndexFields(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.GetIndexFields(doc, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetIndexFieldsAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.GetIndexFieldsAsync(doc, securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as GetIndexFields but bound to a separate operation, so the two lists can
        /// differ for the same document.
        /// </summary>
        public System.Collections.Generic.List<string> GetVerifyFields(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.GetVerifyFields(doc, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetVerifyFieldsAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.GetVerifyFieldsAsync(doc, securityToken, userName);
        }
        
        /// <summary>
        /// The save properties and the image travel in one request. Because the image data sits
        /// inside the message, its size is bounded by the binding's maximum message settings rather
        /// than by this code.
        /// </summary>
        public void SaveImage(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps documentSaveProps, Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName) {
            base.Channel.SaveImage(documentSaveProps, docImage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveImageAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps documentSaveProps, Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName) {
            return base.Channel.SaveImageAsync(documentSaveProps, docImage, securityToken, userName);
        }
        
        /// <summary>
        /// Sends every image in the list in a single message, so a large batch can exceed the
        /// binding's limits where single SaveImage calls would not. Splitting the list is left to
        /// the caller.
        /// </summary>
        public void BatchSaveImage(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> docImages, string securityToken, string userName) {
            base.Channel.BatchSaveImage(props, docImages, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task BatchSaveImageAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> docImages, string securityToken, string userName) {
            return base.Channel.BatchSaveImageAsync(props, docImages, securityToken, userName);
        }
        
        /// <summary>
        /// The whole image comes back as one byte array in a single reply, so memory use and reply
        /// size grow with the image.
        /// </summary>
        public byte[] GetImage(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName) {
            return base.Channel.GetImage(docImage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName) {
            return base.Channel.GetImageAsync(docImage, securityToken, userName);
        }
        
        /// <summary>
        /// Differs from GetImage only by the suppressErrorImage flag, which is forwarded as given.
        /// How the flag changes the bytes returned is decided by the service.
        /// </summary>
        public byte[] GetImageBytes(Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool suppressErrorImage, string securityToken, string userName) {
            return base.Channel.GetImageBytes(docImage, suppressErrorImage, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageBytesAsync(Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool suppressErrorImage, string securityToken, string userName) {
            return base.Channel.GetImageBytesAsync(docImage, suppressErrorImage, securityToken, userName);
        }
        
        /// <summary>
        /// The saved Document comes back as a new object built from the reply. The caller's doc
        /// does not change, so the returned instance should replace it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document SaveDocument(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.SaveDocument(doc, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> SaveDocumentAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName) {
            return base.Channel.SaveDocumentAsync(doc, securityToken, userName);
        }
        
        /// <summary>
        /// Returns nothing and works on a serialized copy of the queue. Afterwards the caller's
        /// Queue object shows none of the service's changes.
        /// </summary>
        public void SaveProcessUnlock(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            base.Channel.SaveProcessUnlock(queue, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveProcessUnlockAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            return base.Channel.SaveProcessUnlockAsync(queue, securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as SaveProcessUnlock but calls a separate operation. The two are not
        /// interchangeable from this side, even though their arguments match.
        /// </summary>
        public void SaveUnlock(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            base.Channel.SaveUnlock(queue, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveUnlockAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName) {
            return base.Channel.SaveUnlockAsync(queue, securityToken, userName);
        }
        
        /// <summary>
        /// startDate and endDate are sent as given, with their Kind. There is no check here that
        /// start precedes end, and whether the range is inclusive is decided by the service.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetAgentBelmetroOrders(long agentId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName) {
            return base.Channel.GetAgentBelmetroOrders(agentId, startDate, endDate, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetAgentBelmetroOrdersAsync(long agentId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName) {
            return base.Channel.GetAgentBelmetroOrdersAsync(agentId, startDate, endDate, securityToken, userName);
        }
        
        /// <summary>
        /// Same range handling as the agent lookup, keyed by webUserId instead of agentId.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetWebUserOrders(long webUserId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName) {
            return base.Channel.GetWebUserOrders(webUserId, startDate, endDate, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetWebUserOrdersAsync(long webUserId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName) {
            return base.Channel.GetWebUserOrdersAsync(webUserId, startDate, endDate, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a single Order for the web user. No default object is created here if the reply
        /// carries none.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetWebUserCartOrder(long webUserId, string securityToken, string userName) {
            return base.Channel.GetWebUserCartOrder(webUserId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserCartOrderAsync(long webUserId, string securityToken, string userName) {
            return base.Channel.GetWebUserCartOrderAsync(webUserId, securityToken, userName);
        }
        
        /// <summary>
        /// months is a raw int with no range check on this side, so zero or negative values reach
        /// the service unchanged.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetWebUserMonthlyOrder(long webUserId, int months, string securityToken, string userName) {
            return base.Channel.GetWebUserMonthlyOrder(webUserId, months, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserMonthlyOrderAsync(long webUserId, int months, string securityToken, string userName) {
            return base.Channel.GetWebUserMonthlyOrderAsync(webUserId, months, securityToken, userName);
        }
        
        /// <summary>
        /// Same arguments as GetWebUserMonthlyOrder but bound to a different operation. Passing a
        /// webUserId to the wrong one of the two is not caught here.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetWebSubUserMonthlyOrder(long webUserId, int months, string securityToken, string userName) {
            return base.Channel.GetWebSubUserMonthlyOrder(webUserId, months, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebSubUserMonthlyOrderAsync(long webUserId, int months, string securityToken, string userName) {
            return base.Channel.GetWebSubUserMonthlyOrderAsync(webUserId, months, securityToken, userName);
        }
        
        /// <summary>
        /// The deposit stays a decimal end to end, because the data contract serializer writes it
        /// as xs:decimal rather than as a binary float. No sign or range check is made on it here.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit, string securityToken, string userName) {
            return base.Channel.GetWebUserEscrowDepositOrder(webUserId, deposit, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserEscrowDepositOrderAsync(long webUserId, decimal deposit, string securityToken, string userName) {
            return base.Channel.GetWebUserEscrowDepositOrderAsync(webUserId, deposit, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the WebUser list for masterId exactly as the reply provides it.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser> GetSubAccounts(long masterId, string securityToken, string userName) {
            return base.Channel.GetSubAccounts(masterId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser>> GetSubAccountsAsync(long masterId, string securityToken, string userName) {
            return base.Channel.GetSubAccountsAsync(masterId, securityToken, userName);
        }
        
        /// <summary>
        /// The search text is forwarded without trimming, escaping or a length limit, so an empty
        /// or null string reaches the service as is.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser> GetBySearchText(string text, string securityToken, string userName) {
            return base.Channel.GetBySearchText(text, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser>> GetBySearchTextAsync(string text, string securityToken, string userName) {
            return base.Channel.GetBySearchTextAsync(text, securityToken, userName);
        }
        
        /// <summary>
        /// Takes one web user ID and returns a list of IDs. Duplicates and order in that list are
        /// whatever the reply contains.
        /// </summary>
        public System.Collections.Generic.List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount, string securityToken, string userName) {
            return base.Channel.GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetWebAccountUsersIdsAsync(long webUserIdOfAnyMemberInTheAccount, string securityToken, string userName) {
            return base.Channel.GetWebAccountUsersIdsAsync(webUserIdOfAnyMemberInTheAccount, securityToken, userName);
        }
        
        /// <summary>
        /// Combines the account lookup with a date range and a documentSearchId. All four values
        /// are forwarded positionally with no local check.
        /// </summary>
        public System.Collections.Generic.List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, System.DateTime startDate, System.DateTime endDate, long documentSearchId, string securityToken, string userName) {
            return base.Channel.GetPurchasedDocumentSearchIdForAccount(webUserIdOfAnyMemberInTheAccount, startDate, endDate, documentSearchId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetPurchasedDocumentSearchIdForAccountAsync(long webUserIdOfAnyMemberInTheAccount, System.DateTime startDate, System.DateTime endDate, long documentSearchId, string securityToken, string userName) {
            return base.Channel.GetPurchasedDocumentSearchIdForAccountAsync(webUserIdOfAnyMemberInTheAccount, startDate, endDate, documentSearchId, securityToken, userName);
        }
        
        /// <summary>
        /// All twelve content arguments are positional and several share a type. userId and
        /// webuserId are both long, and TiffMaxSize, TiffScaleBy and noWaterMark are all strings,
        /// so swapping two of them compiles cleanly and only misbehaves at the service. Every page
        /// returns as a byte array in one reply.
        /// </summary>
        public System.Collections.Generic.List<byte[]> GetPagesAsPNG(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, Landmark.Domain.MainModule.Entities.Business.Imaging.PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName) {
            return base.Channel.GetPagesAsPNG(doc, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet, securityToken, userName);
        }
        
        /// <summary>
        /// Same fourteen arguments in the same order as GetPagesAsPNG. The task completes only
        /// after the reply containing all requested pages has been received.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetPagesAsPNGAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, Landmark.Domain.MainModule.Entities.Business.Imaging.PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName) {
            return base.Channel.GetPagesAsPNGAsync(doc, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet, securityToken, userName);
        }
        
        /// <summary>
        /// A narrower request than GetPagesAsPNG, with no dpi, TIFF sizing, print flag or image
        /// settings. The parameter named docuemntImageTypeAsInt is forwarded in the same position
        /// as the image type there.
        /// </summary>
        public System.Collections.Generic.List<byte[]> GetDocumentImagePages(Landmark.Domain.MainModule.Entities.Document doc, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName) {
            return base.Channel.GetDocumentImagePages(doc, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetDocumentImagePagesAsync(Landmark.Domain.MainModule.Entities.Document doc, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName) {
            return base.Channel.GetDocumentImagePagesAsync(doc, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }
        
        /// <summary>
        /// Sends both an imageSequence and a pageSet list and returns one byte array. How the
        /// service uses the two together is not decided here; both are simply forwarded.
        /// </summary>
        public byte[] GetSingleDocumentImagePage(Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName) {
            return base.Channel.GetSingleDocumentImagePage(doc, imageSequence, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet, securityToken, userName);
        }
    }
}
#pragma warning restore 1591
