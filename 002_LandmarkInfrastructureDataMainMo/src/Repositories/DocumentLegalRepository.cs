/*
 * Reads DocumentLegal entities through the main-module unit of work without loading any related
 * data. Each read casts UnitOfWork to IMainModuleUnitOfWork, queries DocumentLegals, and calls
 * StartTracking on every entity it returns. A failed cast ends in an InvalidOperationException.
 * ByIdWithNoLock wraps ById in a read-uncommitted transaction.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System.Linq.Expressions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentLegalRepository : Repository<DocumentLegal>, IDocumentLegalRepository
    {
        public DocumentLegalRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public DocumentLegal ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // Yields null when no row has this id and throws if several rows share it. Only a
                // found entity is tracked.
                var result = context.DocumentLegals.SingleOrDefault(x => x.Id == id);

                if (result != null)
                    result.StartTracking();

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentLegal ByIdWithNoLock(int id)
        {
            // The base class opens the transaction at ReadUncommitted, so the read does not wait
            // on other transactions' uncommitted rows.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Marks the transaction as rolled back so the finally block skips the commit, then
                // rethrows the caught exception.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Runs after the return value is computed, committing on every path that did not
                // throw.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        public override IEnumerable<DocumentLegal> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // Loads the whole table. An empty table returns an empty list with nothing
                // tracked.
                var result = context.DocumentLegals.ToList();

                if (result != null)
                {
                    foreach (var item in result)
                        item.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<DocumentLegal> ByFilter(Expression<Func<DocumentLegal, bool>> filter)
        {
            // Checked first, so a null filter fails even when the unit of work is of the wrong
            // type.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentLegal>();

            if (context != null)
            {
                var set = context.DocumentLegals;

                if (set != null)
                {
                    // The filter is applied to the set before ToList runs, and only the matching
                    // entities are tracked.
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
