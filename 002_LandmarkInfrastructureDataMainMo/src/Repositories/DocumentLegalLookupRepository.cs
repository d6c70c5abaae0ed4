/*
 * Reads DocumentLegalLookup entities with their DocumentLegalLookupDetails and
 * DocumentLegalLookupNotes collections through the main-module unit of work. Each read method
 * casts UnitOfWork to IMainModuleUnitOfWork, runs the query with both collections included, and
 * calls StartTracking on every loaded parent and on each of its children before returning.
 * ByIdWithNoLock reuses ById inside a read-uncommitted transaction opened by the base class.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentLegalLookupRepository : Repository<DocumentLegalLookup>, IDocumentLegalLookupRepository
    {
        public DocumentLegalLookupRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public DocumentLegalLookup ById(int id)
        {
            // If the unit of work is not the main-module kind, the cast yields null and the method
            // ends in the exception below.
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // SingleOrDefault returns null when no row has this id and throws when more than
                // one does. Both collections load in the same query, so the loops below see them
                // filled.
                var result = context.DocumentLegalLookups.Include(x => x.DocumentLegalLookupDetails).Include(x => x.DocumentLegalLookupNotes).SingleOrDefault(x => x.Id == id);

                if (result != null)
                {
                    result.StartTracking();

                    foreach (var item in result.DocumentLegalLookupDetails)
                        item.StartTracking();

                    foreach (var item in result.DocumentLegalLookupNotes)
                        item.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentLegalLookup ByIdWithNoLock(int id)
        {
            // A ReadUncommitted transaction lets ById see rows that other transactions have not
            // yet committed.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The flag is set before rolling back so the finally block does not also commit.
                // The bare throw then rethrows the original exception.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // On success this runs after ById has produced its result, so the transaction
                // commits even when that result is null.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }
        public override IEnumerable<DocumentLegalLookup> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // An empty table gives an empty list, and the tracking loops then do nothing.
                var result = context.DocumentLegalLookups.Include(x => x.DocumentLegalLookupDetails).Include(x => x.DocumentLegalLookupNotes).ToList();

                if (result != null)
                {
                    foreach (var item in result)
                    {
                        item.StartTracking();

                        foreach (var subItem in item.DocumentLegalLookupDetails)
                            subItem.StartTracking();

                        foreach (var subItem in item.DocumentLegalLookupNotes)
                            subItem.StartTracking();
                    }
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

         public override IEnumerable<DocumentLegalLookup> ByFilter(Expression<Func<DocumentLegalLookup, bool>> filter)
        {
            // A null filter is rejected before the unit of work is checked, so this error comes
            // ahead of the store-context one.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentLegalLookup>();

            if (context != null)
            {
                var set = context.DocumentLegalLookups.Include(x => x.DocumentLegalLookupDetails).Include(x => x.DocumentLegalLookupNotes);

                if (set != null)
                {
                    // The filter runs against the included query, so matches arrive with their
                    // details and notes loaded and are tracked as in GetAll.
                    result = set.Where(filter).ToList();

                    foreach (var item in result)
                    {
                        item.StartTracking();

                        foreach (var subItem in item.DocumentLegalLookupDetails)
                            subItem.StartTracking();

                        foreach (var subItem in item.DocumentLegalLookupNotes)
                            subItem.StartTracking();
                    }
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
