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
	/// Repository for Nickname rows. Every entity it returns has change tracking started.
	/// </summary>
	public class NicknameRepository : FENRIZA.Infrastructure.Data.Core.Repository<Nickname>, INicknameRepository
	{
		#region Constructors
		public NicknameRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Nickname Specific
		#region Composite Service Methods

		/// <summary>
		/// Gets a Nickname by ID
		/// </summary>
		/// <param name="id">Nickname.Id</param>
		/// <returns>Nickname</returns>
		public Nickname ById(int id)
		{
			// The Nicknames set is reachable only through the main module unit of work. Any other
			// unit of work throws.
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// Null when the id is absent; throws if the id matches more than one row.
				var entity = storeDataContext.Nicknames.SingleOrDefault(x => x.Id == id);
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
		/// Gets a Nickname by ID
		/// </summary>
		/// <param name="id">Nickname.Id</param>
		/// <returns>Nickname</returns>
		public Nickname ByIdWithNoLock(int id)
		{
			// Read uncommitted skips shared locks, so uncommitted data may be read.
			var objectScope = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				// This call inherits the isolation level of the surrounding scope.
				return ById(id);
			}
			catch (Exception)
			{
				// Failures roll back the scope and rethrow the same exception.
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
		public override IEnumerable<Nickname> GetAll()
		{
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// The set is loaded into a list so that each returned entity is tracked.
				var entities = storeDataContext.Nicknames.ToList();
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
		public override IEnumerable<Nickname> ByFilter(Expression<Func<Nickname, bool>> filter)
		{
			// A null filter is rejected before any query runs.
			if (filter == null)
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;

			var entities = new List<Nickname>();

			if (storeDataContext != null)
			{
				var entitySet = storeDataContext.Nicknames;
				if (entitySet != null)
				{
					// Materializing with ToList lets the loop below track exactly the instances
					// returned.
					entities = entitySet.Where(filter).ToList();
					// set the change tracking policy on the way out
					foreach (var entity in entities)
					{
						entity.StartTracking();
					}
				}

				// Returns an empty list rather than null when the entity set is null.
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
