/*
 * Loads Street entities from the main-module unit of work and starts change tracking on each one
 * before it is returned. All four readers share one precondition: UnitOfWork must cast to
 * IMainModuleUnitOfWork, otherwise InvalidOperationException is thrown. ByIdWithNoLock delegates
 * to ById, so both return a tracked street and differ only in the transaction isolation around the
 * read.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Globalization;
	using System.Linq;
	using System.Linq.Expressions;
	using Landmark.Domain.MainModule;
	using Landmark.Domain.MainModule.Entities;
	using Landmark.Infrastructure.Data.MainModule.Properties;
	using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
	using FENRIZA.Domain.Core.Entities;
	using FENRIZA.Infrastructure.CrossCutting.Logging;
	using FENRIZA.Infrastructure.Data.Core;

	public class StreetRepository : Repository<Street>, IStreetRepository
	{
		#region Constructors and Destructors

		public StreetRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		public Street ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// Example: Id 7 with one matching row returns that street, tracked. With no
				// matching row it returns null and nothing is tracked.
				var street = (from x in store.Streets where x.Id == id select x).SingleOrDefault();

				if (street != null)
				{
					street.StartTracking();
				}

				return street;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public Street ByIdWithNoLock(int id)
		{
			var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			var rolledBack = false;
			try
			{
				// The return value is computed before finally runs, so the commit below happens
				// after the read but before the caller sees the street.
				return this.ById(id);
			}
			catch (Exception)
			{
				rolledBack = true;
				this.RollBackTransaction(scope);
				throw;
			}
			finally
			{
				if (!rolledBack) this.CommitTransaction(scope);
			}
		}

		public override IEnumerable<Street> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				List<Street> set = store.Streets.ToList();
				if (set != null)
				{
					// All streets are pulled from the database once, into the list that is
					// returned.
					foreach (Street entity in set)
					{
						entity.StartTracking();
					}
				}

				// return the loaded entities on which all the other CRUD operations can take place
				return set;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public override IEnumerable<Street> ByFilter(Expression<Func<Street, bool>> filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<Street>();

			if (store != null)
			{
				DbSet<Street> set = store.Streets;

				if (set != null)
				{
					// The filter is applied to the query rather than to loaded rows, so only
					// matching streets are fetched and tracked.
					list = set.Where(filter).ToList();

					foreach (Street street in list)
					{
						street.StartTracking();
					}
				}

				// This is also reached with an empty list when the Streets set is null.
				return list;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		#endregion
	}
}
