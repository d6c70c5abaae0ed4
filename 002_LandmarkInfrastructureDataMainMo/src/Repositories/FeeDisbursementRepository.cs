/*
 * Reads FeeDisbursement rows through the main-module unit of work and returns them with
 * StartTracking called on every loaded entity. ById does a keyed lookup, and ByIdWithNoLock wraps
 * that same call in a read-uncommitted TransactionScope from the base Repository, committing on
 * return and rolling back on error. GetAll materialises the full set, and ByFilter materialises
 * only the rows matching an expression. Each method casts the inherited UnitOfWork to
 * IMainModuleUnitOfWork before touching FeeDisbursements and throws InvalidOperationException when
 * that cast fails.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Collections.Generic;
using System.Transactions;

using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using FENRIZA.Infrastructure.CrossCutting.Logging;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{

     // Repository to database access layer for FeeDisbursement entity
     // This class performs tasks associated with retrieving/persisting/deleting data 
     // to/from a database using Entity Framework. 
    public class FeeDisbursementRepository : Repository<FeeDisbursement>, IFeeDisbursementRepository
    {
        #region Constructors

        public FeeDisbursementRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Yields null for an unknown id and throws if the id matches more than one row, because
        /// SingleOrDefault permits at most one result.
        /// </summary>
        public FeeDisbursement ById(Int32 id)
        {
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            // The cast result is the only route to the FeeDisbursements set, so a unit of work of
            // any other type stops the query here.
            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            var ef_feeDisbursement = _IMainModuleUnitOfWork.FeeDisbursements.SingleOrDefault(x => x.Id == id);

            if (ef_feeDisbursement != null)
            {
                // StartTracking is skipped for a missing row, and the caller receives null.
                ef_feeDisbursement.StartTracking();
            }

            return ef_feeDisbursement;
        }

        /// <summary>
        /// Used where a read must not block on rows that other transactions are changing, accepting
        /// that it may see uncommitted data; the exception from ById still reaches the caller after
        /// the rollback.
        /// </summary>
        public FeeDisbursement ByIdWithNoLock(Int32 id)
        {
            TransactionScope todoTransaction = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            // Raised before the rollback call, so a rollback that throws still leaves the commit
            // skipped in the finally block.
            bool rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // After this rollback the finally block does not pass the same scope to
                // CommitTransaction.
                rolledBack = true;
                this.RollBackTransaction(todoTransaction);
                throw;
            }
            finally
            {
                // Commits only when ById returned.
                if (!rolledBack) this.CommitTransaction(todoTransaction);
            }
        }

        public override IEnumerable<FeeDisbursement> GetAll()
        {
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            // Runs the query immediately; an empty table gives an empty list, which the loop below
            // simply passes over.
            var ef_feeDisbursement = _IMainModuleUnitOfWork.FeeDisbursements.ToList();

            if (ef_feeDisbursement != null)
            {
                // This loop marks each disbursement that was loaded.
                foreach (var feeDisbursement in ef_feeDisbursement)
                {
                    feeDisbursement.StartTracking();
                }
            }

            // A list is returned, so the caller's enumeration does not query the database again.
            return ef_feeDisbursement;
        }

        public override IEnumerable<FeeDisbursement> ByFilter(Expression<Func<FeeDisbursement, bool>> filter)
        {
            // A null filter is rejected first, before the store context is even checked.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            // If FeeDisbursements is null the guarded block is skipped and this empty list is what
            // the caller gets.
            var list = new List<FeeDisbursement>();

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            var ef_feeDisbursement = _IMainModuleUnitOfWork.FeeDisbursements;

            if (ef_feeDisbursement != null)
            {
                // The expression is translated into the query rather than run in memory; for
                // example, x => x.Id == 7 returns a list holding that row only, or an empty list
                // if none exists.
                list = ef_feeDisbursement.Where(filter).ToList();

                foreach (var feeDisbursement in list)
                {
                    feeDisbursement.StartTracking();
                }
            }

            return list;
        }
        #endregion
    }
}
