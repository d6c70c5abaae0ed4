/*
 * Reads Setting rows through the main-module unit of work and returns entities that StartTracking
 * has already put into tracking. Every method needs UnitOfWork to be an IMainModuleUnitOfWork and
 * throws InvalidOperationException otherwise. ById is the single-row lookup. ByIdWithNoLock runs
 * that same lookup inside a read-uncommitted transaction, which is rolled back on error and
 * committed otherwise.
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

	public class SettingRepository : Repository<Setting>, ISettingRepository
	{
		#region Constructors and Destructors

		public SettingRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		public Setting ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// Returns null for an unknown Id, and SingleOrDefault throws if the Id matches
				// more than one row.
				var setting = (from x in store.Settings where x.Id == id select x).SingleOrDefault();

				if (setting != null)
				{
					setting.StartTracking();
				}

				return setting;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public Setting ByIdWithNoLock(int id)
		{
			// This read may return data that other transactions have not committed.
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

		public override IEnumerable<Setting> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				List<Setting> set = store.Settings.ToList();
				if (set != null)
				{
					// The whole table is read once into the list this loop tracks.
					foreach (Setting entity in set)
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

		public override IEnumerable<Setting> ByFilter(Expression<Func<Setting, bool>> filter)
		{
			// The filter is checked before the unit of work, so a null filter is reported even
			// when the store cast would fail.
			if (filter == null)
			{
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<Setting>();

			if (store != null)
			{
				DbSet<Setting> set = store.Settings;

				// When the Settings set is null, the empty list created above is returned instead
				// of an error.
				if (set != null)
				{
					list = set.Where(filter).ToList();

					// Only the rows the filter matched are tracked.
					foreach (Setting setting in list)
					{
						setting.StartTracking();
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
