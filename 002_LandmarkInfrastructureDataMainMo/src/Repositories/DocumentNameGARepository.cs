/*
 * Reads DocumentNameGA entities through the main-module unit of work, loading the related
 * DocumentGA of each in the same query. Every read casts UnitOfWork to IMainModuleUnitOfWork and
 * calls StartTracking on each returned DocumentNameGA. StartTracking is not called on the included
 * DocumentGA. A failed cast throws InvalidOperationException, and ByIdWithNoLock runs ById inside
 * a read-uncommitted transaction.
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
    public class DocumentNameGARepository : Repository<DocumentNameGA>, IDocumentNameGARepository
    {
        public DocumentNameGARepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public DocumentNameGA ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // DocumentGA is loaded with the entity. SingleOrDefault gives null for an unknown
                // id and throws when more than one row matches.
                var result = context.DocumentNameGAs.Include(x => x.DocumentGA).SingleOrDefault(x => x.Id == id);

                // Tracking is started only on the DocumentNameGA itself, not on the DocumentGA
                // loaded with it.
                if (result != null)
                    result.StartTracking();

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public DocumentNameGA ByIdWithNoLock(int id)
        {
            // The base class opens a ReadUncommitted transaction around the call to ById, so
            // uncommitted rows are visible to it.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Setting the flag first stops the finally block from committing a transaction
                // that was just rolled back. The exception then propagates unchanged.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Reached after a normal return as well, which is where the successful read is
                // committed.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        public override IEnumerable<DocumentNameGA> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;

            if (context != null)
            {
                // Every row comes back with its DocumentGA. An empty table yields an empty list.
                var result = context.DocumentNameGAs.Include(x => x.DocumentGA).ToList();

                if (result != null)
                {
                    foreach (var item in result)
                        item.StartTracking();
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

         public override IEnumerable<DocumentNameGA> ByFilter(Expression<Func<DocumentNameGA, bool>> filter)
        {
            // Rejects a null filter before any context work is done.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentNameGA>();

            if (context != null)
            {
                var set = context.DocumentNameGAs.Include(x => x.DocumentGA);

                if (set != null)
                {
                    // The filter is applied on top of the DocumentGA include, so the matching
                    // entities keep their related DocumentGA.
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
