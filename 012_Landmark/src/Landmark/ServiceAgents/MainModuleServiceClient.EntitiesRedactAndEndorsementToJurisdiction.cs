/*
 * Forwards calls for receipt payments and their images, redactions, redaction requests,
 * endorsements, BelmeTro records with their document types and participants, export files, fees,
 * fee disbursements, fraud alerts, GLNumber records and jurisdictions to a remote
 * IMainModuleService through the single channel that ClientBase keeps per client instance. Each
 * method passes its arguments unchanged to the matching operation on base.Channel and returns
 * whatever that call returns, with no logic, caching or validation of its own. Most entity types
 * follow one pattern of GetAll, GetById, ChangeEntity, AddEntity and DeleteEntity, each in a
 * blocking form and an Async form that returns the channel's Task. Every call carries the
 * securityToken and userName, because the client keeps no per-user state between calls. All calls
 * on one instance share that channel, so once it faults, later calls on the same instance fail
 * until a new client is created.
 */
namespace Landmark.ServiceAgents
{
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService
    {
        /// <summary>
        /// The Task comes straight from the channel without being awaited here, so a service fault
        /// or transport error shows up only when the caller awaits or inspects the task. An error
        /// raised while the channel itself is being built still throws before any task exists.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName)
        {
            // If the caller has not opened the client, the first call through base.Channel opens
            // it automatically, so whichever call comes first also pays the cost of setting up the
            // connection.
            return base.Channel.DeleteEntityReceiptPaymentAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The whole set comes back in one reply with no paging parameter, so the reply must fit
        /// within the binding's message size quotas. A set that is too large fails as a
        /// communication error rather than arriving in part.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> GetAllEntitiesReceiptPaymentImage(string securityToken, string userName)
        {
            // The list is deserialized from the reply, so it is a fresh collection owned by the
            // caller and can be changed without any effect on the service.
            return base.Channel.GetAllEntitiesReceiptPaymentImage(securityToken, userName);
        }

        /// <summary>
        /// The class declares IMainModuleService, so this signature and its blocking twin must stay
        /// in step with that interface. Changing a return or parameter type here without changing
        /// the contract stops the class from compiling.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage>> GetAllEntitiesReceiptPaymentImageAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesReceiptPaymentImageAsync(securityToken, userName);
        }

        /// <summary>
        /// Id is a long and is passed through as given. There is no range check on the client, so
        /// zero or negative values reach the service, and whatever it returns for an Id with no
        /// match comes back unchanged.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ReceiptPaymentImage GetByIdReceiptPaymentImage(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdReceiptPaymentImage(Id, securityToken, userName);
        }

