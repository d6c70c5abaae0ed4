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
    /// DocumentLegalLookupDetail Repository.
    /// </summary>
    public class DocumentLegalLookupDetailRepository : Repository<DocumentLegalLookupDetail>, IDocumentLegalLookupDetailRepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLegalLookupDetailRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        /// <exception cref="System.ArgumentNullException">unitOfWork</exception>
        public DocumentLegalLookupDetailRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the Document Legal Lookup Detail by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>DocumentLegalLookupDetail.</returns>
        public DocumentLegalLookupDetail ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                DocumentLegalLookupDetail Item;
                // The parent DocumentLegalLookup is loaded eagerly with the detail in one query.
                Item = eUW.DocumentLegalLookupDetails
                .Include(x => x.DocumentLegalLookup)
                .SingleOrDefault(x => x.Id == id);
                // No tracking is started for a missing detail; null goes straight back to the
                // caller.
                if (Item != null)
                {
                    Item.StartTracking();
                }

                return Item;

            }

            // The format argument is ignored, because the message text has no placeholder.
            throw new InvalidOperationException(
                String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));

        }

        /// <summary>
        /// Gets the Document Legal Lookup Detail by id with no lock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// DocumentLegalLookupDetail.
        /// </returns>
        public DocumentLegalLookupDetail ByIdWithNoLock(int id)
        {
            // Dirty reads are allowed for this lookup; the entity may show data that is later
            // rolled back.
            TransactionScope transactionScope = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The finally block does not call CommitTransaction on this same scope after
                // rollback.
                rolledBack = true;
                RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // This commits only after the successful return.
                if (!rolledBack) CommitTransaction(transactionScope);
            }
        }

        /// <summary> 
        /// Return all
        /// </summary>
        /// <returns>IQueryable of DocumentLegalLookupDetail</returns>
        public override IEnumerable<DocumentLegalLookupDetail> GetAll()
        {

            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                // Include keeps the parent lookup in every row, both in the loop below and in
                // later enumerations of the result.
                var list = eUW.DocumentLegalLookupDetails
                .Include(x => x.DocumentLegalLookup).ToList();
                if (list != null)
                {
                    // The foreach forces the whole query just to start tracking each detail.
                    foreach (DocumentLegalLookupDetail item in list)
                    {
                        item.StartTracking();
                    }
                }

                // A caller enumerating this gets the collection tracked above.
                return list;

            }

            throw new InvalidOperationException(
                String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        /// <summary>
        /// Return DocumentLegalLookupDetail by filter expression
        /// </summary>
        /// <param name="filter">
        /// Filter expression
        /// </param>
        /// <returns>
        /// List of DocumentLegalLookupDetail
        /// </returns>
        public override IEnumerable<DocumentLegalLookupDetail> ByFilter(Expression<Func<DocumentLegalLookupDetail, bool>> filter)
        {
            if (filter == null)
            {
                // Filter validation comes before the unit-of-work type check.
                throw new ArgumentNullException("filter", Landmark.Infrastructure.Data.MainModule.Properties.Resources.exception_FilterCannotBeNull);
            }

            var eUW = this.UnitOfWork as IMainModuleUnitOfWork;
            // Kept empty if the set is null, so callers always get a list.
            var ret = new List<DocumentLegalLookupDetail>();

            if (eUW != null)
            {
                var list = eUW.DocumentLegalLookupDetails
                .Include(x => x.DocumentLegalLookup);
                if (list != null)
                {
                    // Materialising once here ties tracking to the same objects that are returned.
                    ret = list.Where(filter).ToList();
                    foreach (DocumentLegalLookupDetail item in ret)
                    {
                        item.StartTracking();
                    }
                }

                return ret;
            }

            throw new InvalidOperationException(
                String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        #endregion
    }
}
