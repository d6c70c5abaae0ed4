namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;

    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

    using FENRIZA.Domain.Core.Entities;
    using FENRIZA.Infrastructure.CrossCutting.Logging;
    using FENRIZA.Infrastructure.Data.Core;
    using FENRIZA.Infrastructure.Data.Core.Extensions;

    /// <summary>
    /// DocumentLegalGA Repository.
    /// </summary>
    public class DocumentLegalGARepository : Repository<DocumentLegalGA>, IDocumentLegalGARepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLegalGARepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        /// <exception cref="System.ArgumentNullException">unitOfWork</exception>
        public DocumentLegalGARepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the DocumentLegal by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>DocumentLegalGA.</returns>
        public DocumentLegalGA ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                DocumentLegalGA Item;
                
                // Include loads DocumentGA in the same query, so the returned legal description
                // already carries its document.
                Item = eUW.DocumentLegalGAs
                .Include(x => x.DocumentGA)
                .SingleOrDefault(x => x.Id == id);

                if (Item != null)
                {
                    // Tracking starts only after the related DocumentGA has been loaded with the
                    // item.
                    Item.StartTracking();
                }

                return Item;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        /// <summary>
        /// Gets the DocumentLegalGA by id with no lock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// DocumentLegalGA.
        /// </returns>
        public DocumentLegalGA ByIdWithNoLock(int id)
        {
            // Read-uncommitted isolation covers the ById lookup, including the DocumentGA include.
            TransactionScope transactionScope = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // CommitTransaction in the finally block is skipped after this rollback, and
                // the exception propagates.
                rolledBack = true;
                RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(transactionScope);
            }
        }

        /// <summary> 
        /// Return all
        /// </summary>
        /// <returns>IQueryable of DocumentLegalGA</returns>
        public override IEnumerable<DocumentLegalGA> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                // The include is part of the query, so every enumeration of this result brings
                // back DocumentGA as well.
                List<DocumentLegalGA> list = eUW.DocumentLegalGAs
                .Include(x => x.DocumentGA).ToList();

                if (list != null)
                {
                    // ToList runs the query once, so the caller gets the same instances that start
                    // tracking here.
                    foreach (DocumentLegalGA item in list)
                    {
                        item.StartTracking();
                    }
                }

                // The returned value is the list tracked above.
                return list;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        /// <summary>
        /// Return DocumentLegalGA by filter expression
        /// </summary>
        /// <param name="filter">
        /// Filter expression
        /// </param>
        /// <returns>
        /// List of DocumentLegalGA
        /// </returns>
        public override IEnumerable<DocumentLegalGA> ByFilter(Expression<Func<DocumentLegalGA, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter throws here, before any database access.
                throw new ArgumentNullException("filter", Landmark.Infrastructure.Data.MainModule.Properties.Resources.exception_FilterCannotBeNull);
            }

            var eUW = this.UnitOfWork as IMainModuleUnitOfWork;
            // An empty list is returned when the set is null, never null itself.
            var ret = new List<DocumentLegalGA>();

            if (eUW != null)
            {
                IQueryable<DocumentLegalGA> list = eUW.DocumentLegalGAs
                .Include(x => x.DocumentGA);
                if (list != null)
                {
                    // The filter is applied on top of the include, and ToList runs the combined
                    // query exactly once.
                    ret = list.Where(filter).ToList();
                    foreach (DocumentLegalGA item in ret)
                    {
                        // These are the very instances handed back to the caller.
                        item.StartTracking();
                    }
                }

                return ret;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));

        }

        #endregion
    }
}
