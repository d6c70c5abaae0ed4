/*
 * Loads TorrenParty entities through the main-module unit of work, each with its Torren eagerly
 * included, and switches every returned entity into change tracking before handing it out. ById,
 * GetAll and ByFilter each cast the base UnitOfWork to IMainModuleUnitOfWork and throw
 * InvalidOperationException when that cast fails. ByIdWithNoLock reuses ById inside a
 * read-uncommitted transaction scope opened through the base class. It commits after a successful
 * read, and rolls back before rethrowing when the read fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
   public class TorrenPartyRepository : Repository<TorrenParty>, ITorrenPartyRepository
    {
        #region constructor

        public TorrenPartyRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
            
        {
        }
        #endregion

        #region pubic methods

        /// <summary>
        /// Returns null when no row has the id. SingleOrDefault throws if more than one row
        /// matches. Tracking starts only on a found entity; the included Torren is loaded but not
        /// put into tracking here.
        /// </summary>
        public TorrenParty ById(int id)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                TorrenParty entity = store.TorrenParties
                    .Include(x => x.Torren)
                    .SingleOrDefault(x => x.Id == id);
                if (entity != null)
                {
                    entity.StartTracking();
                    
                }
                return entity;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The rolledBack flag stops the finally block from committing a scope that the catch block
        /// already rolled back. On success the result of ById is computed first, and the commit
        /// runs before the caller receives it.
        /// </summary>
        public TorrenParty ByIdWithNoLock(int id)
        {
            TransactionScope stran = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(stran);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(stran);
            }
        }

        /// <summary>
        /// ToList runs the query at once. When the table is empty the result is an empty list, not
        /// null. Each party is tracked, but its included Torren is not.
        /// </summary>
        public override IEnumerable<TorrenParty> GetAll()
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                List<TorrenParty> entities = store.TorrenParties
                    .Include(x => x.Torren).ToList();

                if (entities != null)
                {
                    foreach (TorrenParty entity in entities)
                    {
                        entity.StartTracking();
                        
                    }
                }
                return entities;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }



        /// <summary>
        /// A null filter fails with ArgumentNullException before the store is touched. The
        /// expression is applied to the IQueryable after the Include, so the query provider
        /// evaluates it together with the eager load. No match gives an empty list.
        /// </summary>
        public override IEnumerable<TorrenParty> ByFilter(
            System.
            Linq.Expressions.
            Expression<Func<TorrenParty, bool>>
            filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var store = UnitOfWork as IMainModuleUnitOfWork;

            List<TorrenParty> entities = new List<TorrenParty>();
            if (store != null)
            {
                IQueryable<TorrenParty> torrenParties = store.TorrenParties
                    .Include(x => x.Torren);

                if (torrenParties != null)
                {
                    entities = torrenParties.Where(filter).ToList();
                    foreach (TorrenParty entity in entities)
                    {
                        entity.StartTracking();
                        
                    }
                }
                return entities;


            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
