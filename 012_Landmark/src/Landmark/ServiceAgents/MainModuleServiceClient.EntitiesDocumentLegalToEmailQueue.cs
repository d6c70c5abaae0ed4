/*
 * Forwards create, read, update and delete calls for a set of document entities, plus reads of the
 * email queue, to the remote IMainModuleService through the WCF channel that ClientBase holds for
 * this client instance. Every method is a one-line pass-through: it calls the operation of the
 * same name on base.Channel with its arguments in the same order and returns what the channel
 * returns, so nothing is validated, cached or retried here. Members come in pairs, a blocking form
 * and a Task-returning Async form. Per entity they run in the order GetAll, GetById, Change, Add,
 * Delete. All calls share this instance's one channel, so once the client is faulted or closed,
 * calls through it throw instead of reaching the service.
 */
namespace Landmark.ServiceAgents
{
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService
    {

        /// <summary>
        /// Opens the DocumentLegalGA group with the Task form of Change. The channel's task is
        /// handed back without await, so a service fault or a timeout surfaces when the caller
        /// awaits the task, not when this method returns.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> ChangeEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName)
        {
            // Arguments keep the contract's order: entity, then securityToken, then userName.
            // Swapping the two strings would still compile, since both are string, but the token
            // would then travel as the user name.
            return base.Channel.ChangeEntityDocumentLegalGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Blocking Add: the calling thread waits on the channel until the reply arrives or the
        /// binding's send timeout runs out, then returns the DocumentLegalGA that the service sent
        /// back.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalGA AddEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName)
        {
            // No null or state check comes first; whatever entity is given, null included, goes to
            // the channel as it is.
            return base.Channel.AddEntityDocumentLegalGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Task counterpart of AddEntityDocumentLegalGA. Both forms use the same channel, so
        /// several Async calls started before any of them finishes all run over that one channel
        /// instance.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> AddEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Delete returns void, so the only sign of success is that the channel call below returns
        /// without an exception.
        /// </summary>
        public void DeleteEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName)
        {
            // A plain call with no return, unlike most members here, because the contract
            // operation has no result to pass on.
            base.Channel.DeleteEntityDocumentLegalGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Returns a Task without a result; a failed delete is only seen if the caller awaits or
        /// otherwise observes this task.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName)
        {
            // The task comes straight from the channel, so cancellation and timeout behaviour are
            // the binding's, not anything set in this class.
            return base.Channel.DeleteEntityDocumentLegalGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Starts the DocumentLegalLookup group, which has GetAll, GetById, Change, Add and Delete
        /// in both forms. The whole list comes back in one reply, so its size counts against the
        /// binding's received-message limit.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetAllEntitiesDocumentLegalLookup(string securityToken, string userName)
        {
            // No filter or paging argument exists; only the caller's token and user name are sent,
            // so the result is whatever set the service returns for them.
            return base.Channel.GetAllEntitiesDocumentLegalLookup(securityToken, userName);
        }

        /// <summary>
        /// Task form of the full list read; the task's result is the
        /// List&lt;DocumentLegalLookup&gt; taken from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup>> GetAllEntitiesDocumentLegalLookupAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentLegalLookupAsync(securityToken, userName);
        }

        /// <summary>
        /// Id is a long forwarded without a range check, so 0 or a negative value still reaches the
        /// service. What comes back for an Id with no match is decided there, not in this client.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookup GetByIdDocumentLegalLookup(long Id, string securityToken, string userName)
        {
            // Id goes first, ahead of the two identity strings, matching the contract's parameter
            // order.
            return base.Channel.GetByIdDocumentLegalLookup(Id, securityToken, userName);
        }

        /// <summary>
        /// Async lookup by Id; as with the blocking form, the Id is passed through unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetByIdDocumentLegalLookupAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentLegalLookupAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Change returns the DocumentLegalLookup as the service reports it after the update, and
        /// this method adds nothing to that value.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookup ChangeEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentLegalLookup(entity, securityToken, userName);
        }

        /// <summary>
        /// Task form of the lookup update; awaiting it yields the entity from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> ChangeEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentLegalLookupAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Each public member implements a member of IMainModuleService, so its signature must
        /// match the interface exactly. Changing a parameter or return type here breaks the build
        /// unless the interface changes with it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookup AddEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookup(entity, securityToken, userName);
        }

        /// <summary>
        /// Async Add for lookups; forwarded with the same three arguments as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> AddEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookupAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Blocking delete of a lookup; the caller's thread stays held until the channel call
        /// returns or throws.
        /// </summary>
        public void DeleteEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentLegalLookup(entity, securityToken, userName);
        }

