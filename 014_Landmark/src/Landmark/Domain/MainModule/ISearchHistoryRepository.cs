using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SearchHistory rows; the data layer's SearchHistoryRepository implements it.
    /// </summary>
    public interface ISearchHistoryRepository : IRepository<SearchHistory>
    {
        SearchHistory ByIdWithNoLock(int id);
    }
}
