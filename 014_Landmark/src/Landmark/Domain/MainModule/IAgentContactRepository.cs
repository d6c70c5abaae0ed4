using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of AgentContact rows; the data layer's AgentContactRepository implements it.
    /// </summary>
    public interface IAgentContactRepository : IRepository<AgentContact>
    {
        AgentContact ByIdWithNoLock(int id);
    }
}
