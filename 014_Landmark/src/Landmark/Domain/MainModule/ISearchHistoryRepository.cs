using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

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
