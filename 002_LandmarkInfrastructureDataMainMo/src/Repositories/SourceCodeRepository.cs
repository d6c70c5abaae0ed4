/*
 * Gives read access to SourceCode entities held by the main-module unit of work: lookup by Id, a
 * read-uncommitted variant of that lookup, the full table and an expression filter. Each result is
 * materialized and has StartTracking called on it before it leaves the repository. A unit of work
 * of any other type raises InvalidOperationException.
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

	public class SourceCodeRepository : Repository<SourceCode>, ISourceCodeRepository
	{
		#region Constructors and Destructors

		public SourceCodeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
			: base(unitOfWork, traceManager)
		{
		}

		#endregion

		#region Public Methods and Operators

		public SourceCode ById(int id)
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// The query is built against the SourceCodes set and executed by SingleOrDefault,
				// which yields null for a missing Id and throws for a duplicated one.
				var sourceCode = (from x in store.SourceCodes where x.Id == id select x).SingleOrDefault();

				if (sourceCode != null)
				{
					sourceCode.StartTracking();
				}

				return sourceCode;
			}

			throw new InvalidOperationException(
				string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
		}

		public SourceCode ByIdWithNoLock(int id)
		{
			var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
			var rolledBack = false;
			try
			{
				return this.ById(id);
			}
			catch (Exception)
			{
				// Marks the scope as handled, so the finally block, which still runs while the
				// exception is rethrown, does not commit it after the rollback.
				rolledBack = true;
				this.RollBackTransaction(scope);
				throw;
			}
			finally
			{
				if (!rolledBack) this.CommitTransaction(scope);
			}
		}

		public override IEnumerable<SourceCode> GetAll()
		{
			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			if (store != null)
			{
				// ToList runs the query once and yields an empty list for an empty table, so the
				// loop and the return both work on in-memory objects.
				List<SourceCode> set = store.SourceCodes.ToList();
				if (set != null)
				{
					foreach (SourceCode entity in set)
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

		public override IEnumerable<SourceCode> ByFilter(Expression<Func<SourceCode, bool>> filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			}

			var store = this.UnitOfWork as IMainModuleUnitOfWork;
			var list = new List<SourceCode>();

			if (store != null)
			{
				DbSet<SourceCode> set = store.SourceCodes;

				if (set != null)
				{
					// With an expression filter the condition becomes part of the SQL. A filter
					// the provider cannot translate fails here, when ToList runs.
					list = set.Where(filter).ToList();

					foreach (SourceCode sourceCode in list)
					{
						sourceCode.StartTracking();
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
