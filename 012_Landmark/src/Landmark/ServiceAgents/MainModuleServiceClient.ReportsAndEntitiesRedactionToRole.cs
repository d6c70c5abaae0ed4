/*
 * Passes each call straight to a remote service contract through the channel that the
 * System.ServiceModel ClientBase base class holds. The calls cover zip codes, abbreviations,
 * roles, queries and reports, queue items, redaction requests and their documents, refunds, refund
 * approvals and their levels, rights and role-rights. Every operation comes as a blocking method
 * and a Task-returning twin with the same parameters, and both forward their arguments unchanged
 * and in the same order. securityToken and userName always go last; the proxy neither reads nor
 * checks them. The base channel is the only state shared, so once a call leaves it faulted, later
 * calls on this instance fail until a new client is created.
 */
namespace Landmark.ServiceAgents {
    using System.ServiceModel;
    using Landmark.Domain.MainModule.Entities;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        /// <summary>
        /// Returns the channel's task as it is, without awaiting it, so this method adds no
        /// continuation. A failed reply shows up only where the caller awaits the returned task.
        /// The ZipCode inside the task is the one the reply carries, not the argument.
        /// </summary>
        public System.Threading.Tasks.Task<ZipCode> ChangeEntityZipCodeAsync(ZipCode entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityZipCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives or the binding's timeout runs out. A
        /// service fault is thrown here as an exception. The ZipCode returned comes from the reply
        /// message, and the proxy does not check it for null.
        /// </summary>
        public ZipCode AddEntityZipCode(ZipCode entity, string securityToken, string userName) {
            return base.Channel.AddEntityZipCode(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of AddEntityZipCode that maps to its own asynchronous channel operation. The
        /// caller's thread is free while the request is in flight.
        /// </summary>
        public System.Threading.Tasks.Task<ZipCode> AddEntityZipCodeAsync(ZipCode entity, string securityToken, string userName) {
            return base.Channel.AddEntityZipCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Nothing is returned, so success means only that the call came back without an exception.
        /// The whole ZipCode goes out rather than an id, and the proxy does not check the entity
        /// for null before sending it.
        /// </summary>
        public void DeleteEntityZipCode(ZipCode entity, string securityToken, string userName) {
            base.Channel.DeleteEntityZipCode(entity, securityToken, userName);
        }
        
        /// <summary>
        /// The returned Task carries no value. Awaiting it is the only way to learn whether the
        /// delete failed, so a caller that drops the task never sees a fault.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityZipCodeAsync(ZipCode entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityZipCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// The list is whatever the reply carries: the proxy does not filter, sort or null-check
        /// it. Code that loops over the result should cope with an empty or null list itself.
        /// </summary>
        public System.Collections.Generic.List<Abbreviation> GetAllAbreviations(string securityToken, string userName) {
            return base.Channel.GetAllAbreviations(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetAllAbreviations; the spelling of both names must match the contract
        /// interface, because each maps to a channel member of the same name.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Abbreviation>> GetAllAbreviationsAsync(string securityToken, string userName) {
            return base.Channel.GetAllAbreviationsAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Nothing comes back from a change. A caller that needs the stored state afterwards has to
        /// read it again, for example through GetAllAbreviations.
        /// </summary>
        public void ChangeAbbreviation(Abbreviation abbreviation, string securityToken, string userName) {
            base.Channel.ChangeAbbreviation(abbreviation, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ChangeAbbreviationAsync(Abbreviation abbreviation, string securityToken, string userName) {
            return base.Channel.ChangeAbbreviationAsync(abbreviation, securityToken, userName);
        }
        
        /// <summary>
        /// Role lists come from two separate contract operations: this one and GetAllEntitiesRole
        /// further down. They share a return type, but each maps to its own channel method, so
        /// moving a caller from one to the other changes which operation runs on the service.
        /// </summary>
        public System.Collections.Generic.List<Role> GetAllRoles(string securityToken, string userName) {
            return base.Channel.GetAllRoles(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetAllRoles; the list arrives only when the task completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Role>> GetAllRolesAsync(string securityToken, string userName) {
            return base.Channel.GetAllRolesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// ChangeRole, AddRole and DeleteRole return nothing, whereas ChangeEntityRole and
        /// AddEntityRole further down hand back a Role. Use the latter pair when the caller needs
        /// the reply's copy of the entity.
        /// </summary>
        public void ChangeRole(Role entity, string securityToken, string userName) {
            base.Channel.ChangeRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ChangeRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.ChangeRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// No Role is returned, so the caller gets no object from the reply after adding.
        /// AddEntityRole is the form that returns one.
        /// </summary>
        public void AddRole(Role entity, string securityToken, string userName) {
            base.Channel.AddRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task AddRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.AddRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the whole Role rather than its id, and passes it on as given with no null check in
        /// this proxy.
        /// </summary>
        public void DeleteRole(Role entity, string securityToken, string userName) {
            base.Channel.DeleteRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.DeleteRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Query objects from this list are what the report methods below (GetReportDataTable,
        /// GetReportDataTable1, GetReportFile) take as their entity argument.
        /// </summary>
        public System.Collections.Generic.List<Query> GetAllQueries(string securityToken, string userName) {
            return base.Channel.GetAllQueries(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Query>> GetAllQueriesAsync(string securityToken, string userName) {
            return base.Channel.GetAllQueriesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Like ChangeRole, this returns nothing, so the caller keeps its own Query instance and
        /// gets no reply copy back.
        /// </summary>
        public void ChangeQuery(Query entity, string securityToken, string userName) {
            base.Channel.ChangeQuery(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ChangeQueryAsync(Query entity, string securityToken, string userName) {
            return base.Channel.ChangeQueryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Forwards the new Query unchanged. Because nothing is returned, the caller has to reload
        /// through GetAllQueries to see the stored entry.
        /// </summary>
        public void AddQuery(Query entity, string securityToken, string userName) {
            base.Channel.AddQuery(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task AddQueryAsync(Query entity, string securityToken, string userName) {
            return base.Channel.AddQueryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// A service fault during delete is thrown from this call. No exception means the channel
        /// returned normally.
        /// </summary>
        public void DeleteQuery(Query entity, string securityToken, string userName) {
            base.Channel.DeleteQuery(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteQueryAsync(Query entity, string securityToken, string userName) {
            return base.Channel.DeleteQueryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Report output comes back as a raw byte array that the proxy does not parse. Turning it
        /// into rows is up to the caller. The Order argument goes out next to the Query, in that
        /// order.
        /// </summary>
        public byte[] GetReportDataTable(Query entity, Order order, string securityToken, string userName) {
            return base.Channel.GetReportDataTable(entity, order, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetReportDataTable; the byte array is available only once the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<byte[]> GetReportDataTableAsync(Query entity, Order order, string securityToken, string userName) {
            return base.Channel.GetReportDataTableAsync(entity, order, securityToken, userName);
        }
        
        /// <summary>
        /// Names the report by a string key instead of a Query object. The key is sent as given,
        /// with no trimming, empty check or null check here.
        /// </summary>
        public byte[] GetReportDataTableByKey(string key, Order order, string securityToken, string userName) {
            return base.Channel.GetReportDataTableByKey(key, order, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportDataTableByKeyAsync(string key, Order order, string securityToken, string userName) {
            return base.Channel.GetReportDataTableByKeyAsync(key, order, securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same arguments as GetReportDataTable minus the Order. It maps to its own
        /// channel operation, so the two are not interchangeable overloads on the wire.
        /// </summary>
        public byte[] GetReportDataTable1(Query entity, string securityToken, string userName) {
            return base.Channel.GetReportDataTable1(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportDataTable1Async(Query entity, string securityToken, string userName) {
            return base.Channel.GetReportDataTable1Async(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Key-based form without an Order, matching GetReportDataTableByKey the way
        /// GetReportDataTable1 matches GetReportDataTable.
        /// </summary>
        public byte[] GetReportDataTableByKey1(string key, string securityToken, string userName) {
            return base.Channel.GetReportDataTableByKey1(key, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportDataTableByKey1Async(string key, string securityToken, string userName) {
            return base.Channel.GetReportDataTableByKey1Async(key, securityToken, userName);
        }
        
        /// <summary>
        /// Also returns raw bytes that the proxy gives no meaning. Whatever format the service
        /// sends is handed to the caller untouched.
        /// </summary>
        public byte[] GetReportFile(Query entity, string securityToken, string userName) {
            return base.Channel.GetReportFile(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportFileAsync(Query entity, string securityToken, string userName) {
            return base.Channel.GetReportFileAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Sends a ReportDTO and returns nothing. As with the other void calls, only an exception
        /// reports failure.
        /// </summary>
        public void ImportReport(ReportDTO dto, string securityToken, string userName) {
            base.Channel.ImportReport(dto, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task ImportReportAsync(ReportDTO dto, string securityToken, string userName) {
            return base.Channel.ImportReportAsync(dto, securityToken, userName);
        }
        
        /// <summary>
        /// The query string is forwarded word for word. The proxy does no validation or escaping of
        /// its text, so what it may contain is decided only by the service.
        /// </summary>
        public System.Collections.Generic.List<LookupListComboItem> GetComboListItems(string query, string securityToken, string userName) {
            return base.Channel.GetComboListItems(query, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<LookupListComboItem>> GetComboListItemsAsync(string query, string securityToken, string userName) {
            return base.Channel.GetComboListItemsAsync(query, securityToken, userName);
        }
        
        /// <summary>
        /// Three long ids go out in the order docId, userId, webuserId. All three share one type,
        /// so swapping two still compiles and silently asks about the wrong records; callers must
        /// keep that order.
        /// </summary>
        public bool ShouldShowWatermarkOnImage(long docId, long userId, long webuserId, string securityToken, string userName) {
            return base.Channel.ShouldShowWatermarkOnImage(docId, userId, webuserId, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ShouldShowWatermarkOnImage, with the same argument order; the bool arrives
        /// when the task completes.
        /// </summary>
        public System.Threading.Tasks.Task<bool> ShouldShowWatermarkOnImageAsync(long docId, long userId, long webuserId, string securityToken, string userName) {
            return base.Channel.ShouldShowWatermarkOnImageAsync(docId, userId, webuserId, securityToken, userName);
        }
        
        /// <summary>
        /// The Book returned is whatever the reply carries for that document id. The proxy does not
        /// null-check it, and it does not check the id for zero or negative values.
        /// </summary>
        public Book GetBookForDocumentID(long id, string securityToken, string userName) {
            return base.Channel.GetBookForDocumentID(id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Book> GetBookForDocumentIDAsync(long id, string securityToken, string userName) {
            return base.Channel.GetBookForDocumentIDAsync(id, securityToken, userName);
        }
        
        /// <summary>
        /// The QueueItemType value is sent to the service as is; the proxy applies no filtering of
        /// its own to the list that comes back.
        /// </summary>
        public System.Collections.Generic.List<Queue> GetAllQueueItems(QueueItemType type, string securityToken, string userName) {
            return base.Channel.GetAllQueueItems(type, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Queue>> GetAllQueueItemsAsync(QueueItemType type, string securityToken, string userName) {
            return base.Channel.GetAllQueueItemsAsync(type, securityToken, userName);
        }
        
        /// <summary>
        /// Uses its own PaperQueueType enum, separate from QueueItemType. A value of one cannot be
        /// passed for the other without a cast.
        /// </summary>
        public System.Collections.Generic.List<PaperQueue> GetPaperQueueItems(PaperQueueType type, string securityToken, string userName) {
            return base.Channel.GetPaperQueueItems(type, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<PaperQueue>> GetPaperQueueItemsAsync(PaperQueueType type, string securityToken, string userName) {
            return base.Channel.GetPaperQueueItemsAsync(type, securityToken, userName);
        }
        
        /// <summary>
        /// Takes a numeric user id in loggedInUser as well as the userName string. The two are
        /// forwarded independently, and nothing here checks that they name the same user. The Queue
        /// returned is the reply's copy.
        /// </summary>
        public Queue ChangeQueueItemHold(Queue item, long loggedInUser, string securityToken, string userName) {
            return base.Channel.ChangeQueueItemHold(item, loggedInUser, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ChangeQueueItemHold with the same argument order.
        /// </summary>
        public System.Threading.Tasks.Task<Queue> ChangeQueueItemHoldAsync(Queue item, long loggedInUser, string securityToken, string userName) {
            return base.Channel.ChangeQueueItemHoldAsync(item, loggedInUser, securityToken, userName);
        }
        
        /// <summary>
        /// The RedactionRequest and RedactionRequestDocument groups, like the ZipCode one, return
        /// the entity from change and add but nothing from delete.
        /// </summary>
        public RedactionRequest ChangeEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRedactionRequest(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RedactionRequest> ChangeEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRedactionRequestAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Blocks until the service replies. The returned RedactionRequest is the reply's object,
        /// so read any values it carries from it rather than from the argument.
        /// </summary>
        public RedactionRequest AddEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName) {
            return base.Channel.AddEntityRedactionRequest(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RedactionRequest> AddEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName) {
            return base.Channel.AddEntityRedactionRequestAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Void delete; a fault raised by the service surfaces as an exception from this call.
        /// </summary>
        public void DeleteEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRedactionRequest(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRedactionRequestAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Brings back the whole set in a single reply, with no paging parameter. A large result
        /// must fit within the binding's message size limit, or the call fails.
        /// </summary>
        public System.Collections.Generic.List<RedactionRequestDocument> GetAllEntitiesRedactionRequestDocument(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRedactionRequestDocument(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RedactionRequestDocument>> GetAllEntitiesRedactionRequestDocumentAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRedactionRequestDocumentAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The Id goes out unchanged, with no check for zero or negative values. What comes back
        /// for an id with no record is up to the service.
        /// </summary>
        public RedactionRequestDocument GetByIdRedactionRequestDocument(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRedactionRequestDocument(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RedactionRequestDocument> GetByIdRedactionRequestDocumentAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRedactionRequestDocumentAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Same Change/Add/Delete shape as the RedactionRequest members above, each with a Task
        /// twin.
        /// </summary>
        public RedactionRequestDocument ChangeEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRedactionRequestDocument(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RedactionRequestDocument> ChangeEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRedactionRequestDocumentAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the added RedactionRequestDocument from the reply; the proxy passes the argument
        /// through without a null check.
        /// </summary>
        public RedactionRequestDocument AddEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName) {
            return base.Channel.AddEntityRedactionRequestDocument(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RedactionRequestDocument> AddEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName) {
            return base.Channel.AddEntityRedactionRequestDocumentAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the full entity rather than an id for deletion.
        /// </summary>
        public void DeleteEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRedactionRequestDocument(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRedactionRequestDocumentAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// From here on, each entity type (Refund, RefundApproval, RefundApprovalLevel, Right,
        /// Role, RoleRight) follows one fixed pattern: GetAll, GetById, ChangeEntity, AddEntity and
        /// DeleteEntity, each with a Task twin. Adding an operation to this pattern means adding
        /// both forms so the class still matches the interface.
        /// </summary>
        public System.Collections.Generic.List<Refund> GetAllEntitiesRefund(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefund(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Refund>> GetAllEntitiesRefundAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefundAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Looks up a single Refund by its long Id; the proxy leaves handling of an unknown id to
        /// the service.
        /// </summary>
        public Refund GetByIdRefund(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefund(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Refund> GetByIdRefundAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefundAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the Refund from the reply; callers reading updated values should take them from
        /// the returned object.
        /// </summary>
        public Refund ChangeEntityRefund(Refund entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefund(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Refund> ChangeEntityRefundAsync(Refund entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefundAsync(entity, securityToken, userName);
        }
        
        public Refund AddEntityRefund(Refund entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefund(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Refund> AddEntityRefundAsync(Refund entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefundAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Void; awaiting or catching around this call is the only way to see a failed delete.
        /// </summary>
        public void DeleteEntityRefund(Refund entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRefund(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRefundAsync(Refund entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRefundAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Full list in one reply, with the same message size limit that applies to every GetAll
        /// member.
        /// </summary>
        public System.Collections.Generic.List<RefundApproval> GetAllEntitiesRefundApproval(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefundApproval(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RefundApproval>> GetAllEntitiesRefundApprovalAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefundApprovalAsync(securityToken, userName);
        }
        
        public RefundApproval GetByIdRefundApproval(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefundApproval(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApproval> GetByIdRefundApprovalAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefundApprovalAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// The change reply's RefundApproval is handed back untouched and not null-checked.
        /// </summary>
        public RefundApproval ChangeEntityRefundApproval(RefundApproval entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefundApproval(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApproval> ChangeEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefundApprovalAsync(entity, securityToken, userName);
        }
        
        public RefundApproval AddEntityRefundApproval(RefundApproval entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefundApproval(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApproval> AddEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefundApprovalAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes by sending the whole RefundApproval entity.
        /// </summary>
        public void DeleteEntityRefundApproval(RefundApproval entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRefundApproval(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRefundApprovalAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Same five-operation pattern, here for RefundApprovalLevel.
        /// </summary>
        public System.Collections.Generic.List<RefundApprovalLevel> GetAllEntitiesRefundApprovalLevel(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefundApprovalLevel(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RefundApprovalLevel>> GetAllEntitiesRefundApprovalLevelAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRefundApprovalLevelAsync(securityToken, userName);
        }
        
        public RefundApprovalLevel GetByIdRefundApprovalLevel(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefundApprovalLevel(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApprovalLevel> GetByIdRefundApprovalLevelAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRefundApprovalLevelAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the changed RefundApprovalLevel from the reply.
        /// </summary>
        public RefundApprovalLevel ChangeEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefundApprovalLevel(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApprovalLevel> ChangeEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRefundApprovalLevelAsync(entity, securityToken, userName);
        }
        
        public RefundApprovalLevel AddEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefundApprovalLevel(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RefundApprovalLevel> AddEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName) {
            return base.Channel.AddEntityRefundApprovalLevelAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Void delete; only an exception reports failure.
        /// </summary>
        public void DeleteEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRefundApprovalLevel(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRefundApprovalLevelAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Right entities follow the same GetAll/GetById/Change/Add/Delete pattern.
        /// </summary>
        public System.Collections.Generic.List<Right> GetAllEntitiesRight(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRight(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Right>> GetAllEntitiesRightAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRightAsync(securityToken, userName);
        }
        
        public Right GetByIdRight(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRight(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Right> GetByIdRightAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRightAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the Right carried by the reply to the change.
        /// </summary>
        public Right ChangeEntityRight(Right entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRight(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Right> ChangeEntityRightAsync(Right entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRightAsync(entity, securityToken, userName);
        }
        
        public Right AddEntityRight(Right entity, string securityToken, string userName) {
            return base.Channel.AddEntityRight(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Right> AddEntityRightAsync(Right entity, string securityToken, string userName) {
            return base.Channel.AddEntityRightAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the full Right for deletion, with no null check in the proxy.
        /// </summary>
        public void DeleteEntityRight(Right entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRight(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRightAsync(Right entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRightAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Second way to list roles, separate from GetAllRoles near the top. Both forward to
        /// distinct channel operations, and the proxy does not merge or compare their results.
        /// </summary>
        public System.Collections.Generic.List<Role> GetAllEntitiesRole(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRole(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Role>> GetAllEntitiesRoleAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRoleAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Fetches one Role by Id. The Role-by-id lookup exists only in this Entity group, not
        /// beside GetAllRoles.
        /// </summary>
        public Role GetByIdRole(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRole(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Role> GetByIdRoleAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRoleAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Unlike ChangeRole, this returns the Role from the reply, so use it when the caller needs
        /// the result after the change.
        /// </summary>
        public Role ChangeEntityRole(Role entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Role> ChangeEntityRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Unlike AddRole, this hands back a Role from the reply.
        /// </summary>
        public Role AddEntityRole(Role entity, string securityToken, string userName) {
            return base.Channel.AddEntityRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<Role> AddEntityRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.AddEntityRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// A second delete path for roles, beside DeleteRole. Each maps to its own channel
        /// operation, and the proxy does not route one to the other.
        /// </summary>
        public void DeleteEntityRole(Role entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRole(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task DeleteEntityRoleAsync(Role entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRoleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// RoleRight entities follow the same pattern; the list arrives in one reply with no
        /// paging.
        /// </summary>
        public System.Collections.Generic.List<RoleRight> GetAllEntitiesRoleRight(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRoleRight(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<RoleRight>> GetAllEntitiesRoleRightAsync(string securityToken, string userName) {
            return base.Channel.GetAllEntitiesRoleRightAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Id is forwarded unchanged; no range check in the proxy.
        /// </summary>
        public RoleRight GetByIdRoleRight(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRoleRight(Id, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RoleRight> GetByIdRoleRightAsync(long Id, string securityToken, string userName) {
            return base.Channel.GetByIdRoleRightAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the changed RoleRight from the reply.
        /// </summary>
        public RoleRight ChangeEntityRoleRight(RoleRight entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRoleRight(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RoleRight> ChangeEntityRoleRightAsync(RoleRight entity, string securityToken, string userName) {
            return base.Channel.ChangeEntityRoleRightAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Returns the added RoleRight from the reply; the argument is passed through without a
        /// null check.
        /// </summary>
        public RoleRight AddEntityRoleRight(RoleRight entity, string securityToken, string userName) {
            return base.Channel.AddEntityRoleRight(entity, securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<RoleRight> AddEntityRoleRightAsync(RoleRight entity, string securityToken, string userName) {
            return base.Channel.AddEntityRoleRightAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Void delete of a RoleRight; a service fault is thrown here.
        /// </summary>
        public void DeleteEntityRoleRight(RoleRight entity, string securityToken, string userName) {
            base.Channel.DeleteEntityRoleRight(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of DeleteEntityRoleRight. Like every Task member here, it returns the
        /// channel's task without awaiting it, so the fault, if any, is seen where the task is
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityRoleRightAsync(RoleRight entity, string securityToken, string userName) {
            return base.Channel.DeleteEntityRoleRightAsync(entity, securityToken, userName);
        }
    }
}
