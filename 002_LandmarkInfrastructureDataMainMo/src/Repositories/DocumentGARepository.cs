/*
 * Reads DocumentGA records through the main-module unit of work for callers of
 * IDocumentGARepository. Each query casts the base UnitOfWork to IMainModuleUnitOfWork and throws
 * InvalidOperationException when that cast fails. Most reads eager-load the DocumentLegalGAs,
 * DocumentNameGAs and DocumentReferenceGAs collections with Include. They then call StartTracking
 * on each returned DocumentGA and on every child in those three collections. GetByGAIds and
 * GetByIds return entities without that tracking step. ByIdWithNoLock reuses ById inside a
 * read-uncommitted transaction taken from the base Repository.
 */
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using System;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Collections.Generic;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentGARepository : Repository<DocumentGA>, IDocumentGARepository
    {

        public DocumentGARepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Loads one DocumentGA with its three child collections by primary key. SingleOrDefault
        /// returns null when no row has the id and throws if more than one does.
        /// </summary>
        public DocumentGA ById(int id)
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var documentGA =
                context.DocumentGAs
                .Include(x => x.DocumentLegalGAs)
                .Include(x => x.DocumentNameGAs)
                .Include(x => x.DocumentReferenceGAs)
                .SingleOrDefault(x => x.Id == id);

                // Tracking starts only when a row was found, so a missing id simply returns null.
                if (documentGA != null)
                {
                    documentGA.StartTracking();
                    foreach (var item in documentGA.DocumentLegalGAs) item.StartTracking();
                    foreach (var item in documentGA.DocumentNameGAs) item.StartTracking();
                    foreach (var item in documentGA.DocumentReferenceGAs) item.StartTracking();
                }

                return documentGA;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentGA ByIdWithNoLock(int id)
        {
            // The read runs at ReadUncommitted isolation, so it can see rows that other
            // transactions have written but not yet committed.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The flag is set before RollBackTransaction is called, so the finally block still
                // skips the commit even if the rollback itself throws. The bare throw then
                // rethrows the original exception with its stack trace.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // The finally block runs after the catch as well, so a failed read that was rolled
                // back is not passed to CommitTransaction.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Returns every DocumentGA in the store with its three child collections loaded. An empty
        /// table gives an empty list.
        /// </summary>
        public override IEnumerable<DocumentGA> GetAll()
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                var documentGAs = context.DocumentGAs
                .Include(x => x.DocumentLegalGAs)
                .Include(x => x.DocumentNameGAs)
                .Include(x => x.DocumentReferenceGAs).ToList();

                if (documentGAs != null)
                {
                    // Tracking is started on the instances loaded here, which the caller gets back.
                    foreach (var documentGA in documentGAs)
                    {
                        documentGA.StartTracking();
                        foreach (var item in documentGA.DocumentLegalGAs) item.StartTracking();
                        foreach (var item in documentGA.DocumentNameGAs) item.StartTracking();
                        foreach (var item in documentGA.DocumentReferenceGAs) item.StartTracking();
                    }
                }

                return documentGAs;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Applies the caller's predicate to the Include query, so only matching DocumentGAs are
        /// returned, each still carrying all three child collections. Example: the filter x =&gt;
        /// x.GADocumentId == 5 returns every root with that value, with its children, all tracked.
        /// </summary>
        public override IEnumerable<DocumentGA> ByFilter(System.Linq.Expressions.Expression<Func<DocumentGA, bool>> filter)
        {
            // This check runs before the context cast, so a null filter raises
            // ArgumentNullException even when the unit of work is not an IMainModuleUnitOfWork.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentGA> results = new List<DocumentGA>();
            if (context != null)
            {
                var documentGAs = context.DocumentGAs
                .Include(x => x.DocumentLegalGAs)
                .Include(x => x.DocumentNameGAs)
                .Include(x => x.DocumentReferenceGAs);

                if (documentGAs != null)
                {
                    results = documentGAs.Where(filter).ToList();
                    foreach (var documentGA in results)
                    {
                        documentGA.StartTracking();
                        foreach (var item in documentGA.DocumentLegalGAs) item.StartTracking();
                        foreach (var item in documentGA.DocumentNameGAs) item.StartTracking();
                        foreach (var item in documentGA.DocumentReferenceGAs) item.StartTracking();
                    }
                }

                return results;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Several rows can share a GADocumentId; ordering by Id descending and taking the first
        /// returns the one with the highest Id, or null if none match. Example: rows with Id 4 and
        /// 9 that both hold GADocumentId 100 give the row with Id 9.
        /// </summary>
        public DocumentGA GetByGADocumentId(long gaDocumentId)
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var documentGA = context.DocumentGAs
                .Include(x => x.DocumentLegalGAs)
                .Include(x => x.DocumentNameGAs)
                .Include(x => x.DocumentReferenceGAs)
                .Where(x => x.GADocumentId == gaDocumentId).OrderByDescending(x => x.Id).FirstOrDefault();
                if (documentGA != null)
                {
                    documentGA.StartTracking();
                    // ToList copies each child collection into a List so that List.ForEach can
                    // call StartTracking on every child.
                    documentGA.DocumentLegalGAs.ToList().ForEach(y => y.StartTracking());
                    documentGA.DocumentNameGAs.ToList().ForEach(y => y.StartTracking());
                    documentGA.DocumentReferenceGAs.ToList().ForEach(y => y.StartTracking());
                }
                return documentGA;
            }
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Matches on GADocumentId rather than Id and skips rows whose GADocumentId is null. No
        /// child collections are included, and StartTracking is not called on the results. An empty
        /// ids list matches nothing and returns an empty list.
        /// </summary>
        public List<DocumentGA> GetByGAIds(List<long> ids)
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                List<DocumentGA> documentGA = context.DocumentGAs        
                .Where(x => x.GADocumentId.HasValue && ids.Contains(x.GADocumentId.Value)).ToList();
                return documentGA;
            }
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Loads the DocumentGAs whose Id is in ids, with their three child collections, highest Id
        /// first, and does not start tracking. Each int Id is widened to long for the comparison,
        /// so ids are matched by numeric value. Example: ids {3, 7} return the row with Id 7 and
        /// then the row with Id 3, for those that exist.
        /// </summary>
        public List<DocumentGA> GetByIds(List<long> ids)
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                List<DocumentGA> documentGA = context.DocumentGAs
                .Include(x => x.DocumentLegalGAs)
                .Include(x => x.DocumentNameGAs)
                .Include(x => x.DocumentReferenceGAs)
                .Where(x => ids.Contains(x.Id)).OrderByDescending(x => x.Id).ToList();

                return documentGA;
            }
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

    }
}
