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
    /// Repository to perform database operations for AccountingLink.
    /// </summary>
    public class AccountingLinkRepository : Repository<AccountingLink>, IAccountingLinkRepository
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountingLinkRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work for the database context.</param>
        /// <param name="traceManager">The trace manager, for tracing.</param>
        public AccountingLinkRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region IRepository Members

        /// <summary>
        /// Method for returning a single AccountingLink by Id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AccountingLink ById(int id)
        {
            // ById only works when the unit of work is the main-module one; any other unit of work
            // falls through to the InvalidOperationException below.
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                // SingleOrDefault returns null when no link has this id and throws if more than
                // one row matches.
                var accountingLink = mainModuleUoW.AccountingLinks.SingleOrDefault(x => x.Id == id);
                // When nothing was found, null is returned and tracking is not started.
                if (accountingLink != null)
                    accountingLink.StartTracking();
                return accountingLink;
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
        /// The AccountingLink by given Id
        /// </returns>
        public AccountingLink ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see uncommitted rows from other transactions, so the
            // returned link can reflect changes that are later rolled back.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // This delegates to ById, so the lookup and the change tracking match a normal
                // read.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // The bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Method for returning all AccountingLinks.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<AccountingLink> GetAll()
        {
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUoW != null)
            {
                var accountingLinkList = mainModuleUoW.AccountingLinks.ToList();
                if (accountingLinkList != null)
                    foreach (var accountingLink in accountingLinkList)
                        accountingLink.StartTracking();
                return accountingLinkList;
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
        public override IEnumerable<AccountingLink> ByFilter(Expression<Func<AccountingLink, bool>> filter)
        {
            // A null filter is rejected before any database access, always with
            // ArgumentNullException.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUoW = UnitOfWork as IMainModuleUnitOfWork;
            // The list starts empty, so when the set is null the caller receives an empty list
            // instead of null.
            var accountingLinkList = new List<AccountingLink>();
            if (mainModuleUoW != null)
            {
                var query = mainModuleUoW.AccountingLinks;
                if (query != null)
                {
                    // ToList runs the query once, so the objects put under tracking are the ones
                    // returned.
                    accountingLinkList = query.Where(filter).ToList();
                    foreach (var accountingLink in accountingLinkList)
                        accountingLink.StartTracking();
                }
                return accountingLinkList;
            }
            throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
