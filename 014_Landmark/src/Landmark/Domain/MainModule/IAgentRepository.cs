using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Agent rows; the data layer's AgentRepository implements it.
    /// </summary>
    public interface IAgentRepository : IRepository<Agent>
    {
        Agent ByIdWithNoLock(int id);
    }
}
