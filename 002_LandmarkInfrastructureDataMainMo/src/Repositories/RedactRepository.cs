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
    /// <see cref="IRedactRepository"/> implementation
    /// </summary>
    public class RedactRepository : Repository<Redact>, IRedactRepository
    {


        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <param name="traceManager"></param>
		public RedactRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
		{
			
		}

        /// <summary>
        /// Gets a Redact by the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A Redact entity.
        /// </returns>
		public Redact ById(int id)
        {
			// ById only works with the main module unit of work; anything else falls through to
			// the exception.
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// Documents1 is included in the same query so the loop below does not need a
					// second query. SingleOrDefault gives null for no match and throws on
					// duplicate ids.
					var redact = context.Redacts.Include(x => x.Documents1).SingleOrDefault(x => x.Id == id);
					if(redact != null)
					{
						// Tracking starts on the redact and on each of its Documents1 items.
						redact.StartTracking();
												foreach (var item in redact.Documents1)
						{
							item.StartTracking();
						}
													}
					return redact;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
        }

        /// <summary>
        /// Gets a Redact assuming a ReadUnCommitted transaction scope to the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A Redact entity.
        /// </returns>
		public Redact ByIdWithNoLock(int id)
        {
			// ReadUncommitted lets this lookup read rows that other transactions have not
			// committed.
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;
            try
            {
                // The result is identical in shape to ById: the same include and tracking, or
                // null.
                return ById(id);
            }
            catch (Exception)
            {
                // The rollback happens before the exception is rethrown unchanged.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // The finally block runs on both paths but commits only on success.
                if (!rolledBack) CommitTransaction(transaction);
            }
		}


        /// <summary>
        /// Finds all entities.
        /// </summary>
        /// <returns>
        /// All Redact entities in the repository.
        /// </returns>
		public override IEnumerable<Redact> GetAll()
		{
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// A list is returned, so the caller's enumeration does not query the database again.
					var redacts = context.Redacts.Include(x => x.Documents1).ToList();
					if(redacts != null)
					{
											// Enumerating the list here lets
											// each redact and its documents start tracking.
											foreach(var redact in redacts)
						{
							redact.StartTracking();
												foreach (var item in redact.Documents1)
						{
							item.StartTracking();
						}
													}
					}
					return redacts;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
		}

        /// <summary>
        /// Gets a Redact enumerable by a filter predicate.
        /// </summary>
        /// <param name="filter">The filter predicate</param>
        /// <returns>
        /// A Redact entity enumerable.
        /// </returns>
		public override IEnumerable<Redact> ByFilter(Expression<Func<Redact, bool>> filter)
        {
			// A null filter fails fast with ArgumentNullException.
			if(filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			List<Redact> redacts = new List<Redact>();
				if(context != null)
				{
					var query = context.Redacts.Include(x => x.Documents1);
					if(query != null)
						{
							// ToList runs the filtered query once with Documents1 included. The
							// filter has to be translatable by the provider.
							redacts = query.Where(filter).ToList();
							// The returned list holds the same tracked objects. When there are no
							// matches, it is empty, not null.
							foreach(var redact in redacts)
							{
								redact.StartTracking();
								foreach (var item in redact.Documents1)
						{
							item.StartTracking();
						}
													}
						}
					return redacts;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}
    }
}