        /// <summary>
        /// Two GetById calls for the same Id return two distinct deserialized objects, so reference
        /// equality between results never shows that they describe the same record.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> GetByIdReceiptPaymentImageAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdReceiptPaymentImageAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The entity is serialized into the request, so changes the service makes are not written
        /// back into the caller's object. The returned instance is the service's version and should
        /// replace the one that was passed in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ReceiptPaymentImage ChangeEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            // The full object is sent, so every field it holds goes out, including fields the
            // caller never loaded or set. Loading the entity with GetById first avoids sending
            // default values for fields the caller did not mean to touch.
            return base.Channel.ChangeEntityReceiptPaymentImage(entity, securityToken, userName);
        }

        /// <summary>
        /// The method takes no CancellationToken, so the only limit on an outstanding call is the
        /// binding's timeout. Abandoning the task does not stop the request on the wire.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> ChangeEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityReceiptPaymentImageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// If the service assigns values such as a key when it stores the entity, they appear only
        /// on the returned object. Callers that need them must read them from the result, not from
        /// the instance they passed in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ReceiptPaymentImage AddEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            // Calling Add twice with the same object sends two independent requests. Nothing here
            // detects duplicates, so any guard against them rests with the service.
            return base.Channel.AddEntityReceiptPaymentImage(entity, securityToken, userName);
        }

        /// <summary>
        /// The returned Task completes on whatever thread the channel uses. Where a continuation
        /// runs after an await depends on the caller's synchronization context, not on anything in
        /// this method.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> AddEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityReceiptPaymentImageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The method returns nothing, so success is signalled only by the call finishing without
        /// an exception. A fault declared by the service arrives as a FaultException, and transport
        /// problems arrive as a CommunicationException or a TimeoutException.
        /// </summary>
        public void DeleteEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            // The whole entity is sent rather than just its Id, so the size of the delete request
            // grows with how much data the object carries.
            base.Channel.DeleteEntityReceiptPaymentImage(entity, securityToken, userName);
        }

        /// <summary>
        /// The Task carries no result. Awaiting it is the only way to learn whether the delete
        /// succeeded, because an unobserved fault is never reported back to the code that started
        /// the call.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityReceiptPaymentImageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The token and user name are forwarded on each call and never stored. If the token
        /// changes, the caller simply passes the new value on the next call, and no earlier value
        /// is reused.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Redact> GetAllEntitiesRedact(string securityToken, string userName)
        {
            // A null securityToken or userName is not rejected here; it is forwarded to the
            // channel as is, and whatever the service does with it decides the outcome.
            return base.Channel.GetAllEntitiesRedact(securityToken, userName);
        }

        /// <summary>
        /// The blocking and Async forms reach the same remote operation, so callers can mix them
        /// freely on one client instance. Both share the channel's fault state.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Redact>> GetAllEntitiesRedactAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesRedactAsync(securityToken, userName);
        }

        /// <summary>
        /// A blocking call holds the calling thread until the reply arrives or the binding's send
        /// timeout expires. On a user interface thread, that freezes the interface for the whole
        /// wait.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Redact GetByIdRedact(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdRedact(Id, securityToken, userName);
        }

        /// <summary>
        /// The Async form keeps the calling thread free during the round trip. It still throws a
        /// TimeoutException through the task if the binding's timeout elapses first.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> GetByIdRedactAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdRedactAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Passing a null entity is not checked here; the null goes to the channel as the argument,
        /// and the service's reply or fault is what the caller sees.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Redact ChangeEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityRedact(entity, securityToken, userName);
        }

        /// <summary>
        /// The result is a new deserialized Redact. Holding on to the original instance after the
        /// call leaves the caller with data that may no longer match the stored record.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> ChangeEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityRedactAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Add sends the object as it stands. Two callers adding equal objects produce two
        /// requests, and nothing on this side links or merges them.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Redact AddEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityRedact(entity, securityToken, userName);
        }

        /// <summary>
        /// Once a call faults the channel, every later call on this instance, including this one,
        /// fails at once. Recovery requires aborting the client and creating a new one.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> AddEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityRedactAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Delete returns no confirmation value, so a caller that needs to know the record is gone
        /// must rely on the absence of an exception or query again with GetById.
        /// </summary>
        public void DeleteEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityRedact(entity, securityToken, userName);
        }

        /// <summary>
        /// Whether several calls on one instance run in parallel or one after another depends on
        /// the binding and the service configuration, not on this forwarding code.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityRedactAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// RedactionRequest is reached here through its two read operations, GetAll and GetById,
        /// which follow the same pass-through rules as the other entity types.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequest> GetAllEntitiesRedactionRequest(string securityToken, string userName)
        {
            // The reply list is built entirely in memory before the method returns, so a large
            // result costs its full size in memory at once on the client.
            return base.Channel.GetAllEntitiesRedactionRequest(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequest>> GetAllEntitiesRedactionRequestAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesRedactionRequestAsync(securityToken, userName);
        }

        /// <summary>
        /// The Id is forwarded without adjustment; an Id of 0 is sent as 0, and the client does not
        /// treat it as a request for no record.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.RedactionRequest GetByIdRedactionRequest(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdRedactionRequest(Id, securityToken, userName);
        }

        /// <summary>
        /// The task's result is null or an object exactly as the channel deserializes it from the
        /// reply. No default value is substituted here.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.RedactionRequest> GetByIdRedactionRequestAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdRedactionRequestAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Endorsement changes follow the same round trip as the other Change calls: the full
        /// object goes out, and a separate instance returned by the service comes back.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Endorsement ChangeEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityEndorsement(entity, securityToken, userName);
        }

        /// <summary>
        /// Faults from the service reach the caller through the returned task rather than as a
        /// synchronous throw, once the channel has been created.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Endorsement> ChangeEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityEndorsementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The returned Endorsement, not the argument, reflects what the service stored, so code
        /// that goes on to change or delete the new record should use the result.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Endorsement AddEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityEndorsement(entity, securityToken, userName);
        }

        /// <summary>
        /// Both this method and its blocking twin send the entity in the same serialized form, so
        /// switching between them does not change what the service receives.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Endorsement> AddEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityEndorsementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The full Endorsement is serialized for deletion, so fields that cannot be serialized
        /// make the call fail on the client before anything reaches the service.
        /// </summary>
        public void DeleteEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityEndorsement(entity, securityToken, userName);
        }

        /// <summary>
        /// Returning the channel's Task directly means a stack trace from a fault points into the
        /// channel rather than into this method.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityEndorsementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// BelmeTro records are forwarded through the same five operations, each in blocking and
        /// Async form, with the token and user name passed along unchanged.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTro> GetAllEntitiesBelmeTro(string securityToken, string userName)
        {
            // An empty reply gives an empty or null list exactly as the service sends it; this
            // method does not turn one into the other.
            return base.Channel.GetAllEntitiesBelmeTro(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTro>> GetAllEntitiesBelmeTroAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesBelmeTroAsync(securityToken, userName);
        }

        /// <summary>
        /// Concurrent GetById calls for different Ids share the one channel, and all of them fail
        /// together if that channel faults.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTro GetByIdBelmeTro(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTro(Id, securityToken, userName);
        }

        /// <summary>
        /// The Id is a long, so the full 64-bit range is passed through; nothing here narrows it to
        /// a 32-bit value.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> GetByIdBelmeTroAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTroAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Sending a stale copy overwrites or conflicts with newer data depending on how the
        /// service handles it. The client gives no warning, because it keeps no record of earlier
        /// reads.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTro ChangeEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTro(entity, securityToken, userName);
        }

        /// <summary>
        /// The result object is independent of the argument, so later edits to either one do not
        /// affect the other.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> ChangeEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTroAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Any value the service sets while storing the BelmeTro comes back only through the return
        /// value of this call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTro AddEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTro(entity, securityToken, userName);
        }

        /// <summary>
        /// The task ends faulted if the service rejects the entity. Inspecting task.Exception or
        /// awaiting it brings out the FaultException or communication error.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> AddEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTroAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The void return means the blocking caller learns of failure only through an exception; a
        /// normal return is the sole sign of success.
        /// </summary>
        public void DeleteEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityBelmeTro(entity, securityToken, userName);
        }

        /// <summary>
        /// Discarding this task leaves any failure unobserved, so a failed delete can go unnoticed
        /// unless the task is awaited or checked.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityBelmeTroAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Document types for BelmeTro records are read as one full list per call; the client does
        /// not cache the list, so each call makes a new round trip.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> GetAllEntitiesBelmeTroDocumentType(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesBelmeTroDocumentType(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType>> GetAllEntitiesBelmeTroDocumentTypeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesBelmeTroDocumentTypeAsync(securityToken, userName);
        }

        /// <summary>
        /// Repeated lookups of the same document type cost a network round trip each time, because
        /// nothing here remembers earlier results.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroDocumentType GetByIdBelmeTroDocumentType(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTroDocumentType(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> GetByIdBelmeTroDocumentTypeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTroDocumentTypeAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Change sends the whole document type; a field left at its default on the client object
        /// is sent as that default.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroDocumentType ChangeEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTroDocumentType(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> ChangeEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTroDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The Add result should be kept when the caller needs the stored form, since the argument
        /// is not updated by the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroDocumentType AddEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTroDocumentType(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> AddEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTroDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// A delete that fails leaves the channel in whatever state the exception put it in; a
        /// communication failure faults it for every later call on this instance.
        /// </summary>
        public void DeleteEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityBelmeTroDocumentType(entity, securityToken, userName);
        }

        /// <summary>
        /// The Async delete mirrors the blocking one: no result, and an error appears only through
        /// the task.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityBelmeTroDocumentTypeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Participant lists arrive in whatever order the service returns them. Nothing here sorts
        /// or filters them.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> GetAllEntitiesBelmeTroParticipant(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesBelmeTroParticipant(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroParticipant>> GetAllEntitiesBelmeTroParticipantAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesBelmeTroParticipantAsync(securityToken, userName);
        }

        /// <summary>
        /// A missing participant comes back as whatever the service returns for that Id, with no
        /// client-side exception added.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroParticipant GetByIdBelmeTroParticipant(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTroParticipant(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> GetByIdBelmeTroParticipantAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdBelmeTroParticipantAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The service's reply replaces nothing in the caller's object graph; related objects
        /// reached from the argument keep their old values.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroParticipant ChangeEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTroParticipant(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> ChangeEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityBelmeTroParticipantAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adding a participant sends its full object graph as serialized, so related objects it
        /// references travel with it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BelmeTroParticipant AddEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTroParticipant(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> AddEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityBelmeTroParticipantAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deleting with a stale copy still sends that copy's data; the outcome depends on how the
        /// service matches it to a stored record.
        /// </summary>
        public void DeleteEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityBelmeTroParticipant(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityBelmeTroParticipantAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Export files come back as a list in one reply, so large files inside the entities raise
        /// the size of that reply and press against the binding's quotas.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportFile> GetAllEntitiesExportFile(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesExportFile(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportFile>> GetAllEntitiesExportFileAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesExportFileAsync(securityToken, userName);
        }

        /// <summary>
        /// A single export file is fetched by Id with the same size limits as the list, because one
        /// large entity can also exceed the reply quota.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ExportFile GetByIdExportFile(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdExportFile(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> GetByIdExportFileAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdExportFileAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Changing an export file sends the full content back to the service, so the request size
        /// matches the entity's serialized size.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ExportFile ChangeEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityExportFile(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> ChangeEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityExportFileAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The returned ExportFile is a new object; code that holds the argument keeps the data as
        /// it was sent.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ExportFile AddEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityExportFile(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> AddEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityExportFileAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Delete sends the full ExportFile, content included, even though the operation only
        /// removes it.
        /// </summary>
        public void DeleteEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityExportFile(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityExportFileAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Fee lists are read fresh on each call; two calls can return different lists if the
        /// service data changes between them.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Fee> GetAllEntitiesFee(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFee(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Fee>> GetAllEntitiesFeeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFeeAsync(securityToken, userName);
        }

        /// <summary>
        /// The Id is sent as is, and an unmatched Id gives back whatever the service replies,
        /// possibly null, with no client-side check.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Fee GetByIdFee(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFee(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> GetByIdFeeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFeeAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The returned Fee reflects the service's stored form, including any values the service
        /// itself adjusts.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Fee ChangeEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFee(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> ChangeEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adding the same Fee object twice produces two separate requests; any duplicate rule is
        /// enforced only on the service side.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Fee AddEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFee(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> AddEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The blocking delete returns only after the service replies or the binding times out, so
        /// it waits out the full round trip.
        /// </summary>
        public void DeleteEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityFee(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityFeeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Disbursement lists follow the same single-reply rule as the other GetAll calls, limited
        /// by the binding's message quotas.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FeeDisbursement> GetAllEntitiesFeeDisbursement(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFeeDisbursement(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FeeDisbursement>> GetAllEntitiesFeeDisbursementAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFeeDisbursementAsync(securityToken, userName);
        }

        /// <summary>
        /// Each lookup is a separate call; the client does not reuse the reply from an earlier
        /// lookup of the same Id.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FeeDisbursement GetByIdFeeDisbursement(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFeeDisbursement(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> GetByIdFeeDisbursementAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFeeDisbursementAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The full disbursement goes out with the call, and the service's version comes back as a
        /// separate instance.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FeeDisbursement ChangeEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFeeDisbursement(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> ChangeEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFeeDisbursementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Values the service sets on the new disbursement are visible only on the returned object.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FeeDisbursement AddEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFeeDisbursement(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> AddEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFeeDisbursementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Success is shown only by the absence of an exception, because no value is returned.
        /// </summary>
        public void DeleteEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityFeeDisbursement(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityFeeDisbursementAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Fraud alerts are read as a complete list with no filter parameter, so narrowing the list
        /// happens after it arrives.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FraudAlert> GetAllEntitiesFraudAlert(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFraudAlert(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FraudAlert>> GetAllEntitiesFraudAlertAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesFraudAlertAsync(securityToken, userName);
        }

        /// <summary>
        /// The Id is forwarded as a long; the client does not check that it is positive.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FraudAlert GetByIdFraudAlert(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFraudAlert(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> GetByIdFraudAlertAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdFraudAlertAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The result is a fresh deserialized alert, independent of the instance passed in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FraudAlert ChangeEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFraudAlert(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> ChangeEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityFraudAlertAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The task's result is the stored alert as the service returns it, so it should be used in
        /// place of the argument.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FraudAlert AddEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFraudAlert(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> AddEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityFraudAlertAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// A faulted channel makes this delete throw at once, without reaching the service.
        /// </summary>
        public void DeleteEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityFraudAlert(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityFraudAlertAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// GLNumber records are read as one full list per call, with no caching on the client.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.GLNumber> GetAllEntitiesGLNumber(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesGLNumber(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.GLNumber>> GetAllEntitiesGLNumberAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesGLNumberAsync(securityToken, userName);
        }

        /// <summary>
        /// Two lookups with the same Id give two separate objects that do not share changes.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.GLNumber GetByIdGLNumber(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdGLNumber(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> GetByIdGLNumberAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdGLNumberAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The full GLNumber is serialized, so every field on the object is sent, whether or not
        /// the caller changed it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.GLNumber ChangeEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityGLNumber(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> ChangeEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityGLNumberAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Any value assigned by the service when it stores the record shows up only on the
        /// returned object.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.GLNumber AddEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityGLNumber(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> AddEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityGLNumberAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The blocking delete returns nothing, and failure shows up only as an exception.
        /// </summary>
        public void DeleteEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityGLNumber(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityGLNumberAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Jurisdictions are fetched as a complete list in one reply, subject to the same message
        /// size quotas.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Jurisdiction> GetAllEntitiesJurisdiction(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesJurisdiction(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Jurisdiction>> GetAllEntitiesJurisdictionAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesJurisdictionAsync(securityToken, userName);
        }

        /// <summary>
        /// The Id passes through unchanged, and an unmatched Id yields whatever the service sends
        /// back.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Jurisdiction GetByIdJurisdiction(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdJurisdiction(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> GetByIdJurisdictionAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdJurisdictionAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// The returned Jurisdiction is the service's version; the argument is left as it was
        /// before the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Jurisdiction ChangeEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityJurisdiction(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> ChangeEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityJurisdictionAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adding a Jurisdiction returns the stored form, which callers should keep for later
        /// Change calls.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Jurisdiction AddEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityJurisdiction(entity, securityToken, userName);
        }

        /// <summary>
        /// The task is handed back unawaited, so its faults reach the caller only through awaiting
        /// or inspecting the task.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> AddEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityJurisdictionAsync(entity, securityToken, userName);
        }
    }
}
