/*
 * Reads Fee rows together with their FeeDisbursements through the main-module unit of work and
 * calls StartTracking on each fee and on each of its disbursements. ById loads one fee by key, and
 * ByIdWithNoLock repeats that lookup inside a read-uncommitted TransactionScope from the base
 * Repository. GetAll and ByFilter load many fees, and ByFilter applies a caller's expression in
 * the query. Each method needs the inherited UnitOfWork to be an IMainModuleUnitOfWork and throws
 * InvalidOperationException when it is not.
 */
using System;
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

     // Repository to database access layer for Fee entity
     // This class performs tasks associated with retrieving/persisting/deleting data 
     // to/from a database using Entity Framework. 
    public class FeeRepository : Repository<Fee>, IFeeRepository
    {
        #region Constructors

        public FeeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Returns null for an unknown id, and SingleOrDefault throws if more than one fee has it.
        /// </summary>
        public Fee ById(Int32 id)
        {
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            // Include asks for the FeeDisbursements navigation together with the fee, so the loop
            // below walks children that came with this same lookup.
            var ef_fee = _IMainModuleUnitOfWork.Fees.Include(x => x.FeeDisbursements)
                .SingleOrDefault(x => x.Id == id);

            if (ef_fee != null)
            {
                ef_fee.StartTracking();
                // The children are tracked as well as the parent; for a fee with three
                // disbursements that makes four StartTracking calls.
                foreach (var feeDisbursements in ef_fee.FeeDisbursements) feeDisbursements.StartTracking();
            }

            return ef_fee;
        }
        
        /// <summary>
        /// Reads under ReadUncommitted, so the fee and its disbursements may reflect changes not
        /// yet committed elsewhere; on error the scope is rolled back and the exception rethrown.
        /// </summary>
        public Fee ByIdWithNoLock(Int32 id)
        {
            TransactionScope todoTransaction = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            // Set ahead of the rollback call, so a failing rollback still keeps the finally block
            // from committing.
            bool rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // After the rollback the finally block does not call CommitTransaction on this
                // scope.
                rolledBack = true;
                this.RollBackTransaction(todoTransaction);
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(todoTransaction);
            }
        }

        public override IEnumerable<Fee> GetAll()
        {
            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            // The query is built with Include and runs once, in ToList.
            var ef_fee = _IMainModuleUnitOfWork.Fees.Include(x => x.FeeDisbursements).ToList();
            // Each fee is tracked before its own disbursements; with two fees of one and two
            // disbursements, five entities are tracked in total.
            if (ef_fee != null)
            {
                foreach (var fee in ef_fee)
                {
                    fee.StartTracking();
                    foreach (var feeDisbursements in fee.FeeDisbursements) feeDisbursements.StartTracking();
                }
            }

            // A list is returned, so the caller's enumeration does not query the database again.
            return ef_fee;
        }

        public override IEnumerable<Fee> ByFilter(Expression<Func<Fee, bool>> filter)
        {
            // The null check comes before the unit-of-work check, so a null filter always gives
            // ArgumentNullException.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var _IMainModuleUnitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            // Returned unchanged, empty, if the Fees query is null.
            var list = new List<Fee>();

            if (_IMainModuleUnitOfWork == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

            // The Include is applied before Where, so fees selected by the filter still bring
            // their disbursements.
            var ef_fee = _IMainModuleUnitOfWork.Fees.Include(x => x.FeeDisbursements);

            if (ef_fee != null)
            {
                // As an expression tree the filter becomes part of the query run by ToList; for
                // example, x => x.Id < 3 over fees 1, 2 and 5 returns fees 1 and 2 with their
                // disbursements.
                list = ef_fee.Where(filter).ToList();

                foreach (var fee in list)
                {
                    fee.StartTracking();
                    foreach (var feeDisbursements in fee.FeeDisbursements) feeDisbursements.StartTracking();
                }
            }
                
            return list;
        }
        #endregion
    }
}
