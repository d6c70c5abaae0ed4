using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Infrastructure.Data.MainModule.Properties;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// <see cref="IRedactionRequestRepository"/> implementation
    /// </summary>
    public class RedactionRequestRepository : Repository<RedactionRequest>, IRedactionRequestRepository
    {


        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <param name="traceManager"></param>
		public RedactionRequestRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
		{
			
		}

        /// <summary>
        /// Gets a RedactionRequest by the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RedactionRequest entity.
        /// </returns>
		public RedactionRequest ById(int id)
        {
			// ById needs the main module unit of work to reach the entity sets; any other unit of
			// work type fails the cast and ends in the InvalidOperationException below.
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// Queue and RedactionRequestDocuments are loaded in the same query, so the
					// document loop below works on data already loaded. SingleOrDefault returns
					// null when no row matches and throws when more than one row has the id.
					var redactionRequest = context.RedactionRequests.Include(x => x.Queue).Include(x => x.RedactionRequestDocuments).SingleOrDefault(x => x.Id == id);
					if(redactionRequest != null)
					{
						// Tracking starts on the request and then on each of its documents, so
						// changes to either can be picked up. A missing id skips this and returns
						// null.
						redactionRequest.StartTracking();
												foreach (var item in redactionRequest.RedactionRequestDocuments)
						{
							item.StartTracking();
						}
													}
					return redactionRequest;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
        }

        /// <summary>
        /// Gets a RedactionRequest assuming a ReadUnCommitted transaction scope to the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RedactionRequest entity.
        /// </returns>
		public RedactionRequest ByIdWithNoLock(int id)
        {
			// The read runs inside a transaction at ReadUncommitted, so it can see rows that other
			// transactions have written but not yet committed.
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;
            try
            {
                // The entity comes from ById, so it has the same includes, tracking and null
                // result as a plain key lookup.
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back, and the original exception is
                // rethrown with its stack intact.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // This finally block runs on every exit from the try; after the rollback in the
                // catch block it skips the commit.
                if (!rolledBack) CommitTransaction(transaction);
            }
		}


        /// <summary>
        /// Finds all entities.
        /// </summary>
        /// <returns>
        /// All RedactionRequest entities in the repository.
        /// </returns>
		public override IEnumerable<RedactionRequest> GetAll()
		{
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// A list is returned, so the caller's enumeration does not query the database again.
					var redactionRequests = context.RedactionRequests.Include(x => x.Queue).Include(x => x.RedactionRequestDocuments).ToList();
					if(redactionRequests != null)
					{
											// This loop starts tracking
											// on every request and its loaded documents.
											foreach(var redactionRequest in redactionRequests)
						{
							redactionRequest.StartTracking();
												foreach (var item in redactionRequest.RedactionRequestDocuments)
						{
							item.StartTracking();
						}
													}
					}
					return redactionRequests;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
		}

        /// <summary>
        /// Gets a RedactionRequest enumerable by a filter predicate.
        /// </summary>
        /// <param name="filter">The filter predicate</param>
        /// <returns>
        /// A RedactionRequest entity enumerable.
        /// </returns>
		public override IEnumerable<RedactionRequest> ByFilter(Expression<Func<RedactionRequest, bool>> filter)
        {
			// A null filter is rejected before the context is touched.
			if(filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			List<RedactionRequest> redactionRequests = new List<RedactionRequest>();
				if(context != null)
				{
					var query = context.RedactionRequests.Include(x => x.Queue).Include(x => x.RedactionRequestDocuments);
					if(query != null)
						{
							// The filter is applied on top of the includes and run once by ToList.
							// The filter must be an expression the provider can translate.
							redactionRequests = query.Where(filter).ToList();
							// The result is a materialized list, so tracking set here stays on the
							// returned objects. When nothing matches, the list is empty rather
							// than null.
							foreach(var redactionRequest in redactionRequests)
							{
								redactionRequest.StartTracking();
								foreach (var item in redactionRequest.RedactionRequestDocuments)
						{
							item.StartTracking();
						}
													}
						}
					return redactionRequests;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}
    }
}
