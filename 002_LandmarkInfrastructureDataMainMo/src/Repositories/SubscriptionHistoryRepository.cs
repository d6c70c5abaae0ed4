/*
 * Serves SubscriptionHistory entities from the main-module unit of work, each returned with
 * StartTracking already called. ById performs the keyed lookup, and ByIdWithNoLock wraps it in a
 * read-uncommitted transaction. GetAll and ByFilter load lists that are tracked item by item. A
 * unit of work that is not an IMainModuleUnitOfWork makes these methods throw
 * InvalidOperationException; in ByFilter that happens only after the null-filter check.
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

	public class SubscriptionHistoryRepository : Repository<SubscriptionHistory>, ISubscriptionHistoryRepository
	{
		#region Constructors and Destructors

		public SubscriptionHistoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		public SubscriptionHistory ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// Null means no history row has this Id. More than one matching row makes
				// SingleOrDefault throw instead.
				var subscriptionHistory =
					(from x in store.SubscriptionHistories where x.Id == id select x).SingleOrDefault();

				if (subscriptionHistory != null)
				{
					subscriptionHistory.StartTracking();
				}

				return subscriptionHistory;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public SubscriptionHistory ByIdWithNoLock(int id)
		{
			// The scope is opened before the try, so a failure to begin the transaction propagates
			// without any rollback or commit.
			var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			var rolledBack = false;
			try
			{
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

		public override IEnumerable<SubscriptionHistory> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// ToList returns an empty list for an empty table. In that case nothing is tracked
				// and the empty list is returned.
				List<SubscriptionHistory> set = store.SubscriptionHistories.ToList();
				if (set != null)
				{
					foreach (SubscriptionHistory entity in set)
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

		public override IEnumerable<SubscriptionHistory> ByFilter(Expression<Func<SubscriptionHistory, bool>> filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<SubscriptionHistory>();

			if (store != null)
			{
				DbSet<SubscriptionHistory> set = store.SubscriptionHistories;

				if (set != null)
				{
					// Where with an expression narrows the database query itself. ToList then runs
					// it once, and the loop tracks each matched row.
					list = set.Where(filter).ToList();

					foreach (SubscriptionHistory subscriptionHistory in list)
					{
						subscriptionHistory.StartTracking();
					}
				}

				// An empty list comes back both when nothing matches and when the
				// SubscriptionHistories set is null.
				return list;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		#endregion
	}
}
