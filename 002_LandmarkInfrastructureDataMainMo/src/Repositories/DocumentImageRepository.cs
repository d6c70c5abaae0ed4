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

    /// <summary>
    /// DocumentImage Repository.
    /// </summary>
    public class DocumentImageRepository : Repository<DocumentImage>, IDocumentImageRepository
    {

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentImageRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        /// <exception cref="System.ArgumentNullException">unitOfWork</exception>
        public DocumentImageRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the DocumentImage by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>DocumentImage.</returns>
        public DocumentImage ById(int id)
        {
            // A unit of work of any other type falls through to the InvalidOperationException
            // below.
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                DocumentImage Item;
                
                // SingleOrDefault returns null when no row matches and throws when more than one
                // row has this id.
                Item = eUW.DocumentImages.SingleOrDefault(x => x.Id == id);
                // A missing row is returned as null without tracking, so callers must check for
                // null.
                if (Item != null)
                {
                    Item.StartTracking();
                }

                return Item;

            }
            
            // The format string has no placeholder, so the type name passed in never appears in
            // the message.
            throw new InvalidOperationException(
                System.String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));

        }

        /// <summary>
        /// Gets the Document Image by id with no lock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// DocumentImage.
        /// </returns>
        public DocumentImage ByIdWithNoLock(int id)
        {
            // The ById read runs inside a read-uncommitted scope, so it may see rows from
            // transactions that have not committed.
            TransactionScope transactionScope = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // After a rollback the finally block does not call CommitTransaction on the same
                // scope.
                rolledBack = true;
                RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // This commits on the success path, after the returned entity has been loaded.
                if (!rolledBack) CommitTransaction(transactionScope);
            }
        }

        /// <summary> 
        /// Return all
        /// </summary>
        /// <returns>IQueryable of DocumentImage</returns>
        public override IEnumerable<DocumentImage> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                var list = eUW.DocumentImages.ToList();
                if (list != null)
                {
                    // Enumerating here loads every document image just to switch on tracking for
                    // each one.
                    foreach (DocumentImage item in list)
                    {
                        item.StartTracking();
                    }
                }

                // The rows tracked above are the ones returned.
                return list;
            }
            
            throw new InvalidOperationException(
                System.String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        /// <summary>
        /// Return DocumentImage by filter expression
        /// </summary>
        /// <param name="filter">
        /// Filter expression
        /// </param>
        /// <returns>
        /// List of DocumentImage
        /// </returns>
        public override IEnumerable<DocumentImage> ByFilter(Expression<Func<DocumentImage, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter is rejected before the unit of work is checked.
                throw new ArgumentNullException("filter", Landmark.Infrastructure.Data.MainModule.Properties.Resources.exception_FilterCannotBeNull);
            }

            var eUW = this.UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty, so a null set still returns an empty list rather than null.
            var ret = new List<DocumentImage>();

            if (eUW != null)
            {
                var list = eUW.DocumentImages;
                if (list != null)
                {
                    // ToList runs the query once, so the tracked entities are the same objects the
                    // caller receives.
                    ret = list.Where(filter).ToList();

                    foreach (DocumentImage item in ret)
                    {
                        item.StartTracking();
                    }
                }

                return ret;
            }

            throw new InvalidOperationException(
                System.String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));

        }

        #endregion
    }
}
