/*
 * Passes operations on closeouts, refunds, orders, documents, images, legal lookups, FTP
 * subscriptions and service requests to a remote IMainModuleService over the WCF channel that
 * ClientBase provides. Each operation comes as a blocking method and an Async method returning a
 * Task. Both forms hand every argument, including the trailing securityToken and userName, to the
 * channel unchecked and unchanged. Arguments travel as serialized messages and results return as
 * new deserialized objects, so the service's edits reach the caller only through return values.
 * The channel is the one shared state: once it faults, later calls on this client instance fail
 * until the client is replaced.
 */
namespace Landmark.ServiceAgents
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Landmark.Domain.MainModule.Entities;


    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService
    {

        /// <summary>
        /// The channel's Task is returned without being awaited here, so service faults and
        /// timeouts surface when the caller awaits the Task, not when this method returns.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.KioskOrderResult>> GetKioskOrdersAsync(Landmark.Domain.MainModule.Entities.KioskOrderFilter filter, string securityToken, string userName)
        {
            // The filter is sent as given; a null filter is not rejected here, and any check on it
            // is left to the service.
            return base.Channel.GetKioskOrdersAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Blocks the calling thread until the reply arrives or the binding's send timeout elapses;
        /// on timeout a TimeoutException is thrown instead of a sum being returned.
        /// </summary>
        public decimal GetCloseoutSum(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName)
        {
            // base.Channel is ClientBase's typed proxy; calling it on a faulted channel throws
            // CommunicationObjectFaultedException, so one failed earlier call makes this one fail
            // too.
            return base.Channel.GetCloseoutSum(filter, securityToken, userName);
        }

        /// <summary>
        /// Same operation as GetCloseoutSum; this form keeps UI or request threads free while the
        /// service computes the sum.
        /// </summary>
        public System.Threading.Tasks.Task<decimal> GetCloseoutSumAsync(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetCloseoutSumAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Only the token and user name are sent, so the service decides which user counts as
        /// current from those two values, not from any state held in this client.
        /// </summary>
        public System.Collections.Generic.List<long> GetRecentSuspendedOrderIdsForCurrentUser(string securityToken, string userName)
        {
            return base.Channel.GetRecentSuspendedOrderIdsForCurrentUser(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetRecentSuspendedOrderIdsForCurrentUserAsync(string securityToken, string userName)
        {
            return base.Channel.GetRecentSuspendedOrderIdsForCurrentUserAsync(securityToken, userName);
        }

        /// <summary>
        /// Fetches one closeout by id; the Closeout returned is a fresh object on each call, so two
        /// calls for the same id give separate instances that do not share edits.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Closeout GetFullCloseout(long id, string securityToken, string userName)
        {
            return base.Channel.GetFullCloseout(id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> GetFullCloseoutAsync(long id, string securityToken, string userName)
        {
            return base.Channel.GetFullCloseoutAsync(id, securityToken, userName);
        }

        /// <summary>
        /// Sends the whole closeout and returns the service's copy; any values the service sets
        /// while saving appear only in the returned object, not in item.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Closeout SaveFullCloseout(Landmark.Domain.MainModule.Entities.Closeout item, string securityToken, string userName)
        {
            return base.Channel.SaveFullCloseout(item, securityToken, userName);
        }

        /// <summary>
        /// Async form of SaveFullCloseout; the same rule holds: the Task's result, not the item
        /// passed in, carries the saved state.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> SaveFullCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout item, string securityToken, string userName)
        {
            return base.Channel.SaveFullCloseoutAsync(item, securityToken, userName);
        }

        /// <summary>
        /// Returns a long chosen by the service for the filter; the value is passed on unchanged,
        /// and no value is treated here as meaning that nothing matched.
        /// </summary>
        public long GetCloseIdForSum(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetCloseIdForSum(filter, securityToken, userName);
        }

        public System.Threading.Tasks.Task<long> GetCloseIdForSumAsync(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetCloseIdForSumAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Loads a Torren by id in the same way GetFullCloseout loads a closeout, returning a new
        /// deserialized object each time.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Torren GetFullTorren(long id, string securityToken, string userName)
        {
            return base.Channel.GetFullTorren(id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Torren> GetFullTorrenAsync(long id, string securityToken, string userName)
        {
            return base.Channel.GetFullTorrenAsync(id, securityToken, userName);
        }

        /// <summary>
        /// As with SaveFullCloseout, the saved Torren comes back as the result, and the torren
        /// argument is not updated by the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Torren SaveFullTorren(Landmark.Domain.MainModule.Entities.Torren torren, string securityToken, string userName)
        {
            return base.Channel.SaveFullTorren(torren, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Torren> SaveFullTorrenAsync(Landmark.Domain.MainModule.Entities.Torren torren, string securityToken, string userName)
        {
            return base.Channel.SaveFullTorrenAsync(torren, securityToken, userName);
        }

        /// <summary>
        /// Returns nothing, so success is known only because no exception was thrown; changes the
        /// service makes to doc are not seen by the caller.
        /// </summary>
        public void SyncReplicatedDocumentImages(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName)
        {
            base.Channel.SyncReplicatedDocumentImages(doc, securityToken, userName);
        }

        /// <summary>
        /// The returned Task completes when the operation's reply is received; awaiting it is the
        /// only way to learn whether the sync failed.
        /// </summary>
        public System.Threading.Tasks.Task SyncReplicatedDocumentImagesAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName)
        {
            return base.Channel.SyncReplicatedDocumentImagesAsync(doc, securityToken, userName);
        }

        /// <summary>
        /// A null or empty result list is passed on unchanged; nothing here replaces null with an
        /// empty list, so callers that iterate the list need to allow for null.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetParcelJurisdictions(Landmark.Domain.MainModule.Entities.ParcelJurisdictionFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetParcelJurisdictions(filter, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction>> GetParcelJurisdictionsAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdictionFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetParcelJurisdictionsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Takes no filter; the service alone decides which refunds are awaiting export, and each
        /// call fetches a fresh list rather than reusing an earlier result.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetRefundsPendingExport(string securityToken, string userName)
        {
            return base.Channel.GetRefundsPendingExport(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetRefundsPendingExportAsync(string securityToken, string userName)
        {
            return base.Channel.GetRefundsPendingExportAsync(securityToken, userName);
        }

        /// <summary>
        /// Works like GetRefundsPendingExport but for refunds awaiting a check number; the two
        /// lists come from separate calls, so a refund can change state between them.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetRefundsPendingCheckNumber(string securityToken, string userName)
        {
            return base.Channel.GetRefundsPendingCheckNumber(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetRefundsPendingCheckNumberAsync(string securityToken, string userName)
        {
            return base.Channel.GetRefundsPendingCheckNumberAsync(securityToken, userName);
        }

        /// <summary>
        /// The searchFilter is serialized and sent as is; how unset fields on it are read is
        /// decided by the service, not by this client.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetCustomSearchRefunds(Landmark.Domain.MainModule.Entities.RefundSearchFilter searchFilter, string securityToken, string userName)
        {
            return base.Channel.GetCustomSearchRefunds(searchFilter, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetCustomSearchRefundsAsync(Landmark.Domain.MainModule.Entities.RefundSearchFilter searchFilter, string securityToken, string userName)
        {
            return base.Channel.GetCustomSearchRefundsAsync(searchFilter, securityToken, userName);
        }

        /// <summary>
        /// No caching is done here; every call, including repeated ones, makes a new round trip for
        /// the approval levels.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RefundApprovalLevel> GetRefundApprovalLevels(string securityToken, string userName)
        {
            return base.Channel.GetRefundApprovalLevels(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RefundApprovalLevel>> GetRefundApprovalLevelsAsync(string securityToken, string userName)
        {
            return base.Channel.GetRefundApprovalLevelsAsync(securityToken, userName);
        }

        /// <summary>
        /// Returns a boolean for one lookup id; a fault is thrown rather than mapped to false, so
        /// false always comes from a completed reply.
        /// </summary>
        public bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId, string securityToken, string userName)
        {
            return base.Channel.DoesLegalLookupIdHaveLegalsAssociated(documentLegalLookupId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<bool> DoesLegalLookupIdHaveLegalsAssociatedAsync(long documentLegalLookupId, string securityToken, string userName)
        {
            return base.Channel.DoesLegalLookupIdHaveLegalsAssociatedAsync(documentLegalLookupId, securityToken, userName);
        }

        /// <summary>
        /// Returns DocumentLegalLookup items matching the filter; SaveLegalLookup takes one such
        /// item and returns the service's saved copy.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetLegalLookups(Landmark.Domain.MainModule.Entities.DocumentLegalSearchFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetLegalLookups(filter, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup>> GetLegalLookupsAsync(Landmark.Domain.MainModule.Entities.DocumentLegalSearchFilter filter, string securityToken, string userName)
        {
            return base.Channel.GetLegalLookupsAsync(filter, securityToken, userName);
        }

        /// <summary>
        /// Void call: the caller learns only that the service handled the request without a fault,
        /// and the order argument is not updated.
        /// </summary>
        public void SendbelmeTroEmails(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            base.Channel.SendbelmeTroEmails(order, securityToken, userName);
        }

        public System.Threading.Tasks.Task SendbelmeTroEmailsAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.SendbelmeTroEmailsAsync(order, securityToken, userName);
        }

        /// <summary>
        /// skipDBSave is forwarded as given; this method neither reads it nor commits anything
        /// itself, leaving the file-or-blob write and any database save to the service.
        /// </summary>
        public void SaveImageToFileOrBlobWithoutCommitting(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool skipDBSave, string securityToken, string userName)
        {
            base.Channel.SaveImageToFileOrBlobWithoutCommitting(props, docImage, skipDBSave, securityToken, userName);
        }

        public System.Threading.Tasks.Task SaveImageToFileOrBlobWithoutCommittingAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool skipDBSave, string securityToken, string userName)
        {
            return base.Channel.SaveImageToFileOrBlobWithoutCommittingAsync(props, docImage, skipDBSave, securityToken, userName);
        }

        /// <summary>
        /// ImageExist takes a document id, while ImageExist1 takes a DocumentImage object; both get
        /// their bool from the service.
        /// </summary>
        public bool ImageExist(long documentId, string securityToken, string userName)
        {
            return base.Channel.ImageExist(documentId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<bool> ImageExistAsync(long documentId, string securityToken, string userName)
        {
            return base.Channel.ImageExistAsync(documentId, securityToken, userName);
        }

        /// <summary>
        /// The whole DocumentImage is serialized into the request, so a large image object makes a
        /// large message even though only a bool comes back.
        /// </summary>
        public bool ImageExist1(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName)
        {
            return base.Channel.ImageExist1(docImage, securityToken, userName);
        }

        public System.Threading.Tasks.Task<bool> ImageExist1Async(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName)
        {
            return base.Channel.ImageExist1Async(docImage, securityToken, userName);
        }

        /// <summary>
        /// Sends the parameters and receives a SplitJoinDocParams back; the returned object, not
        /// parms, holds whatever the service filled in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SplitJoinDocParams SplitorJoinDoc(Landmark.Domain.MainModule.Entities.SplitJoinDocParams parms, string securityToken, string userName)
        {
            return base.Channel.SplitorJoinDoc(parms, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SplitJoinDocParams> SplitorJoinDocAsync(Landmark.Domain.MainModule.Entities.SplitJoinDocParams parms, string securityToken, string userName)
        {
            return base.Channel.SplitorJoinDocAsync(parms, securityToken, userName);
        }

        /// <summary>
        /// The export content list and the agent id go in one request; the long returned is the
        /// service's value, passed through without interpretation.
        /// </summary>
        public long AddExportPaymentOrder(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportContent> exportContent, long agentId, string securityToken, string userName)
        {
            return base.Channel.AddExportPaymentOrder(exportContent, agentId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<long> AddExportPaymentOrderAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportContent> exportContent, long agentId, string securityToken, string userName)
        {
            return base.Channel.AddExportPaymentOrderAsync(exportContent, agentId, securityToken, userName);
        }

        /// <summary>
        /// Name, email and notes are plain strings sent alongside the document and the files list;
        /// nothing here checks the email or requires files to be non-empty.
        /// </summary>
        public void SaveRedactionRequest(Landmark.Domain.MainModule.Entities.Document doc, string name, string email, string notes, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequestDocumentItem> files, string securityToken, string userName)
        {
            base.Channel.SaveRedactionRequest(doc, name, email, notes, files, securityToken, userName);
        }

        public System.Threading.Tasks.Task SaveRedactionRequestAsync(Landmark.Domain.MainModule.Entities.Document doc, string name, string email, string notes, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequestDocumentItem> files, string securityToken, string userName)
        {
            return base.Channel.SaveRedactionRequestAsync(doc, name, email, notes, files, securityToken, userName);
        }

        /// <summary>
        /// Fetches orders for a list of ids in one round trip, whatever the number of ids; the
        /// order of the results is set by the service.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetOrders(System.Collections.Generic.List<long> ids, string securityToken, string userName)
        {
            return base.Channel.GetOrders(ids, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetOrdersAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName)
        {
            return base.Channel.GetOrdersAsync(ids, securityToken, userName);
        }

        /// <summary>
        /// Takes only the agent id, like GetSuspendedOrdersForAgent; repeated calls return fresh
        /// lists, so results can differ as orders change on the service.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetOverDueDeferredOrdersForAgent(long agentId, string securityToken, string userName)
        {
            return base.Channel.GetOverDueDeferredOrdersForAgent(agentId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetOverDueDeferredOrdersForAgentAsync(long agentId, string securityToken, string userName)
        {
            return base.Channel.GetOverDueDeferredOrdersForAgentAsync(agentId, securityToken, userName);
        }

        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetSuspendedOrdersForAgent(long agentId, string securityToken, string userName)
        {
            return base.Channel.GetSuspendedOrdersForAgent(agentId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetSuspendedOrdersForAgentAsync(long agentId, string securityToken, string userName)
        {
            return base.Channel.GetSuspendedOrdersForAgentAsync(agentId, securityToken, userName);
        }

        /// <summary>
        /// Sends the document ids and the target order id together; because the method is void,
        /// success is known only from the call returning without an exception.
        /// </summary>
        public void MoveDocumentsToOrder(System.Collections.Generic.List<long> documentIds, long orderId, string securityToken, string userName)
        {
            base.Channel.MoveDocumentsToOrder(documentIds, orderId, securityToken, userName);
        }

        public System.Threading.Tasks.Task MoveDocumentsToOrderAsync(System.Collections.Generic.List<long> documentIds, long orderId, string securityToken, string userName)
        {
            return base.Channel.MoveDocumentsToOrderAsync(documentIds, orderId, securityToken, userName);
        }

        /// <summary>
        /// The returned DocumentLegalLookup is the service's saved copy; keep it instead of legal
        /// for later edits.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookup SaveLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup legal, string securityToken, string userName)
        {
            return base.Channel.SaveLegalLookup(legal, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> SaveLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup legal, string securityToken, string userName)
        {
            return base.Channel.SaveLegalLookupAsync(legal, securityToken, userName);
        }

        /// <summary>
        /// Returns a bool decided by the service; this client keeps no flag of its own, so each
        /// call asks the service again.
        /// </summary>
        public bool CheckToProcessAccountingLinks(string securityToken, string userName)
        {
            return base.Channel.CheckToProcessAccountingLinks(securityToken, userName);
        }

        public System.Threading.Tasks.Task<bool> CheckToProcessAccountingLinksAsync(string securityToken, string userName)
        {
            return base.Channel.CheckToProcessAccountingLinksAsync(securityToken, userName);
        }

        /// <summary>
        /// The cfn string is sent unchanged, with no trimming or case change here, so whether it
        /// matches depends entirely on the service's comparison.
        /// </summary>
        public long GetDocumentIdByCFN(string cfn, string securityToken, string userName)
        {
            return base.Channel.GetDocumentIdByCFN(cfn, securityToken, userName);
        }

        public System.Threading.Tasks.Task<long> GetDocumentIdByCFNAsync(string cfn, string securityToken, string userName)
        {
            return base.Channel.GetDocumentIdByCFNAsync(cfn, securityToken, userName);
        }

        /// <summary>
        /// queue and rejectComment are sent together; a null rejectComment is sent as null, and the
        /// service decides what that means.
        /// </summary>
        public void CompleteFTPSubscrition(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName)
        {
            base.Channel.CompleteFTPSubscrition(queue, rejectComment, securityToken, userName);
        }

        public System.Threading.Tasks.Task CompleteFTPSubscritionAsync(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName)
        {
            return base.Channel.CompleteFTPSubscritionAsync(queue, rejectComment, securityToken, userName);
        }

        /// <summary>
        /// from and to are sent as the DateTime values given, and no time-zone conversion happens
        /// here, so callers must pass them in the form the service expects.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetFTPSubscriptions(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName)
        {
            return base.Channel.GetFTPSubscriptions(agentId, from, to, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetFTPSubscriptionsAsync(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName)
        {
            return base.Channel.GetFTPSubscriptionsAsync(agentId, from, to, securityToken, userName);
        }

        /// <summary>
        /// Returns a single Queue for the agent and order, unlike GetServiceRequestByOrderId, which
        /// returns a list for the same pair of ids.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Queue GetFTPSubscriptionByOrderId(long agentId, long orderId, string securityToken, string userName)
        {
            return base.Channel.GetFTPSubscriptionByOrderId(agentId, orderId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetFTPSubscriptionByOrderIdAsync(long agentId, long orderId, string securityToken, string userName)
        {
            return base.Channel.GetFTPSubscriptionByOrderIdAsync(agentId, orderId, securityToken, userName);
        }

        /// <summary>
        /// The file bytes travel inside the one request message, so their size counts against the
        /// binding's message size limits; extension is sent as a separate string.
        /// </summary>
        public void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension, string securityToken, string userName)
        {
            base.Channel.SaveFTPSubscription(agentId, name, email, type, dataimages, file, extension, securityToken, userName);
        }

        public System.Threading.Tasks.Task SaveFTPSubscriptionAsync(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension, string securityToken, string userName)
        {
            return base.Channel.SaveFTPSubscriptionAsync(agentId, name, email, type, dataimages, file, extension, securityToken, userName);
        }

        /// <summary>
        /// Same shape as CompleteFTPSubscrition but calls the service-request operation; the two
        /// are separate contract operations and cannot stand in for each other.
        /// </summary>
        public void CompleteServiceRequest(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName)
        {
            base.Channel.CompleteServiceRequest(queue, rejectComment, securityToken, userName);
        }

        public System.Threading.Tasks.Task CompleteServiceRequestAsync(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName)
        {
            return base.Channel.CompleteServiceRequestAsync(queue, rejectComment, securityToken, userName);
        }

        /// <summary>
        /// A date-range query like GetFTPSubscriptions; both ends of the range are passed as given,
        /// and the service decides whether they are inclusive.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetServiceRequests(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName)
        {
            return base.Channel.GetServiceRequests(agentId, from, to, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetServiceRequestsAsync(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName)
        {
            return base.Channel.GetServiceRequestsAsync(agentId, from, to, securityToken, userName);
        }

        /// <summary>
        /// Returns a list for one agent and order pair, so callers must allow for zero, one or
        /// several entries.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetServiceRequestByOrderId(long agentId, long orderId, string securityToken, string userName)
        {
            return base.Channel.GetServiceRequestByOrderId(agentId, orderId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetServiceRequestByOrderIdAsync(long agentId, long orderId, string securityToken, string userName)
        {
            return base.Channel.GetServiceRequestByOrderIdAsync(agentId, orderId, securityToken, userName);
        }

        /// <summary>
        /// files and extensions are sent as two parallel lists; nothing here checks that their
        /// counts match, and every byte array goes in the same message.
        /// </summary>
        public void SaveServiceRequest(long agentId, string name, string email, System.Collections.Generic.List<byte[]> files, System.Collections.Generic.List<string> extensions, string securityToken, string userName)
        {
            base.Channel.SaveServiceRequest(agentId, name, email, files, extensions, securityToken, userName);
        }

        public System.Threading.Tasks.Task SaveServiceRequestAsync(long agentId, string name, string email, System.Collections.Generic.List<byte[]> files, System.Collections.Generic.List<string> extensions, string securityToken, string userName)
        {
            return base.Channel.SaveServiceRequestAsync(agentId, name, email, files, extensions, securityToken, userName);
        }

        /// <summary>
        /// Returns an Order holding the service's updated postage fee; the order passed in keeps
        /// its old values.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order UpdateWebPostageFee(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.UpdateWebPostageFee(order, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> UpdateWebPostageFeeAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.UpdateWebPostageFeeAsync(order, securityToken, userName);
        }

        /// <summary>
        /// Takes no order data; the service builds the new Order and returns it, so every default
        /// on it comes from the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetNewOrder(string securityToken, string userName)
        {
            return base.Channel.GetNewOrder(securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNewOrderAsync(string securityToken, string userName)
        {
            return base.Channel.GetNewOrderAsync(securityToken, userName);
        }

        /// <summary>
        /// The transaction flag is forwarded as given and has no effect inside this client.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order GetOrder(long orderId, bool transaction, string securityToken, string userName)
        {
            return base.Channel.GetOrder(orderId, transaction, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetOrderAsync(long orderId, bool transaction, string securityToken, string userName)
        {
            return base.Channel.GetOrderAsync(orderId, transaction, securityToken, userName);
        }

        /// <summary>
        /// SaveOrder and PostOrder each send an Order and return the service's copy; they are
        /// separate operations, and after either one callers continue with the returned Order.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Order SaveOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.SaveOrder(order, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> SaveOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.SaveOrderAsync(order, securityToken, userName);
        }

        public Landmark.Domain.MainModule.Entities.Order PostOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.PostOrder(order, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> PostOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.PostOrderAsync(order, securityToken, userName);
        }

        /// <summary>
        /// Looks up a single DocumentType by id; GetDocumentTypeFields returns the fields for the
        /// same id, at the cost of a second round trip.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentType GetDocumentTypeByID(long id, string securityToken, string userName)
        {
            return base.Channel.GetDocumentTypeByID(id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> GetDocumentTypeByIDAsync(long id, string securityToken, string userName)
        {
            return base.Channel.GetDocumentTypeByIDAsync(id, securityToken, userName);
        }

        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetDocumentTypeFields(long documentTypeId, string securityToken, string userName)
        {
            return base.Channel.GetDocumentTypeFields(documentTypeId, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField>> GetDocumentTypeFieldsAsync(long documentTypeId, string securityToken, string userName)
        {
            return base.Channel.GetDocumentTypeFieldsAsync(documentTypeId, securityToken, userName);
        }

        /// <summary>
        /// The ACH request goes out and an ACHResponse comes back; a fault is thrown, so any
        /// response returned came from a completed reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ACHResponse ProcessACHRequest(Landmark.Domain.MainModule.Entities.ACHRequest achRequest, string securityToken, string userName)
        {
            return base.Channel.ProcessACHRequest(achRequest, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ACHResponse> ProcessACHRequestAsync(Landmark.Domain.MainModule.Entities.ACHRequest achRequest, string securityToken, string userName)
        {
            return base.Channel.ProcessACHRequestAsync(achRequest, securityToken, userName);
        }

        /// <summary>
        /// Handles one document, while ProcessDocsForQ takes a list; the list form costs one round
        /// trip instead of one per document.
        /// </summary>
        public void ProcessDocQFromIndexService(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName)
        {
            base.Channel.ProcessDocQFromIndexService(doc, securityToken, userName);
        }

        public System.Threading.Tasks.Task ProcessDocQFromIndexServiceAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName)
        {
            return base.Channel.ProcessDocQFromIndexServiceAsync(doc, securityToken, userName);
        }

        public void ProcessDocsForQ(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> docs, string securityToken, string userName)
        {
            base.Channel.ProcessDocsForQ(docs, securityToken, userName);
        }

        public System.Threading.Tasks.Task ProcessDocsForQAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> docs, string securityToken, string userName)
        {
            return base.Channel.ProcessDocsForQAsync(docs, securityToken, userName);
        }

        /// <summary>
        /// Returns RecentOrder entries scoped only by the token and user name, since no other
        /// argument is sent.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RecentOrder> GetRecentOrders(string securityToken, string userName)
        {
            return base.Channel.GetRecentOrders(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RecentOrder>> GetRecentOrdersAsync(string securityToken, string userName)
        {
            return base.Channel.GetRecentOrdersAsync(securityToken, userName);
        }

        /// <summary>
        /// Sends Id alone and returns nothing, so the call works only as a notification to the
        /// service.
        /// </summary>
        public void CaseOpened(long Id, string securityToken, string userName)
        {
            base.Channel.CaseOpened(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task CaseOpenedAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.CaseOpenedAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// bas holds the raw image byte arrays, all sent in the same message as doc; the Document
        /// returned is the service's updated copy.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document SaveDocumentImage(Landmark.Domain.MainModule.Entities.Document doc, System.Collections.Generic.List<byte[]> bas, string securityToken, string userName)
        {
            return base.Channel.SaveDocumentImage(doc, bas, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> SaveDocumentImageAsync(Landmark.Domain.MainModule.Entities.Document doc, System.Collections.Generic.List<byte[]> bas, string securityToken, string userName)
        {
            return base.Channel.SaveDocumentImageAsync(doc, bas, securityToken, userName);
        }

        /// <summary>
        /// Nine arguments go into one request, including the whole order, document, image, receipt
        /// and payment; floating and type are forwarded unchanged, and the service builds the
        /// stamp.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.EndorsementStamp GetClerkStamp(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, Landmark.Domain.MainModule.Entities.DocumentImage docimg, Landmark.Domain.MainModule.Entities.EndorsementStampType type, Landmark.Domain.MainModule.Entities.Receipt receipt, Landmark.Domain.MainModule.Entities.ReceiptPayment payment, bool floating, string securityToken, string userName)
        {
            return base.Channel.GetClerkStamp(order, doc, docimg, type, receipt, payment, floating, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EndorsementStamp> GetClerkStampAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, Landmark.Domain.MainModule.Entities.DocumentImage docimg, Landmark.Domain.MainModule.Entities.EndorsementStampType type, Landmark.Domain.MainModule.Entities.Receipt receipt, Landmark.Domain.MainModule.Entities.ReceiptPayment payment, bool floating, string securityToken, string userName)
        {
            return base.Channel.GetClerkStampAsync(order, doc, docimg, type, receipt, payment, floating, securityToken, userName);
        }

        /// <summary>
        /// Needs only the order; the service builds the EndorsementStamp returned.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.EndorsementStamp GetMailBackStamp(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.GetMailBackStamp(order, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EndorsementStamp> GetMailBackStampAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName)
        {
            return base.Channel.GetMailBackStampAsync(order, securityToken, userName);
        }

        /// <summary>
        /// Returns the document for Id as a new object; nothing is cached, so each call reads the
        /// service's current state.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document GetDocumentById(long Id, string securityToken, string userName)
        {
            return base.Channel.GetDocumentById(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> GetDocumentByIdAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetDocumentByIdAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// ValidateDocLink returns one IndexDocLinkField, while ValidateDocLinks takes the same
        /// kind of input and returns a list of them.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField ValidateDocLink(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName)
        {
            return base.Channel.ValidateDocLink(docLink, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> ValidateDocLinkAsync(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName)
        {
            return base.Channel.ValidateDocLinkAsync(docLink, securityToken, userName);
        }

        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> ValidateDocLinks(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName)
        {
            return base.Channel.ValidateDocLinks(docLink, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField>> ValidateDocLinksAsync(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName)
        {
            return base.Channel.ValidateDocLinksAsync(docLink, securityToken, userName);
        }

        /// <summary>
        /// The result is a nullable DateTime, so a null reply is valid, and callers must check
        /// HasValue before reading the date.
        /// </summary>
        public System.Nullable<System.DateTime> GetBelmeTroSubmitDate(long id, string securityToken, string userName)
        {
            return base.Channel.GetBelmeTroSubmitDate(id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetBelmeTroSubmitDateAsync(long id, string securityToken, string userName)
        {
            return base.Channel.GetBelmeTroSubmitDateAsync(id, securityToken, userName);
        }

        /// <summary>
        /// startsWith is sent unchanged as the prefix; an empty or null value goes to the service
        /// as is.
        /// </summary>
        public System.Collections.Generic.List<string> GetDocLinkReference(string startsWith, string securityToken, string userName)
        {
            return base.Channel.GetDocLinkReference(startsWith, securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDocLinkReferenceAsync(string startsWith, string securityToken, string userName)
        {
            return base.Channel.GetDocLinkReferenceAsync(startsWith, securityToken, userName);
        }

        /// <summary>
        /// Sends the SuspenseCode entity and returns the changed copy; the argument itself does not
        /// reflect the change.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SuspenseCode ChangeEntitySuspenseCode(Landmark.Domain.MainModule.Entities.SuspenseCode entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySuspenseCode(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SuspenseCode> ChangeEntitySuspenseCodeAsync(Landmark.Domain.MainModule.Entities.SuspenseCode entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySuspenseCodeAsync(entity, securityToken, userName);
        }
    }
}
