/*
 * Reads DocumentName entities through the main-module unit of work without loading related data.
 * Each read casts UnitOfWork to IMainModuleUnitOfWork, queries DocumentNames, and calls
 * StartTracking on each entity returned. A failed cast throws InvalidOperationException.
 * ByIdWithNoLock runs ById inside a base-class transaction at ReadUncommitted and commits or rolls
 * it back depending on whether ById throws.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentNameRepository : Repository<DocumentName>, IDocumentNameRepository
    {
        public DocumentNameRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public DocumentName ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // Null comes back for an id with no row, which the caller must handle. A duplicate
                // id makes SingleOrDefault throw.
                var result = context.DocumentNames.SingleOrDefault(x => x.Id == id);

                if (result != null)
                    result.StartTracking();

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentName ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this lookup read rows that other transactions have not
            // committed.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Rolls back before rethrowing, with the flag keeping the finally block from
                // committing the same transaction.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Commits after a successful ById, including one that found nothing.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        public override IEnumerable<DocumentName> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // Materializes every DocumentName. With no rows, the list is empty and nothing is
                // tracked.
                var result = context.DocumentNames.ToList();

                if (result != null)
                {
                    foreach (var item in result)
                        item.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<DocumentName> ByFilter(Expression<Func<DocumentName, bool>> filter)
        {
            // The null check comes before the cast, so it is reported even when the context would
            // also be invalid.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentName>();

            if (context != null)
            {
                var set = context.DocumentNames;

                if (set != null)
                {
                    // The filter is applied to the set before ToList runs. Only the matching rows
                    // are loaded and then tracked.
                    result = set.Where(filter).ToList();

                    foreach (var item in result)
                        item.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
