using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Abbreviation rows; the data layer's AbbreviationRepository implements it.
    /// </summary>
    public interface IAbbreviationRepository : IRepository<Abbreviation>
    {
        Abbreviation ByIdWithNoLock(int id);
    }
}
