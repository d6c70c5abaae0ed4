/*
 * Reads SuspenseCode entities through the main-module unit of work and returns them with
 * StartTracking already called. Every reader casts UnitOfWork to IMainModuleUnitOfWork first, and
 * a failed cast ends in InvalidOperationException. ByIdWithNoLock pairs BeginTransaction with
 * exactly one of RollBackTransaction or CommitTransaction around a call to ById.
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

	public class SuspenseCodeRepository : Repository<SuspenseCode>, ISuspenseCodeRepository
	{
		#region Constructors and Destructors

		public SuspenseCodeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		public SuspenseCode ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// SingleOrDefault sends the Id condition to the database and returns null when
				// nothing matches. It throws if the Id is not unique in the table.
				var suspenseCode = (from x in store.SuspenseCodes where x.Id == id select x).SingleOrDefault();

				if (suspenseCode != null)
				{
					suspenseCode.StartTracking();
				}

				return suspenseCode;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public SuspenseCode ByIdWithNoLock(int id)
		{
			// ReadUncommitted lets this read pick up changes that other transactions have not
			// committed and may still roll back.
			var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			var rolledBack = false;
			try
			{
				return this.ById(id);
			}
			catch (Exception)
			{
				// The flag makes the finally block skip its commit, so the scope is rolled back
				// and never also committed.
				rolledBack = true;
				this.RollBackTransaction(scope);
				throw;
			}
			finally
			{
				// Runs after a successful ById, including when ById returned null, since a missing
				// row is not an exception.
				if (!rolledBack) this.CommitTransaction(scope);
			}
		}

		public override IEnumerable<SuspenseCode> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				List<SuspenseCode> set = store.SuspenseCodes.ToList();
				if (set != null)
				{
					// Loads the whole SuspenseCode table to start tracking on each row; the loaded
					// list is returned.
					foreach (SuspenseCode entity in set)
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

		public override IEnumerable<SuspenseCode> ByFilter(Expression<Func<SuspenseCode, bool>> filter)
		{
			if (filter == null)
			{
				// A null filter is rejected before the unit of work is checked.
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<SuspenseCode>();

			if (store != null)
			{
				DbSet<SuspenseCode> set = store.SuspenseCodes;

				if (set != null)
				{
					list = set.Where(filter).ToList();

					foreach (SuspenseCode suspenseCode in list)
					{
						suspenseCode.StartTracking();
					}
				}

				return list;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		#endregion
	}
}
