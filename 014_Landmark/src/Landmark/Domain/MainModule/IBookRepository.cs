using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Book rows; the data layer's BookRepository implements it.
    /// </summary>
    public interface IBookRepository : IRepository<Book>
    {
        Book ByIdWithNoLock(int id);
    }
}
