/*
 * Sends calls for one remote service contract, IMainModuleService, through the channel that
 * System.ServiceModel.ClientBase builds from the endpoint configuration. Each member passes its
 * arguments unchanged and in the same order to the same-named member of base.Channel, and hands
 * back whatever that returns. No checking, retrying or conversion happens in the shown code. All
 * calls on one instance share that one channel, and once WCF marks it faulted, later calls on the
 * same instance fail until a new client is created. Every operation ends with securityToken and
 * userName, which are sent with each request rather than stored on the client, and most operations
 * come as a blocking member paired with an Async member returning a Task.
 */
namespace Landmark.ServiceAgents {
    using System.Collections.Generic;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
    using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Returns the channel's Task without awaiting it, so the string result, or a fault sent
        /// back by the service, reaches the caller when the Task is awaited. priaPackage comes
        /// first here but third in SubmitPackage_2_4 (agentKey, agentPassword, priaPackage).
        /// Because the leading arguments are all strings, passing them in the other version's order
        /// still compiles, and the mistake would show only in what the service receives. Values
        /// such as doNotWait, transactionStatus and errors are sent as given, and this client gives
        /// them no meaning.
        /// </summary>
        public System.Threading.Tasks.Task<string> SubmitPackage_1_2Async(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors, string securityToken, string userName) {
            return base.Channel.SubmitPackage_1_2Async(priaPackage, agentKey, agentPassword, doNotWait, clerkTransactionNumber, digitalSigned, transactionStatus, errors, securityToken, userName);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives, or until a fault or the binding's
        /// send timeout raises an exception. The string returned is the one carried in the reply,
        /// with nothing parsed here.
        /// </summary>
        public string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName) {
            return base.Channel.SubmitPackage_2_4(agentKey, agentPassword, priaPackage, securityToken, userName);
        }
        
        /// <summary>
        /// Same argument order as SubmitPackage_2_4: agentKey, agentPassword, then priaPackage. The
        /// Task is returned as the channel gives it.
        /// </summary>
        public System.Threading.Tasks.Task<string> SubmitPackage_2_4Async(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName) {
            return base.Channel.SubmitPackage_2_4Async(agentKey, agentPassword, priaPackage, securityToken, userName);
        }
        
