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
    /// DocumentLegalLookupNote Repository.
    /// </summary>
    public class DocumentLegalLookupNoteRepository : Repository<DocumentLegalLookupNote>, IDocumentLegalLookupNoteRepository
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLegalLookupNoteRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        /// <exception cref="System.ArgumentNullException">unitOfWork</exception>
        public DocumentLegalLookupNoteRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the Document Legal Lookup Note by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>DocumentLegalLookupNote.</returns>
        public DocumentLegalLookupNote ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                DocumentLegalLookupNote Item;
                // Each note is loaded with its parent DocumentLegalLookup through the include.
                Item = eUW.DocumentLegalLookupNotes
                .Include(x => x.DocumentLegalLookup)
                .SingleOrDefault(x => x.Id == id);
                if (Item != null)
                {
                    // Tracking starts only for a found note.
                    Item.StartTracking();
                }

                return Item;

            }

            // GetType().Name is passed in but never shown, as the format string has no
            // placeholder.
            throw new InvalidOperationException(
                String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));

        }

        /// <summary>
        /// Gets the Document Legal Lookup Note by id with no lock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// DocumentLegalLookupNote.
        /// </returns>
        public DocumentLegalLookupNote ByIdWithNoLock(int id)
        {
            // The note lookup reads uncommitted data under this scope.
            TransactionScope transactionScope = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // A failed lookup is rolled back, and the finally block then skips the
                // commit.
                rolledBack = true;
                RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Called only for the success path.
                if (!rolledBack) CommitTransaction(transactionScope);
            }
        }

        /// <summary> 
        /// Return all
        /// </summary>
        /// <returns>IQueryable of DocumentLegalLookupNote</returns>
        public override IEnumerable<DocumentLegalLookupNote> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork eUW)
            {
                // The query carries the include, so each run of it loads the parent lookups too.
                List<DocumentLegalLookupNote> list = eUW.DocumentLegalLookupNotes
                .Include(x => x.DocumentLegalLookup).ToList();

                if (list != null)
                {
                    // ToList runs the query once, so the caller gets the same instances that start
                    // tracking here.
                    foreach (DocumentLegalLookupNote item in list)
                    {
                        item.StartTracking();
                    }
                }

                // What is returned is the list of tracked notes.
                return list;

            }

            throw new InvalidOperationException(
                String.Format(
                    CultureInfo.InvariantCulture, 
                    "Invalid Store Context", 
                    GetType().Name));
        }

        /// <summary>
        /// Return Document Legal Lookup Note by filter expression
        /// </summary>
        /// <param name="filter">
        /// Filter expression
        /// </param>
        /// <returns>
        /// List of DocumentLegalLookupNote
        /// </returns>
        public override IEnumerable<DocumentLegalLookupNote> ByFilter(Expression<Func<DocumentLegalLookupNote, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter throws ArgumentNullException with the resource message.
                throw new ArgumentNullException("filter", Landmark.Infrastructure.Data.MainModule.Properties.Resources.exception_FilterCannotBeNull);
            }

            var eUW = this.UnitOfWork as IMainModuleUnitOfWork;
            // Left empty when the set is null, so the result is never null.
            var ret = new List<DocumentLegalLookupNote>();

            if (eUW != null)
            {
                var list = eUW.DocumentLegalLookupNotes
                .Include(x => x.DocumentLegalLookup);
                if (list != null)
                {
                    // One query with include and filter, materialised so the tracked notes are the
                    // ones returned.
                    ret = list.Where(filter).ToList();
                    foreach (DocumentLegalLookupNote item in ret)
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