        /// <summary>
        /// Awaiting this Task is the only way to learn whether the lookup delete failed on the
        /// service.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentLegalLookupAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Begins the DocumentLegalLookupDetail group, laid out in the same order as the lookup
        /// group above, which makes the two easy to compare line by line.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> GetAllEntitiesDocumentLegalLookupDetail(string securityToken, string userName)
        {
            // Full detail list in one call; large tables mean one large reply message.
            return base.Channel.GetAllEntitiesDocumentLegalLookupDetail(securityToken, userName);
        }

        /// <summary>
        /// Task form of the detail list read; the list is the task's result once the reply is in.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail>> GetAllEntitiesDocumentLegalLookupDetailAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentLegalLookupDetailAsync(securityToken, userName);
        }

        /// <summary>
        /// Fetch by Id for details; no local check on Id, so any long value is sent.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail GetByIdDocumentLegalLookupDetail(long Id, string securityToken, string userName)
        {
            // Forwarded as-is; an error from the service comes back here as an exception from the
            // channel call.
            return base.Channel.GetByIdDocumentLegalLookupDetail(Id, securityToken, userName);
        }

        /// <summary>
        /// Async fetch by Id; its result is the detail the service returns for that Id.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> GetByIdDocumentLegalLookupDetailAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentLegalLookupDetailAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Blocking update of a detail; returns the entity from the service's reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail ChangeEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentLegalLookupDetail(entity, securityToken, userName);
        }

        /// <summary>
        /// Task form of the detail update.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> ChangeEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentLegalLookupDetailAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Blocking create of a detail; the returned entity is whatever the service sent back after
        /// the add.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail AddEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookupDetail(entity, securityToken, userName);
        }

        /// <summary>
        /// Async create; like every Async member here, it returns the channel's task directly
        /// instead of wrapping it in an async method.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> AddEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookupDetailAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a detail; no result is passed back, so errors arrive only as exceptions.
        /// </summary>
        public void DeleteEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentLegalLookupDetail(entity, securityToken, userName);
        }

        /// <summary>
        /// Task form of the detail delete; an unobserved failure goes unnoticed by the caller.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentLegalLookupDetailAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Starts the DocumentLegalLookupNote group; it follows the same ten-member pattern as the
        /// two lookup groups before it.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> GetAllEntitiesDocumentLegalLookupNote(string securityToken, string userName)
        {
            // Returns the full note list; nothing is sorted or filtered on this side.
            return base.Channel.GetAllEntitiesDocumentLegalLookupNote(securityToken, userName);
        }

        /// <summary>
        /// Async note list; the task completes once the reply has been received and read.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote>> GetAllEntitiesDocumentLegalLookupNoteAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentLegalLookupNoteAsync(securityToken, userName);
        }

        /// <summary>
        /// Note by Id; Id is a long, so callers holding an int Id convert implicitly.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote GetByIdDocumentLegalLookupNote(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentLegalLookupNote(Id, securityToken, userName);
        }

        /// <summary>
        /// Async note by Id, forwarded without change.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> GetByIdDocumentLegalLookupNoteAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentLegalLookupNoteAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Blocking update of a note; returns the note as reported back by the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote ChangeEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            // One channel call per invocation; there is no batching, so updating many notes costs
            // one round trip each.
            return base.Channel.ChangeEntityDocumentLegalLookupNote(entity, securityToken, userName);
        }

        /// <summary>
        /// Async note update; awaiting it gives the reply entity.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> ChangeEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentLegalLookupNoteAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Creates a note; the thread waits for the reply before the added note is returned.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote AddEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookupNote(entity, securityToken, userName);
        }

        /// <summary>
        /// Async note create; the channel's own task is returned.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> AddEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentLegalLookupNoteAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Removes a note; returns only after the channel call completes.
        /// </summary>
        public void DeleteEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentLegalLookupNote(entity, securityToken, userName);
        }

        /// <summary>
        /// Async note delete; a non-generic Task signals completion or failure.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentLegalLookupNoteAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Opens the DocumentName group, again with GetAll, GetById, Change, Add and Delete in
        /// blocking and Async forms.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentName> GetAllEntitiesDocumentName(string securityToken, string userName)
        {
            // Entire DocumentName list in one reply; no paging exists, so the binding's message
            // limits apply.
            return base.Channel.GetAllEntitiesDocumentName(securityToken, userName);
        }

        /// <summary>
        /// Task form of the name list read.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentName>> GetAllEntitiesDocumentNameAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentNameAsync(securityToken, userName);
        }

        /// <summary>
        /// DocumentName by Id; the long Id goes through unchecked.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentName GetByIdDocumentName(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentName(Id, securityToken, userName);
        }

        /// <summary>
        /// Async name fetch; its result is the entity from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> GetByIdDocumentNameAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentNameAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a name and returns the entity the service reports back.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentName ChangeEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentName(entity, securityToken, userName);
        }

        /// <summary>
        /// Async name update through the same channel.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> ChangeEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentNameAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a name; blocking until the service replies or the send timeout elapses.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentName AddEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentName(entity, securityToken, userName);
        }

        /// <summary>
        /// Async name add; callers must await it to get the created entity.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> AddEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentNameAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a name; void result, so failures show up only as thrown exceptions.
        /// </summary>
        public void DeleteEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentName(entity, securityToken, userName);
        }

        /// <summary>
        /// Async name delete; the returned Task carries any fault from the service.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentNameAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Starts the DocumentNameGA group, shaped the same way as the DocumentName group just
        /// above but typed on DocumentNameGA.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentNameGA> GetAllEntitiesDocumentNameGA(string securityToken, string userName)
        {
            // The GA entity list arrives whole in a single reply.
            return base.Channel.GetAllEntitiesDocumentNameGA(securityToken, userName);
        }

        /// <summary>
        /// Async form of the GA name list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentNameGA>> GetAllEntitiesDocumentNameGAAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentNameGAAsync(securityToken, userName);
        }

        /// <summary>
        /// GA name by Id; the Id is passed on unchanged, before the identity strings.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentNameGA GetByIdDocumentNameGA(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentNameGA(Id, securityToken, userName);
        }

        /// <summary>
        /// Async GA name by Id.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> GetByIdDocumentNameGAAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentNameGAAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Blocking update of a GA name; returns the entity from the reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentNameGA ChangeEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentNameGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Async GA name update.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> ChangeEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentNameGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Creates a GA name and returns what the service sends back.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentNameGA AddEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentNameGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Async GA name create.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> AddEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentNameGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a GA name; nothing is returned, so completion without an exception is the only
        /// sign of success.
        /// </summary>
        public void DeleteEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentNameGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Async GA name delete.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentNameGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Begins the DocumentReference group with the full list read.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReference> GetAllEntitiesDocumentReference(string securityToken, string userName)
        {
            // No criteria are sent, so each call returns every DocumentReference the service
            // provides for the caller, in one message.
            return base.Channel.GetAllEntitiesDocumentReference(securityToken, userName);
        }

        /// <summary>
        /// Async reference list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReference>> GetAllEntitiesDocumentReferenceAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentReferenceAsync(securityToken, userName);
        }

        /// <summary>
        /// Reference by Id; a missing Id is handled however the service decides, since nothing here
        /// inspects the result.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReference GetByIdDocumentReference(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentReference(Id, securityToken, userName);
        }

        /// <summary>
        /// Async reference by Id.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> GetByIdDocumentReferenceAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentReferenceAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a reference; the returned value is the service's reply, not a local merge.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReference ChangeEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentReference(entity, securityToken, userName);
        }

        /// <summary>
        /// Async reference update.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> ChangeEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentReferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a reference; the blocking call holds the thread, which matters when it is invoked
        /// from a UI thread.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReference AddEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentReference(entity, securityToken, userName);
        }

        /// <summary>
        /// Async reference add, which avoids blocking the caller while the round trip runs.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> AddEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentReferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a reference through the channel.
        /// </summary>
        public void DeleteEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentReference(entity, securityToken, userName);
        }

        /// <summary>
        /// Async reference delete.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentReferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Starts the DocumentReferenceGA group, parallel to the DocumentReference members above.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> GetAllEntitiesDocumentReferenceGA(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentReferenceGA(securityToken, userName);
        }

        /// <summary>
        /// Async GA reference list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReferenceGA>> GetAllEntitiesDocumentReferenceGAAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentReferenceGAAsync(securityToken, userName);
        }

        /// <summary>
        /// GA reference by Id; the long Id is passed first.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReferenceGA GetByIdDocumentReferenceGA(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentReferenceGA(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> GetByIdDocumentReferenceGAAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentReferenceGAAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a GA reference and returns the reply entity.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReferenceGA ChangeEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentReferenceGA(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> ChangeEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentReferenceGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Creates a GA reference; blocking until the reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentReferenceGA AddEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentReferenceGA(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> AddEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentReferenceGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a GA reference; the void result leaves exceptions as the only failure signal.
        /// </summary>
        public void DeleteEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentReferenceGA(entity, securityToken, userName);
        }

        /// <summary>
        /// Async GA reference delete.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentReferenceGAAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Starts the DocumentType group; the fee and field groups after it follow the same layout.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentType> GetAllEntitiesDocumentType(string securityToken, string userName)
        {
            // All document types come back in one reply.
            return base.Channel.GetAllEntitiesDocumentType(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentType>> GetAllEntitiesDocumentTypeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentTypeAsync(securityToken, userName);
        }

        /// <summary>
        /// Document type by Id, forwarded unchecked.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentType GetByIdDocumentType(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentType(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> GetByIdDocumentTypeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentTypeAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a document type and returns the service's version of it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentType ChangeEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentType(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> ChangeEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a document type; the result is the entity in the reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentType AddEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentType(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> AddEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a document type through the shared channel.
        /// </summary>
        public void DeleteEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentType(entity, securityToken, userName);
        }

        /// <summary>
        /// Async document type delete; await it to observe errors.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Begins the DocumentTypeFee group with the full fee list, received whole in one message.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeFee> GetAllEntitiesDocumentTypeFee(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentTypeFee(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeFee>> GetAllEntitiesDocumentTypeFeeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentTypeFeeAsync(securityToken, userName);
        }

        /// <summary>
        /// Fee by Id; any long value is sent as given.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeFee GetByIdDocumentTypeFee(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentTypeFee(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> GetByIdDocumentTypeFeeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentTypeFeeAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a fee entry and returns the reply entity unchanged.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeFee ChangeEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentTypeFee(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> ChangeEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentTypeFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Creates a fee entry; blocking form.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeFee AddEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentTypeFee(entity, securityToken, userName);
        }

        /// <summary>
        /// Async fee create; the channel task is returned directly.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> AddEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentTypeFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a fee entry; no value is returned.
        /// </summary>
        public void DeleteEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentTypeFee(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentTypeFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Begins the DocumentTypeField group with the full field list.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetAllEntitiesDocumentTypeField(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentTypeField(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField>> GetAllEntitiesDocumentTypeFieldAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesDocumentTypeFieldAsync(securityToken, userName);
        }

        /// <summary>
        /// Field by Id; no local range check.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeField GetByIdDocumentTypeField(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentTypeField(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetByIdDocumentTypeFieldAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdDocumentTypeFieldAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a field definition and returns the entity the service replies with.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeField ChangeEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentTypeField(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> ChangeEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityDocumentTypeFieldAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a field definition; blocking until the service answers.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentTypeField AddEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentTypeField(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> AddEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityDocumentTypeFieldAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a field definition; completion without an exception is the only success signal.
        /// </summary>
        public void DeleteEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityDocumentTypeField(entity, securityToken, userName);
        }

        /// <summary>
        /// Async field delete.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityDocumentTypeFieldAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// EmailQueue entries are read here, either as one full list or by Id; the list comes back
        /// whole in a single reply.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.EmailQueue> GetAllEntitiesEmailQueue(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesEmailQueue(securityToken, userName);
        }

        /// <summary>
        /// Async EmailQueue list; the task's result is the list from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.EmailQueue>> GetAllEntitiesEmailQueueAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesEmailQueueAsync(securityToken, userName);
        }

        /// <summary>
        /// One queue entry by Id; the Id is forwarded before the token and user name, as in every
        /// GetById above.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.EmailQueue GetByIdEmailQueue(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdEmailQueue(Id, securityToken, userName);
        }

        /// <summary>
        /// Async form of the queue lookup by Id, returning the channel's task directly.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EmailQueue> GetByIdEmailQueueAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdEmailQueueAsync(Id, securityToken, userName);
        }

    }
}
