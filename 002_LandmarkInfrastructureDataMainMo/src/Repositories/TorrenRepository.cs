/*
 * Loads Torren entities through the main-module unit of work with their TorrenMemorials and
 * TorrenParties collections eagerly included. It puts the parent and every loaded child into
 * change tracking, so edits made later on any of them can be recorded. ById, GetAll and ByFilter
 * share the same cast of the base UnitOfWork to IMainModuleUnitOfWork, and throw
 * InvalidOperationException when it fails. ByIdWithNoLock runs ById inside a read-uncommitted
 * transaction scope from the base class. It commits after a successful read and rolls back and
 * rethrows on failure.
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
   public class TorrenRepository : Repository<Torren>, ITorrenRepository
    {
        #region constructor

        public TorrenRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
            
        {
        }
        #endregion

        #region pubic methods

        /// <summary>
        /// Both collections are pulled in the same query as the Torren. SingleOrDefault returns
        /// null for an unknown id and throws when the id matches more than one row.
        /// </summary>
        public Torren ById(int id)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                Torren entity = store.Torrens
                    .Include(x => x.TorrenMemorials)
                    .Include(x => x.TorrenParties)
                    .SingleOrDefault(x => x.Id == id);
                if (entity != null)
                {
                    // The parent is tracked first, then each memorial and each party. Without the
                    // child loops, only changes to the Torren's own fields would be tracked.
                    entity.StartTracking();
                    foreach (TorrenMemorial torrenMemorial in (entity.TorrenMemorials)) { torrenMemorial.StartTracking(); }
                    foreach (TorrenParty torrenParty in (entity.TorrenParties)) { torrenParty.StartTracking(); }
                }
                return entity;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The flag keeps the finally block from committing after the catch block has rolled back.
        /// A successful read is committed before its result reaches the caller.
        /// </summary>
        public Torren ByIdWithNoLock(int id)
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
        /// The whole table and both child collections are loaded in one go. An empty table yields
        /// an empty list. Every Torren and each of its memorials and parties is tracked.
        /// </summary>
        public override IEnumerable<Torren> GetAll()
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                List<Torren> entities = store.Torrens
                    .Include(x => x.TorrenMemorials)
                    .Include(x => x.TorrenParties).ToList();

                if (entities != null)
                {
                    foreach (Torren entity in entities)
                    {
                        entity.StartTracking();
                        foreach (TorrenMemorial torrenMemorial in (entity.TorrenMemorials)) { torrenMemorial.StartTracking(); }
                        foreach (TorrenParty torrenParty in (entity.TorrenParties)) { torrenParty.StartTracking(); }
                    }
                }
                return entities;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }



        /// <summary>
        /// Null filter throws ArgumentNullException before any store access. The filter is composed
        /// onto the query that already carries both Includes, so matched rows arrive with their
        /// children. Those children are then tracked like the parents.
        /// </summary>
        public override IEnumerable<Torren> ByFilter(
            System.
            Linq.Expressions.
            Expression<Func<Torren, bool>>
            filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var store = UnitOfWork as IMainModuleUnitOfWork;

            List<Torren> entities = new List<Torren>();
            if (store != null)
            {
                IQueryable<Torren> torrens = store.Torrens
                    .Include(x => x.TorrenMemorials)
                    .Include(x => x.TorrenParties);

                if (torrens != null)
                {
                    entities = torrens.Where(filter).ToList();
                    foreach (Torren entity in entities)
                    {
                        // The tracking order and coverage match GetAll: the parent first, then
                        // every memorial and every party of that parent.
                        entity.StartTracking();
                        foreach (TorrenMemorial torrenMemorial in (entity.TorrenMemorials)) { torrenMemorial.StartTracking(); }
                        foreach (TorrenParty torrenParty in (entity.TorrenParties)) { torrenParty.StartTracking(); }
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
