/*
 * Loads DocumentReference entities with both their Document and DocumentLink navigations through
 * the main-module unit of work, and starts tracking whatever it hands back. ById, GetAll and
 * ByFilter each cast the inherited UnitOfWork to IMainModuleUnitOfWork and throw
 * InvalidOperationException if the cast fails. ByIdWithNoLock runs ById inside a read-uncommitted
 * transaction obtained from the base class. It commits after a successful read and rolls back and
 * rethrows when the read fails. GetAll and ByFilter replace the base implementations so that both
 * includes are applied and results are listed before tracking.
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
    public class DocumentReferenceRepository : Repository<DocumentReference>, IDocumentReferenceRepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// The unit of work and trace manager are passed to the base Repository, which keeps them;
        /// nothing else is stored here.
        /// </summary>
        public DocumentReferenceRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {

        }

        #endregion

        public DocumentReference ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // Both includes go on the same query, so one lookup brings back the reference with
                // its Document and DocumentLink; no match yields null, and duplicate ids make
                // SingleOrDefault throw.
                var result = context.DocumentReferences.Include(x => x.Document).Include(x => x.DocumentLink).SingleOrDefault(x => x.Id == id);
                if (result != null)
                    result.StartTracking();
                return result;
            }
            else
            {
                throw new InvalidOperationException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public DocumentReference ByIdWithNoLock(int id)
        {
            // ReadUncommitted allows this lookup to see uncommitted changes from other
            // transactions; the transaction is closed either in the catch or in the finally below.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // Any exception from ById, including the invalid-context one, reaches the catch
                // and triggers the rollback.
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
                // Commit runs in finally, but not after the rollback when ById throws.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        #region IDocumentReferenceRepository Members

        public override IEnumerable<DocumentReference> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            List<DocumentReference> result;
            if (context != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                result = context.DocumentReferences.Include(x => x.Document).Include(x => x.DocumentLink).ToList();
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

        public override IEnumerable<DocumentReference> ByFilter(Expression<Func<DocumentReference, Boolean>> filter)
        {
            // The null check comes first, so a missing filter is reported as ArgumentNullException
            // before any context check.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<DocumentReference>();

            IQueryable<DocumentReference> queryableRe;

            if (context != null)
            {
                queryableRe = context.DocumentReferences.Include(x => x.Document).Include(x => x.DocumentLink);
                if (queryableRe != null)
                {
                    // The filter expression is added to the included query and run once by ToList;
                    // every matched entity is then tracked, and an empty match returns an empty
                    // list.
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
