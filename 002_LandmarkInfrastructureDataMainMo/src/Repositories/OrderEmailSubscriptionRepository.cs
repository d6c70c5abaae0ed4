using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using System.Linq.Expressions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	/// <summary>
	/// Repository for OrderEmailSubscription rows. Every entity it returns has change tracking
	/// started.
	/// </summary>
	public class OrderEmailSubscriptionRepository : FENRIZA.Infrastructure.Data.Core.Repository<OrderEmailSubscription>, IOrderEmailSubscriptionRepository
	{
		#region Constructors
		public OrderEmailSubscriptionRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region OrderEmailSubscription Specific
		#region Composite Service Methods

		/// <summary>
		/// Gets a OrderEmailSubscription by ID
		/// </summary>
		/// <param name="id">OrderEmailSubscription.Id</param>
		/// <returns>OrderEmailSubscription</returns>
		public OrderEmailSubscription ById(int id)
		{
			// OrderEmailSubscriptions lives only on the main module unit of work. Any other unit
			// of work throws.
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// Null when no row has this id; throws if more than one row matches.
				var entity = storeDataContext.OrderEmailSubscriptions.SingleOrDefault(x => x.Id == id);
				if (entity != null)
				{
					// set the change tracking policy on the way out
					entity.StartTracking();
				}

				return entity;
			}
			throw new InvalidOperationException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Invalid Store Context",
					GetType().Name));
		}

		/// <summary>
		/// Gets a OrderEmailSubscription by ID
		/// </summary>
		/// <param name="id">OrderEmailSubscription.Id</param>
		/// <returns>OrderEmailSubscription</returns>
		public OrderEmailSubscription ByIdWithNoLock(int id)
		{
			// Read uncommitted avoids blocking on writers but may return rows that are not yet
			// committed.
			var objectScope = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				// The lookup runs under the isolation level set above.
				return ById(id);
			}
			catch (Exception)
			{
				// A failed lookup is rolled back and the exception is rethrown unchanged.
				rolledBack = true;
				RollBackTransaction(objectScope);
				throw;
			}
			finally
			{
				if (!rolledBack) CommitTransaction(objectScope);
			}
		}


		#endregion

		#region base method overrides
		/// <summary>
		/// Gets all domain objects in the repository.
		/// </summary>
		/// <returns>All domain objects</returns>
		public override IEnumerable<OrderEmailSubscription> GetAll()
		{
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// The set is loaded into a list so that each returned entity is tracked.
				var entities = storeDataContext.OrderEmailSubscriptions.ToList();
				if (entities != null)
				{
					// set the change tracking policy on the way out
					foreach (var entity in entities)
					{
						entity.StartTracking();
					}
				}

				return entities;
			}
			throw new InvalidOperationException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Invalid Store Context",
					GetType().Name));
		}

		/// <summary>
		/// Search Entity by given Filter
		/// </summary>
		/// <param name="filter">Filter Criteria</param>
		/// <returns>IEnumerable Entity</returns>
		public override IEnumerable<OrderEmailSubscription> ByFilter(Expression<Func<OrderEmailSubscription, bool>> filter)
		{
			// A null filter throws ArgumentNullException before the context is used.
			if (filter == null)
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;

			var entities = new List<OrderEmailSubscription>();

			if (storeDataContext != null)
			{
				var entitySet = storeDataContext.OrderEmailSubscriptions;
				if (entitySet != null)
				{
					// The filter is applied in the query, then materialized so the returned
					// instances get tracking.
					entities = entitySet.Where(filter).ToList();
					// set the change tracking policy on the way out
					foreach (var entity in entities)
					{
						entity.StartTracking();
					}
				}

				// An empty list is returned when the entity set is null.
				return entities;
			}
			throw new InvalidOperationException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Invalid Store Context",
					GetType().Name));
		}
		#endregion
		#endregion
	}
}
