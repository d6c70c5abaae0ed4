namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using FENRIZA.Domain.Core.Entities;
    using FENRIZA.Infrastructure.Data.Core;
    using System.Transactions;
    using System.Globalization;
    using System.Data.Entity; 
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
    using FENRIZA.Infrastructure.CrossCutting.Logging;
    using Landmark.Infrastructure.Data.MainModule.Properties;

    /// <summary>
    /// The Book Repository class provides methods for persisting and retrieving Book entities
    /// </summary>
    public class BookRepository : Repository<Book>, Landmark.Domain.MainModule.IBookRepository
    {
        /// <summary>
        /// Repository for Book rows; every read hands back entities with change tracking already
        /// started.
        /// </summary>
        public BookRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Fetch Book by Id field
        /// </summary>
        /// <param name="id">The Book Id</param>
        /// <returns>An Book entity matching the Book Id</returns>
        public Book ById(int id)
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // SingleOrDefault throws if more than one Book shares the id, and returns null
                // when none matches.
                var book = unitOfWork.Books.SingleOrDefault(x => x.Id == id);

                if (book != null)
                {
                    // Tracking starts only on a found entity, so a missing id gives null rather
                    // than an exception.
                    book.StartTracking();
                }

                return book;
            }

            // Reached only when the unit of work is not an IMainModuleUnitOfWork; the format
            // string has no placeholder, so the type name never appears in the message.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public Book ByIdWithNoLock(int id)
        {
            // The read runs inside a read-uncommitted scope, so it can see rows other transactions
            // have not yet committed.
            var transactionScope = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back before the exception is rethrown unchanged.
                rolledBack = true;
                this.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // finally executes on both paths, so the commit is skipped after a rollback.
                if (!rolledBack) this.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Overrides GetAll() with an implementation to get all the Books
        /// </summary>
        /// <returns>A list of Book entities</returns>
        public override IEnumerable<Book> GetAll()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                var books = unitOfWork.Books.ToList();

                if (books != null)
                {
                    // ToList runs the query once, so the caller gets the same instances that start
                    // tracking here.
                    foreach (var item in books)
                    {
                        item.StartTracking();
                    }
                }

                return books;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public override IEnumerable<Book> ByFilter(System.Linq.Expressions.Expression<Func<Book, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            var filteredItems = new List<Book>();

            if (unitOfWork != null)
            {
                var books = unitOfWork.Books;

                if (books != null)
                {
                    // ToList runs the filter in the database once, so the caller gets the same
                    // instances that were marked for tracking.
                    filteredItems = books.Where(filter).ToList();

                    foreach (var item in filteredItems)
                    {
                        item.StartTracking();
                    }
                }

                // An unmatched filter returns an empty list, not null.
                return filteredItems;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

    }
}
