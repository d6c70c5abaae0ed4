/*
 * Reads DocumentReferenceGA entities, together with their DocumentGA navigation, through the
 * main-module unit of work and calls StartTracking on each entity it returns. Every query method
 * first casts the inherited UnitOfWork to IMainModuleUnitOfWork and throws
 * InvalidOperationException when that cast gives null. ByIdWithNoLock wraps ById in a
 * read-uncommitted transaction from the base class. It commits that transaction on success, or
 * rolls it back and rethrows on failure. GetAll and ByFilter override the base versions to add the
 * DocumentGA include and to build a list before tracking starts.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class DocumentReferenceGARepository : Repository<DocumentReferenceGA>, IDocumentReferenceGARepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// Both dependencies go to the base Repository; this class declares no fields of its own.
        /// </summary>
        public DocumentReferenceGARepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {

        }

        #endregion

        public DocumentReferenceGA ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // SingleOrDefault returns null when no row has this id and throws
                // InvalidOperationException if more than one does, so StartTracking is only called
                // on a single found entity.
                var result = context.DocumentReferenceGAs.Include(x => x.DocumentGA).SingleOrDefault(x => x.Id == id);
                if (result != null)
                    result.StartTracking();
                return result;
            }
            else
            {
                throw new InvalidOperationException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public DocumentReferenceGA ByIdWithNoLock(int id)
        {
            // Read-uncommitted isolation lets this read see rows that other transactions have not
            // committed yet.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // The return value is taken before finally runs, so the commit comes after ById
                // has loaded the entity and started tracking it.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // The finally block runs on the exception path too, so commit is skipped after
                // a rollback.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        #region IDocumentReferenceGARepository Members

        public override IEnumerable<DocumentReferenceGA> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentReferenceGA> result;
            if (context != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                result = context.DocumentReferenceGAs.Include(x => x.DocumentGA).ToList();
                if (result != null)
                    foreach (var item in result)
                        item.StartTracking();
            }
            else
            {
                throw new InvalidOperationException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            return result;
        }

        public override IEnumerable<DocumentReferenceGA> ByFilter(Expression<Func<DocumentReferenceGA, Boolean>> filter)
        {
            // This is checked before the context cast, so a null filter raises
            // ArgumentNullException even when the unit of work has the wrong type.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentReferenceGA>();

            IQueryable<DocumentReferenceGA> queryableRe;

            if (context != null)
            {
                queryableRe = context.DocumentReferenceGAs.Include(x => x.DocumentGA);
                if (queryableRe != null)
                {
                    // Where on the IQueryable keeps the expression tree inside the query, so the
                    // provider does the filtering rather than memory; if nothing matches, the
                    // result is an empty list.
                    result = queryableRe.Where(filter).ToList();
                    foreach (var item in result)
                        item.StartTracking();
                }
            }
            else
            {
                throw new InvalidOperationException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
            return result;
        }

        #endregion

    }
}
