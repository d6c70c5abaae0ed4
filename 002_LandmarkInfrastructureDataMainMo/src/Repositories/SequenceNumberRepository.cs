/*
 * Reads SequenceNumber rows through the main-module unit of work and calls StartTracking on each
 * entity before returning it. Each lookup first casts UnitOfWork to IMainModuleUnitOfWork and
 * throws InvalidOperationException if the cast fails. ByIdWithNoLock reuses ById inside a
 * read-uncommitted transaction opened by the base Repository.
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

	public class SequenceNumberRepository : Repository<SequenceNumber>, ISequenceNumberRepository
	{
		#region Constructors and Destructors

		public SequenceNumberRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Finds the sequence number whose Id matches. SingleOrDefault gives null when no row
		/// matches and throws when several do, and StartTracking is called only on a found entity.
		/// </summary>
		public SequenceNumber ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				var sequenceNumber = (from x in store.SequenceNumbers where x.Id == id select x).SingleOrDefault();

				if (sequenceNumber != null)
				{
					sequenceNumber.StartTracking();
				}

				return sequenceNumber;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public SequenceNumber ByIdWithNoLock(int id)
		{
			// The base Repository opens the scope at ReadUncommitted, so ById can see rows that
			// other transactions have not yet committed.
			var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			var rolledBack = false;
			try
			{
				return this.ById(id);
			}
			catch (Exception)
			{
				// The flag is set before RollBackTransaction so that, if the rollback itself
				// throws, the finally block still skips the commit.
				rolledBack = true;
				this.RollBackTransaction(scope);
				throw;
			}
			finally
			{
				// Commits only on the success path, after ById's result is already in hand.
				if (!rolledBack) this.CommitTransaction(scope);
			}
		}

		public override IEnumerable<SequenceNumber> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				List<SequenceNumber> set = store.SequenceNumbers.ToList();
				if (set != null)
				{
					foreach (SequenceNumber entity in set)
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

		public override IEnumerable<SequenceNumber> ByFilter(Expression<Func<SequenceNumber, bool>> filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<SequenceNumber>();

			if (store != null)
			{
				DbSet<SequenceNumber> set = store.SequenceNumbers;

				if (set != null)
				{
					// Where takes the expression form, so the filter runs inside the database
					// query, and ToList executes that query once before tracking starts.
					list = set.Where(filter).ToList();

					foreach (SequenceNumber sequenceNumber in list)
					{
						sequenceNumber.StartTracking();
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
