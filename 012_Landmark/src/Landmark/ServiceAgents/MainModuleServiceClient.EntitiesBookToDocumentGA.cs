/*
 * Forwards create, read, update and delete calls for several entity types to a WCF service through
 * the typed channel of ClientBase. Each method passes its arguments, an entity or a long Id plus
 * securityToken and userName, unchanged to the operation of the same name on base.Channel and
 * returns what that operation returns; no checks, caching or conversion happen here. Each
 * operation comes as a blocking method and an Async method that returns the channel's Task without
 * awaiting it. Add and Change return the entity from the service reply, while Delete returns
 * nothing.
 */
namespace Landmark.ServiceAgents
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Landmark.Domain.MainModule.Entities;

	public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Landmark.ServiceAgents.IMainModuleService>, Landmark.ServiceAgents.IMainModuleService {
        #region Book
				/// <summary>
				/// Blocks the calling thread until the service replies; because the result is void,
				/// success shows only as the call returning without an exception.
				/// </summary>
				public void DeleteEntityBook(Landmark.Domain.MainModule.Entities.Book entity, string securityToken, string userName)
		{
			// base.Channel is the IMainModuleService proxy that ClientBase provides; this method
			// stores neither the token nor the user name, so every call has to supply both.
			base.Channel.DeleteEntityBook(entity, securityToken, userName);
		}

		/// <summary>
		/// Returns the channel's Task without await, so the delete is finished only when that task
		/// completes, and its outcome, including any fault, is seen by awaiting it.
		/// </summary>
		public System.Threading.Tasks.Task DeleteEntityBookAsync(Landmark.Domain.MainModule.Entities.Book entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityBookAsync(entity, securityToken, userName);
		}
		#endregion// Book
        #region CashDrop

		/// <summary>
		/// Fetches every CashDrop in a single reply, so the whole list has to fit in one message,
		/// and the binding's maximum received message size limits how many rows can come back.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CashDrop> GetAllEntitiesCashDrop(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCashDrop(securityToken, userName);
		}
		
		/// <summary>
		/// Awaiting this task gives the same list that the blocking GetAllEntitiesCashDrop returns,
		/// and the caller's thread stays free while the reply is pending.
		/// </summary>
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CashDrop>> GetAllEntitiesCashDropAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCashDropAsync(securityToken, userName);
		}	
        /// <summary>
        /// The long Id is sent as given with no range check, so zero or a negative value still
        /// reaches the service, which decides what an unknown ID returns.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.CashDrop GetByIdCashDrop(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCashDrop(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> GetByIdCashDropAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCashDropAsync(Id, securityToken, userName);
		}	
        /// <summary>
        /// Returns the CashDrop from the service reply. The argument is serialized for the call and
        /// not updated in place, so values set on the server appear only on the returned object.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.CashDrop ChangeEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCashDrop(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> ChangeEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCashDropAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// As with the change call, the added entity comes back in the reply, and the returned
		/// object, not the argument, shows what the service sent back.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.CashDrop AddEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCashDrop(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> AddEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCashDropAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// A null entity is passed to the channel unchanged, because this method does no checking
		/// of its own.
		/// </summary>
		public void DeleteEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityCashDrop(entity, securityToken, userName);
		}

		/// <summary>
		/// The non-generic Task carries no value, matching the void result of DeleteEntityCashDrop;
		/// its completion is the only signal.
		/// </summary>
		public System.Threading.Tasks.Task DeleteEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityCashDropAsync(entity, securityToken, userName);
		}		
		#endregion// CashDrop
        #region CheckRequest

		/// <summary>
		/// CheckRequest follows the CashDrop pattern: each method calls the channel operation of
		/// the same name, and each Async method returns that operation's task.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CheckRequest> GetAllEntitiesCheckRequest(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCheckRequest(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CheckRequest>> GetAllEntitiesCheckRequestAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCheckRequestAsync(securityToken, userName);
		}	
        /// <summary>
        /// Nothing here validates Id, so callers have to pass one the service can resolve.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.CheckRequest GetByIdCheckRequest(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCheckRequest(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> GetByIdCheckRequestAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCheckRequestAsync(Id, securityToken, userName);
		}	
        /// <summary>
        /// A caller still holding the argument keeps its state from before the call; the returned
        /// CheckRequest is the one that reflects the service's reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.CheckRequest ChangeEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCheckRequest(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> ChangeEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCheckRequestAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// The Async form that follows returns Task&lt;CheckRequest&gt;, so awaiting it gives the
		/// same returned entity as this blocking call.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.CheckRequest AddEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCheckRequest(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> AddEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCheckRequestAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// Delete takes the whole entity rather than an Id, and the service decides which of its
		/// fields identify the record.
		/// </summary>
		public void DeleteEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityCheckRequest(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task DeleteEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityCheckRequestAsync(entity, securityToken, userName);
		}		
		#endregion// CheckRequest
        #region Closeout

		/// <summary>
		/// Each call goes back to the service, since nothing is cached here, so two calls can
		/// return different lists if the data changed between them.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetAllEntitiesCloseout(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCloseout(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetAllEntitiesCloseoutAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesCloseoutAsync(securityToken, userName);
		}	
        /// <summary>
        /// GetByIdCloseout and its Async form pass the same three arguments, in the same order, as
        /// the channel operation they forward to.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Closeout GetByIdCloseout(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCloseout(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> GetByIdCloseoutAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdCloseoutAsync(Id, securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.Closeout ChangeEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCloseout(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> ChangeEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityCloseoutAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// securityToken and userName are forwarded exactly as received, so rejecting an empty or
		/// invalid token is left to the service.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.Closeout AddEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCloseout(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> AddEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityCloseoutAsync(entity, securityToken, userName);
		}
		public void DeleteEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityCloseout(entity, securityToken, userName);
		}

		/// <summary>
		/// The returned task stands for the whole round trip; a caller that discards it without
		/// awaiting leaves any error unobserved.
		/// </summary>
		public System.Threading.Tasks.Task DeleteEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityCloseoutAsync(entity, securityToken, userName);
		}		
		#endregion// Closeout
        #region Document

		/// <summary>
		/// The Document methods repeat the pattern; the entity type in each signature has to match
		/// the one in IMainModuleService for the forwarding calls to compile.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> GetAllEntitiesDocument(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocument(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document>> GetAllEntitiesDocumentAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentAsync(securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.Document GetByIdDocument(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocument(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> GetByIdDocumentAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentAsync(Id, securityToken, userName);
		}	
        /// <summary>
        /// Returns the entity from the reply, so code that keeps editing a Document should continue
        /// with the returned instance.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Document ChangeEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocument(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> ChangeEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocumentAsync(entity, securityToken, userName);
		}
		public Landmark.Domain.MainModule.Entities.Document AddEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocument(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> AddEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocumentAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// Returns once the reply arrives, or throws if the call fails.
		/// </summary>
		public void DeleteEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityDocument(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task DeleteEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityDocumentAsync(entity, securityToken, userName);
		}		
		#endregion// Document
        #region DocumentFee

		/// <summary>
		/// Like the other GetAllEntities methods, fetches the full DocumentFee list in one reply.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFee> GetAllEntitiesDocumentFee(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentFee(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFee>> GetAllEntitiesDocumentFeeAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentFeeAsync(securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.DocumentFee GetByIdDocumentFee(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentFee(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> GetByIdDocumentFeeAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentFeeAsync(Id, securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.DocumentFee ChangeEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocumentFee(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> ChangeEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocumentFeeAsync(entity, securityToken, userName);
		}
		/// <summary>
		/// The result is the DocumentFee from the reply, and the Async twin returns the same entity
		/// through its task.
		/// </summary>
		public Landmark.Domain.MainModule.Entities.DocumentFee AddEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocumentFee(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> AddEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocumentFeeAsync(entity, securityToken, userName);
		}
		public void DeleteEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityDocumentFee(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task DeleteEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityDocumentFeeAsync(entity, securityToken, userName);
		}		
		#endregion// DocumentFee
        #region DocumentFeeDisbursement

		/// <summary>
		/// The DocumentFeeDisbursement methods keep the same argument order: the entity or Id
		/// first, then securityToken, then userName.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> GetAllEntitiesDocumentFeeDisbursement(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentFeeDisbursement(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement>> GetAllEntitiesDocumentFeeDisbursementAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentFeeDisbursementAsync(securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement GetByIdDocumentFeeDisbursement(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentFeeDisbursement(Id, securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> GetByIdDocumentFeeDisbursementAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentFeeDisbursementAsync(Id, securityToken, userName);
		}	
        /// <summary>
        /// The service applies the update; this method only passes the entity on and returns the
        /// entity from the reply.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement ChangeEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocumentFeeDisbursement(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> ChangeEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			return base.Channel.ChangeEntityDocumentFeeDisbursementAsync(entity, securityToken, userName);
		}
		public Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement AddEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocumentFeeDisbursement(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> AddEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			return base.Channel.AddEntityDocumentFeeDisbursementAsync(entity, securityToken, userName);
		}
		public void DeleteEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			base.Channel.DeleteEntityDocumentFeeDisbursement(entity, securityToken, userName);
		}

		public System.Threading.Tasks.Task DeleteEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName)
		{
			return base.Channel.DeleteEntityDocumentFeeDisbursementAsync(entity, securityToken, userName);
		}		
		#endregion// DocumentFeeDisbursement
        #region DocumentGA

		/// <summary>
		/// DocumentGA has the list and the lookup by Id, each in blocking and Async form, forwarded
		/// the same way as for the other entity types.
		/// </summary>
		public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGA> GetAllEntitiesDocumentGA(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentGA(securityToken, userName);
		}
		
		public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGA>> GetAllEntitiesDocumentGAAsync(string securityToken, string userName)
		{
			return base.Channel.GetAllEntitiesDocumentGAAsync(securityToken, userName);
		}	
        public Landmark.Domain.MainModule.Entities.DocumentGA GetByIdDocumentGA(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentGA(Id, securityToken, userName);
		}
		
		/// <summary>
		/// Awaiting this task gives the same DocumentGA that the blocking GetByIdDocumentGA returns
		/// for the same Id.
		/// </summary>
		public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> GetByIdDocumentGAAsync(long Id, string securityToken, string userName)
		{
			return base.Channel.GetByIdDocumentGAAsync(Id, securityToken, userName);
		}	

		#endregion// DocumentGA
        }
}
