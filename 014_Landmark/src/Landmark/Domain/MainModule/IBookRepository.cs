using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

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