        /// <summary>
        /// Keyed by the int recordingId. RetrievePackage below takes a crossref string as its key
        /// instead, and the two call separate service operations.
        /// </summary>
        public string Retrieve_PRIA_Package(int recordingId, string securityToken, string userName) {
            return base.Channel.Retrieve_PRIA_Package(recordingId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> Retrieve_PRIA_PackageAsync(int recordingId, string securityToken, string userName) {
            return base.Channel.Retrieve_PRIA_PackageAsync(recordingId, securityToken, userName);
        }
        
        /// <summary>
        /// crossref is not checked here, so whatever is passed, including null or an empty string,
        /// is handed to the channel and serialized into the request.
        /// </summary>
        public string RetrievePackage(string crossref, string securityToken, string userName) {
            return base.Channel.RetrievePackage(crossref, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> RetrievePackageAsync(string crossref, string securityToken, string userName) {
            return base.Channel.RetrievePackageAsync(crossref, securityToken, userName);
        }
        
        /// <summary>
        /// Takes an int recordingId. GetRecordingStatus1 takes a crossref string with the same
        /// securityToken and userName, and the caller chooses between them by the key it holds.
        /// </summary>
        public string GetRecordingStatus(int recordingId, string securityToken, string userName) {
            return base.Channel.GetRecordingStatus(recordingId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> GetRecordingStatusAsync(int recordingId, string securityToken, string userName) {
            return base.Channel.GetRecordingStatusAsync(recordingId, securityToken, userName);
        }
        
        /// <summary>
        /// Same string result type as GetRecordingStatus, but keyed by crossref.
        /// GetRecordingStatusWithBlackoutCheck further down has the same parameter list, so which
        /// of the two runs depends only on the member the caller picks.
        /// </summary>
        public string GetRecordingStatus1(string crossref, string securityToken, string userName) {
            return base.Channel.GetRecordingStatus1(crossref, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> GetRecordingStatus1Async(string crossref, string securityToken, string userName) {
            return base.Channel.GetRecordingStatus1Async(crossref, securityToken, userName);
        }
        
        /// <summary>
        /// The returned List&lt;Setting&gt; is built from the reply message, so it is a local copy.
        /// Adding, removing or editing its items changes nothing on the service.
        /// </summary>
        public List<Setting> GetSettings(string securityToken, string userName) {
            return base.Channel.GetSettings(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<Setting>> GetSettingsAsync(string securityToken, string userName) {
            return base.Channel.GetSettingsAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Most Do...Work operations here return bool, but this one returns a BelmeTroServiceResult
        /// object. Its contents come from the service and are passed back unchanged.
        /// </summary>
        public BelmeTroServiceResult DoServiceWork(string securityToken, string userName) {
            return base.Channel.DoServiceWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<BelmeTroServiceResult> DoServiceWorkAsync(string securityToken, string userName) {
            return base.Channel.DoServiceWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The bool is forwarded as received. This client does not turn false into an exception, so
        /// a caller that needs to react to false must check it.
        /// </summary>
        public bool DoFilingProviderWork(string securityToken, string userName) {
            return base.Channel.DoFilingProviderWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoFilingProviderWorkAsync(string securityToken, string userName) {
            return base.Channel.DoFilingProviderWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// belmetro is typed as object. The serializer can send it only if its runtime type is one
        /// the contract knows about. Any other type fails when the message is built, not when it is
        /// compiled.
        /// </summary>
        public ReceiptPostParams AddAndSaveOrderReceipt(object belmetro, bool save, string securityToken, string userName) {
            // The save flag is forwarded as given, and any effect it has happens on the service.
            // The ReceiptPostParams returned is the one built from the reply.
            return base.Channel.AddAndSaveOrderReceipt(belmetro, save, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<ReceiptPostParams> AddAndSaveOrderReceiptAsync(object belmetro, bool save, string securityToken, string userName) {
            // Takes the same object-typed belmetro as AddAndSaveOrderReceipt, so the same rule on
            // its runtime type holds for this Task-returning form.
            return base.Channel.AddAndSaveOrderReceiptAsync(belmetro, save, securityToken, userName);
        }
        
        /// <summary>
        /// Has the same parameters and result type as GetRecordingStatus1. Neither member falls
        /// back to the other, and each runs only its own service operation.
        /// </summary>
        public string GetRecordingStatusWithBlackoutCheck(string crossref, string securityToken, string userName) {
            return base.Channel.GetRecordingStatusWithBlackoutCheck(crossref, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<string> GetRecordingStatusWithBlackoutCheckAsync(string crossref, string securityToken, string userName) {
            return base.Channel.GetRecordingStatusWithBlackoutCheckAsync(crossref, securityToken, userName);
        }
        
        /// <summary>
        /// Sends only the per-call credentials, so no file names or paths go from this client.
        /// Which input is loaded is decided by the service.
        /// </summary>
        public bool DoXmlFileLoadWork(string securityToken, string userName) {
            return base.Channel.DoXmlFileLoadWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoXmlFileLoadWorkAsync(string securityToken, string userName) {
            return base.Channel.DoXmlFileLoadWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// This is a separate service operation that returns an BelmeTro. Nothing on the client side
        /// limits when it may be called.
        /// </summary>
        public BelmeTro GetNextBelmeTroTestCall(string securityToken, string userName) {
            // The BelmeTro returned is deserialized from the reply. A null in the reply arrives as
            // null, and nothing here checks for it.
            return base.Channel.GetNextBelmeTroTestCall(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<BelmeTro> GetNextBelmeTroTestCallAsync(string securityToken, string userName) {
            return base.Channel.GetNextBelmeTroTestCallAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The only Do...Work operation here with no return value, so the caller gets no success
        /// flag. Any failure the caller sees arrives as an exception from the channel.
        /// </summary>
        public void DoDocumentInfoWork(string securityToken, string userName) {
            base.Channel.DoDocumentInfoWork(securityToken, userName);
        }
        
        /// <summary>
        /// Returns a plain Task that completes when the operation finishes. It carries no result,
        /// matching the void blocking form.
        /// </summary>
        public System.Threading.Tasks.Task DoDocumentInfoWorkAsync(string securityToken, string userName) {
            return base.Channel.DoDocumentInfoWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes only securityToken and userName, so no selection of records is sent. Which
        /// documents are affected is up to the service, and the bool comes back unchanged.
        /// </summary>
        public bool DoMiscDocumentPurgeWork(string securityToken, string userName) {
            return base.Channel.DoMiscDocumentPurgeWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoMiscDocumentPurgeWorkAsync(string securityToken, string userName) {
            return base.Channel.DoMiscDocumentPurgeWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Like the other purge operations, it sends no criteria. The bool reply is the only
        /// outcome the caller sees.
        /// </summary>
        public bool DoPendingMarriageAppPurgeWork(string securityToken, string userName) {
            return base.Channel.DoPendingMarriageAppPurgeWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoPendingMarriageAppPurgeWorkAsync(string securityToken, string userName) {
            return base.Channel.DoPendingMarriageAppPurgeWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends no criteria or ids of orders. The returned bool is forwarded without
        /// interpretation.
        /// </summary>
        public bool DoSuspendedOrderPurgeWork(string securityToken, string userName) {
            return base.Channel.DoSuspendedOrderPurgeWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoSuspendedOrderPurgeWorkAsync(string securityToken, string userName) {
            return base.Channel.DoSuspendedOrderPurgeWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The bool is passed back unchanged. A false value does not raise an exception here.
        /// </summary>
        public bool DoUpdateVerifyWork(string securityToken, string userName) {
            return base.Channel.DoUpdateVerifyWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoUpdateVerifyWorkAsync(string securityToken, string userName) {
            return base.Channel.DoUpdateVerifyWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same two per-call arguments as the other Do...Work operations and returns the
        /// service's bool as is.
        /// </summary>
        public bool DoUpdateRedactThruWork(string securityToken, string userName) {
            return base.Channel.DoUpdateRedactThruWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoUpdateRedactThruWorkAsync(string securityToken, string userName) {
            return base.Channel.DoUpdateRedactThruWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends no filter. RunScheduleTask below is the operation that takes an ExportFilter, and
        /// the two reach different service operations.
        /// </summary>
        public bool DoScheduledTaskWork(string securityToken, string userName) {
            return base.Channel.DoScheduledTaskWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoScheduledTaskWorkAsync(string securityToken, string userName) {
            return base.Channel.DoScheduledTaskWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes no alert data. GetMatchingFraudAlert below is the operation that sends a
        /// FraudAlert to the service.
        /// </summary>
        public bool DoFraudAlertWork(string securityToken, string userName) {
            return base.Channel.DoFraudAlertWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoFraudAlertWorkAsync(string securityToken, string userName) {
            return base.Channel.DoFraudAlertWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends no recipients or message content. What is sent, if anything, is decided by the
        /// service, and the bool comes back unchanged.
        /// </summary>
        public bool DoMarriageEmailWork(string securityToken, string userName) {
            return base.Channel.DoMarriageEmailWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoMarriageEmailWorkAsync(string securityToken, string userName) {
            return base.Channel.DoMarriageEmailWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Passes no date or threshold, so what counts as overdue is decided by the service.
        /// </summary>
        public bool DoOverdueDeferredTransactionsWork(string securityToken, string userName) {
            return base.Channel.DoOverdueDeferredTransactionsWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoOverdueDeferredTransactionsWorkAsync(string securityToken, string userName) {
            return base.Channel.DoOverdueDeferredTransactionsWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Forwards only the credentials, and the returned bool is the service's answer as
        /// received.
        /// </summary>
        public bool DoEmailWork(string securityToken, string userName) {
            return base.Channel.DoEmailWork(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoEmailWorkAsync(string securityToken, string userName) {
            return base.Channel.DoEmailWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The ExportFilter is serialized into the request, so the service works on its own copy.
        /// Any change the service makes to the filter does not come back, and only the bool is
        /// returned.
        /// </summary>
        public bool RunScheduleTask(ExportFilter filter, string securityToken, string userName) {
            return base.Channel.RunScheduleTask(filter, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> RunScheduleTaskAsync(ExportFilter filter, string securityToken, string userName) {
            return base.Channel.RunScheduleTaskAsync(filter, securityToken, userName);
        }
        
        /// <summary>
        /// fa is serialized and sent, and the FraudAlert returned is a new object built from the
        /// reply, never the fa instance itself. Comparing the result with fa by reference is
        /// therefore never true, even when the data match.
        /// </summary>
        public FraudAlert GetMatchingFraudAlert(FraudAlert fa, string securityToken, string userName) {
            return base.Channel.GetMatchingFraudAlert(fa, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<FraudAlert> GetMatchingFraudAlertAsync(FraudAlert fa, string securityToken, string userName) {
            return base.Channel.GetMatchingFraudAlertAsync(fa, securityToken, userName);
        }
        
        /// <summary>
        /// The returned AssessorRepositorySetting is a local copy, and editing it changes nothing
        /// on the service unless it is passed to an operation such as DoAssessorWork.
        /// </summary>
        public AssessorRepositorySetting GetAssessorSettings(string securityToken, string userName) {
            return base.Channel.GetAssessorSettings(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<AssessorRepositorySetting> GetAssessorSettingsAsync(string securityToken, string userName) {
            return base.Channel.GetAssessorSettingsAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same type that GetAssessorSettings returns, so a settings object fetched there
        /// and edited locally can be sent here. The service sees the object's state at the moment
        /// of this call.
        /// </summary>
        public bool DoAssessorWork(AssessorRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoAssessorWork(settings, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoAssessorWorkAsync(AssessorRepositorySetting settings, string securityToken, string userName) {
            return base.Channel.DoAssessorWorkAsync(settings, securityToken, userName);
        }
        
        /// <summary>
        /// The request is serialized as given, and the ParcelLookupResponse is built from the
        /// reply. No part of the request is checked or filled in here.
        /// </summary>
        public ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request, string securityToken, string userName) {
            return base.Channel.DoParcelLookup(request, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<ParcelLookupResponse> DoParcelLookupAsync(ParcelLookupRequest request, string securityToken, string userName) {
            return base.Channel.DoParcelLookupAsync(request, securityToken, userName);
        }
        
        /// <summary>
        /// Same parameters and result type as GetOnlyDocumentTypes. The two differ only in which
        /// service operation runs.
        /// </summary>
        public List<DocumentType> GetDocumentTypes(string securityToken, string userName) {
            return base.Channel.GetDocumentTypes(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<DocumentType>> GetDocumentTypesAsync(string securityToken, string userName) {
            return base.Channel.GetDocumentTypesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns a List&lt;DocumentType&gt; like GetDocumentTypes, and any difference between the
        /// two lists comes from the service.
        /// </summary>
        public List<DocumentType> GetOnlyDocumentTypes(string securityToken, string userName) {
            return base.Channel.GetOnlyDocumentTypes(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<DocumentType>> GetOnlyDocumentTypesAsync(string securityToken, string userName) {
            return base.Channel.GetOnlyDocumentTypesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The documentType object is serialized and nothing is returned. Values the service
        /// assigns while saving are not copied back into the caller's object.
        /// </summary>
        public void ChangeDocumentType(DocumentType documentType, string securityToken, string userName) {
            base.Channel.ChangeDocumentType(documentType, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ChangeDocumentTypeAsync(DocumentType documentType, string securityToken, string userName) {
            return base.Channel.ChangeDocumentTypeAsync(documentType, securityToken, userName);
        }
        
        /// <summary>
        /// docTypeId is a long sent as is. Zero or negative values are not rejected here.
        /// </summary>
        public List<DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId, string securityToken, string userName) {
            return base.Channel.GetDocumentTypeFieldsByDocTypeId(docTypeId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<DocumentTypeField>> GetDocumentTypeFieldsByDocTypeIdAsync(long docTypeId, string securityToken, string userName) {
            return base.Channel.GetDocumentTypeFieldsByDocTypeIdAsync(docTypeId, securityToken, userName);
        }
        
        /// <summary>
        /// Looks a type up by its string code rather than by id. The code is not trimmed or
        /// case-adjusted before it is sent.
        /// </summary>
        public DocumentType GetDocumentTypeByCode(string docTypeCode, string securityToken, string userName) {
            return base.Channel.GetDocumentTypeByCode(docTypeCode, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<DocumentType> GetDocumentTypeByCodeAsync(string docTypeCode, string securityToken, string userName) {
            return base.Channel.GetDocumentTypeByCodeAsync(docTypeCode, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the whole DocumentType entity, not an id, so the full object is serialized into
        /// the request.
        /// </summary>
        public void DeleteDocumentType(DocumentType entity, string securityToken, string userName) {
            base.Channel.DeleteDocumentType(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteDocumentTypeAsync(DocumentType entity, string securityToken, string userName) {
            return base.Channel.DeleteDocumentTypeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the list from the reply as a local copy. Nothing here caches it between calls.
        /// </summary>
        public List<BookType> BookTypeList(string securityToken, string userName) {
            return base.Channel.BookTypeList(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BookType>> BookTypeListAsync(string securityToken, string userName) {
            return base.Channel.BookTypeListAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns a BackPostBatch built from the reply. Later batch operations take a long
        /// backPostId instead of this object, except DeleteBatch, which takes the batch itself.
        /// </summary>
        public BackPostBatch NewBatch(string securityToken, string userName) {
            return base.Channel.NewBatch(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<BackPostBatch> NewBatchAsync(string securityToken, string userName) {
            return base.Channel.NewBatchAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The BackPostItem list that comes back is deserialized from the reply, not the instances
        /// passed in items. A caller that needs the service's view of the saved items must use the
        /// returned list.
        /// </summary>
        public List<BackPostItem> Save(List<BackPostItem> items, long backPostId, BackPostBridge bridge, string securityToken, string userName) {
            return base.Channel.Save(items, backPostId, bridge, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BackPostItem>> SaveAsync(List<BackPostItem> items, long backPostId, BackPostBridge bridge, string securityToken, string userName) {
            return base.Channel.SaveAsync(items, backPostId, bridge, securityToken, userName);
        }
        
        /// <summary>
        /// Same as Save except that no BackPostBridge is sent. The returned list is again a fresh
        /// copy from the reply.
        /// </summary>
        public List<BackPostItem> Save1(List<BackPostItem> items, long backPostId, string securityToken, string userName) {
            return base.Channel.Save1(items, backPostId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BackPostItem>> Save1Async(List<BackPostItem> items, long backPostId, string securityToken, string userName) {
            return base.Channel.Save1Async(items, backPostId, securityToken, userName);
        }
        
        /// <summary>
        /// Returns nothing, so the caller gets no list showing where the items ended up. backPostId
        /// is sent as given.
        /// </summary>
        public void Move(List<BackPostItem> items, long backPostId, string securityToken, string userName) {
            base.Channel.Move(items, backPostId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task MoveAsync(List<BackPostItem> items, long backPostId, string securityToken, string userName) {
            return base.Channel.MoveAsync(items, backPostId, securityToken, userName);
        }
        
        /// <summary>
        /// Takes a single BackPostItem, while Save and Move take lists, so deleting several items
        /// means one call each.
        /// </summary>
        public void Delete(BackPostItem item, string securityToken, string userName) {
            base.Channel.Delete(item, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteAsync(BackPostItem item, string securityToken, string userName) {
            return base.Channel.DeleteAsync(item, securityToken, userName);
        }
        
        /// <summary>
        /// Lists the items of the batch identified by backPostId. GetBackPostItemsFromBatchId1 does
        /// the same with a BackPostBridge added.
        /// </summary>
        public List<BackPostItem> GetBackPostItemsFromBatchId(long backPostId, string securityToken, string userName) {
            return base.Channel.GetBackPostItemsFromBatchId(backPostId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BackPostItem>> GetBackPostItemsFromBatchIdAsync(long backPostId, string securityToken, string userName) {
            return base.Channel.GetBackPostItemsFromBatchIdAsync(backPostId, securityToken, userName);
        }
        
        /// <summary>
        /// Differs from GetBackPostItemsFromBatchId only by the extra bridge argument, which is
        /// serialized and sent with the id.
        /// </summary>
        public List<BackPostItem> GetBackPostItemsFromBatchId1(long backPostId, BackPostBridge bridge, string securityToken, string userName) {
            return base.Channel.GetBackPostItemsFromBatchId1(backPostId, bridge, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BackPostItem>> GetBackPostItemsFromBatchId1Async(long backPostId, BackPostBridge bridge, string securityToken, string userName) {
            return base.Channel.GetBackPostItemsFromBatchId1Async(backPostId, bridge, securityToken, userName);
        }
        
        /// <summary>
        /// Takes no paging or filter arguments, so the whole list is returned in one reply.
        /// </summary>
        public List<BackPostBatch> GetAllBackPostBatches(string securityToken, string userName) {
            return base.Channel.GetAllBackPostBatches(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<BackPostBatch>> GetAllBackPostBatchesAsync(string securityToken, string userName) {
            return base.Channel.GetAllBackPostBatchesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The batch is looked up by id on the service. A value that matches no batch is not
        /// detected here, and whatever the reply holds is returned.
        /// </summary>
        public BackPostBatch GetBackPostBatch(long backPostId, string securityToken, string userName) {
            return base.Channel.GetBackPostBatch(backPostId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<BackPostBatch> GetBackPostBatchAsync(long backPostId, string securityToken, string userName) {
            return base.Channel.GetBackPostBatchAsync(backPostId, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the batch id together with a DocumentType and returns nothing. Complete1 adds a
        /// BackPostBridge.
        /// </summary>
        public void Complete(long backPostId, DocumentType documentType, string securityToken, string userName) {
            base.Channel.Complete(backPostId, documentType, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task CompleteAsync(long backPostId, DocumentType documentType, string securityToken, string userName) {
            return base.Channel.CompleteAsync(backPostId, documentType, securityToken, userName);
        }
        
        /// <summary>
        /// Same as Complete plus the bridge argument. No result comes back either way.
        /// </summary>
        public void Complete1(long backPostId, DocumentType documentType, BackPostBridge bridge, string securityToken, string userName) {
            base.Channel.Complete1(backPostId, documentType, bridge, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task Complete1Async(long backPostId, DocumentType documentType, BackPostBridge bridge, string securityToken, string userName) {
            return base.Channel.Complete1Async(backPostId, documentType, bridge, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the whole BackPostBatch rather than its id, so the full object is serialized into
        /// the request.
        /// </summary>
        public void DeleteBatch(BackPostBatch item, string securityToken, string userName) {
            base.Channel.DeleteBatch(item, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteBatchAsync(BackPostBatch item, string securityToken, string userName) {
            return base.Channel.DeleteBatchAsync(item, securityToken, userName);
        }
        
        /// <summary>
        /// Only the batch id is sent and no time value, so any time recorded comes from the service
        /// side.
        /// </summary>
        public void UpdateBatchStartWorkTime(long backPostId, string securityToken, string userName) {
            base.Channel.UpdateBatchStartWorkTime(backPostId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task UpdateBatchStartWorkTimeAsync(long backPostId, string securityToken, string userName) {
            return base.Channel.UpdateBatchStartWorkTimeAsync(backPostId, securityToken, userName);
        }
        
        /// <summary>
        /// The permission string and the long named Login are passed as is. They are separate from
        /// userName, which is sent on every call here.
        /// </summary>
        public bool DoesHavePermission(string permission, long Login, string securityToken, string userName) {
            return base.Channel.DoesHavePermission(permission, Login, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<bool> DoesHavePermissionAsync(string permission, long Login, string securityToken, string userName) {
            return base.Channel.DoesHavePermissionAsync(permission, Login, securityToken, userName);
        }
        
        /// <summary>
        /// Takes and returns a LandmarkConnection. The connection passed in is not updated, so
        /// anything the service fills in is found only on the returned object.
        /// </summary>
        public LandmarkConnection Logon(LandmarkConnection connection, string securityToken, string userName) {
            return base.Channel.Logon(connection, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<LandmarkConnection> LogonAsync(LandmarkConnection connection, string securityToken, string userName) {
            return base.Channel.LogonAsync(connection, securityToken, userName);
        }
        
        /// <summary>
        /// No user id is passed, only securityToken and userName. Whose preferences come back is
        /// decided by the service from those.
        /// </summary>
        public List<UserPreference> GetLoggedInUserPreferences(string securityToken, string userName) {
            return base.Channel.GetLoggedInUserPreferences(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<UserPreference>> GetLoggedInUserPreferencesAsync(string securityToken, string userName) {
            return base.Channel.GetLoggedInUserPreferencesAsync(securityToken, userName);
        }
        
        public List<Agent> GetAllAgents(string securityToken, string userName) {
            return base.Channel.GetAllAgents(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<Agent>> GetAllAgentsAsync(string securityToken, string userName) {
            return base.Channel.GetAllAgentsAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a key and value with no category. SaveUserPreference1 adds a category string.
        /// </summary>
        public void SaveUserPreference(string key, string value, string securityToken, string userName) {
            base.Channel.SaveUserPreference(key, value, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveUserPreferenceAsync(string key, string value, string securityToken, string userName) {
            return base.Channel.SaveUserPreferenceAsync(key, value, securityToken, userName);
        }
        
        /// <summary>
        /// Like SaveUserPreference with an added category. Null or empty strings are forwarded
        /// unchecked.
        /// </summary>
        public void SaveUserPreference1(string key, string value, string category, string securityToken, string userName) {
            base.Channel.SaveUserPreference1(key, value, category, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveUserPreference1Async(string key, string value, string category, string securityToken, string userName) {
            return base.Channel.SaveUserPreference1Async(key, value, category, securityToken, userName);
        }
        
        /// <summary>
        /// The login and passWord being looked up are separate from the caller's own securityToken
        /// and userName, and both pairs go into the same request. The result is a GetUserAttempt
        /// object rather than a user.
        /// </summary>
        public GetUserAttempt GetUserByLoginAndPassword(string login, string passWord, string securityToken, string userName) {
            return base.Channel.GetUserByLoginAndPassword(login, passWord, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<GetUserAttempt> GetUserByLoginAndPasswordAsync(string login, string passWord, string securityToken, string userName) {
            return base.Channel.GetUserByLoginAndPasswordAsync(login, passWord, securityToken, userName);
        }
        
        /// <summary>
        /// Returns an Override built from the reply. over is not updated in place, so values set by
        /// the service appear only on the returned object.
        /// </summary>
        public Override SaveOverride(Override over, string securityToken, string userName) {
            return base.Channel.SaveOverride(over, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Override> SaveOverrideAsync(Override over, string securityToken, string userName) {
            return base.Channel.SaveOverrideAsync(over, securityToken, userName);
        }
        
        /// <summary>
        /// email is sent as given, with no trimming or case change.
        /// </summary>
        public WebUser GetByEMail(string email, string securityToken, string userName) {
            return base.Channel.GetByEMail(email, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<WebUser> GetByEMailAsync(string email, string securityToken, string userName) {
            return base.Channel.GetByEMailAsync(email, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the full list in one reply, as a local copy.
        /// </summary>
        public List<User> GetAllUsers(string securityToken, string userName) {
            return base.Channel.GetAllUsers(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<User>> GetAllUsersAsync(string securityToken, string userName) {
            return base.Channel.GetAllUsersAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Reads one preference by key for the given userId. GetUserPreferenceForUser1 adds a
        /// category.
        /// </summary>
        public UserPreference GetUserPreferenceForUser(string key, long userId, string securityToken, string userName) {
            return base.Channel.GetUserPreferenceForUser(key, userId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<UserPreference> GetUserPreferenceForUserAsync(string key, long userId, string securityToken, string userName) {
            return base.Channel.GetUserPreferenceForUserAsync(key, userId, securityToken, userName);
        }
        
        /// <summary>
        /// Same as GetUserPreferenceForUser with a category between key and userId. Both key and
        /// category are strings, so their order matters.
        /// </summary>
        public UserPreference GetUserPreferenceForUser1(string key, string category, long userId, string securityToken, string userName) {
            return base.Channel.GetUserPreferenceForUser1(key, category, userId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<UserPreference> GetUserPreferenceForUser1Async(string key, string category, long userId, string securityToken, string userName) {
            return base.Channel.GetUserPreferenceForUser1Async(key, category, userId, securityToken, userName);
        }
        
        /// <summary>
        /// Saves a key and value for userId. Note that value comes before userId and is a string
        /// like key.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, long userId, string securityToken, string userName) {
            base.Channel.SaveUserPreferenceForUser(key, value, userId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveUserPreferenceForUserAsync(string key, string value, long userId, string securityToken, string userName) {
            return base.Channel.SaveUserPreferenceForUserAsync(key, value, userId, securityToken, userName);
        }
        
        /// <summary>
        /// Same as SaveUserPreferenceForUser with category after value. Three string arguments in a
        /// row make a mix-up compile without error.
        /// </summary>
        public void SaveUserPreferenceForUser1(string key, string value, string category, long userId, string securityToken, string userName) {
            base.Channel.SaveUserPreferenceForUser1(key, value, category, userId, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task SaveUserPreferenceForUser1Async(string key, string value, string category, long userId, string securityToken, string userName) {
            return base.Channel.SaveUserPreferenceForUser1Async(key, value, category, userId, securityToken, userName);
        }
        
        /// <summary>
        /// Returns List&lt;User&gt;, the same type as GetAllUsers. Which users and fields are
        /// included is decided by the service.
        /// </summary>
        public List<User> GetAllUserRightsRole(string securityToken, string userName) {
            return base.Channel.GetAllUserRightsRole(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<List<User>> GetAllUserRightsRoleAsync(string securityToken, string userName) {
            return base.Channel.GetAllUserRightsRoleAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes and returns a ReceiptPostParams. The argument is not changed in place, so the
        /// added fees show only in the returned object.
        /// </summary>
        public ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.AddDeferredFeesToOrder(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<ReceiptPostParams> AddDeferredFeesToOrderAsync(ReceiptPostParams entity, string securityToken, string userName) {
            return base.Channel.AddDeferredFeesToOrderAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Takes a whole Order object. GetReceiptForOrder1 takes a long order id plus a transaction
        /// flag instead.
        /// </summary>
        public Receipt GetReceiptForOrder(Order order, string securityToken, string userName) {
            return base.Channel.GetReceiptForOrder(order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Receipt> GetReceiptForOrderAsync(Order order, string securityToken, string userName) {
            return base.Channel.GetReceiptForOrderAsync(order, securityToken, userName);
        }
        
        /// <summary>
        /// Here order is a long id, not an Order, and the transaction bool is sent alongside it
        /// without interpretation.
        /// </summary>
        public Receipt GetReceiptForOrder1(long order, bool transaction, string securityToken, string userName) {
            return base.Channel.GetReceiptForOrder1(order, transaction, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Receipt> GetReceiptForOrder1Async(long order, bool transaction, string securityToken, string userName) {
            return base.Channel.GetReceiptForOrder1Async(order, transaction, securityToken, userName);
        }
        
        /// <summary>
        /// The Receipt returned is built from the reply and is a different instance from receipt.
        /// Values the service assigns appear only on the returned object.
        /// </summary>
        public Receipt SaveReceipt(Receipt receipt, string securityToken, string userName) {
            return base.Channel.SaveReceipt(receipt, securityToken, userName);
        }
    }
}
