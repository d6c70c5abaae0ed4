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
	/// Repository for OrderMiscellaneou rows. Every entity it returns has change tracking started.
	/// </summary>
	public class OrderMiscellaneouRepository : FENRIZA.Infrastructure.Data.Core.Repository<OrderMiscellaneou>, IOrderMiscellaneouRepository
	{
		#region Constructors
		public OrderMiscellaneouRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region OrderMiscellaneou Specific
		#region Composite Service Methods

		/// <summary>
		/// Gets a OrderMiscellaneou by ID
		/// </summary>
		/// <param name="id">OrderMiscellaneou.Id</param>
		/// <returns>OrderMiscellaneou</returns>
		public OrderMiscellaneou ById(int id)
		{
			// OrderMiscellaneous exists only on the main module unit of work. Any other unit of
			// work throws.
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// Null when the id is absent; throws if several rows share the id.
				var entity = storeDataContext.OrderMiscellaneous.SingleOrDefault(x => x.Id == id);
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
		/// Gets a OrderMiscellaneou by ID
		/// </summary>
		/// <param name="id">OrderMiscellaneou.Id</param>
		/// <returns>OrderMiscellaneou</returns>
		public OrderMiscellaneou ByIdWithNoLock(int id)
		{
			// Read uncommitted reads without shared locks and can see uncommitted changes.
			var objectScope = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				// The lookup runs under the isolation level of the scope opened above.
				return ById(id);
			}
			catch (Exception)
			{
				// On failure the scope is rolled back and the exception is rethrown.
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
		public override IEnumerable<OrderMiscellaneou> GetAll()
		{
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// The set is loaded into a list so that each returned entity is tracked.
				var entities = storeDataContext.OrderMiscellaneous.ToList();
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
		public override IEnumerable<OrderMiscellaneou> ByFilter(Expression<Func<OrderMiscellaneou, bool>> filter)
		{
			// A null filter is rejected with ArgumentNullException.
			if (filter == null)
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;

			var entities = new List<OrderMiscellaneou>();

			if (storeDataContext != null)
			{
				var entitySet = storeDataContext.OrderMiscellaneous;
				if (entitySet != null)
				{
					// ToList materializes the filtered rows so the tracking loop and the caller
					// share the same instances.
					entities = entitySet.Where(filter).ToList();
					// set the change tracking policy on the way out
					foreach (var entity in entities)
					{
						entity.StartTracking();
					}
				}

				// Returns an empty list, not null, when the entity set is null.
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
