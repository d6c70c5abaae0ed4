using System;
using System.Collections.Generic;
using System.Globalization;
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

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository to perform database operations for Abbreviations.
    /// </summary>
    public class AbbreviationRepository : Repository<Abbreviation>, IAbbreviationRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AbbreviationRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work for the database context.</param>
        /// <param name="traceManager">The trace manager, for tracing.</param>
        public AbbreviationRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region IRepository Members

        /// <summary>
        /// Method for returning a single Abbreviation by Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Abbreviation ById(int id)
        {
            // ById only works when the unit of work is the main-module one; any other unit of work
            // falls through to the InvalidOperationException below.
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // SingleOrDefault returns null when no row has this id and throws if more than one
                // row matches.
                var abbreviation = mainModuleUoW.Abbreviations.SingleOrDefault(x => x.Id == id);
                // When nothing was found, null is returned as is and tracking is not started.
                if (abbreviation != null)
                    abbreviation.StartTracking();
                return abbreviation;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by id with no lock.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The Abbreviation by given Id
        /// </returns>
        public Abbreviation ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows other transactions have not yet committed,
            // so the result can include changes that are later rolled back.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // This reuses ById, so the lookup and the change tracking are the same as for a
                // normal read.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // The bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Method for returning all Abbreviations.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Abbreviation> GetAll()
        {
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                var abbreviationList = mainModuleUoW.Abbreviations.ToList();
                if (abbreviationList != null)
                    foreach (var abbreviation in abbreviationList)
                        abbreviation.StartTracking();
                return abbreviationList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Method for returning filtered data from the given filter condition.
        /// </summary>
        /// <param name="filter">Filter
        ///      Eg: a=>a.Execution != null
        /// </param>
        /// <returns></returns>
        public override IEnumerable<Abbreviation> ByFilter(Expression<Func<Abbreviation, bool>> filter)
        {
            // The null check runs before the unit of work is inspected, so a null filter always
            // fails with ArgumentNullException.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            // The list starts empty, so when the set is null the caller gets an empty list rather
            // than null.
            var abbreviationList = new List<Abbreviation>();
            if (mainModuleUoW != null)
            {
                var query = mainModuleUoW.Abbreviations;
                if (query != null)
                {
                    // ToList runs the query once, so tracking is started on the same objects that
                    // are returned.
                    abbreviationList = query.Where(filter).ToList();
                    foreach (var abbreviation in abbreviationList)
                        abbreviation.StartTracking();
                }
                return abbreviationList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
