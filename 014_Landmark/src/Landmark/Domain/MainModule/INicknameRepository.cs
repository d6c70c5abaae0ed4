using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Nickname rows; the data layer's NicknameRepository implements it.
    /// </summary>
    public interface INicknameRepository : IRepository<Nickname>
    {
        Nickname ByIdWithNoLock(int id);
    }
}
