/*
 * Reads DocumentGroup records through the main-module unit of work, eager-loading each group's
 * Schedules collection with Include. Every read casts the base UnitOfWork to IMainModuleUnitOfWork
 * and throws InvalidOperationException when that cast fails. Each read also calls StartTracking on
 * every returned group and on each of its schedules. ByIdWithNoLock wraps ById in a
 * read-uncommitted transaction from the base Repository. It rolls back and rethrows on failure and
 * commits otherwise.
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
using System.Linq.Expressions;
using System.Transactions;
using System.Collections.Generic;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentGroupRepository : Repository<DocumentGroup>, IDocumentGroupRepository
    {

        public DocumentGroupRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Finds one group by primary key with its Schedules. SingleOrDefault yields null for an
        /// unknown id and throws when more than one row matches; a null result skips tracking.
        /// </summary>
        public DocumentGroup ById(int id)
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var documentGroup = context.DocumentGroups
                .Include(x => x.Schedules)
                .SingleOrDefault(x => x.Id == id);
                if (documentGroup != null)
                {
                    documentGroup.StartTracking();
                    foreach (var item in documentGroup.Schedules) item.StartTracking();
                }

                return documentGroup;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentGroup ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows that other transactions have not yet
            // committed.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The flag is set before RollBackTransaction is called, so the finally block still
                // skips the commit even if the rollback itself throws.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Commits only when the catch has not already rolled the transaction back.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Returns every group with its schedules, each one tracked. An empty table gives an empty
        /// list.
        /// </summary>
        public override IEnumerable<DocumentGroup> GetAll()
        {
            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                var documentGroups = context.DocumentGroups.Include(x => x.Schedules).ToList();

                if (documentGroups != null)
                {
                    foreach (var documentGroup in documentGroups)
                    {
                        documentGroup.StartTracking();
                        foreach (var item in documentGroup.Schedules) item.StartTracking();
                    }
                }

                return documentGroups;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// A null filter fails with ArgumentNullException before the context is checked. Otherwise
        /// the predicate narrows the Include query, so only matching groups are loaded, each with
        /// all its schedules. Tracking starts on the materialized list, which is the list returned.
        /// </summary>
        public override IEnumerable<DocumentGroup> ByFilter(Expression<Func<DocumentGroup, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = this.UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentGroup> results = new List<DocumentGroup>();
            if (context != null)
            {
                var documentGroups = context.DocumentGroups.Include(x => x.Schedules);
                if (documentGroups != null)
                {
                    results = documentGroups.Where(filter).ToList();
                    foreach (var documentGroup in results)
                    {
                        documentGroup.StartTracking();
                        foreach (var item in documentGroup.Schedules) item.StartTracking();
                    }
                }

                return results;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
