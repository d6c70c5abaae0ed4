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
	/// Repository for MarriageKioskStateCode rows. Every entity it returns has change tracking
	/// started.
	/// </summary>
	public class MarriageKioskStateCodeRepository : FENRIZA.Infrastructure.Data.Core.Repository<MarriageKioskStateCode>, IMarriageKioskStateCodeRepository
	{
		#region Constructors
		public MarriageKioskStateCodeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region MarriageKioskStateCode Specific
		#region Composite Service Methods

		/// <summary>
		/// Gets a MarriageKioskStateCode by ID
		/// </summary>
		/// <param name="id">MarriageKioskStateCode.Id</param>
		/// <returns>MarriageKioskStateCode</returns>
		public MarriageKioskStateCode ById(int id)
		{
			// Only the main module unit of work exposes MarriageKioskStateCodes. Any other unit of
			// work throws.
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// Returns null when no row has this id and throws if several rows match.
				var entity = storeDataContext.MarriageKioskStateCodes.SingleOrDefault(x => x.Id == id);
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
		/// Gets a MarriageKioskStateCode by ID
		/// </summary>
		/// <param name="id">MarriageKioskStateCode.Id</param>
		/// <returns>MarriageKioskStateCode</returns>
		public MarriageKioskStateCode ByIdWithNoLock(int id)
		{
			// Read uncommitted avoids read locks but can return rows from transactions that have
			// not committed.
			var objectScope = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;

			try
			{
				// ById runs inside the scope above, so its query uses this isolation level.
				return ById(id);
			}
			catch (Exception)
			{
				// On failure the scope is rolled back and the original exception is rethrown.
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
		public override IEnumerable<MarriageKioskStateCode> GetAll()
		{
			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
			if (storeDataContext != null)
			{
				// The unfiltered set is loaded into a list and returned; tracking is started
				// below.
				var entities = storeDataContext.MarriageKioskStateCodes.ToList();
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
		public override IEnumerable<MarriageKioskStateCode> ByFilter(Expression<Func<MarriageKioskStateCode, bool>> filter)
		{
			// A null filter fails fast with ArgumentNullException.
			if (filter == null)
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

			var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;

			var entities = new List<MarriageKioskStateCode>();

			if (storeDataContext != null)
			{
				var entitySet = storeDataContext.MarriageKioskStateCodes;
				if (entitySet != null)
				{
					// The filter runs in the query and is materialized here, so the tracked
					// instances are the ones returned.
					entities = entitySet.Where(filter).ToList();
					// set the change tracking policy on the way out
					foreach (var entity in entities)
					{
						entity.StartTracking();
					}
				}

				// An empty list, never null, comes back when the entity set is null.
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
