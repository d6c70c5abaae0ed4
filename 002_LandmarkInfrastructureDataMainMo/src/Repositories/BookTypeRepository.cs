/*
 * Builds a list of BookType values from the Book rows of the main module unit of work, sorted by
 * Code. Each row's Id, Code and Description are copied and its nullable HideBook flag is
 * flattened, so callers get plain objects built from the rows rather than the entities themselves.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using FENRIZA.Domain.Core.Entities;
    using FENRIZA.Infrastructure.Data.Core;
    using System.Transactions;
    using System.Globalization;
    using FENRIZA.Infrastructure.CrossCutting.Logging;
    using System.Data.Entity;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

    /// <summary>
    /// The BookType Repository class provides methods for retrieving BookType entries
    /// </summary>
    public class BookTypeRepository : Repository<Book>, Landmark.Domain.MainModule.IBookTypeRepository
    {
        public BookTypeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public List<BookType> BookTypes()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
           
            if (unitOfWork != null)
            {
                // OrderBy only builds the query, which runs when the foreach below enumerates it.
                var dbQuery = unitOfWork.Books.OrderBy(x => x.Code);

                List<BookType> retVal = new List<BookType>();

                foreach (var item in dbQuery)
                {
                    // A null HideBook becomes false through GetValueOrDefault.
                    retVal.Add(new BookType()
                    {
                        Id = item.Id,
                        Code = item.Code,
                        Description = item.Description,
                        HideBook = item.HideBook.GetValueOrDefault()
                    });
                }

                return retVal.ToList();
            }

            // Reached only when the unit of work is not an IMainModuleUnitOfWork.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }
    }
}
